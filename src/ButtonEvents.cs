/*
 * Subscribes GamePlay to Button_Play's UIEventListener click event, but only when that button is
 * assigned.
 */
using UnityEngine;

public class ButtonEvents : MonoBehaviour {
	public GameObject Button_Play;
	public GameObject Button_Pause;
	
	// Use this for initialization
	void Awake () {
		
		if (Button_Play != null)
		{
			UIEventListener.Get(Button_Play).onClick += GamePlay;
		}
	}

	private void GamePlay(GameObject tObject){

	}
}
