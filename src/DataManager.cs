/*
 * Static accessors for values saved in PlayerPrefs: user setup flags, user name, sound settings,
 * high score, tutorial switch and play time. Bools go through iPlayerPrefs, while strings and ints
 * go straight through PlayerPrefs, so each key is read with the same API that wrote it.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public DataManager()
    {
    }

    public static bool getInitUser()
    {
        return iPlayerPrefs.GetBool("initUser");
    }

    public static void setInitUser(bool isInit)
    {
        iPlayerPrefs.SetBool("initUser", isInit);
    }

    public static string getUserName()
    {
        return PlayerPrefs.GetString("userName");
    }

    public static void setUserName(string userName)
    {
        PlayerPrefs.SetString("userName", userName);
    }

    public static bool getInitGame()
    {
        return iPlayerPrefs.GetBool("initGame");
    }

    /// <summary>
    /// Only ever sets the flag to true, and no member here clears it.
    /// </summary>
    public static void setInitGame()
    {
        iPlayerPrefs.SetBool("initGame", true);
    }

    public static bool getSetting_Music()
    {
        return iPlayerPrefs.GetBool("Setting_Music");
    }

    public static void setSetting_Music(bool isUpdate)
    {
        iPlayerPrefs.SetBool("Setting_Music", isUpdate);
    }

    public static bool getSetting_Audio()
    {
        return iPlayerPrefs.GetBool("Setting_Audio");
    }

    public static void setSetting_Audio(bool isUpdate)
    {
        iPlayerPrefs.SetBool("Setting_Audio", isUpdate);
    }

    public static int getHightScore()
    {
        // PlayerPrefs.GetInt returns 0 when no high score has been saved yet.
        return PlayerPrefs.GetInt("hightScore");
    }

    public static void setHightScore(int score)
    {
        PlayerPrefs.SetInt("hightScore",score);
    }

    public static bool getOpenCourse()
    {
        // Same openCourse key that CourseManager reads and writes.
        return iPlayerPrefs.GetBool("openCourse");
    }

    public static void setOpenCourse(bool isUpdate)
    {
        iPlayerPrefs.SetBool("openCourse", isUpdate);
    }

    /// <summary>
    /// Seconds of play, written every 30 seconds by GameDataManager.
    /// </summary>
    public static int GetGameTime()
    {
        return PlayerPrefs.GetInt("gameTime");
    }

    public static void SetGameTime(int gameTime)
    {
        PlayerPrefs.SetInt("gameTime", gameTime);
    }
}
