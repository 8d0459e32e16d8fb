/*
 * Score warning popup that appends a score to its text, forwards blinks to UIManager and destroys
 * itself on playFinish.
 */
using UnityEngine;

public class Tips_Warning : MonoBehaviour {

	public tk2dTextMesh textScore;

	/**  
	 * 设置分数  
	 */  
	public void SetTextScore(int tScore)
	{
		// Appends rather than replaces, so each call adds another number after the existing text.
		textScore.text += tScore.ToString ();
		textScore.Commit ();
	}

	public void playFinish()
	{
		Destroy (gameObject);
	}

	/**  
	 * 触发分数闪烁  
	 */  
	public void blinkScore()
	{
		UIManager.instance.blinkScore ();
	}
}
