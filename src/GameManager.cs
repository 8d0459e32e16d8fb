/*
 * Runs one round of a lane-queue game in Unity. Start fixes the run limits and shows the start
 * scene, and initGame rebuilds every per-run value from inspector-set initial arrays. startGame
 * then unpauses and launches four looping coroutines: updateTime advances month and year and moves
 * spawn and patience tables to later stages, while three lane coroutines take monster ids from a
 * shared refresh pool and place each new monster on the first free floor of its lane. Update turns
 * a mouse press, drag or release into a tap or an upward slide on the monster under the cursor,
 * and Monster code reports back through updateHandleCount, updateHandleArray and addNeglect, which
 * drive score, title, office props and achievement tips. initGame must run before startGame
 * because the coroutines index arrays only initGame allocates, and spawning and input stop doing
 * work once isEnd is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

/// <summary>
/// Unity calls Start once and Update every frame; the coroutines started in startGame run on the
/// same main thread, so a spawn pass never interleaves with input handling.
/// </summary>
public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Assigned in Start and used by other managers, and by gameOverDelay, to reach this component;
	/// it stays null until Start has run.
	/// </summary>
	public static GameManager instance;

	/*游戏状态*/
	private int currentScore;		// 当前分数
	/// <summary>
	/// currentMonth runs 0..11 and currentYear counts up to maxYear; isEnd is set by retirement in
	/// updateTime, by the neglect limit in addNeglect and by tapping a bad monster in Update.
	/// </summary>
	private int currentYear;		// 当前年份
	private int currentMonth;		// 当前月份
	private int maxYear;			// 最大年份
	private int maxMonth;			// 最大月份
	private bool isEnd;				// 是否死亡

	/// <summary>
	/// Holds the monster created by the latest spawn pass; the three lane coroutines share it,
	/// which works because each pass runs from createMonster to monsters.Add without yielding.
	/// </summary>
	private GameObject monsterObject;			// 预制体
	/// <summary>
	/// Set on mouse down to the monster under the cursor and read on drag, on release and when
	/// isEnd starts the delayed game over.
	/// </summary>
	private GameObject clickObject;					// 点击的怪物

	private Vector3 targetPosition = Vector3.zero;
	/// <summary>
	/// Set once in Start; Update builds its pick ray from it.
	/// </summary>
	private Camera viewCamera;
	/// <summary>
	/// Every spawned monster is appended here and the list is only emptied by initGame, so entries
	/// can be destroyed objects, which is why each lookup skips nulls.
	/// </summary>
	private List<GameObject> monsters;				// 怪物列表

	/// <summary>
	/// Seconds per updateTime tick; each tick is one game month while the game runs.
	/// </summary>
	public float gameUpdateTime = 1f;				// 游戏生成新怪物时间

	/*刷新怪物*/
	private int maxNeglect;			// 最大怠忽行政次数
	/// <summary>
	/// Reaching maxNeglect (3, set in Start) ends the run; deleteNeglect lowers the count on a
	/// promotion.
	/// </summary>
	private int currentNeglect;		// 当前怠忽行政次数

	/*控制台刷新怪物*/
	public tk2dSprite[] refreshArray;			// 刷新区
	/// <summary>
	/// Queue floors per lane, ordered front to back: refreshTarget takes the lowest free index and
	/// queuingMove pulls monsters toward index 0. refreshArray holds three spawn areas, one per
	/// floor row.
	/// </summary>
	public GameObject[] leftArray;				// 左排队区
	public GameObject[] centerArray;			// 中排队区
	public GameObject[] rightArray;				// 右排队区
	public Transform monsterManager;			// 怪物父物体
	private int monsterIndex;					// 怪物唯一标识
	private List<int> refreshPool;				// 刷新池
	/// <summary>
	/// Each row is [monster id, spawns since parked]; an id of 0 marks a free row, so monster ids
	/// must be nonzero. updateMonsterToRefreshPool resizes it to one row per id the current title
	/// can spawn.
	/// </summary>
	private int[,] recoveryPool;				// 回收池（怪物，经过时间）
	/// <summary>
	/// Sets how many prefabs initMonster warms, ids 1 through 6.
	/// </summary>
	private int maxMonsterCount;				// 出现的怪物种类

	/*政策回怪物*/
	private int handleCount;							// 处理次数
	/// <summary>
	/// upColor, upMonsterId and upMonsterType hold the previous handle's result; updateAchievement
	/// reads upColor and the ShangFaFenMing check reads upMonsterType.
	/// </summary>
	private int upColor;								// 上一个处理怪物的属性
	private int upMonsterId;							// 上一个处理怪物的ID
	private MonsterType upMonsterType;					// 上一个处理怪物的类型
	private int[] handleColorArray;						// 连续处理怪物的属性数组
	private List<int> handleMonsters;					// 连续处理怪物的ID
	private int maxHandleMonsterCount;					// 最大连续处理怪物数量

	/*个性允许*/
	private ClickMode clickMode;

	/*初级移速*/
	public float initial_MoveSpeed;				// 怪物始速
	/// <summary>
	/// Copied from initial_MoveSpeed and divided by valueRatio in initGame, so an inspector value
	/// of 250 becomes 2.5 scene units.
	/// </summary>
	private float moveSpeed;					// 怪物移速

	/*中等刷新概率*/
	public int[] initial_RefreshProbabilityArray;				// 怪物出现概率
	/// <summary>
	/// Index 0 is the left lane, 1 center and 2 right. Values are percent chances out of 100 and
	/// grow by the matching increment on each failed roll, see getRefeshMonster_Left.
	/// </summary>
	private int[] refreshProbabilityArray;
	public int[] initial_RefreshProbabilityIncrementArray;		// 怪物出现概率增量
	private int[] refreshProbabilityIncrementArray;

	/*初级怪物出现频率*/
	public float[] initial_RefreshTimePoolArray_Left;			// 怪物出现频率
	/// <summary>
	/// Per lane, one spawn interval in seconds for each difficulty stage; a stage lasts 360 month
	/// ticks divided by the array length, so three entries give 120 ticks each.
	/// </summary>
	private float[] refreshTimePoolArray_Left;
	private int timeSection_Left;								// 时间段分割
	private int timeSectionIndex_Left;							// 用于确定现在所在的时间段
	public float[] initial_RefreshTimePoolArray_Center;			// 怪物出现频率
	private float[] refreshTimePoolArray_Center;
	private int timeSection_Center;								// 时间段分割
	private int timeSectionIndex_Center;						// 用于确定现在所在的时间段
	public float[] initial_RefreshTimePoolArray_Right;			// 怪物出现频率
	private float[] refreshTimePoolArray_Right;
	private int timeSection_Right;								// 时间段分割
	private int timeSectionIndex_Right;							// 用于确定现在所在的时间段

	/*官职信息*/
	public TitleProperty[] titlePropertyArray;		// 官职数组
	/// <summary>
	/// titlePropertyArray must be in rising titleScore order, because updateTitle looks for the
	/// score band that contains currentScore. upTitleIndex is the last title that triggered neglect
	/// relief and a pool rebuild.
	/// </summary>
	private int upTitleIndex;						// 上一个官职索引
	private int currentTitleIndex;					// 现在的官职索引

	/*游戏出现怪物和退场怪物属性*/
	public float beginScale;
	/// <summary>
	/// beginScale applies at the spawn row and targetScale at the front center floor; initGame
	/// derives scaleRatio from them and getScaleByPosition interpolates between them.
	/// </summary>
	public float targetScale;

	/*课程怪物*/
	//怪物出现概率数组，0无怪物，1好怪物，2坏怪物
	public int[] courseMonsterArray_Left;
	/// <summary>
	/// Scripted monster ids spawned in order before random ones; an entry of -1 spends a spawn
	/// attempt without creating a monster. initGame skips the script by setting each index to the
	/// array length once the course is finished.
	/// </summary>
	private int courseMonsterIndex_Left;
	public int[] courseMonsterArray_Center;
	private int courseMonsterIndex_Center;
	public int[] courseMonsterArray_Right;
	private int courseMonsterIndex_Right;

	/*增加分数*/
	public int phoneAddScore;				// 加分物品的加分数
	/// <summary>
	/// Fixed bonuses added through the addScore_ methods, so item rewards can change the title too.
	/// </summary>
	public int cupAddScore;
	public int lightAddScore;
	public int paperAddScore;

	/*屏幕滑动范围*/
	public float slideRange;				// 触发下滑手势向右偏移量

	/*出现耐心时间 - 时间段*/
	public PatienceTimeProperty[] patienceTimeProperty;
	/// <summary>
	/// randomPatienceTimeProperty has one entry per stage, each listing indexes into
	/// patienceTimeProperty; the stage advances every patienceTimeSection month ticks.
	/// </summary>
	private int patienceTimeSection;						// 时间段分割
	public RandomPatienceTimeProperty[] randomPatienceTimeProperty;
	private int patienceTimeIndex;							// 用于确定现在所在的时间段

	/*游戏场景尺寸*/
	private float scaleRatio;
	/// <summary>
	/// valueRatio converts pixel-sized values to scene units: sceneSize becomes 2048/100 by
	/// 1536/100, that is 20.48 by 15.36.
	/// </summary>
	private float valueRatio;
	private Vector2 sceneSize;							// 场景大小

	/*统计数据*/
	private int totalHandleCount;						// 总处理怪物次数
	/// <summary>
	/// The color serial counters reset on a wrong handle or on a different color. The good and bad
	/// serial counters reset only when their three-count tip fires, so they count correct handles
	/// of that type rather than an unbroken streak.
	/// </summary>
	private int totalHandleNotNeglectCount;				// 总处理怪物次数且非怠忽行政
	private int cumulativeTrueHandleCount;				// 累积处理怪物上级满意度为"是"的次数
	private int serialTrueHandleCount;					// 累积连续处理怪物上级满意度为"是"的次数
	private int greenCumulativeTrueHandleCount;			// 累积处理怪物上级满意度为"是、非常满意"的次数
	private int yellowCumulativeTrueHandleCount;		// 累积处理怪物上级满意"是、满意"的次数
	private int redCumulativeTrueHandleCount;			// 累积处理怪物上级满意"是、一般"的次数
	private int greenSerialTrueHandleCount;				// 累积处理怪物上级满意度为"是、非常满意"的次数
	private int yellowSerialTrueHandleCount;			// 累积处理怪物上级满意"是、满意"的连续次数
	private int redSerialTrueHandleCount;				// 累积处理怪物上级满意"是、一般"的连续次数
	private int cumulativeTrueHandleGoodCount;			// 累积处理套路表里怪物正确
	private int cumulativeTrueHandleBadCount;			// 累积处理套路表外怪物正确
	private int serialTrueHandleGoodCount;				// 累积处理套路表里怪物正确
	private int serialTrueHandleBadCount;				// 累积处理套路表外怪物正确

	/*无效怪物飞出*/
	private Vector3 startPosition = Vector3.zero;
	/// <summary>
	/// Screen-space mouse positions of the current press; both return to zero on release.
	/// </summary>
	private Vector3 endPosition = Vector3.zero;			// 判断上滑动还是下滑
	private float[] tipsMoveTargets;					// 提示框的飞出方向y坐标

	/*行云流水*/
	private GameObject tipsXingYunLiuShui;				// 行云流水预制体对象
	/// <summary>
	/// tipsXingYunLiuShui keeps the persistent combo tip so updateTips does not spawn a second
	/// while it is held. isShangFaFenMing flips on each qualifying handle, so the ShangFaFenMing
	/// bonus is paid on every other one.
	/// </summary>
	private bool isShangFaFenMing;						// 有效屏蔽赏罚分明

	// 首次怪物延长出现时间
	private float courseDelayTime = 0.3f;

	// Use this for initialization
	void Start ()
	{
		instance = this;
		// Seeds Unity's random generator from the clock's tick count, truncated to int, so spawns
		// differ between launches.
		UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
		viewCamera = Camera.mainCamera;
		clickMode = ClickMode.ClickMode_Normal;
		// Stays paused until startGame; Update drops hits on monsters while paused unless a course
		// is running.
		GamePause.setGamePause (true);
		this.valueRatio = 100f;
		this.sceneSize = new Vector2 (2048 / this.valueRatio, 1536 / this.valueRatio);
		monsters = new List<GameObject> ();
		refreshPool = new List<int> ();
		// Ten rows is only the starting size; initGame replaces the array through
		// updateMonsterToRefreshPool.
		recoveryPool = new int[10, 2];

		// Fixed limits are set once here and initGame resets only per-run values; 30 years of 12
		// months give 360 month ticks per full run.
		this.maxNeglect = 3;
		this.maxMonsterCount = 6;
		this.handleMonsters = new List<int> ();
		this.maxHandleMonsterCount = 3;
		this.maxYear = 30;
		this.maxMonth = 12;
		initStartScene ();
	}

	/// <summary>
	/// Returns to the start screen. Coroutines stop before clearMonster so no spawner adds to the
	/// cleared scene; the start scene prefab and user panel appear only when outMoveAll returns
	/// true.
	/// </summary>
	public void initStartScene ()
	{
		this.isEnd = false;
		StopAllCoroutines ();
		clearMonster ();
		closeTipsByXingYunLiuShui ();
		UIManager.instance.closeAll ();
		UIManager.instance.disableUI ();
		AudioManager.instance.playMusic (true);
		if (ComponentManager.instance.outMoveAll ()) {
			Instantiate (
				Resources.Load ("Scene/StartScene_Prefab", typeof(GameObject))
			);
			UIManager.instance.openUser ();
		}
		CourseManager.instance.clearCourse ();
		AudienceManager.instance.initAudience ();
	}

	/// <summary>
	/// Resets a run without starting it. The initial_ arrays are copied rather than reused, so play
	/// never alters inspector values and getRefeshMonster can put a lane back to its initial
	/// chance.
	/// </summary>
	public void initGame ()
	{
		CourseManager.instance.clearCourse ();
		CourseManager.instance.initCourse ();

		UIManager.instance.enableUI ();
		clearMonster ();
		// clearMonster destroyed the objects; clearing the list drops the stale references.
		monsters.Clear ();
		StopAllCoroutines ();
		AudioManager.instance.playAudio ("New_Record", false);
		this.clickMode = ClickMode.ClickMode_Normal;
		GamePause.setGamePause (true);
		AudioManager.instance.stopMusic ();

		// 初始化所有地板
		foreach (GameObject tObject in this.leftArray) {
			tObject.GetComponent<FloorProperty> ().isOccupy = false;
		}
		foreach (GameObject tObject in this.centerArray) {
			tObject.GetComponent<FloorProperty> ().isOccupy = false;
		}
		foreach (GameObject tObject in this.rightArray) {
			tObject.GetComponent<FloorProperty> ().isOccupy = false;
		}

		/*初级刷新概率*/
		this.moveSpeed = this.initial_MoveSpeed;
		refreshProbabilityArray = new int[initial_RefreshProbabilityArray.Length];
		for (int i = 0; i < initial_RefreshProbabilityArray.Length; i++) {
			this.refreshProbabilityArray [i] = initial_RefreshProbabilityArray [i];
		}
		refreshProbabilityIncrementArray = new int[initial_RefreshProbabilityIncrementArray.Length];
		for (int i = 0; i < initial_RefreshProbabilityIncrementArray.Length; i++) {
			this.refreshProbabilityIncrementArray [i] = initial_RefreshProbabilityIncrementArray [i];
		}
		this.refreshTimePoolArray_Left = new float[initial_RefreshTimePoolArray_Left.Length];
		for (int i = 0; i < initial_RefreshTimePoolArray_Left.Length; i++) {
			this.refreshTimePoolArray_Left [i] = this.initial_RefreshTimePoolArray_Left [i];
		}
		this.refreshTimePoolArray_Center = new float[initial_RefreshTimePoolArray_Center.Length];
		for (int i = 0; i < initial_RefreshTimePoolArray_Center.Length; i++) {
			this.refreshTimePoolArray_Center [i] = this.initial_RefreshTimePoolArray_Center [i];
		}
		this.refreshTimePoolArray_Right = new float[initial_RefreshTimePoolArray_Right.Length];
		for (int i = 0; i < initial_RefreshTimePoolArray_Right.Length; i++) {
			this.refreshTimePoolArray_Right [i] = this.initial_RefreshTimePoolArray_Right [i];
		}
		this.moveSpeed /= this.valueRatio;
		this.patienceTimeIndex = 0;
		// Total game months (maxYear*maxMonth = 360) are split evenly across the patience stages. For
		// example, 4 stages gives 90 ticks per stage. Length must be non-zero.
		this.patienceTimeSection = maxYear * maxMonth / this.randomPatienceTimeProperty.Length;
		this.currentNeglect = 0;
		this.upColor = (int)AttitudeType.NothingType;
		this.handleCount = 0;
		this.handleColorArray = new int[3];
		this.handleMonsters.Clear ();
		this.isEnd = false;
		this.currentYear = 0;
		this.currentMonth = 0;
		this.currentScore = 0;
		this.upTitleIndex = 0;
		this.currentTitleIndex = 0;
		this.monsterIndex = 0;
		this.initMonster ();
	
		// 初始化垂直方向缩放比率
		float y1 = centerArray [0].transform.position.y;
		float y2 = refreshArray [0].transform.position.y;
		this.scaleRatio = (y1 - y2) / (this.targetScale - this.beginScale);
        this.tipsMoveTargets = new float[] {-7.6f ,7.6f };

		/*刷新时间池*/
		this.timeSection_Left = maxYear * maxMonth / this.refreshTimePoolArray_Left.Length;
		this.timeSectionIndex_Left = 0;
		this.timeSection_Center = maxYear * maxMonth / this.refreshTimePoolArray_Center.Length;
		this.timeSectionIndex_Center = 0;
		this.timeSection_Right = maxYear * maxMonth / this.refreshTimePoolArray_Right.Length;
		this.timeSectionIndex_Right = 0;

		/*刷新怪物池*/
		this.refreshPool.Clear ();
		this.updateMonsterToRefreshPool ();

		/*课程怪物*/
		this.courseMonsterIndex_Left = 0;
		this.courseMonsterIndex_Center = 0;
		this.courseMonsterIndex_Right = 0;
		if (CourseManager.instance.getMonsterCourseFinish ()) {
			this.courseMonsterIndex_Left = this.courseMonsterArray_Left.Length;
			this.courseMonsterIndex_Center = this.courseMonsterArray_Center.Length;
			this.courseMonsterIndex_Right = this.courseMonsterArray_Right.Length;
		}
		/*统计数据*/
		this.totalHandleCount = 0;
		this.totalHandleNotNeglectCount = 0;
		this.cumulativeTrueHandleCount = 0;
		this.serialTrueHandleCount = 0;
		this.greenCumulativeTrueHandleCount = 0;
		this.yellowCumulativeTrueHandleCount = 0;
		this.redCumulativeTrueHandleCount = 0;
		this.greenSerialTrueHandleCount = 0;
		this.yellowSerialTrueHandleCount = 0;
		this.redSerialTrueHandleCount = 0;
		this.cumulativeTrueHandleGoodCount = 0;
		this.cumulativeTrueHandleBadCount = 0;
		this.serialTrueHandleGoodCount = 0;
		this.serialTrueHandleBadCount = 0;
		/*行云流水*/
		this.closeTipsByXingYunLiuShui ();
		this.isShangFaFenMing = false;

		// Props and UI labels take the reset values before Start_Prefab appears.
		PhoneManager.instance.initPhone ();
		CupManager.instance.initCup ();
		LightManager.instance.initLight ();
		UIManager.instance.updateTime (this.currentYear, this.currentMonth);
		UIManager.instance.updateScore (this.currentScore);
		UIManager.instance.updateNeglect (this.currentNeglect);
		SignManager.instance.setTitle (titlePropertyArray [this.currentTitleIndex].titleName, false);

		Instantiate (
			Resources.Load ("Scene/Start_Prefab", typeof(GameObject))
		);
		// Base office components move in only when outMoveAll returns true.
		if (ComponentManager.instance.outMoveAll ()) {
			ComponentManager.instance.inMove( 
					ComponentIndexs.table_Center_Index,
					ComponentIndexs.garbage_Index,
					ComponentIndexs.calligraphy_Index,
					ComponentIndexs.player_Index);
		}
	}

	/// <summary>
	/// Coroutines are started by name so StopAllCoroutines in initGame and initStartScene ends
	/// them; each loops until then.
	/// </summary>
	public void startGame ()
	{
		GamePause.setGamePause (false);
		AudioManager.instance.playMusic (false);
		CourseManager.instance.updateCourse_FirstGame ();
		StartCoroutine ("updateTime");
		StartCoroutine ("updateMonster_Left");
		StartCoroutine ("updateMonster_Center");
		StartCoroutine ("updateMonster_Right");
	}

	// 计时、怪物增加
	IEnumerator updateTime ()
	{
		// tTime and tPatienceTime count ticks since the last stage change and grow even while
		// paused or ended; only the calendar waits for a running, unpaused game.
		int tTime = 0;
		int tPatienceTime = 0;
		while (true) {
			yield return new WaitForSeconds (gameUpdateTime);
			tTime++;
			tPatienceTime++;
			// Stage changes stop at the last table entry. With gameUpdateTime 1 and three spawn
			// entries, stages change at ticks 120 and 240 and the third entry holds after that.
			if (tTime >= timeSection_Left && this.timeSectionIndex_Left < this.refreshTimePoolArray_Left.Length - 1) {
				this.timeSectionIndex_Left++;
				this.timeSectionIndex_Center++;
				this.timeSectionIndex_Right++;
				tTime = 0;
			}
			// The patience stage moves independently, on its own section length and counter.
			if (tPatienceTime >= patienceTimeSection && this.patienceTimeIndex < this.randomPatienceTimeProperty.Length - 1) {
				this.patienceTimeIndex++;
				tPatienceTime = 0;
			}
			if (isEnd == false && GamePause.getGamePause () == false) {
                currentMonth++;
				// Months run 0..maxMonth-1 (12 values) before the year rolls over.
				if (currentMonth >= maxMonth) {
					currentMonth = 0;
					currentYear++;
					// After 30 rollovers the run ends by retirement; the time label is refreshed
					// here because the update below is skipped once isEnd is set.
					if (currentYear >= maxYear) {        //30
						isEnd = true;
						gameOver (FinishType.FinishType_TuiXiu, -1, 0);	
						UIManager.instance.updateTime (this.currentYear, this.currentMonth);
					}
					// The month is 0 right after a rollover, so each of these bonuses fires once,
					// on the tick that starts year 10 or 20.
					if (currentYear == 10 && currentMonth == 0) {
						updateTips (TipsName.ShiNianHaoGuan, 1000);
						DebugManager.DebugLog ("十年好官：加分1000");
					}
					if (currentYear == 20 && currentMonth == 0) {
						updateTips (TipsName.ErShiNianHaoGuan, 2000);
						DebugManager.DebugLog ("廿年好官：加分2000");
					}
                    
				}

				if (this.isEnd == false) {
					UIManager.instance.updateTime (this.currentYear, this.currentMonth);
				}     

			}
		}
	}

	// 怪物出现
	IEnumerator updateMonster_Left ()
	{
		// One spawn attempt per wait: compact the queue, take the first free floor, roll the lane
		// chance, pick an id and place the monster. The roll is evaluated before the course check,
		// so it runs and moves the chance even while scripted spawns remain. queuingMove_Left
		// returns true, so the gate reduces to running and unpaused.
		while (true) {
			if (isEnd == false && GamePause.getGamePause () == false && this.queuingMove_Left ()) {
				if (this.queuingMove_Left ()) {
				}
				// Null when every floor of the lane is taken; the attempt is then skipped until
				// the next wait.
				GameObject tRefreshTarget = this.refreshTarget_Left ();
				if (tRefreshTarget != null) {
					if (this.refreshPool.Count > 0) {
						if (getRefeshMonster_Left () || courseMonsterIndex_Left < courseMonsterArray_Left.Length) {
							// A random id from those now in the pool; a remaining course entry
							// replaces it below.
							int tMonsterIndex = this.refreshPool [UnityEngine.Random.Range (0, this.refreshPool.Count)];
							if (courseMonsterIndex_Left < courseMonsterArray_Left.Length) {
								tMonsterIndex = courseMonsterArray_Left [courseMonsterIndex_Left];
								courseMonsterIndex_Left++;
							}
							if (tMonsterIndex != -1) {
								// The counter is bumped first, so names run "1", "2" and so on;
								// getMonsterByName and queuingMove use these names.
								this.monsterIndex++;
								this.monsterObject = this.createMonster (tMonsterIndex);
								this.monsterObject.transform.parent = monsterManager;
								// Marked at once so the next attempt in this lane takes the floor
								// behind this one.
								tRefreshTarget.GetComponent<FloorProperty> ().isOccupy = true;
								this.monsterObject.transform.localScale = new Vector3 (this.beginScale, this.beginScale, this.beginScale);
								Vector3 tPosition = getRefreshPosition (tRefreshTarget);
								// The spawn z becomes getPositionZ of the spawn y, e.g. y 2.5
								// gives 0.0025; the lane z from getMonsterZ stays in the walking
								// target.
								this.monsterObject.transform.position = new Vector3 (tPosition.x, tPosition.y, this.getPositionZ (tPosition.y));
								// Arguments: a random point on the target floor, speed, a scale of
								// 0.8, the floor, the id, the lane and three patience durations
								// from the current stage.
								this.monsterObject.GetComponent<Monster> ().initMonster (
									getTargetPosition (tRefreshTarget),
									this.moveSpeed,
									new Vector3 (0.8f, 0.8f, 0.8f),
									tRefreshTarget,
									tMonsterIndex,
									MonsterRoad.Left,
									getPatienceTime ()
								);
								StartCoroutine (
									courseDelay_Monster (this.monsterObject)
								);
								this.monsterObject.name = this.monsterIndex.ToString ();
								// Next the id leaves the refresh pool and enters recovery, which
								// then ages every entry by one spawn: id 4 becomes [4,1] now,
								// [4,2] at the next spawn in any lane and returns to the pool at
								// the spawn after that.
								this.monsters.Add (this.monsterObject);
								/*更新刷新怪物池*/
								deleteMonsterByRefreshPool (tMonsterIndex);
								/*更新回收怪物池*/
								updateRecoveryPool ();
							}
							/*更新刷新速度*/
							this.updateRefreshTime_Left ();
						}
					}
				}
			}
			// The interval comes from the current stage, so it changes as updateTime advances the
			// index.
			yield return new WaitForSeconds (this.refreshTimePoolArray_Left [this.timeSectionIndex_Left]);
		}
	}

	// 怪物出现
	IEnumerator updateMonster_Center ()
	{
		// Same pass as updateMonster_Left, using centerArray floors and probability index 1.
		while (true) {
			if (isEnd == false && GamePause.getGamePause () == false && this.queuingMove_Center ()) {
				GameObject tRefreshTarget = this.refreshTarget_Center ();
				if (tRefreshTarget != null) {
					if (this.refreshPool.Count > 0) {
						if (getRefeshMonster_Center () || courseMonsterIndex_Center < courseMonsterArray_Center.Length) {
							int tMonsterIndex = this.refreshPool [UnityEngine.Random.Range (0, this.refreshPool.Count)];
							if (courseMonsterIndex_Center < courseMonsterArray_Center.Length) {
								tMonsterIndex = courseMonsterArray_Center [courseMonsterIndex_Center];
								courseMonsterIndex_Center++;
							}
							if (tMonsterIndex != -1) {
								this.monsterIndex++;
								this.monsterObject = this.createMonster (tMonsterIndex);
								this.monsterObject.transform.parent = monsterManager;
								tRefreshTarget.GetComponent<FloorProperty> ().isOccupy = true;
								this.monsterObject.transform.localScale = new Vector3 (this.beginScale, this.beginScale, this.beginScale);
								Vector3 tPosition = getRefreshPosition (tRefreshTarget);
								this.monsterObject.transform.position = new Vector3 (tPosition.x, tPosition.y, this.getPositionZ (tPosition.y));
								this.monsterObject.GetComponent<Monster> ().initMonster (
									getTargetPosition (tRefreshTarget),
									this.moveSpeed,
									new Vector3 (0.8f, 0.8f, 0.8f),
									tRefreshTarget,
									tMonsterIndex,
									MonsterRoad.Center,
									getPatienceTime ()
								);
								StartCoroutine (
									courseDelay_Monster (this.monsterObject)
								);
								this.monsterObject.name = this.monsterIndex.ToString ();
								this.monsters.Add (this.monsterObject);
								/*更新刷新怪物池*/
								deleteMonsterByRefreshPool (tMonsterIndex);
								/*更新回收怪物池*/
								updateRecoveryPool ();
							}
							/*更新刷新速度*/
							this.updateRefreshTime_Center ();
						}
					}
				}
			}
			yield return new WaitForSeconds (this.refreshTimePoolArray_Center [this.timeSectionIndex_Center]);
		}
	}

	// 怪物出现
	IEnumerator updateMonster_Right ()
	{
		// Same pass as updateMonster_Left, using rightArray floors and probability index 2.
		while (true) {
			if (isEnd == false && GamePause.getGamePause () == false && this.queuingMove_Right ()) {
				GameObject tRefreshTarget = this.refreshTarget_Right ();
				if (tRefreshTarget != null) {
					if (this.refreshPool.Count > 0) {
						if (getRefeshMonster_Right () || courseMonsterIndex_Right < courseMonsterArray_Right.Length) {
							int tMonsterIndex = this.refreshPool [UnityEngine.Random.Range (0, this.refreshPool.Count)];
							if (courseMonsterIndex_Right < courseMonsterArray_Right.Length) {
								tMonsterIndex = courseMonsterArray_Right [courseMonsterIndex_Right];
								courseMonsterIndex_Right++;
							}
							if (tMonsterIndex != -1) {
								this.monsterIndex++;
								this.monsterObject = this.createMonster (tMonsterIndex);
								this.monsterObject.transform.parent = monsterManager;
								tRefreshTarget.GetComponent<FloorProperty> ().isOccupy = true;
								this.monsterObject.transform.localScale = new Vector3 (this.beginScale, this.beginScale, this.beginScale);
								Vector3 tPosition = getRefreshPosition (tRefreshTarget);
								this.monsterObject.transform.position = new Vector3 (tPosition.x, tPosition.y, this.getPositionZ (tPosition.y));
								StartCoroutine (
									courseDelay_Monster (this.monsterObject)
								);
								this.monsterObject.GetComponent<Monster> ().initMonster (
									getTargetPosition (tRefreshTarget),
									this.moveSpeed,
									new Vector3 (0.8f, 0.8f, 0.8f),
									tRefreshTarget,
									tMonsterIndex,
									MonsterRoad.Right,
									getPatienceTime ()
								);
								this.monsterObject.name = this.monsterIndex.ToString ();
								this.monsters.Add (this.monsterObject);
								/*更新刷新怪物池*/
								deleteMonsterByRefreshPool (tMonsterIndex);	
								/*更新回收怪物池*/
								updateRecoveryPool ();
							}
							/*更新刷新速度*/
							this.updateRefreshTime_Right ();
						}
					}
				}
			}
			yield return new WaitForSeconds (this.refreshTimePoolArray_Right [this.timeSectionIndex_Right]);
		}
	}
		

	// 生成怪物
	public GameObject createMonster (int tMonsterIndex)
	{
		// Loads the prefab named by the id under Resources/Monster, so every id in refresh lists
		// and course arrays needs a matching prefab.
		return Instantiate (
			Resources.Load ("Monster/" + tMonsterIndex, typeof(GameObject))
		, Vector3.zero, Quaternion.identity)
		as GameObject;
	}

	/// <summary>
	/// Maps the target floor's row (1, 2 or 3, in any lane) to spawn area 0, 1 or 2 and returns a
	/// random point inside that area's rectangle; any other floor index uses area 0. Example:
	/// centre (0, 5) and size (2, 1) give x in [-1, 1] and y in [4.5, 5.5].
	/// </summary>
	public Vector3 getRefreshPosition (GameObject tRefreshTarget)
	{
		int tFloorIndex = tRefreshTarget.GetComponent<FloorProperty> ().floorIndex;
		int tRefreshPointIndex = 0;
		if (tFloorIndex == (int)FloorIndex.Left_1
		    || tFloorIndex == (int)FloorIndex.Center_1
		    || tFloorIndex == (int)FloorIndex.Right_1) {
			tRefreshPointIndex = 0;
		} else if (tFloorIndex == (int)FloorIndex.Left_2
		           || tFloorIndex == (int)FloorIndex.Center_2
		           || tFloorIndex == (int)FloorIndex.Right_2) {
			tRefreshPointIndex = 1;
		} else if (tFloorIndex == (int)FloorIndex.Left_3
		           || tFloorIndex == (int)FloorIndex.Center_3
		           || tFloorIndex == (int)FloorIndex.Right_3) {
			tRefreshPointIndex = 2;
		}

		Vector2 tFloorSize = this.refreshArray [tRefreshPointIndex].GetComponent<FloorProperty> ().getFloorSize ();
		Vector2 tFloorPosition = this.refreshArray [tRefreshPointIndex].GetComponent<FloorProperty> ().getFloorPosition ();
		float x1 = tFloorPosition.x - tFloorSize.x / 2;
		float x2 = tFloorPosition.x + tFloorSize.x / 2;
		float y1 = tFloorPosition.y - tFloorSize.y / 2;
		float y2 = tFloorPosition.y + tFloorSize.y / 2;
		return new Vector3 (
			UnityEngine.Random.Range (x1, x2),
			UnityEngine.Random.Range (y1, y2),
			getMonsterZ (tRefreshTarget)
		);
	}

	/// <summary>
	/// Same rectangle sampling on the given floor itself, so a monster stops at a random spot on
	/// its floor rather than at its centre.
	/// </summary>
	public Vector3 getTargetPosition (GameObject tTarget)
	{
		Vector2 tFloorSize = tTarget.GetComponent<FloorProperty> ().getFloorSize ();
		Vector2 tFloorPosition = tTarget.GetComponent<FloorProperty> ().getFloorPosition ();
		float x1 = tFloorPosition.x - tFloorSize.x / 2;
		float x2 = tFloorPosition.x + tFloorSize.x / 2;
		float y1 = tFloorPosition.y - tFloorSize.y / 2;
		float y2 = tFloorPosition.y + tFloorSize.y / 2;
		return new Vector3 (
			UnityEngine.Random.Range (x1, x2), 
			UnityEngine.Random.Range (y1, y2), 
			this.getMonsterZ (tTarget));
	}

	/// <summary>
	/// Gives each lane its own depth, left -3, center -2, right -1; unmatched floors fall back to
	/// -1.
	/// </summary>
	public float getMonsterZ (GameObject tRefreshTarget)
	{
		int tFloorIndex = tRefreshTarget.GetComponent<FloorProperty> ().floorIndex;
		if (tFloorIndex == (int)FloorIndex.Left_1
		    || tFloorIndex == (int)FloorIndex.Left_2
		    || tFloorIndex == (int)FloorIndex.Left_3) {
			return -3;
		} else if (tFloorIndex == (int)FloorIndex.Center_1
		           || tFloorIndex == (int)FloorIndex.Center_2
		           || tFloorIndex == (int)FloorIndex.Center_3) {
			return -2;
		} else if (tFloorIndex == (int)FloorIndex.Right_1
		           || tFloorIndex == (int)FloorIndex.Right_2
		           || tFloorIndex == (int)FloorIndex.Right_3) {
			return -1;
		}
		return -1;
	}

	/// <summary>
	/// Input is read only while the run is live. Mouse down picks a monster, a move past slideRange
	/// on either axis is a slide, and a release inside that range is a tap.
	/// </summary>
	void Update ()
	{
		if (isEnd == false) {
			// 点击
			if (Input.GetMouseButtonDown (0)) {
                // For each active monster, its child collider must be hit and no other collider
                // may lie in front of that hit; later list entries overwrite earlier ones, so
                // among overlapping hits the last spawned wins.
                Ray ray = viewCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hitInfo;
                clickObject = null;
                foreach (GameObject tMonster in this.monsters)
                {
                    if (tMonster != null && tMonster.activeSelf)
                    {
                        Collider mCollider = tMonster.GetComponentInChildren<Collider>();
                        if (mCollider.Raycast(ray, out hitInfo, 100000000) &&
                            !Physics.Raycast(ray, hitInfo.distance - 0.01f))
                        {
                            clickObject = tMonster;
                            // While paused, a hit is dropped unless a course is running.
                            if (GamePause.getGamePause() && !CourseManager.instance.isCourse)
                            {
                                clickObject = null;
                            }
                        }
                    }
                }
			} 
			// 滑动
			if (Input.GetMouseButtonDown (0)) {
				startPosition = Input.mousePosition;
			}
			if (Input.GetMouseButton (0)) {
				// Slides are handled while the button is held as well as on release, once the
				// pointer leaves the slideRange box around the press.
				endPosition = Input.mousePosition;
				if (endPosition.x > startPosition.x + this.slideRange
				    || endPosition.x < startPosition.x - this.slideRange
				    || endPosition.y > startPosition.y + this.slideRange
				    || endPosition.y < startPosition.y - this.slideRange) {
					if (this.clickObject != null && this.clickObject.GetComponent<Monster> ().isClick) {
						// angle = atan(|dx| / |dy|) in degrees, turned into 360 - angle for
						// rightward drags. Example: press (100, 100), pointer (150, 200) gives
						// atan(0.5), about 26.6, then 333.4. A flat drag has |dy| 0, an infinite
						// ratio and an angle of 90.
						float angle = Mathf.Atan (Mathf.Abs (startPosition.x - endPosition.x) / Mathf.Abs (startPosition.y - endPosition.y)) * Mathf.Rad2Deg;
						if (startPosition.x < endPosition.x) {
							angle = 360 - angle;
						}
						// Only upward or flat drags reject. Outside a course any such slide
						// counts; inside a course it counts only on the course monster when the
						// course is a slide course.
						if (startPosition.y <= endPosition.y) {
							if (CourseManager.instance.courseType == CourseType.CourseType_None) {
	                            clickObject.GetComponent<Monster>().handleMonster(new Vector3(0, 0, angle), HandleType.Handle_Slide);
	                            PlayerManager.instance.playAnimator(PlayerAnimatorName.JuJue);
	                        } else if (CourseManager.instance.courseMonster == this.clickObject && CourseManager.instance.courseType == CourseType.CourseType_Slide) {
								clickObject.GetComponent<Monster> ().handleMonster (new Vector3 (0, 0, angle), HandleType.Handle_Slide);
								CourseManager.instance.clearCourse ();
								PlayerManager.instance.playAnimator (PlayerAnimatorName.JuJue);
							}
						}
					} 
				}
			}
			if (Input.GetMouseButtonUp (0)) {
				// On release, a move past slideRange repeats the slide handling, otherwise it is a
				// tap.
				endPosition = Input.mousePosition;
				// 判断如果滑动距离过远则不处理为点击事件
				if (endPosition.x > startPosition.x + this.slideRange
				    || endPosition.x < startPosition.x - this.slideRange
				    || endPosition.y > startPosition.y + this.slideRange
				    || endPosition.y < startPosition.y - this.slideRange) {
					if (this.clickObject != null && this.clickObject.GetComponent<Monster> ().isClick) {
						float angle = Mathf.Atan (Mathf.Abs (startPosition.x - endPosition.x) / Mathf.Abs (startPosition.y - endPosition.y)) * Mathf.Rad2Deg;
						if (startPosition.x < endPosition.x) {
							angle = 360 - angle;
						}
						if (startPosition.y <= endPosition.y) {
							if (CourseManager.instance.courseType == CourseType.CourseType_None) {
	                            clickObject.GetComponent<Monster>().handleMonster(new Vector3(0, 0, angle), HandleType.Handle_Slide);
	                            PlayerManager.instance.playAnimator(PlayerAnimatorName.JuJue);
	                        } else if (CourseManager.instance.courseMonster == this.clickObject && CourseManager.instance.courseType == CourseType.CourseType_Slide) {
								clickObject.GetComponent<Monster> ().handleMonster (new Vector3 (0, 0, angle), HandleType.Handle_Slide);
								CourseManager.instance.clearCourse ();
								PlayerManager.instance.playAnimator (PlayerAnimatorName.JuJue);
							}
						}
					}
				} else {
					// A tap approves the monster. Tapping a bad one sets isEnd first, so the check
					// below starts the delayed game over in this same frame.
					if (this.clickObject != null && this.clickObject.GetComponent<Monster> ().isClick) {
						if (CourseManager.instance.courseType == CourseType.CourseType_None) {
							if (this.clickObject.GetComponent<Monster> ().monsterType == MonsterType.Monster_Bad) {
								this.isEnd = true;
							}
							this.clickObject.GetComponent<Monster> ().handleMonster (Vector3.zero, HandleType.Handle_Click);
                            PlayerManager.instance.playAnimator(PlayerAnimatorName.TongYi);
						} else if (CourseManager.instance.courseMonster == this.clickObject && CourseManager.instance.courseType == CourseType.CourseType_Click) {
							if (this.clickObject.GetComponent<Monster> ().monsterType == MonsterType.Monster_Bad) {
								this.isEnd = true;
							}
							this.clickObject.GetComponent<Monster> ().handleMonster (Vector3.zero, HandleType.Handle_Click);
							CourseManager.instance.clearCourse ();
							PlayerManager.instance.playAnimator (PlayerAnimatorName.TongYi);
						}
					}
				}
				// A plain course step ends on any release, whatever was hit.
				if (CourseManager.instance.courseType == CourseType.CourseType_Ordinary) {
					CourseManager.instance.clearCourse ();
				}
				this.startPosition = Vector3.zero;
				this.endPosition = Vector3.zero;
			}
			
			// Relies on clickObject still holding the tapped monster. The 1 second delay lets the
			// approval animation play before the result screen.
			if (isEnd) {
				StartCoroutine(gameOverDelay(FinishType.FinishType_ShuangGui,this.clickObject.GetComponent<Monster>().monsterIndex,this.clickObject.GetComponent<Monster>().monsterComponentId));
				CourseManager.instance.clearCourse();
			}
		}
	}

	// 怠忽行政
	public void addNeglect ()
	{
		this.currentNeglect++;
		// Third neglect (maxNeglect 3) ends the run, once: a visitor still walking off after the end
		// starts no second game over. The count and UI are still updated afterwards so the final
		// value shows.
		if (isEnd == false && this.currentNeglect >= this.maxNeglect) {
			isEnd = true;
			gameOver (FinishType.FinishType_BuZuoWei, -1, 0);
		}
		UIManager.instance.updateNeglect (this.currentNeglect);
		CourseManager.instance.updateCourse_FirstNeglect ();
		PlayerManager.instance.playAnimator (PlayerAnimatorName.BuZuoWei);
	}

	// 减少无作为
	public void deleteNeglect ()
	{
		// Floors at 0, so a promotion with no neglect leaves the count at zero.
		this.currentNeglect--;
		if (currentNeglect <= 0) {
			currentNeglect = 0;
		}
		UIManager.instance.updateNeglect (this.currentNeglect);
	}

	/// <summary>
	/// Returns the first free floor from the front, or null when all are taken; e.g. [taken, free,
	/// free] gives index 1.
	/// </summary>
	public GameObject refreshTarget_Left ()
	{
		GameObject targetObject = null;
		for (int i = 0; i < this.leftArray.Length; i++) {
			if (targetObject == null) {
				if (this.leftArray [i].GetComponent<FloorProperty> ().isOccupy == false) {
					targetObject = this.leftArray [i];
				}
			}
		}
		if (targetObject != null) {
			return targetObject;
		} else {
			return null;
		}
	}

	/// <summary>
	/// Same front-first search over centerArray.
	/// </summary>
	public GameObject refreshTarget_Center ()
	{
		GameObject targetObject = null;
		for (int i = 0; i < this.centerArray.Length; i++) {
			if (targetObject == null) {
				if (this.centerArray [i].GetComponent<FloorProperty> ().isOccupy == false) {
					targetObject = this.centerArray [i];
				}
			}
		}
		if (targetObject != null) {
			return targetObject;
		} else {
			return null;
		}
	}

	/// <summary>
	/// Same front-first search over rightArray.
	/// </summary>
	public GameObject refreshTarget_Right ()
	{
		GameObject targetObject = null;
		for (int i = 0; i < this.rightArray.Length; i++) {
			if (targetObject == null) {
				if (this.rightArray [i].GetComponent<FloorProperty> ().isOccupy == false) {
					targetObject = this.rightArray [i];
				}
			}
		}
		if (targetObject != null) {
			return targetObject;
		} else {
			return null;
		}
	}

	/// <summary>
	/// Moves queued monsters forward into gaps. Each free slot except the last pulls the nearest
	/// occupied floor behind it whose monster's currentPatience is not 10; the flags swap before
	/// the monster is sent. Example: [free, A, B]: slot 0 takes A, which frees slot 1, and the next
	/// outer step lets slot 1 take B, so one call closes every gap. Returns true in every case.
	/// </summary>
	public bool queuingMove_Left ()
	{
		for (int index1 = 0; index1 < this.leftArray.Length - 1; index1++) {
			if (!this.leftArray [index1].GetComponent<FloorProperty> ().isOccupy) {
				bool isFilled = false;
				for (int index2 = index1 + 1; index2 < this.leftArray.Length; index2++) {
					if (this.leftArray [index2].GetComponent<FloorProperty> ().isOccupy && this.getMonsterByTargetObject (this.leftArray [index2]).GetComponent<Monster> ().currentPatience != 10 && isFilled == false) {
						this.leftArray [index1].GetComponent<FloorProperty> ().isOccupy = true;
						this.leftArray [index2].GetComponent<FloorProperty> ().isOccupy = false;
						GameObject tObject = this.getMonsterByTargetObject (this.leftArray [index2]);
						if (tObject != null) {
							// isFilled limits each empty slot to pulling forward one visitor, the
							// nearest occupied one behind it.
							isFilled = true;
							tObject.GetComponent<Monster> ().targetObject = this.leftArray [index1];
							tObject.GetComponent<Monster> ().queuingMove (
								this.getTargetPosition (this.leftArray [index1]),
								this.moveSpeed,
								this.leftArray [index1],
								tObject.name
							);
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Same compaction over centerArray.
	/// </summary>
	public bool queuingMove_Center ()
	{
		for (int index1 = 0; index1 < this.centerArray.Length - 1; index1++) {
			if (!this.centerArray [index1].GetComponent<FloorProperty> ().isOccupy) {
				bool isFilled = false;
				for (int index2 = index1 + 1; index2 < this.centerArray.Length; index2++) {
					if (this.centerArray [index2].GetComponent<FloorProperty> ().isOccupy && this.getMonsterByTargetObject (this.centerArray [index2]).GetComponent<Monster> ().currentPatience != 10 && isFilled == false) {
						this.centerArray [index1].GetComponent<FloorProperty> ().isOccupy = true;
						this.centerArray [index2].GetComponent<FloorProperty> ().isOccupy = false;
						GameObject tObject = this.getMonsterByTargetObject (this.centerArray [index2]);
						if (tObject != null) {
							isFilled = true;
							tObject.GetComponent<Monster> ().targetObject = this.centerArray [index1];
							tObject.GetComponent<Monster> ().queuingMove (
								this.getTargetPosition (this.centerArray [index1]),
								this.moveSpeed,
								this.centerArray [index1],
								tObject.name
							);
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Same compaction over rightArray.
	/// </summary>
	public bool queuingMove_Right ()
	{
		for (int index1 = 0; index1 < this.rightArray.Length - 1; index1++) {
			if (!this.rightArray [index1].GetComponent<FloorProperty> ().isOccupy) {
				bool isFilled = false;
				for (int index2 = index1 + 1; index2 < this.rightArray.Length; index2++) {
					if (this.rightArray [index2].GetComponent<FloorProperty> ().isOccupy && this.getMonsterByTargetObject (this.rightArray [index2]).GetComponent<Monster> ().currentPatience != 10 && isFilled == false) {
						this.rightArray [index1].GetComponent<FloorProperty> ().isOccupy = true;
						this.rightArray [index2].GetComponent<FloorProperty> ().isOccupy = false;
						GameObject tObject = this.getMonsterByTargetObject (this.rightArray [index2]);
						if (tObject != null) {
							isFilled = true;
							tObject.GetComponent<Monster> ().targetObject = this.rightArray [index1];
							tObject.GetComponent<Monster> ().queuingMove (
								this.getTargetPosition (this.rightArray [index1]),
								this.moveSpeed,
								this.rightArray [index1],
								tObject.name
							);
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Linear scan for the monster whose targetObject is this floor; queuingMove relies on
	/// Monster.targetObject being updated when a monster moves.
	/// </summary>
	public GameObject getMonsterByTargetObject (GameObject tTargetObject)
	{
		foreach (GameObject tMonster in this.monsters) {
			if (tMonster != null) {
				if (tMonster.GetComponent<Monster> ().targetObject == tTargetObject) {
					return tMonster;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Looks up by the numeric names set at spawn; returns the first match or null.
	/// </summary>
	public GameObject getMonsterByName (string tMonsterName)
	{
		foreach (GameObject tMonster in this.monsters) {
			if (tMonster != null) {
				if (tMonster.name.Equals (tMonsterName)) {
					return tMonster;
				}
			}
		}
		return null;
	}

	// 刷新池添加怪物
	private void addMonsterToRefreshPool (int tMonsterIndex)
	{
		// Keeps the pool free of duplicates, so each id has equal weight in the random pick.
		if (!this.refreshPool.Contains (tMonsterIndex)) {
			this.refreshPool.Add (tMonsterIndex);
		}
	}

	// 刷新池删除怪物
	private void deleteMonsterByRefreshPool (int tMonsterIndex)
	{
		// Removes one occurrence and parks the id in recovery, so a type just spawned is not
		// picked again straight away.
		this.refreshPool.Remove (tMonsterIndex);
		this.addMonsterToRecoveryPool (tMonsterIndex);
	}

	// 回收池添加怪物
	private void addMonsterToRecoveryPool (int tMonsterIndex)
	{
		// Length / 2 is the row count of the two-column array. The id takes the first free row; if
		// none is free it is not recorded and stays out of the pool until the next
		// updateMonsterToRefreshPool.
		bool mRecovery = false;
		for (int i = 0; i < this.recoveryPool.Length / 2; i++) {
			if (!mRecovery 
				&& this.recoveryPool [i, 0] == 0) {
				mRecovery = true;
				this.recoveryPool [i, 0] = tMonsterIndex;
				this.recoveryPool [i, 1] = 0;
			}
		}
	}

	// 更新回收池
	private void updateRecoveryPool ()
	{
		// Called once per spawn; a row whose count passes 2 returns its id to the pool and frees
		// the row.
		for (int i = 0; i < this.recoveryPool.Length / 2; i++) {
			if (this.recoveryPool [i, 0] != 0) {
				this.recoveryPool [i, 1]++;
				if (this.recoveryPool [i, 1] > 2) {
					this.addMonsterToRefreshPool (this.recoveryPool [i, 0]);
					this.recoveryPool [i, 0] = 0;
					this.recoveryPool [i, 1] = 0;
				}
			}
		}
	}
	// 更新处理次数
	public void updateHandleCount ()
	{
		// totalHandleCount counts every handle; the bonus needs zero neglect at the third handle
		// and fires only on that exact count.
		totalHandleCount++;
		this.handleCount++;
		if (totalHandleCount == 3 && currentNeglect <= 0) {
			updateTips(TipsName.XinGuanShangRenSanBaHuo, 100);
			DebugManager.DebugLog ("新官上任三把火：加分100");
		}
	}
	// 更新处理怪物数组
	public void updateHandleArray (int tMonsterId, MonsterType tMonsterType, int tColor, bool handleResult)
	{
		// 符合处理：清除上次行云流水
		if (tColor > (int)AttitudeType.VeryAgree || !handleResult) {
			// Any color past VeryAgree in AttitudeType order, or a wrong handle, retracts the
			// combo tip, which also zeroes the green cumulative count.
			closeTipsByXingYunLiuShui ();
		}
		// A correct handle adds to the counters for its color, clears the other colors' streaks
		// and adds to its monster type's counters; a wrong one resets the color streaks. The
		// result is stored before updateAchievement reads it.
		if (handleResult) {
			totalHandleNotNeglectCount++;
			cumulativeTrueHandleCount++;
			serialTrueHandleCount++;
			switch (tColor) {
			case (int)AttitudeType.VeryAgree:
				greenCumulativeTrueHandleCount++;
				greenSerialTrueHandleCount++;
				yellowSerialTrueHandleCount = 0;
				redSerialTrueHandleCount = 0;
				break;
			case (int)AttitudeType.Agree:
				yellowCumulativeTrueHandleCount++;
				greenSerialTrueHandleCount = 0;
				yellowSerialTrueHandleCount++;
				redSerialTrueHandleCount = 0;
				break;
			case (int)AttitudeType.agreeable:
				redCumulativeTrueHandleCount++;
				greenSerialTrueHandleCount = 0;
				yellowSerialTrueHandleCount = 0;
				redSerialTrueHandleCount++;
				break;
			}
			switch (tMonsterType) {
			case MonsterType.Monster_Good:
				cumulativeTrueHandleGoodCount++;
				serialTrueHandleGoodCount++;
				// VeryAgree on a good monster right after a different type toggles the
				// ShangFaFenMing flag, and the bonus comes on the toggle to true; three such
				// handles pay on the first and the third. The bad branch below works the same way.
				if (tColor == (int)AttitudeType.VeryAgree && upMonsterType != MonsterType.Monster_Good) {
					if (this.isShangFaFenMing) {
						this.isShangFaFenMing = false;
					} else {
						this.isShangFaFenMing = true;
						updateTips (TipsName.ShangFaFenMing, 500);
						DebugManager.DebugLog ("赏罚分明：加分500");
					}
				} 
				break;
			case MonsterType.Monster_Bad:
				cumulativeTrueHandleBadCount++;
				serialTrueHandleBadCount++;
				if (tColor == (int)AttitudeType.VeryAgree && upMonsterType != MonsterType.Monster_Bad) {
					if (this.isShangFaFenMing) {
						this.isShangFaFenMing = false;
					} else {
						this.isShangFaFenMing = true;
						updateTips (TipsName.ShangFaFenMing, 500);
						DebugManager.DebugLog ("赏罚分明：加分500");
					}
				} 
				break;
			}
		} else {
			serialTrueHandleCount = 0;
			greenSerialTrueHandleCount = 0;
			yellowSerialTrueHandleCount = 0;
			redSerialTrueHandleCount = 0;
		}
		this.upColor = tColor;
		this.upMonsterId = tMonsterId;
		this.upMonsterType = tMonsterType;
		this.updateAchievement ();
	}

	// 更新成就
	public void updateAchievement ()
	{
		// Scores the stored result: Agree adds 60, agreeable 30, VeryAgree nothing here, and only
		// those two set the click mode back to normal. The yellow streak tip fires at exactly 10
		// and the red at exactly 2 within a streak, while the good, bad and total counters are
		// zeroed when their tip fires, so those repeat every 3, 3 and 10.
		switch (this.upColor) {
		case (int)AttitudeType.VeryAgree:
			break;
		case (int)AttitudeType.Agree:
			// 加分
			this.addScore (60);
			this.clickMode = ClickMode.ClickMode_Normal;
			if (yellowSerialTrueHandleCount == 10) {
				updateTips (TipsName.YouTiaoBuWen, 100);
				DebugManager.DebugLog ("有条不紊：加分100");
			}
			break;
		case (int)AttitudeType.agreeable:
			// 加分
			this.addScore (30);
			this.clickMode = ClickMode.ClickMode_Normal;
			if (redSerialTrueHandleCount == 2) {
				updateTips (TipsName.XuanYaLeMa, 300);
				DebugManager.DebugLog ("悬崖勒马：加分300");
			}
			break;
		}
		// Combo mode starts on the fifth VeryAgree since the last call to
		// closeTipsByXingYunLiuShui, which is what zeroes this count.
		if (greenCumulativeTrueHandleCount == 5) {
			this.clickMode = ClickMode.ClickMode_Combo;
			updateTips (TipsName.XingYunLiuShui, 0);
			DebugManager.DebugLog ("行云流水");
		}
		if (serialTrueHandleBadCount == 3) {
			serialTrueHandleBadCount = 0;
			updateTips (TipsName.JiERuChou, 400);
			DebugManager.DebugLog ("嫉恶如仇：加分400");
		}
		if (serialTrueHandleGoodCount == 3) {
			serialTrueHandleGoodCount = 0;
			updateTips (TipsName.CongShanRuLiu, 300);
			DebugManager.DebugLog ("从善如流：加分300");
		}
		if (totalHandleNotNeglectCount == 10) {
			totalHandleNotNeglectCount = 0;
			updateTips (TipsName.JingJingYeYe, 400);
			DebugManager.DebugLog ("兢兢业业：加分400");
		}
	}

	/// <summary>
	/// No upper bound; every gain rechecks the title as a promotion.
	/// </summary>
	public void addScore (int tScore)
	{
		currentScore = currentScore + tScore;
		UIManager.instance.updateScore (currentScore);
		updateTitle (true);
	}

	/// <summary>
	/// Ignored after the run ends; the score floors at 0, and a warning popup shows the amount
	/// before the title is rechecked as a demotion.
	/// </summary>
	public void reduceScore (int tScore)
	{
		if (isEnd == false) {
			currentScore = currentScore - tScore;
			if (currentScore < 0) {
				currentScore = 0;
			}
			UIManager.instance.updateScore (currentScore);
			GameObject pTipsObject = Instantiate (
				Resources.Load ("UI/Text_Warning", typeof(GameObject)), 
				Vector3.zero, Quaternion.identity)
			as GameObject;
			pTipsObject.GetComponent<Tips_Warning> ().SetTextScore (tScore);
			updateTitle (false);
		}
	}

	/// <summary>
	/// Finds i with titleScore[i] &lt;= score &lt; titleScore[i+1]; no match at or above the last
	/// threshold gives the last title. Example: thresholds 0, 100, 300 give title 1 at 150 and
	/// title 2 at 350. Once the last title is held this method does nothing, so later losses keep
	/// it.
	/// </summary>
	private void updateTitle (bool isAdd)
	{
		if (this.currentTitleIndex < this.titlePropertyArray.Length - 1) {
			int tempIndex = -1;
			for (int i = 0; i < this.titlePropertyArray.Length - 1; i++) {
				if (this.currentScore >= this.titlePropertyArray [i].titleScore 
					&& this.currentScore < this.titlePropertyArray [i + 1].titleScore) {
					tempIndex = i;
				}
			}
			if (tempIndex != -1) {
				if (tempIndex != this.currentTitleIndex) {
					this.currentTitleIndex = tempIndex;
					// Neglect relief and a refresh pool rebuild happen only when the title differs
					// from the last recorded one; relief applies to promotions only.
					if (this.upTitleIndex != this.currentTitleIndex) {
						if (isAdd) {
							this.deleteNeglect ();
						}
						this.upTitleIndex = this.currentTitleIndex;
						this.updateMonsterToRefreshPool ();
					}

					SignManager.instance.setTitle (titlePropertyArray [this.currentTitleIndex].titleName, true); 
					// Props follow the new index: addComponen on gains, removeComponen on losses.
					// Only the new index's case runs, so a jump across several titles applies a
					// single layout step.
					if(isAdd) {
						this.addComponen();	
					} else {
						this.removeComponen();
					}
				}
			} else {
				// Reaching the last title updates the sign and props but leaves upTitleIndex and
				// the refresh pool as they were.
				if (this.currentTitleIndex != this.titlePropertyArray.Length - 1) {
					this.currentTitleIndex = this.titlePropertyArray.Length - 1;
					SignManager.instance.setTitle (titlePropertyArray [this.currentTitleIndex].titleName, true); 
					if(isAdd) {
						this.addComponen();	
					} else {
						this.removeComponen();
					}
				}
			}
		}
	}

	private void updateRefreshTime_Left ()
	{
	}

	private void updateRefreshTime_Center ()
	{
	}

	private void updateRefreshTime_Right ()
	{
	}

	// 获取怪物
	private bool getRefeshMonster_Left ()
	{
		// Pity roll: Range(0, 100) yields 0..99; a hit resets the chance to its initial value and
		// a miss adds the increment, capped at 100, where every roll hits. Example: start 30, step
		// 20: a miss gives 50, another 70, then a hit restores 30.
		int tMonsterChanceByRandom = UnityEngine.Random.Range (0, 100);
		if (tMonsterChanceByRandom < this.refreshProbabilityArray [0]) {
			this.refreshProbabilityArray [0] = this.initial_RefreshProbabilityArray [0];
			return true;
		} else {
			this.refreshProbabilityArray [0] = this.refreshProbabilityArray [0] + this.refreshProbabilityIncrementArray [0];
			if (this.refreshProbabilityArray [0] > 100) {
				this.refreshProbabilityArray [0] = 100;
			}
		}
		return false;
	}

	private bool getRefeshMonster_Center ()
	{
		// Same roll on probability index 1.
		int tMonsterChanceByRandom = UnityEngine.Random.Range (0, 100);
		if (tMonsterChanceByRandom < this.refreshProbabilityArray [1]) {
			this.refreshProbabilityArray [1] = this.initial_RefreshProbabilityArray [1];
			return true;
		} else {
			this.refreshProbabilityArray [1] = this.refreshProbabilityArray [1] + this.refreshProbabilityIncrementArray [1];
			if (this.refreshProbabilityArray [1] > 100) {
				this.refreshProbabilityArray [1] = 100;
			}
		}
		return false;
	}

	private bool getRefeshMonster_Right ()
	{
		// Same roll on probability index 2.
		int tMonsterChanceByRandom = UnityEngine.Random.Range (0, 100);
		if (tMonsterChanceByRandom < this.refreshProbabilityArray [2]) {
			this.refreshProbabilityArray [2] = this.initial_RefreshProbabilityArray [2];
			return true;
		} else {
			this.refreshProbabilityArray [2] = this.refreshProbabilityArray [2] + this.refreshProbabilityIncrementArray [2];
			if (this.refreshProbabilityArray [2] > 100) {
				this.refreshProbabilityArray [2] = 100;
			}
		}
		return false;
	}

	/// <summary>
	/// Only resets; startGame must still be called to run.
	/// </summary>
	public void newGame ()
	{
		initGame ();
	}

	private void monsterCheck ()
	{
		
	}

	private void initMonster ()
	{
		// Loading and immediately destroying ids 1..6 warms the resources so the first real spawn
		// does not stall.
		for (int mMonsterIndex = 1; mMonsterIndex <= this.maxMonsterCount; mMonsterIndex++) {
			GameObject tObject = Instantiate (
				Resources.Load ("Monster/" + mMonsterIndex, typeof(GameObject)), 
				Vector3.zero, Quaternion.identity)
			as GameObject;
			Destroy (tObject);
		}
	}

	/// <summary>
	/// Linear map from y to scale: at the spawn row's y it returns beginScale, at the front center
	/// floor's y targetScale.
	/// </summary>
	public Vector3 getScaleByPosition (Vector3 tPosition)
	{
		float tScale = ((tPosition.y - refreshArray [0].transform.position.y) / this.scaleRatio) + this.beginScale;
		return new Vector3 (tScale, tScale, tScale);
	}

	/// <summary>
	/// Depth follows height, e.g. y 3 gives 0.003 and y -3 gives -0.003, so monsters order in depth
	/// by their y.
	/// </summary>
	public float getPositionZ (float tPositionY)
	{
		return tPositionY / 1000;
	}

	/// <summary>
	/// Waits one second of scaled time, then ends the run through the static instance.
	/// </summary>
	public IEnumerator gameOverDelay(FinishType finishType, int monsterIndex, int monsterComponentId){
		yield return new WaitForSeconds (1f);
		GameManager.instance.gameOver(finishType,monsterIndex,monsterComponentId);
	}

	/// <summary>
	/// Endings not caused by a monster pass -1 and 0 for the monster fields.
	/// </summary>
	public void gameOver (FinishType finishType, int monsterIndex, int monsterComponentId)
	{
		UIManager.instance.gameOver (this.titlePropertyArray [this.currentTitleIndex].titleName,
			this.currentScore,
			this.currentYear,
			this.currentMonth,
			finishType, monsterIndex, monsterComponentId);
	}

	/*游戏提示框*/
	private void updateTips (int tipsIndex, int addScore)
	{
		// 生成actionTips
		GameObject pTipsObject = Instantiate (
			                     Resources.Load ("UI/UI_Tips", typeof(GameObject)), 
			                     Vector3.zero, Quaternion.identity)
			                     as GameObject;
		// Each call instantiates a new UI_Tips object; addScore is only handed to the tip, and
		// this method leaves currentScore unchanged.
		int index = UnityEngine.Random.Range (0, 1);
		if (tipsIndex == TipsName.XingYunLiuShui 
			&& this.tipsXingYunLiuShui == null) {
			// The combo tip enters from x -13 toward -7.45 and stays; while one is held, a further
			// XingYunLiuShui request takes the normal path below.
			this.tipsXingYunLiuShui = pTipsObject;
			this.tipsXingYunLiuShui.transform.position = new Vector3 (-13, UnityEngine.Random.Range (3.84f, 3.84f), 0);
			this.tipsXingYunLiuShui.GetComponent<UI_Tips> ().updateTips_2 (tipsIndex,
				new Vector3(-7.45f, this.tipsXingYunLiuShui.transform.position.y, 0)
			);
			this.tipsXingYunLiuShui.GetComponent<Animator> ().Play ("Stay");
			AudioManager.instance.playAudio ("XingYunLiuShui_ON", false);
		} else {
			// Other tips start at x 13 at the TipsManager parent's height, join that parent's list
			// and slide to x 7.45.
			Transform tTransform = TipsManager.instance.getTipsParent();
			pTipsObject.transform.position = new Vector3 (13, tTransform.position.y, 0);
			tTransform.GetComponent<TipsParent>().addTipsChild(pTipsObject);
			pTipsObject.GetComponent<UI_Tips> ().updateTips_1 (tipsIndex, addScore,
				new Vector3(7.45f, pTipsObject.transform.position.y, 0)
			);
			AudioManager.instance.playAudio ("Open_JiQiao", 0.3f, false);
		}
	}

	// 拆除行云流水
	public void closeTipsByXingYunLiuShui ()
	{
		// The green count is zeroed even when no combo tip is showing, which restarts the count
		// toward combo mode.
		greenCumulativeTrueHandleCount = 0;
		if (this.tipsXingYunLiuShui != null) {
			this.tipsXingYunLiuShui.GetComponent<UI_Tips> ().returnOriginal ();
			AudioManager.instance.playAudio ("XingYunLiuShui_OFF", false);
		}
	}

	public Vector2 getSceneSize ()
	{
		return this.sceneSize;
	}

	IEnumerator courseDelay_Monster (GameObject courseMonster)
	{
		yield return new WaitForSeconds (this.courseDelayTime);
	}

	/// <summary>
	/// While no course is active, waits courseDelayTime and, if the run is live, asks CourseManager
	/// to start the first-monster course for this monster, repeating until a course starts.
	/// </summary>
	IEnumerator updateCourse_Monster (GameObject courseMonster)
	{
		while (!CourseManager.instance.isCourse) {
			yield return new WaitForSeconds (this.courseDelayTime);
			if (!this.isEnd) {
				CourseManager.instance.updateCourse_FirstMonster (
					courseMonster.GetComponent<Monster> ().monsterIndex,
					courseMonster.transform,
					courseMonster.GetComponent<Monster> ().monsterType
				);
			}
		}
	}

	private void clearMonster ()
	{
		// GetComponentsInChildren also returns the parent itself, so the name filter keeps
		// MonsterManager; every descendant is destroyed, Unity completing the destruction at the
		// end of the frame.
		foreach (Transform monster in this.monsterManager.GetComponentsInChildren<Transform>()) {
			if (!monster.name.Contains ("MonsterManager")) {
				Destroy (monster.gameObject);
			}
		}
	}

	public bool getEnd ()
	{
		return this.isEnd;
	}

	/*物品加分*/
	public void addScore_Phone ()
	{
		// Item bonuses go through addScore, so they can raise the title.
		this.addScore (this.phoneAddScore);
	}

	public void addScore_Cup ()
	{
		this.addScore (this.cupAddScore);
	}

	public void addScore_Light ()
	{
		this.addScore (this.lightAddScore);
	}

	public void addScore_Paper ()
	{
		this.addScore (this.paperAddScore);
	}

	private float[] getPatienceTime ()
	{
		// Picks a profile at random from the current patience stage's index list, then draws the
		// green, yellow and red durations from that profile's ranges. Example: a list of 2 and 3
		// picks profile 2 or 3 with equal odds.
		RandomPatienceTimeProperty tempProperty = this.randomPatienceTimeProperty [this.patienceTimeIndex];
		int tempIndex = UnityEngine.Random.Range (0, tempProperty.randomIndexArray.Length);
		int timeIndex = tempProperty.randomIndexArray[tempIndex];
		PatienceTimeProperty finalProperty = this.patienceTimeProperty [timeIndex];
		float[] finalTimes = new float[3];
		float x1 = finalProperty.greenTimeArrayArea.beginTime;
		float x2 = finalProperty.greenTimeArrayArea.endTime;
		finalTimes [0] = UnityEngine.Random.Range (x1, x2);
		x1 = finalProperty.yellowTimeArrayArea.beginTime;
		x2 = finalProperty.yellowTimeArrayArea.endTime;
		finalTimes [1] = UnityEngine.Random.Range (x1, x2);
		x1 = finalProperty.redTimeArrayArea.beginTime;
		x2 = finalProperty.redTimeArrayArea.endTime;
		finalTimes [2] = UnityEngine.Random.Range (x1, x2);
		return finalTimes;
	}

	public ClickMode getClickMode ()
	{
		return this.clickMode;
	}

	/// <summary>
	/// Promotion layout: only titles 1, 3, 5, 7, 9 and 11 change the office; any other index leaves
	/// it as it is.
	/// </summary>
	public void addComponen() {
		switch (this.currentTitleIndex) {
		case 1:
			ComponentManager.instance.inMove( 
				ComponentIndexs.clock_Index,
				ComponentIndexs.newpaper_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.garbage_Index,
				ComponentIndexs.kettle_Index);
			break;
		case 3:
			ComponentManager.instance.inMove( 
				ComponentIndexs.table_Left_Index,
				ComponentIndexs.table_Right_Index,
				ComponentIndexs.light_Index,
				ComponentIndexs.cup_Index,
				ComponentIndexs.paper_Index);
			break;
		case 5:
			ComponentManager.instance.outMove (
				ComponentIndexs.paper_Index,
				ComponentIndexs.file_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.kettle_Index,
				ComponentIndexs.bookshelf_Left_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.calligraphy_Index,
				ComponentIndexs.paint_Index);
			break;
		case 7:
			ComponentManager.instance.inMove( 
				ComponentIndexs.table_Right_2_Index,
				ComponentIndexs.floor_Index
				);
			break;
		case 9:
			ComponentManager.instance.inMove( 
				ComponentIndexs.sofa_Left_Index,
				ComponentIndexs.sofa_Right_Index,
				ComponentIndexs.flag_Index,
				ComponentIndexs.table_Flag_Index,
				ComponentIndexs.plant_Left_Index,
				ComponentIndexs.plant_Right_Index
				);
			break;
		case 11:
			ComponentManager.instance.outMove (
				ComponentIndexs.paint_Index,
				ComponentIndexs.photo_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.file_Index,
				ComponentIndexs.computer_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.newpaper_Index,
				ComponentIndexs.bookshelf_Right_Index);
			break;
		}
	}

	/// <summary>
	/// Demotion layout: landing on an index reverses the step of the odd title above it. 0 undoes
	/// 1, 1 and 2 undo 3, 3 and 4 undo 5, and so on up to 9 and 10 undoing 11; 11 does nothing.
	/// </summary>
	public void removeComponen() {
		switch (this.currentTitleIndex) {
		case 0:
			ComponentManager.instance.outMove( 
				ComponentIndexs.clock_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.newpaper_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.kettle_Index,
				ComponentIndexs.garbage_Index);
			break;
		case 1:
			ComponentManager.instance.outMove( 
				ComponentIndexs.table_Left_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.table_Right_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.light_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.cup_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.paper_Index);
			break;
		case 2:
			ComponentManager.instance.outMove( 
				ComponentIndexs.table_Left_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.table_Right_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.light_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.cup_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.paper_Index);
			break;
		case 3:
			ComponentManager.instance.outMove (
				ComponentIndexs.file_Index,
				ComponentIndexs.paper_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.bookshelf_Left_Index,
				ComponentIndexs.kettle_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.paint_Index,
				ComponentIndexs.calligraphy_Index);
			break;
		case 4:
			ComponentManager.instance.outMove (
				ComponentIndexs.file_Index,
				ComponentIndexs.paper_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.bookshelf_Left_Index,
				ComponentIndexs.kettle_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.paint_Index,
				ComponentIndexs.calligraphy_Index);
			break;
		case 5:
			ComponentManager.instance.outMove( 
				ComponentIndexs.table_Right_2_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.floor_Index);
			break;
		case 6:
			ComponentManager.instance.outMove( 
				ComponentIndexs.table_Right_2_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.floor_Index);
			break;
		case 7:
			ComponentManager.instance.outMove( 
				ComponentIndexs.sofa_Left_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.sofa_Right_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.flag_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.table_Flag_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.plant_Left_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.plant_Right_Index);
			break;
		case 8:
			ComponentManager.instance.outMove( 
				ComponentIndexs.sofa_Left_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.sofa_Right_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.flag_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.table_Flag_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.plant_Left_Index);
			ComponentManager.instance.outMove( 
				ComponentIndexs.plant_Right_Index);
			break;
		case 9:
			ComponentManager.instance.outMove (
				ComponentIndexs.photo_Index,
				ComponentIndexs.paint_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.computer_Index,
				ComponentIndexs.file_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.bookshelf_Right_Index,
				ComponentIndexs.newpaper_Index);
			break;
		case 10:
			ComponentManager.instance.outMove (
				ComponentIndexs.photo_Index,
				ComponentIndexs.paint_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.computer_Index,
				ComponentIndexs.file_Index);
			ComponentManager.instance.outMove (
				ComponentIndexs.bookshelf_Right_Index,
				ComponentIndexs.newpaper_Index);
			break;
		case 11:
			break;
		}
	}

	/// <summary>
	/// Rebuilds the pool from the current title's list without duplicates and replaces the recovery
	/// array with one empty row per listed id, so pending recoveries are discarded and every listed
	/// id is available at once.
	/// </summary>
	private void updateMonsterToRefreshPool ()
	{
		this.refreshPool.Clear ();
		foreach (int tMonsterIndex in this.titlePropertyArray[this.currentTitleIndex].refreshMonsters) {
			this.addMonsterToRefreshPool (tMonsterIndex);
		}
		this.recoveryPool = new int[this.titlePropertyArray[this.currentTitleIndex].refreshMonsters.Length, 2];
	}
}
