/*
 * Points the sibling tk2dCameraAnchor at the main camera on start.
 */
using UnityEngine;

public class AnchorCamera : MonoBehaviour {
	private void Start () {
		tk2dCameraAnchor tCameraAnchor = GetComponent<tk2dCameraAnchor> ();
		tCameraAnchor.AnchorCamera = Camera.main;
	}
}
