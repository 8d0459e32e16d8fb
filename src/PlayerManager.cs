/*
 * Plays player animator states by name. When playFinish reports End for a TongYi, BuZuoWei, JuJue
 * or SiWang animation, the player returns to DaiJi; ends carrying other tags are ignored. Start
 * sets the singleton, caches the Animator and begins in DaiJi.
 */
using UnityEngine;
using System.Collections;

public class PlayerManager : MonoBehaviour {

	/**  
	 * 单例  
	 */
	public static PlayerManager instance;  
	//当前动画  
	private Animator currentAnimator;

	void Start () 
	{
		instance = this;
		currentAnimator = GetComponent<Animator> ();
		playAnimator (PlayerAnimatorName.DaiJi);
	}
	
	/**  
	 * 播放动画  
	 */  
	public void playAnimator(string animatorName)
	{
		// Uses the Animator cached in Start, so calls must come after this object's Start has run.
		currentAnimator.Play (animatorName);
	}
	
	/**  
	 * 播放结束  
	 */  
	void playFinish(Hashtable tDataTable)
	{
		// Each block below checks one tag, so exactly one matching tag triggers the return to
		// DaiJi.
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
		{
			if(tDataTable["aminatorTag"].Equals("TongYi"))
			{
				playAnimator(PlayerAnimatorName.DaiJi);
			}
		}
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
		{
			if(tDataTable["aminatorTag"].Equals("BuZuoWei"))
			{
				playAnimator(PlayerAnimatorName.DaiJi);
			}
		}
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
		{
			if(tDataTable["aminatorTag"].Equals("JuJue"))
			{
				playAnimator(PlayerAnimatorName.DaiJi);
			}
		}
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
		{
			if(tDataTable["aminatorTag"].Equals("SiWang"))
			{
				playAnimator(PlayerAnimatorName.DaiJi);
			}
		}
	}
}
