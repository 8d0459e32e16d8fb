/*
 * On click, closes all panels, unpauses the game and plays the click sound.
 */
using UnityEngine;

public class Button_Continue : MonoBehaviour {
	private void OnClick () {
		UIManager.instance.closeAll ();
		GamePause.setGamePause (false);
		AudioManager.instance.playAudio (AudioName.Audio_Button_Click, false);
	}
}
