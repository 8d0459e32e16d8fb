/*
 * Opens the escape dialog through UIManager when the Escape key is released.
 */
using UnityEngine;

/// <summary>
/// 退出管理
/// </summary>
public class EscapeManager : MonoBehaviour {

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            UIManager.instance.openEscape();
        }
    }
}
