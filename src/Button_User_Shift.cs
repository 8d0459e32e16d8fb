/*
 * Passes a click on this object to UIManager's userShift.
 */
using UnityEngine;

public class Button_User_Shift : MonoBehaviour {

    private void OnClick()
    {
        UIManager.instance.userShift();
    }
}
