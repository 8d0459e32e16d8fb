using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour {

	private AsyncOperation asyncOperation;
	
	//the loading progress int.
	private int progress;
	
	//save UILabel of gameCourse,author name,loading.
	public UILabel labelText;
	public UILabel labelAuthor;
	public UILabel labelLoading;
	
	//gameCourse,author name,loading destination context.
	private string textContext;
	private string authorContext;
	
	//temporary gameCourse, author name,loading context index.
	private int textIndex;
	private int authorIndex;
	
	//gameCource,author name,loading updateTime 
	private float updateTime =0.1f;
	private float updateLoadingTime =0.3f;
	
	private bool isUpdate;
	
	//dealy time for loading, if loaindgTime < dealyTime,remain dealyTime.loading Display
	private float dealyTime = 0.5f;
	
	private bool isPlayAudio;
	
	//loading context array. ('' temporary, '.' temporary, '..'temporary, '...'temporary)
	private string[] loadingContextArray;
	
	//save temporary index. 
	private int loadingContextIndex =0;
	
	// Use this for initialization
	void Start () 
	{
		isUpdate = true;
		
		labelLoading.gameObject.SetActive(false);
		
		SceneManager.nextScene = SceneManager.sceneGame;
		StartCoroutine(loadScene());
		// StartCoroutine runs loadScene up to its first yield at once, so asyncOperation is
		// already set here and activation can be held back.
		asyncOperation.allowSceneActivation = false;
		
    	StartCoroutine(updateText());
		//get gameCourse,author name.
		string[] context = ConfigManager.getLoading();
		
		// textContext starts null; null + string gives just context[0].
		textContext =textContext+ context[0];
		authorContext = context[1];
		// Built from the label's current text, so the dots are added to whatever the label shows
		// at start.
		loadingContextArray = new string[]{labelLoading.text,labelLoading.text+".",labelLoading.text+"..",labelLoading.text+"..."};
	}
	
	//load next scene--> Scene_Game
	private IEnumerator loadScene()
	{
		asyncOperation = Application.LoadLevelAsync(SceneManager.nextScene);
		yield return asyncOperation;
	}
	
	void Update () 
	{
    	// Progress is held as a whole percent, 0 to 100.
    	progress = (int)(asyncOperation.progress  * 100);
	}
	
	//dealy load.
	private IEnumerator dealyLoading()
	{
		yield return new WaitForSeconds(dealyTime);
		asyncOperation.allowSceneActivation = true;
	}
	
	//character display one by one. And audio on.
	private IEnumerator updateText()
	{
		// The text starts with eight spaces, which act as an indent for the first line.
		labelText.text ="        ";
		labelText.MarkAsChanged();
		
		while(isUpdate)
		{
			// At 0.1 s per step, a 50-character text and a 10-character credit take about 6 s to
			// type out.
			yield return new WaitForSeconds(updateTime);
			//update gameText
			if(textIndex < textContext.Length)
			{
				labelText.text = labelText.text +textContext[textIndex]; 
				labelText.MarkAsChanged();
				textIndex ++;
			}
			
			//update authorContext
			else if(textIndex >= textContext.Length && authorIndex < authorContext.Length)
            {
				labelAuthor.text = labelAuthor.text+ authorContext[authorIndex] ; 
				labelAuthor.MarkAsChanged();
				authorIndex ++ ;
			}else
			{
				//one upadte
				isUpdate = false;
				// This branch runs once, since isUpdate is cleared and the loop then exits.
				labelLoading.gameObject.SetActive(true);
				//destory simple,because repeated appeared when back to Loading
				if(GameObject.Find("DaZi")!=null){
					Destroy(GameObject.Find("DaZi"));
				}
				// Scene activation waits dealyTime (0.5 s) after typing ends, even if the load
				// finished earlier.
				StartCoroutine(dealyLoading());
				StartCoroutine(updateLoading());
			}
			
			//audio
			if(!isPlayAudio)
			{
				isPlayAudio = true;
				AudioManager.instance.playAudio("DaZi", "DaZi", true);
			}
		}
	}
	
	//update labelLAoding for each ['', '.']
	private IEnumerator updateLoading()
	{
		while(true)
		{
			yield return new WaitForSeconds(updateLoadingTime);
			// Cycles indices 1, 2, 3, then back to 0, so the label shows no dots, one, two, three.
			if(loadingContextIndex <loadingContextArray.Length-1)
			{
				loadingContextIndex ++;
				labelLoading.text = loadingContextArray[loadingContextIndex];
			}
			else
			{
				loadingContextIndex = 0;
				labelLoading.text = loadingContextArray[loadingContextIndex];
			}
			labelLoading.MarkAsChanged();
			
		}
	}
}
