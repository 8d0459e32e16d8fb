/*
 * Passes a click on this object to UserManager, which picks a random name.
 */
using UnityEngine;

public class Button_User_Roll : MonoBehaviour {

    private void OnClick()
    {
        UserManager.instance.rollUserName();
    }
}
