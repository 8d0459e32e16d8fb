/*
 * Runs one queued character from entry to exit. initMonster adds a MonsterMove to walk it to a
 * floor slot, and arrival calls moveFinish. After that, updatePatience drains a fill bar and
 * raises the patience level up to maxPatience. A click, slide or timeout goes through
 * handleMonster, which stops both coroutines, frees the slot and scores through
 * handleMonsterResult. delayLeave then reports to GameManager and advances the queue on this
 * character's road. Update moves the character off-screen, applies neglect and score penalties for
 * timeouts and slid good characters, and destroys it.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class Monster : MonoBehaviour {

	//角色
	public Transform monsterChild;

	//动画组件
	public Animator currentAnimator;
	//当前怪物的动画
	private AnimationType upAnimation;
	
	//怪物ID
	private int monsterId;
	//怪物类型索引（根据个数匹配）
	public int monsterIndex;
	//当前怪物类型（好人？坏人？）
	public MonsterType monsterType;

	//怪物伪装随机（加强版）
	public bool unknownMonster;

	//怪物得分
	public int[] monsterScores;
	/// <summary>
	/// Penalties sent to GameManager.reduceScore when the character leaves the screen: timeOutScore
	/// after a timeout, slideScore after a good character was slid away.
	/// </summary>
	public int slideScore;
	public int timeOutScore;

	//怪物得分
	private int monsterScore;

	//当前位置
	private Vector3 currentPosotion;
	//目标位置
	private Vector3 targetPosition = Vector3.zero;
	//是否在移动
	public bool isMove;

	//移动时使用
	private bool isHandle;
	/// <summary>
	/// Only outSpeed drives the exit translation in Update; inSpeed is overwritten by the walk
	/// speed given to initMonster and queuingMove.
	/// </summary>
	private float inSpeed;
	private float outSpeed;
	private float downSpeed;
	private float downAcceleration;
	private float outTime;
	private Vector3 moveDirection;

	//不耐心值
	private int maxPatience;
	/// <summary>
	/// Patience level from 0 up to maxPatience. It indexes monsterScores and patienceTimeArray,
	/// level 2 selects the FenNu clip, and it is sent to GameManager when the character leaves.
	/// </summary>
	public int currentPatience;
	//设置耐心数值开关
	private bool isPatience = true;
	//时间
	private float[] patienceTimeArray;

	//不耐心表情
	public GameObject Patience_Parent;
	/// <summary>
	/// Original icon scale, restored after each shrink-and-swap tween in patienceChangeFinish.
	/// </summary>
	private Vector3 Patience_Parent_Scale;
	private float Patience_Parent_Change_Time;
	/// <summary>
	/// Fill bar drained by updatePatience in steps of 0.01, from 1 down to 0 per level.
	/// </summary>
	public UISprite Patience_Time;
	public UISprite Patience_Bg;

	//是否选中了该角色
	public GameObject targetObject;
	/// <summary>
	/// Gates the patience countdown. It becomes true after the entry delay or a finished walk, and
	/// false once handled.
	/// </summary>
	public bool isClick;

	//怪物处理
	private HandleType handleType;
	/// <summary>
	/// Saved by handleMonster for delayLeave and openComponent. hanldAngle.z picks the spin
	/// direction and the side the component opens on.
	/// </summary>
	private bool handleResult;
	private Vector3 hanldAngle;
	
	//延迟时间
	private float delayTime = 0.6f;
	
	//伪影
	public GameObject[] phantomArray;

	//旋转速度
	private float rotateIncrement;

	//怪物组件
	public GameObject monsterComponent;
	/// <summary>
	/// Detached pieces (the component and particles) are reparented here so they are not destroyed
	/// with this character.
	/// </summary>
	public Transform otherManager;

	//计算比例
	private float valueRatio;

	//是否达到目标位置
	private bool moveTarget;

	//怪物行进路线
	public MonsterRoad monsterRoad;

	/// <summary>
	/// Parent for the neglect particle spawned when patience runs out.
	/// </summary>
	public Transform particleNeglectParent;

	/// <summary>
	/// Disabled once the character is handled, and by playAnimation after ManYi or BuManYi.
	/// </summary>
	public BoxCollider boxCollider;

	/// <summary>
	/// For unknownMonster, this is 1 or 2. It is appended to clip names and, minus one, indexes
	/// Monster_Component's array.
	/// </summary>
	public int monsterComponentId;

	/***********************初始化开始*************************/
	void Awake(){

		//怪物类型
		setMonsterComponent();

		//计算比例
		valueRatio = 100f;
		//怪物处理
		isHandle = false;
		// Default exit direction; delayLeave overwrites it before the exit starts.
		moveDirection = Vector3.up;

		//不耐心表情
		Patience_Parent_Scale = Patience_Parent.transform.localScale;
		// Duration of each patience icon scale tween, in seconds.
		Patience_Parent_Change_Time = 0.3f;
		// Three levels; reaching 3 ends the wait as a timeout.
		maxPatience = 3;
		currentPatience = 0;
		isPatience = true;

		moveTarget = false;

		//初始化移动速度
		inSpeed = 100f / valueRatio;
		outTime = 0.2f;
		outSpeed = 4800f / valueRatio;
		downSpeed = 500f / valueRatio;
		downAcceleration = Random.Range(0.001f ,0.01f);

		//初始化旋转速度
		rotateIncrement = 1f;

		// Starting state. Because the Zou branch in playAnimation has no Zou case, the first
		// playAnimation(Zou) plays no clip.
		upAnimation = AnimationType.AnimationType_Zou;

		// Requires a scene object named OtherManager; without it .transform throws here.
		otherManager = GameObject.Find("OtherManager").transform;

		// Started by name so that StopCoroutine("updateStay") in handleMonster can stop it.
		StartCoroutine("updateStay");
	}

	//生成怪物类型
	private void setCrowd(){

			// Integer Random.Range(0, 2) gives 0 or 1, and 1 makes the character bad.
			if(unknownMonster){
				int isBadMonster = Random.Range(0 ,2);
				if(isBadMonster == 1){
					monsterType = MonsterType.Monster_Bad;
				}else{
					monsterType = MonsterType.Monster_Good;
				}
			}
	}

	//生成怪物组件
	private void setMonsterComponent(){
		if(unknownMonster){
			// Integer Random.Range excludes the maximum, so the id is 1 or 2.
			monsterComponentId = Random.Range(1 , 3);
		}
	}

	//进场
	public void initMonster(Vector3 tTargetPosition ,float tMoveSpeed ,Vector3 tStartScale , GameObject tTargetObject ,int monsterId ,MonsterRoad tMonsterRoad ,float[] tTimeArray){
		
		moveTarget = false;
		//写入怪物ID
		this.monsterId = monsterId;
		monsterRoad = tMonsterRoad;
		currentPosotion = transform.position;
		// Copies the caller's timing values so later edits to tTimeArray do not change this
		// character. It needs at least three entries, one per level 0 to 2.
		patienceTimeArray = new float[tTimeArray.Length];
		for(int i = 0 ; i < tTimeArray.Length ; i++){
			patienceTimeArray[i] = tTimeArray[i];
		}
		// Slot rows: floor indices 1 to 3 get z -3 and the fixed GameManager.targetScale, 4 to 6
		// get z -2 and 7 to 9 get z -1, both with a position-based scale. Any other index keeps z
		// -1 and scale one.
		int positionZ = -1;
		Vector3 targetMonsterScale = Vector3.one;
		
		int positionIndex = tTargetObject.GetComponent<FloorProperty>().floorIndex;
		//1， 2， 3   4， 5， 6   7， 8， 9
		if(positionIndex == 1 || positionIndex == 2 || positionIndex == 3){
			positionZ = -3;
			targetMonsterScale = new Vector3(GameManager.instance.targetScale, GameManager.instance.targetScale, GameManager.instance.targetScale);
		}else if(positionIndex == 4 || positionIndex == 5 || positionIndex == 6){
			positionZ = -2;
			targetMonsterScale = GameManager.instance.getScaleByPosition(tTargetPosition);
		}else if(positionIndex == 7 || positionIndex == 8 || positionIndex == 9){
			positionZ = -1;
			targetMonsterScale = GameManager.instance.getScaleByPosition(tTargetPosition);
		}
		targetPosition = new Vector3(tTargetPosition.x ,tTargetPosition.y ,positionZ);
		transform.localScale = tStartScale;
		inSpeed = tMoveSpeed;
		targetObject = tTargetObject;
		playAnimation(AnimationType.AnimationType_Zou);
		// MonsterMove recomputes z and scale from the current y each frame while walking, and
		// calls moveFinish by SendMessage on arrival.
		this.gameObject.AddComponent<MonsterMove>().beginMove(currentPosotion ,targetPosition ,inSpeed ,transform.localScale ,targetMonsterScale ,this.gameObject ,"moveFinish");
		
		// Started by name so handleMonster can stop it; the bar does not drain until isClick
		// becomes true.
		StartCoroutine("updatePatience");
		StartCoroutine(courseDelay_Monster());
	}
	
	//课程提示
	IEnumerator courseDelay_Monster(){
		// After 0.3 s the tutorial hint runs, then isClick opens input and the patience drain.
		yield return new WaitForSeconds(0.3f);
		if(!unknownMonster){
			CourseManager.instance.updateCourse_FirstMonster(monsterIndex ,this.transform ,monsterType);
		}else{
			CourseManager.instance.updateCourse_FirstUnknownMonster();
		}
		
		setClick(true);
	}
	public void setClick(bool isClick){
		this.isClick = isClick;
	}

	//计时器
	IEnumerator updatePatience(){
		
		//计算下一次等待时间
		float tTime = (patienceTimeArray[currentPatience] - 1.0F) / 100F;
		if(tTime == 0){//当为0时，取完整数
			tTime = patienceTimeArray[currentPatience] / 100F;
		}
		while(true){
			// The bar drains only while unpaused, the game is running and the character is
			// clickable.
			if(!GamePause.gamePause && !GameManager.instance.getEnd() && isClick){
				if(Patience_Time.fillAmount > 0 && currentPatience < maxPatience){
					Patience_Time.fillAmount = Patience_Time.fillAmount - 0.01f;
				}else if(Patience_Time.fillAmount <= 0 && currentPatience < maxPatience){
					Patience_Time.fillAmount = 1;
					currentPatience++;

					// At level 2 the patience tutorial shows. FenNu plays only if the character is
					// not still walking; otherwise moveFinish picks FenNu on arrival.
					if(currentPatience == 2){
						CourseManager.instance.updateCourse_FirstPatience(transform);
						if(upAnimation != AnimationType.AnimationType_Zou){
							playAnimation(AnimationType.AnimationType_FenNu);
						}
					}
					
					// Levels 1 and 2 shrink the icon to exactly zero. patienceChangeFinish then
					// swaps the sprite and grows it back.
					if(currentPatience <= 2){
						isPatience = false;
						iTween.ScaleTo(Patience_Parent ,iTween.Hash("scale" ,Vector3.zero , "time" ,Patience_Parent_Change_Time ,"oncomplete" ,"patienceChangeFinish" ,"oncompletetarget" ,this.gameObject ,"easetype" ,iTween.EaseType.linear));
					}
				}
				
				// Level 3 shrinks the icon to 0.003 rather than zero, so patienceChangeFinish
				// takes its other branch: it hides the icon and spawns the neglect particle.
				if(currentPatience >= maxPatience){

					GameManager.instance.closeTipsByXingYunLiuShui();

					isPatience = false;
					iTween.ScaleTo(Patience_Parent ,iTween.Hash("scale" ,new Vector3(0.003f ,0.003f ,0.003f) , "time" ,Patience_Parent_Change_Time ,"oncomplete" ,"patienceChangeFinish" ,"oncompletetarget" ,this.gameObject ,"easetype" ,iTween.EaseType.linear));
					
					//生气动画
					playAnimation(AnimationType.AnimationType_BuManYi);
					
					//失败
					handleMonster(Vector3.zero ,HandleType.Handle_TimeOut);
					
				}
			}
			

			// At level 3 the loop ends. Otherwise the next wait comes from the new level's time.
			if(currentPatience >= maxPatience){
				tTime = 100;
				StopCoroutine("updatePatience");
			}else{
				//计算下一次等待时间
				tTime = (patienceTimeArray[currentPatience] - 1.0F) / 100F;
				if(tTime == 0){//当为0时，取完整数
					tTime = patienceTimeArray[currentPatience] / 100F;
				}
			}
			
			yield return new WaitForSeconds(tTime);
		}
	}

	//客户处理方式：0 拉走则代表不满意，1 点击则代表满意，2 时间耗尽，则代表生气失去客户
	public void handleMonster(Vector3 tAngle, HandleType tHandleType){
		
		// Stops the countdown and idle loops, and closes input so no further click or timeout
		// reaches this character.
		StopCoroutine("updatePatience");
		StopCoroutine("updateStay");
		
		isClick = false;

		// Marks the slot unoccupied and drops the reference.
		if(targetObject != null){
			targetObject.GetComponent<FloorProperty>().isOccupy = false;
			targetObject = null;
		}

		boxCollider.enabled = false;
		
		// Removes any walk in progress so it does not fight the exit movement in Update.
		if(GetComponent<MonsterMove>()){
			Destroy(GetComponent<MonsterMove>());
		}

		// Timeouts are not counted as player handles.
		if(tHandleType != HandleType.Handle_TimeOut){
			GameManager.instance.updateHandleCount();
		}
		
		// A click is correct for a good character, a slide is correct for a bad one, and a timeout
		// always counts as wrong.
		if(tHandleType == HandleType.Handle_Click){//点击事件
			if(monsterType == MonsterType.Monster_Good){
				handleResult = true;
				//分析处理结果
				handleMonsterResult(tHandleType ,true);
			}else{
				handleResult = false;
				//分析处理结果
				handleMonsterResult(tHandleType ,false);
			}
			
			// ManYi plays on every click, whatever the result.
			playAnimation(AnimationType.AnimationType_ManYi);
			
		}else if(tHandleType == HandleType.Handle_Slide){//滑动事件
			if(monsterType == MonsterType.Monster_Good){//不满意
				handleResult = false;
				//分析处理结果
				handleMonsterResult(tHandleType ,false);
			}else{//满意
				handleResult = true;
				//分析处理结果
				handleMonsterResult(tHandleType ,true);
			}
			
			AudioManager.instance.playAudio("JiFei" ,0.6f ,false);
			
		}else if(tHandleType == HandleType.Handle_TimeOut){
			
			handleResult = false;
			//分析处理结果
			handleMonsterResult(tHandleType ,false);
		}
		
		handleType = tHandleType;
		hanldAngle = tAngle;
		
		// A slide releases the component and leaves at once. A correct click or a timeout leaves
		// after delayTime (0.6 s).
		if(tHandleType == HandleType.Handle_Slide){//拉走逻辑
			
			openComponent();
			StartCoroutine(delayLeave(0));
			
		}else if(tHandleType == HandleType.Handle_Click){//点击逻辑
			
			if(handleResult){
				StartCoroutine(delayLeave(delayTime));
			}
			
		}else if(tHandleType == HandleType.Handle_TimeOut){
			StartCoroutine(delayLeave(delayTime));
		}
		
	}
	
	IEnumerator delayLeave(float tTime){
		
		// After the delay, the outcome goes to GameManager and this road's queue moves up before
		// the exit motion starts.
		yield return new WaitForSeconds(tTime);
		
		GameManager.instance.updateHandleArray(monsterId, monsterType, currentPatience, handleResult);
		
		switch (monsterRoad) {
		//一个队形
		case MonsterRoad.Left:
			GameManager.instance.queuingMove_Left();
			break;
		//两个队形
		case MonsterRoad.Center:
			GameManager.instance.queuingMove_Center();
			break;
		//三个队形
		case MonsterRoad.Right:
			GameManager.instance.queuingMove_Right();
			break;
		}

		if(handleType == HandleType.Handle_Slide){
			//隐藏不满意标识
			Patience_Parent.SetActive(false);
		}
		
		//判断运动方向
		if(handleType == HandleType.Handle_Slide){

			//创建新的方向
			moveDirection = Vector3.up;
			// Faces the swipe angle, so the local-space Translate in Update follows the swipe. A z
			// under 90 spins +1 degree per frame, otherwise -1.
			transform.eulerAngles = hanldAngle;
			
			if(hanldAngle.z < 90){
				rotateIncrement = 1f;
			}else{
				rotateIncrement = -1f;
			}
			
			playAnimation(AnimationType.AnimationType_Fei);
			
		}else if(handleType == HandleType.Handle_Click || handleType == HandleType.Handle_TimeOut){
			
		
			// Clicks and timeouts exit sideways toward the edge on the character's side of x = 0,
			// with the matching phantom: index 1 to the right, 0 to the left.
			if(transform.position.x > 0){
				moveDirection = Vector3.right;
				openPhantom(1);
			}else{
				openPhantom(0);
				moveDirection = Vector3.left;
			}
		}
		
		// Turns on the exit movement in Update.
		isHandle = true;
	}
	
	//移动完成
	void moveFinish(){
		// Reached through SendMessage from MonsterMove. It opens input and shows FenNu if the
		// character reached level 2 while walking.
		isClick = true;
		moveTarget = true;

		//判断怪物为愤怒状态
		if(currentPatience == 2){
			playAnimation(AnimationType.AnimationType_FenNu);
		}else{
			playAnimation(AnimationType.AnimationType_DaiJi);
		}
	}


	//怪物移动轨道
	void Update(){
		
		if(isHandle){
			
			// Only monsterChild spins, so the root's local up, and with it the Translate
			// direction, stays on the swipe line.
			if(handleType == HandleType.Handle_Slide){
				
				//旋转图片
				monsterChild.eulerAngles = new Vector3(monsterChild.eulerAngles.x ,monsterChild.eulerAngles.y ,monsterChild.eulerAngles.z + rotateIncrement);
			}
			
			//移动到目标方向
			transform.Translate(moveDirection * outSpeed * Time.deltaTime);
			
			//判断是否移动到屏幕外
			if(transform.position.y > GameManager.instance.getSceneSize().y / 2 || transform.position.y < -(GameManager.instance.getSceneSize().y / 2) || transform.position.x > GameManager.instance.getSceneSize().x / 2 || transform.position.x < -(GameManager.instance.getSceneSize().x / 2)){
				// Bounds are half the scene size on each side of the origin. Penalties apply only
				// to timeouts and good characters slid away; correct outcomes just vanish.
				if(handleType == HandleType.Handle_TimeOut || (handleType == HandleType.Handle_Slide && monsterType == MonsterType.Monster_Good)){
					GameManager.instance.addNeglect();

					if(handleType == HandleType.Handle_TimeOut){
						GameManager.instance.reduceScore(timeOutScore);
					}else{
						GameManager.instance.reduceScore(slideScore);
					}
				}
				Destroy(gameObject);
			}
		}
		
		// Animator speed is set every frame: 0 freezes clips while paused, 1 resumes them.
		if(GamePause.gamePause){
			stopAnimation();
		}else{
			initAnimation();
		}
	}


	//客户排队移动，等待运动至目标位置后开始计算等待时间
	public void queuingMove(Vector3 tTargetPosition ,float tMoveSpeed ,GameObject tTargetObject ,string tMonsterName){

		if(currentPatience == 10){
			return;
		}

		moveTarget = false;

		// Replaces the walk component with a fresh one starting from the current position and
		// scale.
		Destroy(GetComponent<MonsterMove>());

		currentPosotion = transform.position;

		int positionZ = -1;
		Vector3 targetMonsterScale = Vector3.one;
		
		// Same slot-row mapping as initMonster.
		int positionIndex = tTargetObject.GetComponent<FloorProperty>().floorIndex;
		//1， 2， 3   4， 5， 6   7， 8， 9
		if(positionIndex == 1 || positionIndex == 2 || positionIndex == 3){
			positionZ = -3;
			targetMonsterScale = new Vector3(GameManager.instance.targetScale, GameManager.instance.targetScale, GameManager.instance.targetScale);
		}else if(positionIndex == 4 || positionIndex == 5 || positionIndex == 6){
			positionZ = -2;
			targetMonsterScale = GameManager.instance.getScaleByPosition(tTargetPosition);
		}else if(positionIndex == 7 || positionIndex == 8 || positionIndex == 9){
			positionZ = -1;
			targetMonsterScale = GameManager.instance.getScaleByPosition(tTargetPosition);
		}

		targetPosition = new Vector3(tTargetPosition.x ,tTargetPosition.y ,positionZ);
		inSpeed = tMoveSpeed;
		targetObject = tTargetObject;
		playAnimation(AnimationType.AnimationType_Zou);
		// On arrival, MonsterMove calls queuingMoveFinish, which behaves like moveFinish.
		this.gameObject.AddComponent<MonsterMove>().beginMove(currentPosotion ,targetPosition ,inSpeed ,transform.localScale ,targetMonsterScale ,this.gameObject ,"queuingMoveFinish");
	}
	void queuingMoveFinish(){

		isClick = true;

		moveTarget = true;

		//判断怪物为愤怒状态
		if(currentPatience == 2){
			playAnimation(AnimationType.AnimationType_FenNu);
		}else{
			playAnimation(AnimationType.AnimationType_DaiJi);
		}
	}
	
	/// <summary>
	/// Picks a clip from the previous and requested states. unknownMonster uses the _1 or _2 suffix
	/// from monsterComponentId, and others use plain names with a random DaiJi_1 or DaiJi_2. Some
	/// pairs play nothing, such as Zou to Zou or anything after BuManYi or Fei, while DaiJi to
	/// DaiJi replays an idle clip.
	/// </summary>
	public void playAnimation(AnimationType tNextAnimation){

		// Once ManYi or BuManYi has been requested, every later request disables the collider.
		if(upAnimation == AnimationType.AnimationType_ManYi || upAnimation == AnimationType.AnimationType_BuManYi){
			boxCollider.enabled = false;
		}
		
		if(upAnimation == AnimationType.AnimationType_DaiJi){
			if(tNextAnimation == AnimationType.AnimationType_Zou){
				currentAnimator.Play("Zou");
			}else if(tNextAnimation == AnimationType.AnimationType_FenNu){

				if(!unknownMonster){
					currentAnimator.Play("FenNu");
				}else{
					currentAnimator.Play("FenNu_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_ManYi){

				if(!unknownMonster){
					currentAnimator.Play("ManYi");
				}else{
					currentAnimator.Play("ManYi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_BuManYi){

				if(!unknownMonster){
					currentAnimator.Play("BuManYi");
				}else{
					currentAnimator.Play("BuManYi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_DaiJi){

				if(!unknownMonster){
					currentAnimator.Play("DaiJi_" + Random.Range(1 ,3));
				}else{
					currentAnimator.Play("DaiJi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_Fei){
				currentAnimator.Play("Fei");
			}
		}else if(upAnimation == AnimationType.AnimationType_Zou){
			if(tNextAnimation == AnimationType.AnimationType_DaiJi){

				if(!unknownMonster){
					currentAnimator.Play("DaiJi_" + Random.Range(1 ,3));
				}else{
					currentAnimator.Play("DaiJi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_FenNu){
				
				if(!unknownMonster){
					currentAnimator.Play("FenNu");
				}else{
					currentAnimator.Play("FenNu_" + monsterComponentId);
				}
				
				
			}else if(tNextAnimation == AnimationType.AnimationType_ManYi){
				
				if(!unknownMonster){
					currentAnimator.Play("ManYi");
				}else{
					currentAnimator.Play("ManYi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_BuManYi){
				
				if(!unknownMonster){
					currentAnimator.Play("BuManYi");
				}else{
					currentAnimator.Play("BuManYi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_Fei){
				currentAnimator.Play("Fei");
			}
		}else if(upAnimation == AnimationType.AnimationType_FenNu){
			if(tNextAnimation == AnimationType.AnimationType_DaiJi){

				if(!unknownMonster){
					currentAnimator.Play("DaiJi_" + Random.Range(1 ,3));
				}else{
					currentAnimator.Play("DaiJi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_Zou){
				currentAnimator.Play("Zou");
			}else if(tNextAnimation == AnimationType.AnimationType_ManYi){

				if(!unknownMonster){
					currentAnimator.Play("ManYi");
				}else{
					currentAnimator.Play("ManYi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_BuManYi){
				
				if(!unknownMonster){
					currentAnimator.Play("BuManYi");
				}else{
					currentAnimator.Play("BuManYi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_Fei){
				currentAnimator.Play("Fei");
			}
		}else if(upAnimation == AnimationType.AnimationType_ManYi){
			if(tNextAnimation == AnimationType.AnimationType_DaiJi){

				if(!unknownMonster){
					currentAnimator.Play("DaiJi_" + Random.Range(1 ,3));
				}else{
					currentAnimator.Play("DaiJi_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_Zou){
				currentAnimator.Play("Zou");
			}else if(tNextAnimation == AnimationType.AnimationType_FenNu){

				if(!unknownMonster){
					currentAnimator.Play("FenNu");
				}else{
					currentAnimator.Play("FenNu_" + monsterComponentId);
				}
				
			}else if(tNextAnimation == AnimationType.AnimationType_BuManYi){
				
				if(!unknownMonster){
					currentAnimator.Play("BuManYi");
				}else{
					currentAnimator.Play("BuManYi_" + monsterComponentId);
				}
				
			}
		}

		// Records the request even when no clip was played.
		upAnimation = tNextAnimation;
	}
	/// <summary>
	/// Called from Update every frame to resume or freeze the animator.
	/// </summary>
	void initAnimation(){
		currentAnimator.speed = 1;
	}
	void stopAnimation(){
		currentAnimator.speed = 0;
	}
	
	//伪影
	private void openPhantom(int tIndex){
		// Null phantom slots are skipped; the leave sound plays either way.
		if(phantomArray[tIndex] != null){
			phantomArray[tIndex].SetActive(true);
		}
		
		AudioManager.instance.playAudio("LiKai" ,false);
	}
	
	
	
	//随机发呆
	IEnumerator updateStay(){
		// Every 1.5 to 5 s, an idle character replays an idle variant. For others this is a random
		// 1 or 2; unknownMonster keeps its own id.
		while(true){
			yield return new WaitForSeconds(Random.Range(1.5f ,5f));
			
			if(!GamePause.gamePause){
				if(upAnimation == AnimationType.AnimationType_DaiJi){

					if(!unknownMonster){
						currentAnimator.Play("DaiJi_" + Random.Range(1 ,3));
					}else{
						currentAnimator.Play("DaiJi_" + monsterComponentId);
					}
				}
			}
		}
	}
	
	//展开组件
	private void openComponent(){
		// Reparented first so the component survives this character's Destroy. A swipe z over 90
		// opens it to the right, otherwise to the left; unknownMonster shows only entry
		// monsterComponentId - 1, which is 0 or 1.
		monsterComponent.transform.parent = otherManager;
		if(hanldAngle.z > 90){

			if(!unknownMonster){
				monsterComponent.GetComponent<Monster_Component>().setDirection(ComponentDirection.ComponentDirection_Right);
			}else{
				monsterComponent.GetComponent<Monster_Component>().setDirection(monsterComponentId - 1 ,ComponentDirection.ComponentDirection_Right);
			}

		}else{

			if(!unknownMonster){
				monsterComponent.GetComponent<Monster_Component>().setDirection(ComponentDirection.ComponentDirection_Left);
			}else{
				monsterComponent.GetComponent<Monster_Component>().setDirection(monsterComponentId - 1 , ComponentDirection.ComponentDirection_Left);
			}
		}

		monsterComponent.SetActive(true);
	}

	//动画回调
	void animationEvent(Hashtable tDataTable){
		// Handles a Hashtable with keys "animatorState" and "aminatorTag". The end of an idle clip
		// updates the tutorial, and the Process step of a BuManYi clip spawns a particle picked by
		// monsterIndex: 1, 3, 4 or 9, and none for other values.
		if(tDataTable["animatorState"].Equals(AnimatorStep.End.ToString())){
			if(tDataTable["aminatorTag"].Equals("DaiJi_1") || tDataTable["aminatorTag"].Equals("DaiJi_2")){
				CourseManager.instance.updateCourse_FirstMonster(monsterIndex ,this.transform ,monsterType);
			}
		}

		if(tDataTable["animatorState"].Equals(AnimatorStep.Process.ToString())){

			if(tDataTable["aminatorTag"].Equals("BuManYi")|| tDataTable["aminatorTag"].Equals("BuManYi_1")|| tDataTable["aminatorTag"].Equals("BuManYi_2")){

				GameObject particleObject = null;

				switch (monsterIndex) {
				//贫困
				case 1:
					particleObject = Resources.Load("Particle/Particle_Money"  ,typeof(GameObject)) as GameObject;
					break;
				//高房价
				case 3:
					particleObject = Resources.Load("Particle/Particle_House"  ,typeof(GameObject)) as GameObject;
					break;
				//环保
				case 4:
					particleObject = Resources.Load("Particle/Particle_Paper"  ,typeof(GameObject)) as GameObject;
					break;
				//外滨
				case 9:
					particleObject = Resources.Load("Particle/Particle_House"  ,typeof(GameObject)) as GameObject;
					break;
				}

				if(particleObject != null){
					GameObject neglectObject = Instantiate(particleObject, Vector3.zero, Quaternion.identity) as GameObject;
					// Parenting to this transform with zero local position places the particle on
					// the character at scale one. Moving it to otherManager then keeps that world
					// placement and detaches it from this character.
					neglectObject.transform.parent = transform;
					neglectObject.transform.localScale = Vector3.one;
					neglectObject.transform.localPosition = Vector3.zero;
					neglectObject.transform.parent = otherManager;
				}
			}
		}
	}
	
	/// <summary>
	/// iTween completion callback that tells phases apart by scale. Exactly zero means a level 1 or
	/// 2 shrink ended, so the sprite becomes ui_state_ plus the level and the icon grows back with
	/// easeOutBack, which calls here again.
	/// </summary>
	void patienceChangeFinish(){
		if(Patience_Parent.transform.localScale == Vector3.zero){
			Patience_Bg.spriteName = "ui_state_" + currentPatience;
			Patience_Bg.MarkAsChanged();
			iTween.ScaleTo(Patience_Parent ,iTween.Hash("scale" ,Patience_Parent_Scale , "time" ,Patience_Parent_Change_Time ,"oncomplete" ,"patienceChangeFinish" ,"oncompletetarget" ,this.gameObject ,"easetype" ,iTween.EaseType.easeOutBack));
			
			AudioManager.instance.playAudio("NaiXinQieHuan" ,false);
			
		}else if(Patience_Parent.transform.localScale.x > 0){
			
			// Nonzero scale means either the regrowth finished, which re-arms isPatience, or the
			// level-3 shrink to 0.003 finished, which hides the icon and spawns the neglect
			// particle.
			if(currentPatience < maxPatience){
				isPatience = true;
			}else{

				Patience_Parent.SetActive(false);

				GameObject neglectObject = Resources.Load("Particle/Particle_Neglect"  ,typeof(GameObject)) as GameObject;
				GameObject tNeglectObject = Instantiate(neglectObject, Vector3.zero, Quaternion.identity) as GameObject;

				tNeglectObject.transform.parent = particleNeglectParent;
				tNeglectObject.transform.localScale = Vector3.one;
				tNeglectObject.transform.localPosition = Vector3.zero;
			}
		}
	}
	
	//分析处理结果（根据是否超时）
	private void handleMonsterResult(HandleType tHandleType ,bool isResult){

		//计算得分
		if(currentPatience >= monsterScores.Length){
			// Levels at or beyond the array length use entry 2, so monsterScores needs at least
			// three entries. For example, level 1 in Combo mode adds monsterScores[1] * 2 on a
			// correct result.
			monsterScore = monsterScores[2];
		}else{
			monsterScore = monsterScores[currentPatience];
		}

		int comboMultiple = 1;
		if(GameManager.instance.getClickMode() == ClickMode.ClickMode_Combo){
			comboMultiple = 2;
		}

		if(isResult){
			GameManager.instance.addScore(monsterScore * comboMultiple);
		}
		
		// Spawns the right or wrong result sprite at the character's x and y, at z -10.
		GameObject uiModelResult = Resources.Load("UI/UI_Result" ,typeof(GameObject)) as GameObject;
		GameObject uiResult = Instantiate(uiModelResult ,Vector3.zero ,Quaternion.identity) as GameObject;
		
		string spriteTextureName = "ui_right";
		if(isResult == false){
			spriteTextureName = "ui_wrong";
		}
		uiResult.GetComponent<tk2dSprite>().SetSprite(spriteTextureName);
		
		uiResult.transform.position = new Vector3(transform.position.x , transform.position.y , -10f);
		uiResult.GetComponent<UI_Result>().updateResult(isResult);
		
		//点击情况
		if(tHandleType == HandleType.Handle_Click){
			//根据不同类型播放不同音频（点击）
			switch (monsterIndex) {
				//扶贫
			case 1:
				AudioManager.instance.playAudio("Click_FuPo" ,false);
				break;
				//农民
			case 2:
				AudioManager.instance.playAudio("Click_NongMin" ,false);
				break;
				//地产商  房地产开发商
			case 3:
				AudioManager.instance.playAudio("Click_DiChanShang" ,false);
				break;
				//工人
			case 4:
				AudioManager.instance.playAudio("Click_GongRen" ,false);
				break;
				//留守儿童
			case 5:
				AudioManager.instance.playAudio("Click_LiuMang" ,false);
				break;
				//老头
			case 6:
				AudioManager.instance.playAudio("Click_LaoTou" ,false);
				break;
				//医药家
			case 7:
				AudioManager.instance.playAudio("Click_YiSuJia" ,false);
				break;
				//女计者
			case 8:
				AudioManager.instance.playAudio("Click_NvJiZhe" ,false);
				break;
				//外滨2正确
			case 9:
				AudioManager.instance.playAudio("Click_WaiBin_Good" ,false);
				break;
				//外滨2错误
			case 10:
				AudioManager.instance.playAudio("Click_WaiBin_Bad" ,false);
				break;
			default:
				break;
			}
		}else if(tHandleType == HandleType.Handle_Slide){//滑动拉走

			//根据不同类型播放不同音频（拉走）
			switch (monsterIndex) {
			//扶贫
			case 1:
				AudioManager.instance.playAudio("Slide_FuPo" ,false);
				break;
			//农民
			case 2:
				AudioManager.instance.playAudio("Slide_NongMin" ,false);
				break;
			//地产商  房地产开发商
			case 3:
				AudioManager.instance.playAudio("Slide_DiChanShang" ,false);
				break;
			//工人
			case 4:
				AudioManager.instance.playAudio("Slide_GongRen" ,false);
				break;
			//留守儿童
			case 5:
				AudioManager.instance.playAudio("Slide_LiuMang" ,false);
				break;
			//老头
			case 6:
				AudioManager.instance.playAudio("Slide_LaoTou" ,false);
				break;
			//医药家
			case 7:
				AudioManager.instance.playAudio("Slide_YiSuJia" ,false);
				break;
			//女计者
			case 8:
				AudioManager.instance.playAudio("Slide_NvJiZhe" ,false);
				break;
			//外滨2正确
			case 9:
				AudioManager.instance.playAudio("Slide_WaiBin" ,false);
				break;
			//外滨2错误
			case 10:
				AudioManager.instance.playAudio("Slide_WaiBin" ,false);
				break;
			default:
				break;
			}
		}
		
	}
}
