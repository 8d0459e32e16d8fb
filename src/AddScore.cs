/*
 * Forwards addScoreFinish to the parent's AddScoreManager, starting its move toward the score
 * text.
 */
using UnityEngine;

public class AddScore : MonoBehaviour {
	private void addScoreFinish () {
		transform.parent.GetComponent<AddScoreManager> ().moveScore ();
	}
}
