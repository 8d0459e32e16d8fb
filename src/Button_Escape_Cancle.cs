/*
 * Closes the escape dialog through UIManager when this button is clicked.
 */
using UnityEngine;

public class Button_Escape_Cancle : MonoBehaviour {

	void OnClick()
    {
        UIManager.instance.closeEscape();
    }
}
