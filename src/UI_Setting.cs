/*
 * Drives the settings panel that UIManager opens for pause and settings. It picks which bottom
 * button row shows and keeps three on/off toggles, for music, audio and course, in step with their
 * stored state. initSetting redraws every toggle without changing it, and updateSetting flips the
 * toggle that matches the pressed button. The music and audio flags live in iPlayerPrefs and the
 * course flag in CourseManager.
 */
using UnityEngine;

public class UI_Setting : MonoBehaviour
{
		
		public static UI_Setting instance;
	
		public GameObject uiChild;
	
		public GameObject uiMask;
	
		public GameObject buttonMusic;
	
		public GameObject buttonAudio;
	
		public GameObject buttonCourse;
	
		public UILabel labelMusic;
	
		public UILabel labelAudio;
	
		public UILabel labelCourse;
	
		/// <summary>
		/// normalColor marks a toggle that is on, and pressColor one that is off.
		/// </summary>
		private Color normalColor;
	
		private Color pressColor;
	
		public GameObject[] bottomArray;
	
		private void Awake ()
		{
				instance = this;
			
				normalColor = Color.white;
				pressColor = new Color (188 / 255f, 159 / 255f, 92 / 255f);
		}
	
		public void initSetting (OpenOrigin openOrigin)
		{
				// Origin None shows bottomArray[1]; every other origin, the listed ones and
				// default alike, shows bottomArray[0].
				switch (openOrigin) {
				case OpenOrigin.None:
						bottomArray [0].SetActive (false);
						bottomArray [1].SetActive (true);
						break;
			
				case OpenOrigin.ShuangGui:
						bottomArray [0].SetActive (true);
						bottomArray [1].SetActive (false);
						
						break;
			
				case OpenOrigin.TuiXiu:
						bottomArray [0].SetActive (true);
						bottomArray [1].SetActive (false);
						
						break;
			
				default:
						bottomArray [0].SetActive (true);
						bottomArray [1].SetActive (false);				
				
						break;
				}
				
				// Passing false only redraws each toggle from its stored value and flips none of
				// them.
				updateMusic (false);
				updateAudio (false);
				updateCourse (false);
		}
	
		public void updateSetting (GameObject buttonObject)
		{
				// Matches by object identity; any other button is ignored.
				if (buttonObject == buttonMusic) {
						updateMusic (true);
				} else if (buttonObject == buttonAudio) {
						updateAudio (true);
				} else if (buttonObject == buttonCourse) {
						updateCourse (true);
				}
		}
	
		private void updateMusic (bool isUpdate)
		{
				// With isUpdate true the stored flag is flipped and the new state drawn; with
				// false the current state is drawn. Either way the music follows the flag, so
				// opening the panel with music on calls playMusic even after gameOver stopped it.
				if (iPlayerPrefs.GetBool ("Setting_Music")) {
						if (isUpdate) {
								iPlayerPrefs.SetBool ("Setting_Music", false);
				
								buttonMusic.GetComponent<UISprite> ().spriteName = "Button_Audio_OFF";
				
								labelMusic.color = pressColor;
				
								AudioManager.instance.stopMusic ();
						} else {
								buttonMusic.GetComponent<UISprite> ().spriteName = "Button_Audio_ON";
				
								labelMusic.color = normalColor;
				
								// playMusic gets true when an object named
								// StartScene_Prefab(Clone) is found in the scene, and false
								// otherwise.
								if (GameObject.Find ("StartScene_Prefab(Clone)")) {
										AudioManager.instance.playMusic (true);
								} else {
										AudioManager.instance.playMusic (false);
								}
						}
			
						// MarkAsChanged makes NGUI rebuild the sprite after its spriteName
						// changes.
						buttonMusic.GetComponent<UISprite> ().MarkAsChanged ();
				} else {
						if (isUpdate) {
								iPlayerPrefs.SetBool ("Setting_Music", true);
				
								buttonMusic.GetComponent<UISprite> ().spriteName = "Button_Audio_ON";
				
								labelMusic.color = normalColor;
				
								if (GameObject.Find ("StartScene_Prefab(Clone)")) {
										AudioManager.instance.playMusic (true);
								} else {
										AudioManager.instance.playMusic (false);
								}
						} else {
								buttonMusic.GetComponent<UISprite> ().spriteName = "Button_Audio_OFF";
				
								labelMusic.color = pressColor;
				
								AudioManager.instance.stopMusic ();
						}
			
						buttonMusic.GetComponent<UISprite> ().MarkAsChanged ();
				}
		}
	
		private void updateAudio (bool isUpdate)
		{
				// Same flip-or-redraw logic as updateMusic, but it only stores the flag and
				// redraws; no audio call is made.
				if (iPlayerPrefs.GetBool ("Setting_Audio")) {
						if (isUpdate) {
								iPlayerPrefs.SetBool ("Setting_Audio", false);
				
								buttonAudio.GetComponent<UISprite> ().spriteName = "Button_Audio_OFF";
				
								labelAudio.color = pressColor;
								
						} else {
								buttonAudio.GetComponent<UISprite> ().spriteName = "Button_Audio_ON";
				
								labelAudio.color = normalColor;
						}
			
						buttonAudio.GetComponent<UISprite> ().MarkAsChanged ();
				} else {
						if (isUpdate) {
								iPlayerPrefs.SetBool ("Setting_Audio", true);
				
								buttonAudio.GetComponent<UISprite> ().spriteName = "Button_Audio_ON";
				
								labelAudio.color = normalColor;
						} else {
								buttonAudio.GetComponent<UISprite> ().spriteName = "Button_Audio_OFF";
				
								labelAudio.color = pressColor;
						}
			
						buttonAudio.GetComponent<UISprite> ().MarkAsChanged ();
				}
		}

		private void updateCourse (bool isUpdate)
		{
				// Same pattern, but the flag is read from and written to CourseManager instead of
				// iPlayerPrefs, and the Button_Audio sprites are reused.
				if (CourseManager.instance.getOpenCourse ()) {
						if (isUpdate) {
								CourseManager.instance.setOpenCourse (false);
				
								buttonCourse.GetComponent<UISprite> ().spriteName = "Button_Audio_OFF";
				
								labelCourse.color = pressColor;
								
						} else {
								buttonCourse.GetComponent<UISprite> ().spriteName = "Button_Audio_ON";
				
								labelCourse.color = normalColor;
						}
			
						buttonCourse.GetComponent<UISprite> ().MarkAsChanged ();
				} else {
						if (isUpdate) {
								CourseManager.instance.setOpenCourse (true);
				
								buttonCourse.GetComponent<UISprite> ().spriteName = "Button_Audio_ON";
				
								labelCourse.color = normalColor;
						} else {
								buttonCourse.GetComponent<UISprite> ().spriteName = "Button_Audio_OFF";
				
								labelCourse.color = pressColor;
						}
			
						buttonCourse.GetComponent<UISprite> ().MarkAsChanged ();
				}
		}
	
}
