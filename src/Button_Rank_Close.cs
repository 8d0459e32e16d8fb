/*
 * On click, closes the rank panel and plays the click sound.
 */
using UnityEngine;

public class Button_Rank_Close : MonoBehaviour {

	private void OnClick () {
		UIManager.instance.closeRank ();
		AudioManager.instance.playAudio (AudioName.Audio_Button_Click, false);
	}
}
