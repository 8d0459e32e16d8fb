/*
 * Seeds default settings and a zero high score once, on the first launch.
 */
using UnityEngine;

public class InitManager : MonoBehaviour
{

    void Awake()
    {
        //init game with player first game.
        if (!iPlayerPrefs.GetBool("initGame"))
        {
            // Marks setup done so later launches keep the player's saved settings.
            iPlayerPrefs.SetBool("initGame", true);
            iPlayerPrefs.SetBool("Setting_Music", true);
            iPlayerPrefs.SetBool("Setting_Audio", true);
            iPlayerPrefs.SetBool("openCourse", true);
			PlayerPrefs.SetInt("hightScore", 0);
        }
    }
}
