/*
 * Shows a "+N" popup, and on moveScore tweens it linearly to the Text_Score object over 0.6 s. The
 * stored amount is added to the game score only when that tween completes, and the popup is
 * destroyed at the same moment.
 */
using UnityEngine;

public class AddScoreManager : MonoBehaviour {
	private int tScore;
	public tk2dTextMesh textScore;

	public void setScore (int tScore) {
		this.tScore = tScore;
		textScore.text = "+" + tScore.ToString();
		textScore.Commit ();
	}

	public void moveScore () {
		iTween.MoveTo (gameObject, iTween.Hash ("position", GameObject.Find ("Text_Score").transform.position, "time", 0.6f, "oncomplete", "moveScoreFinish", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
	}

	private void moveScoreFinish () {
		GameManager.instance.addScore (tScore);
		Destroy (gameObject);
	}
}
