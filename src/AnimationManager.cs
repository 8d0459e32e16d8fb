using UnityEngine;

/// <summary>
/// Codes run 1 to 19 without gaps, named from-state then to-state; callers look them up by value,
/// so renumbering breaks lookups.
/// </summary>
public class AnimationManager : MonoBehaviour
{
	//序号定义，方便查表，进行混合运算
	public const int DaiJi_Zou = 1;/// 待机+走
	public const int DaiJi_FenNu = 2;/// 待机+愤怒
	public const int DaiJi_ManYi = 3;/// 待机+满意
	public const int DaiJi_BuManYi = 4;/// 待机+不满意
	
	
	public const int Zou_DaiJi = 5;/// 走+待机
	public const int Zou_FenNu = 6;/// 走+愤怒
	public const int Zou_ManYi = 7;/// 走+满意
	public const int Zou_BuManYi = 8;/// 走+不满意
	
	
	public const int FenNu_DaiJi = 9;/// 愤怒+待机
	public const int FenNu_Zou = 10;/// 愤怒+走
	public const int FenNu_ManYi = 11;/// 愤怒+满意
	public const int FenNu_BuManYi = 12;/// 愤怒+不满意
	
	
	public const int ManYi_DaiJi = 13;/// 满意+待机
	public const int ManYi_Zou = 14;/// 满意+走
	public const int ManYi_FenNu = 15;/// 满意+愤怒
	public const int ManYi_BuManYi = 16;/// 满意+不满意
	
	/// <summary>
	/// Only idle, walking and angry have blends into flying.
	/// </summary>
	public const int DaiJi_Fei = 17;/// 待机+飞
	public const int Zou_Fei = 18;/// 走+飞
	public const int FenNu_Fei = 19;/// 愤怒+飞
}
