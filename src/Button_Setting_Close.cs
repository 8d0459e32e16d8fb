/*
 * On click, closes the settings panel and plays the click sound.
 */
using UnityEngine;

public class Button_Setting_Close : MonoBehaviour {
	private void OnClick () {
		UIManager.instance.closeSetting ();
		AudioManager.instance.playAudio (AudioName.Audio_Button_Click, false);
	}
}
