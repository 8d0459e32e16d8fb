/*
 * Animated rank button that handles its own press once DataManager reports the user initialised. A
 * press on its collider plays the start sound and the Press animation. A release on the collider
 * after that press sends OnClick, which opens the rank panel for openOrigin.
 */
using UnityEngine;
using System.Collections;

public class Button_Rank : MonoBehaviour {
	public OpenOrigin openOrigin;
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
			//鼠标（手指触屏）按下事件
			if (Input.GetMouseButtonDown (0)){
				Ray _ray = mainCamera.ScreenPointToRay(Input.mousePosition);//将2D的屏幕坐标转化为3D世界中的一条射线
				RaycastHit hit1;
				if (collider.Raycast(_ray, out hit1, 100000000.0f)){
					AudioManager.instance.playAudio(AudioName.Audio_KaiShiYouXi, false);
					currentAnimator.Play("Press");
					isPress = true;
				}
			}
			//鼠标（手指触屏）抬起事件
			if (Input.GetMouseButtonUp (0)){
				Ray _ray = mainCamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (collider.Raycast(_ray, out hit, 100000000.0f)){
					// Only a press that began on the button counts; a release anywhere still
					// returns the animation to Stay.
					if (isPress) {
						gameObject.SendMessage ("OnClick");
					}
					currentAnimator.Play("Stay");
				} else {
					currentAnimator.Play("Stay");
				}
				isPress = false;
			}
		}
	}

	private void OnClick () {
		UIManager.instance.openRank (openOrigin);
	}

	/// <summary>
	/// Reads animatorState and aminatorTag from the table; when the GoAway animation reaches End,
	/// the start scene's playStart runs.
	/// </summary>
	private void playFinish(Hashtable tDataTable) {
		object _animatorState = tDataTable ["animatorState"];
		object _animatorTag = tDataTable ["aminatorTag"];
		if (_animatorState.Equals (AnimatorStep.End.ToString()) && _animatorTag.Equals("GoAway")) {
			StartSceneManager.instance.playStart();//当 开始菜单 开始游戏播放完动画以后 执行后续代码方法
		}
	}
}
