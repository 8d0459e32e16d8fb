/*
 * Fans out reset and landing calls to every listed audience member. Each landing starts on its own
 * member with a random 0 to 0.8 s delay, so the members arrive staggered.
 */
using UnityEngine;

public class AudienceManager : MonoBehaviour {
	public static AudienceManager instance;
	public AudienceChild[] audienceChildArray;

	private void Start () {
		instance = this;
	}

	public void audienceLanding () {
		foreach (AudienceChild _audienceChild in audienceChildArray) {
			_audienceChild.StartCoroutine (_audienceChild.audienceLanding (Random.Range (0, 0.8f)));
		}
	}

	public void initAudience () {
		foreach (AudienceChild _audienceChild in audienceChildArray) {
			_audienceChild.initAudience();
		}
	}
}
