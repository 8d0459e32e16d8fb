/*
 * On click, goes back to the start scene through GameManager.
 */
using UnityEngine;

public class Button_Return_Start : MonoBehaviour {
	private void OnClick () {
		GameManager.instance.initStartScene ();
	}
}
