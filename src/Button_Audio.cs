/*
 * On click, passes this button's own GameObject to UI_Setting.instance.updateSetting.
 */
using UnityEngine;

public class Button_Audio : MonoBehaviour {

	void OnClick ()
	{
		UI_Setting.instance.updateSetting (gameObject);	
	}
}
