/*
 * Persists across scene loads, submits data through PNHttp once on start, and adds 30 to gameTime
 * every 30 seconds, saving it through DataManager.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour {

    private PNHttp pnHttp;

    public int gameTime;

    public GameDataManager()
    {

    }

    public void Start()
    {
        DontDestroyOnLoad(gameObject);
        pnHttp = PNHttp.initHttp();
        pnHttp.SumbmitData();
        gameTime = 0;
        InvokeRepeating("UpdateTime", 30, 30);
    }
   
    private void UpdateTime()
    {
        gameTime += 30;
        DataManager.SetGameTime(gameTime);
    }

}
