/*
 * Groups one GameObject with begin and target Transforms; serializable so Unity can save and show
 * it.
 */
using UnityEngine;
using LitJson;

[System.Serializable]
public class ComponentProperty
{
	public GameObject currentObject;
	public Transform beginObject;
	public Transform targetObject;
}
