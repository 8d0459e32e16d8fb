/*
 * Names 26 integer slots, 0 through 25, one per scene piece such as furniture, the player and the
 * cup. Values like these are the indexes that ComponentManager's inMove and outMove use on
 * componentPropertyArray. The fields are static rather than const, so they can be reassigned at
 * run time.
 */
using UnityEngine;

public class ComponentIndexs {
	/// <summary>
	/// No initializer, so it takes the int default of 0.
	/// </summary>
	public static int computer_Index;
	public static int file_Index = 1;
	public static int flag_Index = 2;
	public static int light_Index = 3;
	public static int paper_Index = 4;
	public static int table_Flag_Index = 5;
	public static int table_Left_Index = 6;
	public static int table_Right_Index = 7;
	public static int table_Center_Index = 8;
	public static int table_Right_2_Index = 9;
	public static int bookshelf_Left_Index = 10;
	public static int bookshelf_Right_Index = 11;
	public static int calligraphy_Index = 12;
	public static int clock_Index = 13;
	public static int floor_Index = 14;
	public static int garbage_Index = 15;
	public static int kettle_Index = 16;
	public static int newpaper_Index = 17;
	public static int paint_Index = 18;
	public static int photo_Index = 19;
	public static int plant_Left_Index = 20;
	public static int plant_Right_Index = 21;
	public static int sofa_Left_Index = 22;
	public static int sofa_Right_Index = 23;
	public static int player_Index = 24;
	public static int cup_Index = 25;
}
