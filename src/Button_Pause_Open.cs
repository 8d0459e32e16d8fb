/*
 * On click, opens the pause panel, but only while courseType is CourseType_None.
 */
using UnityEngine;

public class Button_Pause_Open : MonoBehaviour {
	public OpenOrigin openOrigin;

	private void OnClick () {
		if (CourseManager.instance.courseType == CourseType.CourseType_None) {
			UIManager.instance.gamePause (openOrigin);
		}
	}
}
