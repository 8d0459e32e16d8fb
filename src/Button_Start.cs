/*
 * Start-game button that handles its own press, active only after user initialisation and while
 * UIManager.isEnable is false. A press on its collider counts only when uiEscape is null, and then
 * plays the start sound and the Press animation. A release on the collider after that press sends
 * OnClick, which begins the start-scene animation. When the GoAway animation later reaches End,
 * playFinish triggers playStart.
 */
using UnityEngine;
using System.Collections;

public class Button_Start : MonoBehaviour {
	private Animator currentAnimator;
	private Camera mainCamera;
	private bool isPress;

	private void Awake () {
		currentAnimator = GetComponent<Animator> ();
		mainCamera = Camera.mainCamera;
		isPress = false;
	}

	private void Update () {
		if (DataManager.getInitUser()) {
			if (!UIManager.instance.isEnable) {
				//鼠标（手指触屏）按下事件
				if (Input.GetMouseButtonDown (0)) {
					Ray _ray = mainCamera.ScreenPointToRay (Input.mousePosition);//将2D的屏幕坐标转化为3D世界中的一条射线
					RaycastHit hit1;
					if (collider.Raycast (_ray, out hit1, 100000000.0f)) {
						if (UIManager.instance.uiEscape == null) {
							isPress = true;
							AudioManager.instance.playAudio (AudioName.Audio_KaiShiYouXi, false);
							currentAnimator.Play ("Press");
						}
					}
				}
				//鼠标（手指触屏）抬起事件
				if (Input.GetMouseButtonUp (0)) {
					Ray _ray = mainCamera.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
					if (collider.Raycast (_ray, out hit, 100000000.0f)) {
						// A release on the button does not switch back to Stay; only a release off
						// the button does.
						if (isPress) {
							gameObject.SendMessage ("OnClick");//播放动画段 开始游戏
						}
					} else {
						currentAnimator.Play ("Stay");
					}
					isPress = false;
				}
			}
		}
	}

	private void OnClick () {
		StartSceneManager.instance.playAnimatorByStart ();
	}

	private void playFinish(Hashtable tDataTable) {
		object _animatorState = tDataTable ["animatorState"];
		object _animatorTag = tDataTable ["aminatorTag"];
		if (_animatorState.Equals (AnimatorStep.End.ToString()) && _animatorTag.Equals("GoAway")) {
			StartSceneManager.instance.playStart();//当 开始菜单 开始游戏播放完动画以后 执行后续代码方法
		}
	}
}
