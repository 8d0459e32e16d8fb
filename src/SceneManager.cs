/*
 * Shared scene names plus nextScene, which the splash and loading managers set before loading it
 * asynchronously.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
    public static string nextScene;

    public static string sceneSplash = "Scene_Splash";
    public static string sceneStart = "Scene_Start";
    public static string sceneGame = "Scene_Game";
    public static string sceneLoading = "Scene_Loading";

    public static void loadScene()
    {
        // Opens Scene_Loading, whose LoadingManager then loads Scene_Game.
        Application.LoadLevel(sceneLoading);
    }
}
