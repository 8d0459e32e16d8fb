/*
 * Static pause flag shared across scripts; LightManager ignores clicks while it is true.
 */
using UnityEngine;

public class GamePause : MonoBehaviour 
{
	public static bool gamePause = false;
	
	public static void setGamePause(bool isPause)
    {
		gamePause = isPause;
    }
	
	public static bool getGamePause()
    {
		return gamePause;
    }
}
