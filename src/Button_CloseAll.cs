/*
 * On click, closes every UI panel, starts a new game and plays the click sound.
 */
using UnityEngine;

public class Button_CloseAll : MonoBehaviour {
	private void OnClick () {
		UIManager.instance.closeAll ();
		GameManager.instance.newGame ();
		AudioManager.instance.playAudio (AudioName.Audio_Button_Click, false);
	}
}
