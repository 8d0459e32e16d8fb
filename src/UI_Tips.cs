/*
 * Animates a tip badge. updateTips_1 and updateTips_2 slide it to a target position, and iTween
 * completion callbacks, called by method name, chain the later steps. In the first flow the score
 * text pops up, waits, then detaches and flies to the score display, where UI_Tips_Text credits
 * the score, while the badge returns and destroys itself. In the second flow a second sprite
 * trails the badge, and returnOriginal later sends the badge back and destroys it.
 */
using UnityEngine;

public class UI_Tips : MonoBehaviour
{
	
		public tk2dTextMesh textScore;
	
		public tk2dSprite spriteDouble;
	
		private Vector3 targetPosition;
	
		private Vector3 originalPosition;
	
		private Vector3 spriteDoubleTargetPosition;
	
		private Vector3 spriteDoubleOriginalPosition;
	
		private Vector3 Text_Score_Position;

		private void Awake ()
		{
				// The text's destination is the world position of the object named Text_Score,
				// shifted 1 unit right. It is read once, so that object must exist when this one
				// awakes.
				Text_Score_Position = GameObject.Find ("Text_Score").transform.position;
				Text_Score_Position = new Vector3 (Text_Score_Position.x + 1f, Text_Score_Position.y, Text_Score_Position.z);
		}

		public void updateTips_1 (int tipsIndex, int addScore, Vector3 targetPosition)
		{
				this.targetPosition = targetPosition;
		
				originalPosition = transform.position;
		
				GetComponent<tk2dSprite> ().SetSprite ("Tips_" + tipsIndex);
		
				GetComponent<tk2dSprite> ().MakePixelPerfect ();
		
				textScore.text = "+" + addScore;
		
				textScore.Commit ();
		
				// Shorter numbers sit further right: 1000 and up at 0.38, 100 to 999 at 0.68,
				// below 100 at 0.98. For example, 250 lands at 0.68.
				float scoreTextX = 0.38f;
				if (addScore >= 1000) {
						scoreTextX = 0.38f;
				} else if (addScore >= 100 && addScore < 1000) {
						scoreTextX = 0.68f;
				} else {
						scoreTextX = 0.98f;
				}
				textScore.transform.localPosition = new Vector3 (scoreTextX, textScore.transform.localPosition.y, textScore.transform.localPosition.z);
		
				textScore.GetComponent<UI_Tips_Text> ().addScore = addScore;
		
				// originalPosition was read before this move, so later steps can send the badge
				// back.
				iTween.MoveTo (gameObject, iTween.Hash ("position", targetPosition, "time", 0.15f, "oncomplete", "tipsMoveFinish_1", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBack));
		}
		
		private void tipsMoveFinish_1 ()
		{
				// Detached so the text survives when moveOver_1 destroys the badge.
				textScore.transform.parent = null;
		
				textScore.gameObject.SetActive (true);
		
				iTween.ScaleTo (textScore.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "oncomplete", "textMoveFinish_1", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBack));
		}
	
		private void textMoveFinish_1 ()
		{
				// The 100 s repeat never fires, because waitTime_1 cancels itself on its first
				// call at 0.35 s.
				InvokeRepeating ("waitTime_1", 0.35f, 100f);
		}
		
		private void waitTime_1 ()
		{
				CancelInvoke ("waitTime_1");
		
				// Squashes the badge flat as it moves back; this tween has no oncompletetarget, so
				// moveFinish_1 is called on this object.
				iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 0f, 1f), "time", 0.15f, "oncomplete", "moveFinish_1", "easetype", iTween.EaseType.linear));
		
				iTween.MoveTo (gameObject, iTween.Hash ("position", originalPosition, "time", 0.15f, "oncomplete", "moveOver_1", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeInBack));
		}
	
		private void moveFinish_1 ()
		{
				// moveFinish and onUpdateColor_1 are handled by UI_Tips_Text on the text object;
				// the alpha fades from 255 to 0 over the same 0.3 s.
				iTween.MoveTo (textScore.gameObject, iTween.Hash ("position", Text_Score_Position, "time", 0.3f, "oncomplete", "moveFinish", "easetype", iTween.EaseType.linear));
				
				iTween.ScaleTo (textScore.gameObject, iTween.Hash ("scale", new Vector3 (0.8f, 0.8f, 1f), "time", 0.3f, "easetype", iTween.EaseType.linear));
		
				iTween.ValueTo (textScore.gameObject, iTween.Hash ("from", 255, "to", 0, "time", 0.3f, "onupdate", "onUpdateColor_1", "onupdatetarget", textScore.gameObject));
		}
		
		private void moveOver_1 ()
		{
				Destroy (gameObject);
		}
		
		
		public void updateTips_2 (int tipsIndex, Vector3 targetPosition)
		{
				this.targetPosition = targetPosition;
		
				originalPosition = transform.position;
		
				// Read before the badge moves, so the second sprite can be put back there
				// afterwards.
				spriteDoubleOriginalPosition = spriteDouble.transform.position;
		
				GetComponent<tk2dSprite> ().SetSprite ("Tips_" + tipsIndex);
		
				GetComponent<tk2dSprite> ().MakePixelPerfect ();
		
				iTween.MoveTo (gameObject, iTween.Hash ("position", targetPosition, "time", 0.15f, "oncomplete", "tipsMoveFinish_2", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBack));
		}
		
		private void tipsMoveFinish_2 ()
		{
				// The second sprite has moved with the badge, so its new position becomes the
				// target. It is set back to its old world position and tweened to that target,
				// trailing the badge.
				spriteDoubleTargetPosition = spriteDouble.transform.position;
		
				spriteDouble.transform.position = spriteDoubleOriginalPosition;
		
				spriteDouble.gameObject.SetActive (true);
		
				iTween.MoveTo (spriteDouble.gameObject, iTween.Hash ("position", spriteDoubleTargetPosition, "time", 0.15f, "oncomplete", "spriteMoveFinish_2", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBack));
		}
		
		private void spriteMoveFinish_2 ()
		{
		}
		
		public void returnOriginal ()
		{
				// Relies on originalPosition having been set by updateTips_1 or updateTips_2.
				iTween.MoveTo (gameObject, iTween.Hash ("position", originalPosition, "time", 0.15f, "oncomplete", "returnMoveFinish", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBack));
		}
		
		private void returnMoveFinish ()
		{
				Destroy (gameObject);
		}
	
}
