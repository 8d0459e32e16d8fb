/*
 * Shows the player's title on a sign. setTitle with play set to true stores the title and plays
 * the Turn animation and the Promoted sound without touching the text; updateTitle later writes
 * the stored title into the tk2d text. With play set to false the text is written at once but not
 * stored. playFinish returns the animator to None after Turn ends.
 */
using UnityEngine;
using System.Collections;

public class SignManager : MonoBehaviour {

	/**  
	 * 单例  
	 */
	public static SignManager instance;  
	//当前动画  
	private Animator currentAnimator;
	//职位
	public tk2dTextMesh textTitle;
	private string currentTitle;

	void Start () 
	{
		instance = this;
		currentAnimator = GetComponent<Animator> ();
	}
	
	/**  
	 * 设置Title  
	 */  
	public void setTitle(string currentTitle, bool play)
	{
		if (play)
		{
			this.currentTitle = currentTitle;

			currentAnimator.Play ("Turn");
			AudioManager.instance.playAudio("Promoted", false);
		}
		else
		{
			textTitle.text = currentTitle;
			// Commit applies the new text to the tk2d mesh.
			textTitle.Commit ();
		}
	}

	/**  
	 * 刷新  
	 */  
	public void updateTitle()
	{
		// Shows the title stored by the last setTitle call that had play set to true.
		textTitle.text = currentTitle;
		textTitle.Commit ();
	}
	
	/**  
	 * 播放结束  
	 */  
	void playFinish(Hashtable tDataTable)
	{
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
		{
			if(tDataTable["aminatorTag"].Equals("Turn"))
			{
				currentAnimator.Play ("None");
			}
		}
	}

	/**  
	 * 播放声音 相应的Animator动画  
	 */   
	void playAudio()
	{
		AudioManager.instance.playAudio ("PaiZiLuoDi", false);
	}
}
