/*
 * Owns the in-game HUD and its modal panels. It writes the score, the date and the three neglect
 * markers, and loads the game-over, pause/settings, rank, user and escape panels from Resources,
 * parenting them under uiParent. Start must run first, because it builds the panels and obtains
 * pnHttp, which gameOver needs. Showing a panel pauses the game through GamePause and sets
 * isEnable, and closing it clears both. openRank records where it was opened from and gameOver
 * saves its arguments, so closeRank can bring a game-over screen back. While the escape panel
 * exists, most open and close methods return at once.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
		
		public static UIManager instance;
	
		/// <summary>
		/// Set true by the methods that show a panel and false by those that hide one, closeUser
		/// included.
		/// </summary>
		public bool isEnable = false;
	
		public Transform uiParent;

		public Transform uiParent_TopLeft;

		public Transform neglectParent;

		public tk2dTextMesh textScore;
	
		public tk2dTextMesh textTime;
	
		/// <summary>
		/// updateNeglect and getNeglectPoisition index the first three entries, so at least three
		/// are required.
		/// </summary>
		public tk2dSprite[] neglectArray;
	
		public tk2dTextMesh textTitle;
	
		/// <summary>
		/// One game-over screen per FinishType; initGameOver builds them and they stay hidden until
		/// gameOver picks one.
		/// </summary>
		private GameObject uiGameOver_BuZuoWei;
	
		private GameObject uiGameOver_ShuangGui;
	
		private GameObject uiGameOver_TuiXiu;
	
		public GameObject uiGamePause;
	
		public GameObject uiRank;
	
		private GameObject uiUser;
	
		private iScale iscale;

		private UI_Mask uiMask;
	
		public GameObject uiTop;

		public GameObject uiBottom;

		public GameObject uiCenter;

		/// <summary>
		/// Set by openRank; closeRank uses it to choose between replaying a game-over screen and
		/// unpausing.
		/// </summary>
		private OpenOrigin openOrigin;
	
		/// <summary>
		/// The temp fields hold the last arguments given to gameOver, so closeRank can rebuild the
		/// same screen.
		/// </summary>
		private string tempTitle;
	
		private int tempScore;
	
		private int tempYear;
	
		private int tempMonth;
	
		private FinishType tempFinishType;
	
		private int tempMonsterIndex;

		private int tempMonsterComponentId;

		private bool tempHightScore;

		// Set while closeRank brings a game-over screen back.
		private bool isReplay;

		/// <summary>
		/// Non-null while the escape panel exists; most open and close methods check it and do
		/// nothing then.
		/// </summary>
		public GameObject uiEscape;

		private PNHttp pnHttp;


		private void Start ()
		{
				instance = this;
		
				// Resets the HUD to score 0, the date 00年01月 and no neglect markers.
				updateScore (0);
		
				updateTime (0, 1);
		
				updateNeglect (0);
		
				// Hides every entry of neglectArray, not only the first three that updateNeglect
				// handles.
				foreach (tk2dSprite k in neglectArray) {
						k.gameObject.SetActive (false);
				}
			
				// initRank also creates pnHttp, which gameOver uses to submit scores.
				initGameOver ();
				initGamePause ();
				initRank ();
		}

		public void updateScore (int tScore)
		{
				textScore.text = tScore.ToString ();
				// Commit rebuilds the tk2d text mesh, and the new text shows only after it.
				textScore.Commit ();
		}
	
		public void blinkScore ()
		{
				textScore.GetComponent<Animation> ().Play ();
		}
	
		public void updateTime (int tYear, int tMonth)
		{
				// Pads each value to two digits: year 3 and month 11 give 03年11月. Values of 10 or
				// more are kept as they are, so year 123 stays 123.
				string yearString = tYear.ToString ();
				if (tYear < 10) {
						yearString = "0" + yearString;
				}
		
				string monthString = tMonth.ToString ();
				if (tMonth < 10) {
						monthString = "0" + monthString;
				}
		
				textTime.text = yearString + "年" + monthString + "月";
				textTime.Commit ();
		}
	
		public void updateNeglect (int tNeglect)
		{
				// Shows the first tNeglect markers for values 0 to 3; any other value leaves them
				// unchanged.
				if (tNeglect == 1) {
						neglectArray [0].gameObject.SetActive (true);
						neglectArray [1].gameObject.SetActive (false);
						neglectArray [2].gameObject.SetActive (false);
				}
		
				if (tNeglect == 2) {
						neglectArray [0].gameObject.SetActive (true);
						neglectArray [1].gameObject.SetActive (true);
						neglectArray [2].gameObject.SetActive (false);
				}	
		
				if (tNeglect == 3) {
						neglectArray [0].gameObject.SetActive (true);
						neglectArray [1].gameObject.SetActive (true);
						neglectArray [2].gameObject.SetActive (true);
				}
		
				if (tNeglect == 0) {
						neglectArray [0].gameObject.SetActive (false);
						neglectArray [1].gameObject.SetActive (false);
						neglectArray [2].gameObject.SetActive (false);
				}
		}
	
		public Vector3 getNeglectPoisition ()
		{
				// Returns the world position of the first hidden marker among the first three,
				// which is the next slot to fill; with one marker shown that is neglectArray[1].
				// When all three show, it falls back to neglectParent.
				if (!neglectArray [0].gameObject.activeSelf) {
						return neglectArray [0].gameObject.transform.position;
				}
		
				if (!neglectArray [1].gameObject.activeSelf) {
						return neglectArray [1].gameObject.transform.position;
				}
		
				if (!neglectArray [2].gameObject.activeSelf) {
						return neglectArray [2].gameObject.transform.position;
				}
		
				return neglectParent.position;
		}
	
		public void updateTitle (string tTitle)
		{
				
				textTitle.text = tTitle;
				textTitle.Commit ();
		}

		/*
		 * 
		 * 
		 * ---------------------------------------------------------GameOver
		 * 
		 * 
		 */
		private void initGameOver ()
		{
				// Each prefab is instantiated once here, then reparented to uiParent at unit scale
				// and local zero, and hidden.
				uiGameOver_BuZuoWei = Instantiate (Resources.Load ("UI/UI_BuZuoWei", typeof(GameObject)), Vector3.zero, Quaternion.identity)as GameObject;

				uiGameOver_ShuangGui = Instantiate (Resources.Load ("UI/UI_ShuangGui", typeof(GameObject)), Vector3.zero, Quaternion.identity)as GameObject;

				uiGameOver_TuiXiu = Instantiate (Resources.Load ("UI/UI_TuiXiu", typeof(GameObject)), Vector3.zero, Quaternion.identity)as GameObject;

				uiGameOver_BuZuoWei.transform.parent = uiParent;
				uiGameOver_BuZuoWei.transform.localScale = Vector3.one;
				uiGameOver_BuZuoWei.transform.localPosition = Vector3.zero;

				uiGameOver_ShuangGui.transform.parent = uiParent;
				uiGameOver_ShuangGui.transform.localScale = Vector3.one;
				uiGameOver_ShuangGui.transform.localPosition = Vector3.zero;

				uiGameOver_TuiXiu.transform.parent = uiParent;
				uiGameOver_TuiXiu.transform.localScale = Vector3.one;
				uiGameOver_TuiXiu.transform.localPosition = Vector3.zero;

				uiGameOver_BuZuoWei.SetActive (false);
				uiGameOver_ShuangGui.SetActive (false);
				uiGameOver_TuiXiu.SetActive (false);

		}
	
		public void gameOver (string title, int score, int year, int month, FinishType finishType, int monsterIndex, int monsterComponentId)
		{

				// The rank submit runs before the escape check, so it also runs while the escape
				// panel is open; a replay by closeRank does not send it again.
				if (!isReplay) {
						pnHttp.sumbmitRank (score,title); 
				}


				// Returning here skips saving the arguments, so a later closeRank replays the
				// previous game-over data.
				if (uiEscape != null) {
						return;
				}


				// Pauses and silences the game; closeGameOver unpauses but does not start the
				// music again.
				GamePause.setGamePause (true);
		
				AudioManager.instance.stopMusic ();
		
				tempTitle = title;
				tempScore = score;
				tempYear = year;
				tempMonth = month;
				tempFinishType = finishType;
				tempMonsterIndex = monsterIndex;
				tempMonsterComponentId = monsterComponentId;
		
		

				// Stored at once; a replayed screen shows the badge it showed the first time.
				bool isHightScore = isReplay && tempHightScore;
				// Example: with a stored best of 300, a score of 500 shows the badge and stores
				// 500. The replay with 500 then fails this test and keeps the badge through
				// tempHightScore.
				if (score > DataManager.getHightScore ()) {
						isHightScore = true;
			
						DataManager.setHightScore (score);
				}
				tempHightScore = isHightScore;
		
				// The activeSelf checks stop a second call from adding another scale tween and
				// mask while a screen shows. The date is not padded here: year 3 and month 7 give
				// 3年7月. Only BuZuoWei and ShuangGui play the SiWang animation.
				switch (finishType) {
				case FinishType.FinishType_BuZuoWei:
						if (!uiGameOver_BuZuoWei.activeSelf) {
								addScale (uiGameOver_BuZuoWei.GetComponent<UI_GameOver> ().uiChild);

								addMask (uiGameOver_BuZuoWei.GetComponent<UI_GameOver> ().uiMask);

								uiGameOver_BuZuoWei.SetActive (true);
				
								uiGameOver_BuZuoWei.GetComponent<UI_GameOver> ().BuZuoWei (title, score.ToString (), year + "年" + month + "月", isHightScore);
				
								PlayerManager.instance.playAnimator (PlayerAnimatorName.SiWang);
				
								AudioManager.instance.playAudio ("Over_BuZuoWei", false);
						}
				
						break;
			
				case FinishType.FinishType_ShuangGui:
						if (!uiGameOver_ShuangGui.activeSelf) {

								addScale (uiGameOver_ShuangGui.GetComponent<UI_GameOver> ().uiChild);
				
								addMask (uiGameOver_ShuangGui.GetComponent<UI_GameOver> ().uiMask);

								uiGameOver_ShuangGui.SetActive (true);
				
								uiGameOver_ShuangGui.GetComponent<UI_GameOver> ().ShuangGui (title, score.ToString (), year + "年" + month + "月", monsterIndex, monsterComponentId, isHightScore);
				
								PlayerManager.instance.playAnimator (PlayerAnimatorName.SiWang);
				
								AudioManager.instance.playAudio ("Over_ShuangGui", false);
						}
				
						break;
			
				case FinishType.FinishType_TuiXiu:
						if (!uiGameOver_TuiXiu.activeSelf) {
								addScale (uiGameOver_TuiXiu.GetComponent<UI_GameOver> ().uiChild);

								addMask (uiGameOver_TuiXiu.GetComponent<UI_GameOver> ().uiMask);

								uiGameOver_TuiXiu.SetActive (true);
				
								uiGameOver_TuiXiu.GetComponent<UI_GameOver> ().TuiXiu (title, score.ToString (), year + "年" + month + "月", isHightScore);
				
								AudioManager.instance.playAudio ("Over_TuiXiu", false);
						}
				
						break;
				}
		
				// Set even when the screen was already showing or finishType matched no case.
				isEnable = true;
		}
	
		public void closeGameOver ()
		{
				if (uiEscape != null) {
						return;
				}

				GamePause.setGamePause (false);

				uiGameOver_BuZuoWei.SetActive (false);

				uiGameOver_ShuangGui.SetActive (false);

				uiGameOver_TuiXiu.SetActive (false);
		
				isEnable = false;
		}
	
		/*
		 * 
		 * 
		 * ---------------------------------------------------------GamePause
		 * 
		 * 
		 */
		private void initGamePause ()
		{
				// Loaded from Resources only when no panel was assigned in the Inspector; either
				// way the panel starts hidden.
				if (uiGamePause == null) {
						GamePause.setGamePause (true);
				
						uiGamePause = (GameObject.Instantiate (Resources.Load ("UI/UI_GamePause", typeof(GameObject)), Vector3.zero, Quaternion.identity))as GameObject;
						uiGamePause.transform.parent = uiParent;
						uiGamePause.transform.localScale = Vector3.one;
						uiGamePause.transform.localPosition = Vector3.zero;
				}
				
				uiGamePause.SetActive (false);
		}
	
		public void gamePause (OpenOrigin openOrigin)
		{
				if (uiEscape != null) {
						return;
				}

				// Does nothing while the game is paused, which includes a shown game-over screen,
				// or once GameManager reports the end.
				if (GamePause.getGamePause () || GameManager.instance.getEnd ()) {

				} else {
						GamePause.setGamePause (true);
			
						// initSetting runs before the panel shows, so its bottom row and toggles
						// match openOrigin and the stored settings.
						uiGamePause.GetComponent<UI_Setting> ().initSetting (openOrigin);
			
						addScale (uiGamePause.GetComponent<UI_Setting> ().uiChild);
			
						addMask (uiGamePause.GetComponent<UI_Setting> ().uiMask);
			
						uiGamePause.SetActive (true);
			
						isEnable = true;
				}
		}
	
		public void closeGamePause ()
		{

				if (uiEscape != null) {
						return;
				}

				GamePause.setGamePause (false);
		
				uiGamePause.SetActive (false);
		
				isEnable = false;
		}

		public void openSetting (OpenOrigin openOrigin)
		{

				if (uiEscape != null) {
						return;
				}

				// Unlike gamePause, only the pause and rank panels block this, not the pause flag,
				// so settings can open over a game-over screen.
				if (uiRank.activeSelf || uiGamePause.activeSelf) {

				} else {
						GamePause.setGamePause (true);
			
						uiGamePause.GetComponent<UI_Setting> ().initSetting (openOrigin);
			
						addScale (uiGamePause.GetComponent<UI_Setting> ().uiChild);
			
						addMask (uiGamePause.GetComponent<UI_Setting> ().uiMask);
			
						uiGamePause.SetActive (true);
			
						isEnable = true;
				}
		}
	
		public void closeSetting ()
		{

				if (uiEscape != null) {
						return;
				}

				// Same steps as closeGamePause; both act on the shared uiGamePause panel.
				GamePause.setGamePause (false);
		
				uiGamePause.SetActive (false);
		
				isEnable = false;
		}
	
		public GameObject getUiGamePause ()
		{
				return uiGamePause;
		}

		/*
		 * 
		 * 
		 * ---------------------------------------------------------Rank
		 * 
		 * 
		 */
		private void initRank ()
		{
				if (uiRank == null) {			
						uiRank = (GameObject.Instantiate (Resources.Load ("UI/UI_Rank", typeof(GameObject)), Vector3.zero, Quaternion.identity))as GameObject;
						uiRank.transform.parent = uiParent;
						uiRank.transform.localScale = Vector3.one;
						uiRank.transform.localPosition = Vector3.zero;
				}
				uiRank.SetActive (false);
				

				// The only place pnHttp is set.
				pnHttp = PNHttp.initHttp ();

		}

		public void openRank (OpenOrigin openOrigin)
		{
				// Runs before the escape and panel checks, so the login opens on every call.
				SDKManager.instance.OpenLogin ();


				if (uiEscape != null) {
						return;
				}

				if (uiGamePause.activeSelf || uiRank.activeSelf) {
			
				} else {
						GamePause.setGamePause (true);
						this.openOrigin = openOrigin;
			
						// Hides any game-over screen so the rank panel replaces it; disableAll
						// clears isEnable, which is set again below.
						disableAll ();
			
						addScale (uiRank.GetComponent<RankManager> ().uiChild);
			
						addMask (uiRank.GetComponent<RankManager> ().uiMask);
			
						uiRank.SetActive (true);


						// Called after SetActive(true), so the panel's objects are active when
						// RankManager sets them up.
						uiRank.GetComponent<RankManager> ().initRank ();
			
						isEnable = true;
				}
		}
	
		public void closeRank ()
		{

				if (uiEscape != null) {
						return;
				}

				disableAll ();
		
				// Game-over origins show the saved screen again, paused; only the others unpause.
				isReplay = true;
				// Each game-over origin calls gameOver with the saved arguments, which pauses
				// again and stops the music. The screen shown follows the saved tempFinishType,
				// not which origin case matched.
				switch (openOrigin) {
				case OpenOrigin.None:
			
						break;
			
				case OpenOrigin.BuZuoWei:
						gameOver (tempTitle, tempScore, tempYear, tempMonth, tempFinishType, tempMonsterIndex, tempMonsterComponentId);
						break;
			
				case OpenOrigin.ShuangGui:
						gameOver (tempTitle, tempScore, tempYear, tempMonth, tempFinishType, tempMonsterIndex, tempMonsterComponentId);
						break;
			
				case OpenOrigin.TuiXiu:
						gameOver (tempTitle, tempScore, tempYear, tempMonth, tempFinishType, tempMonsterIndex, tempMonsterComponentId);
						break;
				}
				// Cleared right away, so a later direct gameOver call submits its score and
				// computes its own badge.
				isReplay = false;

				// An origin not listed above neither replays nor unpauses, so the game stays
				// paused.
				if (openOrigin == OpenOrigin.None) {
						GamePause.setGamePause (false);
		
						isEnable = false;
				}
		}
	
		private void disableAll ()
		{
				// Hides every panel without touching the pause flag or the user panel; closeAll
				// below also destroys the user panel.
				uiGameOver_BuZuoWei.SetActive (false);

				uiGameOver_ShuangGui.SetActive (false);

				uiGameOver_TuiXiu.SetActive (false);

				uiGamePause.SetActive (false);
		
				uiRank.SetActive (false);
		
				isEnable = false;
		}
	
		public void closeAll ()
		{
				uiGameOver_BuZuoWei.SetActive (false);

				uiGameOver_ShuangGui.SetActive (false);

				uiGameOver_TuiXiu.SetActive (false);

				uiGamePause.SetActive (false);
		
				uiRank.SetActive (false);
		
				closeUser ();
		
				isEnable = false;
		}

		/*
		 * 
		 * 
		 * ---------------------------------------------------------public
		 * 
		 * 
		 */
	
		private void addScale (GameObject tObject)
		{
				// Shrinks the panel to 0.3 and adds an iScale that bounces it back to full size in
				// 0.5 s. A new component is added on every show, and the field keeps only the
				// latest.
				tObject.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
				iscale = tObject.AddComponent<iScale> ();
				iscale.method = iTweener.Method.BounceIn;
				iscale.from = new Vector3 (0.3f, 0.3f, 0.3f);
				iscale.to = Vector3.one;
				iscale.isRemove = true;
				iscale.duration = 0.5f;
		}
	
		private void addMask (GameObject tObject)
		{
				// Adds a UI_Mask that fades alpha from 0 to 0.5; like addScale, it adds a new
				// component each time.
				uiMask = tObject.AddComponent<UI_Mask> ();
				uiMask.beginA = 0f;
				uiMask.endA = 0.5f;
				uiMask.initMask ();
		}
	
		public void disableUI ()
		{

				// Each group is optional and is skipped when unassigned.
				if (uiTop != null) {
						uiTop.SetActive (false);
				}

				if (uiBottom != null) {
						uiBottom.SetActive (false);
				}

				if (uiCenter != null) {
						uiCenter.SetActive (false);
				}
		}
	
		public void enableUI ()
		{
				if (uiTop != null) {
						uiTop.SetActive (true);
				}
				
				if (uiBottom != null) {
						uiBottom.SetActive (true);
				}

				if (uiCenter != null) {
						uiCenter.SetActive (true);
				}
		}
	
		public void openUser ()
		{
				// With no initialised user, the name-roll prefab is centred under uiParent;
				// otherwise a welcome prefab goes under the top-left anchor. An existing uiUser is
				// reused whichever prefab it came from.
				if (!DataManager.getInitUser ()) {

						if (uiUser == null) {			
								uiUser = (GameObject.Instantiate (Resources.Load ("User/User_Prefab", typeof(GameObject)), Vector3.zero, Quaternion.identity))as GameObject;
						}
						uiUser.transform.parent = uiParent;
						uiUser.transform.localPosition = Vector3.zero;
			
						uiUser.GetComponent<UserManager> ().rollUserName ();

				} else {

						if (uiUser == null) {			
								uiUser = (GameObject.Instantiate (Resources.Load ("User/User_Welcome_Prefab", typeof(GameObject)), Vector3.zero, Quaternion.identity))as GameObject;
						}
						uiUser.transform.parent = uiParent_TopLeft;
						uiUser.transform.localPosition = Vector3.zero;

						// The anchor's world position is read before the panel is pushed to local
						// x -400, and initUser receives that saved point; reading it after the
						// shift would give the shifted point.
						Vector3 tempPosition = uiUser.transform.position;
						uiUser.transform.localPosition = new Vector3(-400f, uiUser.transform.localPosition.y, uiUser.transform.localPosition.z);

						uiUser.GetComponent<UserManager> ().initUser (tempPosition);
						uiUser.GetComponent<UserManager> ().userWelcome ();
			

				}
		
				uiUser.transform.localScale = Vector3.one;
		
				uiUser.SetActive (true);

		}
	
		public void userShift ()
		{
				// Clears the stored user flag, so a later openUser also takes the name-roll
				// branch.
				DataManager.setInitUser (false);
		
				if (uiUser != null) {
						Destroy (uiUser);
				}
		
				uiUser = (GameObject.Instantiate (Resources.Load ("User/User_Prefab", typeof(GameObject)), Vector3.zero, Quaternion.identity))as GameObject;
				uiUser.transform.parent = uiParent;
				uiUser.transform.localPosition = Vector3.zero;
				uiUser.transform.localScale = Vector3.one;
				uiUser.SetActive (true);
		
				uiUser.GetComponent<UserManager> ().rollUserName ();
				
		}
	
		public void closeUser ()
		{
				if (uiUser != null) {
						Destroy (uiUser);
				}
				// Nulling the field lets openUser load a fresh prefab next time.
				uiUser = null;
		
				isEnable = false;
		}

		public void openEscape ()
		{
				// Freezes time-scaled updates; this is separate from GamePause, which stays
				// untouched.
				Time.timeScale = 0f;

				// Created once; later calls only reparent the existing panel and reset its scale
				// and position.
				if (uiEscape == null) {			
						uiEscape = (GameObject.Instantiate (Resources.Load ("UI/UI_Escape", typeof(GameObject)), Vector3.zero, Quaternion.identity))as GameObject;
				}

				uiEscape.transform.parent = uiParent;
				uiEscape.transform.localScale = Vector3.one;
				uiEscape.transform.localPosition = Vector3.zero;

		}

		public void closeEscape ()
		{
				Time.timeScale = 1f;

				if (uiEscape != null) {
						// The field is not cleared here. Once Unity destroys the object at the end
						// of the frame, uiEscape compares equal to null and the guards elsewhere
						// let calls through again.
						Destroy (uiEscape);
				}

		}
}
