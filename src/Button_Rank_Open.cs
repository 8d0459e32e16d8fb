/*
 * On click, opens the rank panel for openOrigin and plays the click sound.
 */
using UnityEngine;

public class Button_Rank_Open : MonoBehaviour {
	public OpenOrigin openOrigin;

	private void OnClick () {
		UIManager.instance.openRank (openOrigin);
		AudioManager.instance.playAudio (AudioName.Audio_Button_Click, false);
	}
}
