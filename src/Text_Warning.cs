/*
 * Destroys its GameObject when playFinish is invoked, removing the warning text.
 */
using UnityEngine;

public class Text_Warning : MonoBehaviour {

	void playFinish()
	{
		Destroy (gameObject);
	}
}
