/*
 * On click, quits the application with Application.Quit.
 */
using UnityEngine;

public class Button_Quit : MonoBehaviour {

	private void OnClick () {
		Application.Quit ();
	}
}
