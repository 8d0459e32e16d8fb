/*
 * Quits the application when this button is clicked.
 */
using UnityEngine;

/// <summary>
/// 退出退出按钮
/// </summary>
public class Button_Escape_Confirm : MonoBehaviour {

	void OnClick()
    {
        Application.Quit();
    }
}
