/*
 * Runs the title screen: audience figures walk back and forth, the start and menu buttons play
 * GoAway, and the scene's Start animation ends in startGame. startGame, on the End of a
 * Start-tagged state, initialises the game, lands the audience through AudienceManager and
 * destroys this object. audienceWalk chains itself through iTween's oncomplete, so Start only
 * calls it once.
 */
using UnityEngine;
using System.Collections;

public class StartSceneManager : MonoBehaviour 
{
	//单例
	public static StartSceneManager instance;

	//开始界面场景动画
	public Animator sceneAnimator;
	//开始界面按钮动画
	public Animator buttonStartAnimator;
	public Animator buttonSettingAnimator;
	public Animator buttonRankAnimator;
	
	//观众相关
	public GameObject audienceObject;
	public GameObject audienceChild;
	private AudienceDirection audienceDirection;
	public Animator[] audienceAnimatorArray;

	void Start () 
	{
		instance = this;
		audienceDirection = AudienceDirection.Left;
		// Direction begins as Left, so the first leg sets Right and heads to x = -12.
		audienceWalk ();
	}

	/**  
	 * 播放完成检验  
	 */  
	void startGame(Hashtable tDataTable)
	{
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
		{
			if(tDataTable["aminatorTag"].Equals("Start"))
			{
				GameManager.instance.initGame ();
				AudienceManager.instance.audienceLanding ();
				//场景切换完成 删除该对象
				Destroy (gameObject);
			}
		}
	}

	/**  
	 * 播放开始界面按钮动画  
	 */  
	public void playAnimatorByStart()
	{
		buttonStartAnimator.Play ("GoAway");
		buttonSettingAnimator.Play ("GoAway");
		buttonRankAnimator.Play ("GoAway");
	}
	
	/**  
	 * 播放观众动画  
	 */  
	public void playStart()
	{
		foreach(Animator tAnimator in audienceAnimatorArray)
		{
			tAnimator.Play("GoAway");
		}

		//播放前观众跑走 显示明确先到
		Destroy (audienceObject);

		sceneAnimator.Play ("Start");

		//直接关闭接口 游戏开始的时候出现
		UIManager.instance.closeUser ();
	}

	//观众行走
	void audienceWalk()
	{
		// Each call flips the direction and starts an 8-second linear move. Left becomes Right and
		// moves to x = -12 facing 0 degrees; Right becomes Left and moves to x = 12 rotated 180
		// degrees on Y. Both keep the current y and z.
		if (audienceDirection.Equals (AudienceDirection.Left)) 
		{
			audienceDirection = AudienceDirection.Right;
			//人物向右走
			audienceChild.transform.eulerAngles = Vector3.zero;
			iTween.MoveTo (audienceObject, iTween.Hash("position", new Vector3(-12, audienceObject.transform.position.y, audienceObject.transform.position.z), 
			                                           "time", 8f, 
			                                           "oncomplete", "audienceWalk",
			                                           "oncompletetarget", gameObject,
			                                           "easetype", iTween.EaseType.linear));
		} 
		else 
		{
			audienceDirection = AudienceDirection.Left;
			//人物向左走
			audienceChild.transform.eulerAngles = new Vector3(0,180,0);
			iTween.MoveTo (audienceObject, iTween.Hash("position", new Vector3(12, audienceObject.transform.position.y, audienceObject.transform.position.z), 
			                                           "time", 8f, 
			                                           "oncomplete", "audienceWalk",
			                                           "oncompletetarget", gameObject,
			                                           "easetype", iTween.EaseType.linear));
		}
	}
}
