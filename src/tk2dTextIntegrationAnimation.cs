/*
 * Each frame, also in edit mode, copies textColor onto this object's tk2dTextMesh, which Awake
 * adds if missing, so animated textColor recolors the text.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/tk2dTextIntegrationAnimation")]
[ExecuteInEditMode]
public class tk2dTextIntegrationAnimation : MonoBehaviour 
{
	private tk2dTextMesh currentText;
	public Color textColor = Color.white;
	
	void Awake()
	{
		currentText = GetComponent<tk2dTextMesh>();
		
		if(currentText == null)
		{
			currentText = gameObject.AddComponent<tk2dTextMesh>();
		}
	}
	
	void Update()
	{
		if(currentText != null)
		{
			currentText.color = textColor;
		}
	}
}
