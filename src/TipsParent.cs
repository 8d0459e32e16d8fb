/*
 * A tip slot that records its current child and parents that child under itself.
 */
using UnityEngine;

public class TipsParent : MonoBehaviour {

	public GameObject tipsChild;

	/**  
	 * 把child添加到Parent良好  
	 */  
	public void addTipsChild(GameObject tChild)
	{
		// Overwrites any earlier child reference without destroying the earlier child.
		tipsChild = tChild;
		tChild.transform.parent = transform;
	}
}
