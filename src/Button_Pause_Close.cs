/*
 * On click, closes the pause panel and plays the click sound.
 */
using UnityEngine;

public class Button_Pause_Close : MonoBehaviour {
	private void OnClick () {
		UIManager.instance.closeGamePause ();
		AudioManager.instance.playAudio (AudioName.Audio_Button_Click, false);
	}
}
