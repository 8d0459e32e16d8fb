using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour {
	
	private AsyncOperation asyncOperation;
	
	//the loading progress int.
	private int progress;
	
	//display times,if progress < dealyTime, remain it.
	public float dealyTime = 3f;
	
	// Use this for initialization
	void Start () 
	{
		SceneManager.nextScene = SceneManager.sceneLoading;
		StartCoroutine("loadScene");
		// Holds the loaded scene back so the splash stays up for at least dealyTime seconds.
		asyncOperation.allowSceneActivation = false;
		
		StartCoroutine("loadingDealy");
	}
	
	//remain dealyTime
	private IEnumerator loadingDealy()
	{
		yield return new WaitForSeconds(dealyTime);
		// After 3 s the next scene activates once loading is done; a slower load waits longer.
		asyncOperation.allowSceneActivation = true;
	}
	
	//loading scene
	private IEnumerator loadScene()
	{
		asyncOperation = Application.LoadLevelAsync(SceneManager.nextScene);
		yield return asyncOperation;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Progress is held as a whole percent, 0 to 100.
		progress = (int)(asyncOperation.progress  * 100);
	}
}
