/*
 * Passes a click on this object to UserManager's name confirmation.
 */
using UnityEngine;

public class Button_User_Confirmation : MonoBehaviour {

    private void OnClick()
    {
        UserManager.instance.userConfirmation();
    }
}
