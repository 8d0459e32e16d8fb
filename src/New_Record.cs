/*
 * Plays the New_Record sound whenever its playAudio method is invoked.
 */
using UnityEngine;

public class New_Record : MonoBehaviour {

	void playAudio(){
		AudioManager.instance.playAudio("New_Record" ,false);
	}
}
