using UnityEngine;
using System.Collections;

public class LightManager : MonoBehaviour {

	public static LightManager instance ;
	private Animator currentAnimator;
	
	//random light OFF,time range.
	private float beginTime =4f;
	private float endTime =7f;
	
	// Use this for initialization
	void Start () 
	{
		instance = this;
		currentAnimator = GetComponent<Animator>();
	}
	
	//every time new game,init the Light.
	public void initLight()
	{
		// Stops any pending turn-off by name, then turns the light off right away.
		StopCoroutine("delayOFF");
		StartCoroutine("delayOFF", 0f);
	}
	
	//when click or touch the LIght 
	void OnClick()
	{
		// Taps do nothing while the game is paused or after it has ended.
		if(!GamePause.getGamePause() && !GameManager.instance.getEnd() )
		{
			//when Light off, turn it on and show the added score.
			if(currentAnimator.GetCurrentAnimatorStateInfo(0).IsTag("Light_OFF"))
			{
				currentAnimator.Play("Light_ON");
				//show effect 100
				GameObject addScore = Instantiate(Resources.Load("UI/AddScore_Prefab",typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
				// Each relit lamp awards 100 points.
				addScore.GetComponent<AddScoreManager>().setScore(100);
				addScore.transform.position = transform.position;
			}
		}
	}
	
	//Animator delegate--OFF
	private void Light_OFF(Hashtable tDataTable)
	{
		
	}
	
	//Animator delegate--ON
	private void Light_ON(Hashtable tDataTable)
	{
		// A light turns off again only after its ON animation ends, at a random time of 4 to 7 s.
		if(tDataTable["animatorState"].Equals( AnimatorStep.End.ToString() )){
			//random OFF
			StartCoroutine("delayOFF", Random.Range(beginTime, endTime));
		}
	}

	//off the Light after the given time.
	private IEnumerator delayOFF(float tTime)
	{
		yield return new WaitForSeconds(tTime);
		currentAnimator.Play("Light_OFF");
	}
}
