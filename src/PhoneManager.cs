/*
 * Drives a phone prop that rings at random intervals and pays 500 points when clicked while it
 * rings. initPhone restarts an endless coroutine that waits a fresh random 6 to 10 seconds each
 * cycle. It then plays Phone and its sound, but only if nothing is playing, the game is unpaused
 * and the game is not over. isPlay is shared by the coroutine, OnClick and playFinish and marks a
 * ring in progress; either a click or the End of the Phone animation clears it.
 */
using UnityEngine;
using System.Collections;

public class PhoneManager : MonoBehaviour {

	/**  
	 * 单例  
	 */
	public static PhoneManager instance;  
	//当前动画  
	public Animator currentAnimator;
	private bool isPlay;
	private float beginTime;
	private float endTime;

	void Start () 
	{
		instance = this;
		currentAnimator = GetComponent<Animator> ();
		isPlay = false;
		beginTime = 6.0f;
		endTime = 10.0f;
	}

	/**  
	 * 完成初始化  
	 */  
	public void initPhone()
	{
		//执行检验
		StopCoroutine ("updateAnimator");
		StartCoroutine ("updateAnimator");
	}
	
	/**  
	 * 检验时间  
	 */  
	IEnumerator updateAnimator()
	{
		while (true) 
		{
			// The wait comes before the check, so no ring can start within 6 seconds of initPhone.
			yield return new WaitForSeconds(Random.Range(beginTime,endTime));
			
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
						
						currentAnimator.Play ("Phone");

						//打电话声音
						AudioManager.instance.playAudio("Phone",false);
					}
				}
			}
		}
	}
	
	/**  
	 * 播放结束  
	 */  
	void playFinish(Hashtable tDataTable)
	{
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
		{
			if(tDataTable["aminatorTag"].Equals("Phone"))
			{
				isPlay = false;
				currentAnimator.Play ("None");
			}
		}
	}

	//点击检验
	void OnClick()
	{
		//如果该动画播放了
		if (isPlay) 
		{
			//如果游戏没有暂停
			if(!GamePause.getGamePause())
			{
				//如果游戏没有结束
				if(!GameManager.instance.getEnd())
				{
					//如果当前是打电话
					if(currentAnimator.GetCurrentAnimatorStateInfo (0).IsTag("Phone"))
					{
						// Only a click on a ring tagged Phone scores; a ring that ends on its own
						// through playFinish resets without points.
						isPlay = false;
						currentAnimator.Play ("None");

						//加分动画
						GameObject tAddScoreObject = Instantiate (Resources.Load ("UI/AddScore_Prefab",typeof(GameObject)),Vector3.zero,Quaternion.identity) as GameObject;
						//获取脚本并传分
						tAddScoreObject.GetComponent<AddScoreManager>().setScore(500);
						tAddScoreObject.transform.position = transform.position;
					}
				}
			}
		}
	}
}
