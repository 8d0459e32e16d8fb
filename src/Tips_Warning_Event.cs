/*
 * Forwards blink and finish events to UIManager and to the linked Tips_Warning, which then
 * destroys its own object.
 */
using UnityEngine;

public class Tips_Warning_Event : MonoBehaviour {

	public Tips_Warning tipsWarning;

	/**  
	 * 触发分数闪烁  
	 */  
	void blinkScore()
	{
		UIManager.instance.blinkScore ();
	}

	void playFinish()
	{
		tipsWarning.playFinish ();
	}
}
