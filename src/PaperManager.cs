/*
 * Clickable paper prop. A click while idle, unpaused and not at game over plays the Paper
 * animation and spawns a score popup set to 100 at this object's position. isPlay blocks further
 * clicks until playFinish receives an End state, which returns the animator to None; unlike the
 * phone, this check ignores the animation tag.
 */
using UnityEngine;
using System.Collections;

public class PaperManager : MonoBehaviour {

	/**  
	 * 单例  
	 */
	public static PaperManager instance;  
	//当前动画  
	public Animator currentAnimator;
	private bool isPlay;

	void Start () 
	{
		instance = this;
		currentAnimator = GetComponent<Animator> ();
		isPlay = false;
	}
	
	/**  
	 * 播放结束  
	 */  
	void playFinish(Hashtable tDataTable)
	{
		if (isPlay)
		{
			if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
			{
				isPlay = false;
				currentAnimator.Play ("None");
			}
		}
	}

	//点击检验
	void OnClick()
	{
		//如果该动画没有再播放
		if (!isPlay) 
		{
			//如果游戏没有暂停
			if(!GamePause.getGamePause())
			{
				//如果游戏没有结束
				if(!GameManager.instance.getEnd())
				{
					//开始播放
					isPlay = true;
					
					currentAnimator.Play ("Paper");

					//加分动画
					GameObject tAddScoreObject = Instantiate (Resources.Load ("UI/AddScore_Prefab",typeof(GameObject)),Vector3.zero,Quaternion.identity) as GameObject;
					//获取脚本并传分
					tAddScoreObject.GetComponent<AddScoreManager>().setScore(100);
					// The popup is spawned at the origin and then moved onto the prop.
					tAddScoreObject.transform.position = transform.position;
				}
			}
		}
	}
}
