/*
 * Holds the parts a slid character drops. setDirection records a side and shows all parts or only
 * one indexed part, and removeComponent deletes parts and counts them down.
 */
using UnityEngine;

public class Monster_Component : MonoBehaviour {

	public int componentCount;
	public GameObject[] monsterComponents;
	private ComponentDirection componentDirection;

	//移除，则表示组建消失
	public void removeComponent(GameObject tComponent){
		componentCount--;
		Destroy(tComponent);

		// Once the count reaches zero or below, the holder destroys itself.
		if(componentCount <= 0){
			Destroy(this.gameObject);
		}
	}

	public void setDirection(ComponentDirection tComponentDirection){
		componentDirection = tComponentDirection;

		foreach (GameObject monsterComponent in monsterComponents){
			monsterComponent.SetActive(true);
		}
	}

	public void setDirection(int tIndex ,ComponentDirection tComponentDirection){
		componentDirection = tComponentDirection;

		monsterComponents[tIndex].SetActive(true);
	}

	public ComponentDirection getDirection(){
		return componentDirection;
	}
}
