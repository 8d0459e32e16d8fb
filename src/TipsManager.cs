/*
 * Hands out tip slots: getTipsParent returns the first slot whose TipsParent holds no child, or
 * slot 0 when every slot is taken.
 */
using UnityEngine;

public class TipsManager : MonoBehaviour {
	
	public static TipsManager instance;
	
	public Transform[] tipsParents;

	// Use this for initialization
	void Start () 
	{
		instance = this;
	}
	
	/**  
	 * 获取空缺的Parent  
	 */  
	public Transform getTipsParent()
	{
		for(int i = 0 ; i < tipsParents.Length ; i ++)
		{
			// A destroyed child compares equal to null in Unity, so a slot frees up when its tip
			// is destroyed. For example, with slots 0 and 1 full and slot 2 empty, slot 2 is
			// returned.
			if(tipsParents[i].GetComponent<TipsParent>().tipsChild == null)
			{
				return tipsParents[i];
			}
		}
		return tipsParents [0];
	}
}
