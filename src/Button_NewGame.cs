/*
 * On click, closes all panels, starts a new game and plays the click sound.
 */
using UnityEngine;

public class Button_NewGame : MonoBehaviour {
	private void OnClick () {
		UIManager.instance.closeAll ();
		GameManager.instance.newGame ();
		AudioManager.instance.playAudio (AudioName.Audio_Button_Click, false);
	}
}
