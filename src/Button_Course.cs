/*
 * On click, passes this GameObject to UI_Setting.instance.updateSetting, in the same way as the
 * audio button.
 */
using UnityEngine;

public class Button_Course : MonoBehaviour {
	
	void OnClick ()
	{
		UI_Setting.instance.updateSetting (gameObject);		
	}
}
