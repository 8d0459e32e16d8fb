using UnityEngine;

public enum AudienceDirection
{
	Left = 0,		//向左
	Right = 1,		//向右
}

public enum ComponentDirection
{
	ComponentDirection_Left = 0,			//向左
	ComponentDirection_Right = 1,			//向右
}

public enum AnimationType
{
	AnimationType_DaiJi = 0,				//待机
	AnimationType_Zou = 1,					//走
	AnimationType_ManYi = 2,				//满意
	AnimationType_FenNu = 3,				//愤怒
	AnimationType_BuManYi = 4,				//不满意
	AnimationType_Fei = 5,					//飞
}

public enum TipsType
{
	Tips_1 = 0,								//第一题
	Tips_2 = 1,								//第二题
}

public enum MonsterType
{
	Monster_Good = 0,						//好
	Monster_Bad = 1,						//坏
}

public enum MonsterState
{
	MonsterState_Standby = 0,				//待机
	MonsterStat_Walk = 1,					//走路
}

public enum MonsterRoad
{
	Left = 0,								//左
	Center = 1,								//中
	Right = 2,								//右
}

public enum FinishType
{
	FinishType_BuZuoWei = 0,				//不做围
	FinishType_ShuangGui = 1,				//双规
	FinishType_TuiXiu = 2,					//退休
}

/// <summary>
/// Each value here is one above its matching FinishType value, e.g. TuiXiu is 2 there and 3 here;
/// None takes 0.
/// </summary>
public enum OpenOrigin
{
	None = 0,								//不是白天开启的
	BuZuoWei = 1,							//不做围
	ShuangGui = 2,							//双规
	TuiXiu = 3,								//退休
}

/// <summary>
/// Values 0 to 3 name the same states as AnimationType 0 to 3; from 4 on the two enums differ.
/// </summary>
public enum AnimatorType
{
	AnimatorType_Standby = 0,				//待机
	AnimatorType_Walk = 1,					//走路
	AnimatorType_Satisfied = 2,				//满意
	AnimatorType_Angry = 3,					//愤怒
	AnimatorType_Satisfied_Out = 4,				//开始走路
	AnimatorType_Angry_Out = 5,					//开始走路
}

//耐心颜色
public enum AttitudeType
{
	VeryAgree = 0,							//绿
	Agree = 1,								//黄
	agreeable = 2,							//红
	NothingType = 3,						//无
}

//排队位置
public enum FloorIndex
{
	Left_1 = 1,
	Left_2 = 2,
	Left_3 = 3,
	Center_1 = 4,
	Center_2 = 5,
	Center_3 = 6,
	Right_1 = 7,
	Right_2 = 8,
	Right_3 = 9,
}
