/*
 * Slides scene pieces between two positions with iTween. Each ComponentProperty pairs a moving
 * object with a begin transform and a target transform. inMove tweens pieces to their targets and
 * plays the add sound, outMove tweens them back to their begin positions, and outMoveAll snaps
 * every piece back at once. The two-index outMove chains a swap: when the first piece finishes
 * going out, outMoveFinish receives the second index and moves that piece in.
 */
using UnityEngine;

public class ComponentManager : MonoBehaviour {
	public static ComponentManager instance;
	public ComponentProperty[] componentPropertyArray;

	private void Start () {
		instance = this;
	}

	public void inMove (int tIndex) {
		// The target position is copied when the tween starts, so moving the target transform
		// afterwards does not redirect a running tween.
		iTween.MoveTo (componentPropertyArray [tIndex].currentObject, iTween.Hash ("position", componentPropertyArray [tIndex].targetObject.position, 
		                                                                           "time", 0.3f, 
		                                                                           "easetype", iTween.EaseType.easeOutBack));
		AudioManager.instance.playAudio (AudioName.Audio_Component_Add, false);
	}

	/// <summary>
	/// All tweens start together and the sound plays once per call, even when the list is empty.
	/// </summary>
	public void inMove (params int[] tIndexArray) {
		foreach (int _tIndex in tIndexArray) {
			iTween.MoveTo (componentPropertyArray [_tIndex].currentObject, iTween.Hash ("position", componentPropertyArray [_tIndex].targetObject.position, 
			                                                                           "time", 0.3f, 
			                                                                           "easetype", iTween.EaseType.easeOutBack));
		}
		AudioManager.instance.playAudio (AudioName.Audio_Component_Add, false);
	}

	/// <summary>
	/// No sound plays on the way out.
	/// </summary>
	public void outMove (int tIndex) {
		iTween.MoveTo (componentPropertyArray [tIndex].currentObject, iTween.Hash ("position", componentPropertyArray [tIndex].beginObject.position, 
		                                                                           "time", 0.3f, 
		                                                                           "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// oncompleteparams carries tInIndex to outMoveFinish, and oncompletetarget makes iTween call
	/// it on this manager instead of on the moving piece.
	/// </summary>
	public void outMove (int tOutIndex, int tInIndex) {
		iTween.MoveTo (componentPropertyArray [tOutIndex].currentObject, iTween.Hash ("position", componentPropertyArray [tOutIndex].beginObject.position, 
		                                                                              "time", 0.3f, 
		                                                                              "oncomplete", "outMoveFinish", 
		                                                                              "oncompleteparams", tInIndex, 
		                                                                              "oncompletetarget", gameObject, 
		                                                                              "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// Not params, unlike inMove's array overload, so callers must pass an array explicitly.
	/// </summary>
	public void outMove (int[] tIndexArray) {
		foreach (int _tIndex in tIndexArray) {
			iTween.MoveTo (componentPropertyArray [_tIndex].currentObject, iTween.Hash ("position", componentPropertyArray [_tIndex].beginObject.position, 
			                                                                           "time", 0.3f, 
			                                                                           "easetype", iTween.EaseType.easeOutBack));
		}
	}

	/// <summary>
	/// Instant, with no tween or sound, and it returns true in every case.
	/// </summary>
	public bool outMoveAll () {
		foreach (ComponentProperty _componentProperty in componentPropertyArray) {
			_componentProperty.currentObject.transform.position = _componentProperty.beginObject.position;
		}
		return true;
	}

	/// <summary>
	/// Runs after the outgoing tween completes, so the incoming piece starts and the add sound
	/// plays only then.
	/// </summary>
	private void outMoveFinish (int tInIndex) {
		inMove (tInIndex);
	}
}
