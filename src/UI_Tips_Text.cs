/*
 * Receives iTween callbacks on a flying score text: fades its alpha, then adds addScore through
 * GameManager and destroys itself.
 */
using UnityEngine;

public class UI_Tips_Text : MonoBehaviour
{
	
		public int addScore;
	
		private void onUpdateColor_1 (float tColor)
		{
				GetComponent<tk2dTextMesh> ().color = new Color (1f, 1f, 1f, tColor / 255f);
		}
	
		private void moveFinish ()
		{
				GameManager.instance.addScore (addScore);
				
				Destroy (gameObject);
		}
}
