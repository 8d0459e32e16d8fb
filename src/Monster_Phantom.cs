/*
 * While enabled, ping-pongs the x scale between 1 and 1.5 every 0.1 s, stretching the object
 * horizontally.
 */
using UnityEngine;

public class Monster_Phantom : MonoBehaviour {

	void OnEnable () {
		iTween.ValueTo(this.gameObject, iTween.Hash("from" ,1, "to" ,1.5f, "time" ,0.1f ,"onupdate" ,"OnUpdateScale" ,"onupdatetarget" ,this.gameObject,"looptype",iTween.LoopType.pingPong));
	}

	void OnUpdateScale(float tValue){
		transform.localScale = new Vector3(tValue ,1 ,1);
	}
}
