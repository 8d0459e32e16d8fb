/*
 * Runs the start countdown's callbacks. The first three audio hooks play the 321 clip and the
 * fourth plays GO. When the Start-tagged animation ends, it starts the game through GameManager
 * and destroys itself, so the game start happens once.
 */
using UnityEngine;
using System.Collections;

public class StartManager : MonoBehaviour
{
	/**  
	 * 播放完成检验  
	 */  
	void playFinish(Hashtable tDataTable)
	{
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString ()))
		{
			if(tDataTable["aminatorTag"].Equals("Start"))
			{
				GameManager.instance.startGame ();
				Destroy (gameObject);
			}
		}
	}

	/**  
	 * 播放声音 相应的Animator动画  
	 */  
	void playAudio_1()
	{
		AudioManager.instance.playAudio ("321", false);
	}

	/**  
	 * 播放声音 相应的Animator动画  
	 */  
	void playAudio_2()
	{
		AudioManager.instance.playAudio ("321", false);
	}

	/**  
	 * 播放声音 相应的Animator动画  
	 */  
	void playAudio_3()
	{
		AudioManager.instance.playAudio ("321", false);
	}

	/**  
	 * 播放声音 相应的Animator动画  
	 */  
	void playAudio_4()
	{
		AudioManager.instance.playAudio ("GO", false);
	}
}
