/*
 * State names passed to PlayerManager.playAnimator; DaiJi is the state PlayerManager starts in and
 * returns to.
 */
using UnityEngine;

public class PlayerAnimatorName : MonoBehaviour {

	//待机Name
	public static string None = "None";
	public static string DaiJi = "DaiJi";
	public static string TongYi = "TongYi";
	public static string BuZuoWei = "BuZuoWei";
	public static string JuJue = "JuJue";
	public static string SiWang = "SiWang";

}
