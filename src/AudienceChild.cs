/*
 * Drives one audience member. initAudience puts its parent object back at the position recorded at
 * start, and the audienceLanding coroutine waits the given delay, then tweens that parent to the
 * world origin over 0.3 s and plays the Stay animation.
 */
using UnityEngine;
using System.Collections;

public class AudienceChild : MonoBehaviour {
	private Animator currentAnimator;
	private Vector3 beginPosition = Vector3.zero;
	private float LandingTime = 0.3f;
	public GameObject childParent;

	private void Start () {
		currentAnimator = GetComponent<Animator> ();
		beginPosition = childParent.transform.position;//记录最初的位置
	}

	public IEnumerator audienceLanding (float delayTime) {
		yield return new WaitForSeconds (delayTime);
		iTween.MoveTo (childParent, iTween.Hash ("position", Vector3.zero, "time", LandingTime, "easetype", iTween.EaseType.easeOutBack));
		currentAnimator.Play ("Stay");
	}

	public void initAudience () {
		// A zero beginPosition means Start has not run yet, so the position is captured here
		// instead; a parent that really sits at the origin is re-read on every call.
		if (beginPosition == Vector3.zero) {
			beginPosition = childParent.transform.position;//记录最初的位置
		}
		childParent.transform.position = beginPosition;
	}

	private IEnumerator randomPlay () {
		while (true) {
			yield return new WaitForSeconds(Random.Range(3f, 5f));
			if (!GamePause.getGamePause() && Random.Range(0, 10) >= 5) {
				currentAnimator.Play("Stay");
			}
		}
	}

	private void playFinish(Hashtable tDataTable) {
		object _animatorState = tDataTable ["animatorState"];
		object _animatorTag = tDataTable ["aminatorTag"];
		if (_animatorState.Equals (AnimatorStep.End.ToString()) && _animatorTag.Equals("Stay")) {

		}
	}
}
