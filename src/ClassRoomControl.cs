using UnityEngine;

//上课的策略
public enum CourseType
{
	/// <summary>
	/// Zero is the default of any unset field, so an unassigned course reads as no lesson.
	/// </summary>
	CourseType_None = 0,			//没有上课
	CourseType_Ordinary = 1,		//普通上课
	CourseType_Slide = 2,			//滑动上课
	CourseType_Click = 3,			//点击上课
}

//点击策略
public enum ClickMode
{
	ClickMode_Normal = 0,		//普通点击
	ClickMode_Combo = 1,		//连击
}

//开始位置
public enum StartSceneDirection
{
	Top = 0,						//上
	Bottom = 1,						//下
	Left = 2,						//左
	Right = 3,						//右
}

public enum HandleType
{
	Handle_Slide = 0,				//滑动处理
	Handle_Click = 1,				//点击处理
	Handle_TimeOut = 2,				//超时处理
}

[System.Serializable]
public enum AnimatorStep
{
	Start = 0,			//开始
	Process = 1,		//正在处理
	End = 2,			//完成一次
}

//动画事件
[System.Serializable]
public class AnimatorEvent
{
	public string animationTag;
	public int layer;
	public float startTime;
	public float processTime;
	public float endTime;
	public int methodCallCount;
	public GameObject messageTarget;
	public string methodCall;
}
