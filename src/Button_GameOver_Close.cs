/*
 * Game-over close button that reads raw mouse input itself. A press on its collider with nothing
 * closer along the ray grows it slightly and plays a click, and a release on the same uncovered
 * button after such a press closes the game-over panel. Both press and release are ignored while
 * the UIParent object has any child, so an open panel blocks the button.
 */
using UnityEngine;
using System.Collections;

public class Button_GameOver_Close : MonoBehaviour {
	private Camera viewCamera;
	private float scaleTime = 0.1f;
	private bool isPress;
	
	private void Awake () {
		viewCamera = Camera.mainCamera;
	}

	private void Update () {
		if (Input.GetMouseButtonDown(0)) {
			if (getChild()) {
				return;
			}
			Ray _ray = viewCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// collider.Raycast tests only this button; the second Physics.Raycast stops 0.01 short
			// of that hit, so it finds any collider in front of the button, which then takes the
			// press.
			if (collider.Raycast (_ray, out hit, 100000000.0f)) {
				if (Physics.Raycast(_ray, hit.distance - 0.01f)) {
					//检测底层是否有碰撞体
				}
				else {
					isPress = true;
					StartCoroutine("startScale");
					AudioManager.instance.playAudio (AudioName.Audio_Button_Click, false);
				}
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			if (getChild()) {
				return;
			}
			if (gameObject) {
				// Release always stops the grow tween and restores scale 1, even when the pointer
				// has left the button.
				StopCoroutine("startScale");
				Vector3 normalScale = new Vector3(1, 1, 1);
				if (gameObject.transform.localScale != normalScale) {
					gameObject.transform.localScale = new Vector3(1, 1, 1);
				}
			}
			Ray _ray = viewCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (collider.Raycast (_ray, out hit, 100000000.0f)) {
				if (Physics.Raycast(_ray, hit.distance - 0.01f)) {
					//检测底层是否有碰撞体
				}
				else {
					// Closes only if the press and the release were both on the uncovered button.
					if (isPress) {
						UIManager.instance.closeGameOver();
					}
				}
			}
			// Cleared on every release, so a later release cannot close the panel without a new
			// press.
			isPress = false;
		}
	}

	private IEnumerator startScale () {
		//当前按钮的默认scale
		Vector3 defaultScale = gameObject.transform.localScale;
		//第一次缩放（变大）
		float startScale = 1;
		float endScale = 1.01f;
		float t0 = Time.realtimeSinceStartup;
		Vector3 scale = defaultScale;
		//计时器
		float s = 0;
		//通过计时器来判断动态变化的过程
		while (s < scaleTime)
		{
			// With scaleTime 0.1, after 0.05 s t is 0.5 and the scale is defaultScale * 1.005.
			// Real time is used, so the tween still runs when Time.timeScale is 0.
			float t = Mathf.Clamp01(s/scaleTime);
			float scl = Mathf.Lerp(startScale, endScale, t);
			//最后的缩放大小的计算方法是 原来默认的scale * 逐渐变化的缩放数值
			scale = defaultScale * scl;
			transform.localScale = scale;
			yield return 0;
			s = Time.realtimeSinceStartup - t0;
		}
		transform.localScale = defaultScale * endScale;
	}

	private bool getChild () {
		if (!GameObject.Find ("UIParent")) {
			return false;
		}
		Transform[] transformArray = GameObject.Find ("UIParent").GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes UIParent's own transform, so a length above 1 means at
		// least one child exists.
		if (transformArray.Length > 1) {
			return true;
		}
		return false;
	}
}
