/*
 * Each frame, also in edit mode, copies the animatable index vector and color onto this object's
 * tk2dSprite, which Awake adds if missing.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("2D Toolkit/tk2dSpriteIntegrationAnimation")]
public class tk2dSpriteIntegrationAnimation : MonoBehaviour {
	
	private tk2dSprite currentSprite;
	public tk2dSpriteCollectionData[] spriteCollectionData;     //图集列表
	public Vector2 collectionAndSpriteIndex;                  //图集index和sprite的index，x是图集的index，y是sprite的index
	public Color spriteColor = Color.white;

	void Awake()
	{
		currentSprite = GetComponent<tk2dSprite>();
		
		if(currentSprite == null)
		{
			currentSprite = gameObject.AddComponent<tk2dSprite>();
		}
	}
	
	void Update()
	{
		if(currentSprite != null)
		{
			if(spriteCollectionData != null)
			{
				int collectionIndex = (int)collectionAndSpriteIndex.x;
				
				// Out-of-range or null collections skip SetSprite but still get the color; x is
				// truncated, so 1.9 selects collection 1.
				if( collectionIndex >= 0 
				   && collectionIndex < spriteCollectionData.Length 
				   && spriteCollectionData[collectionIndex] != null)
				{
					currentSprite.SetSprite(spriteCollectionData[collectionIndex], 
					                        (int)collectionAndSpriteIndex.y);
				}
			}
			
			currentSprite.color = spriteColor;
		}
	}
}
