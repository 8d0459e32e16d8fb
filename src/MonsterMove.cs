/*
 * Moves an object from a start point to a slot at a steady speed. Each frame it takes z and scale
 * from the current y. It freezes while paused or ended, and on arrival it calls a named method on
 * a message object.
 */
using UnityEngine;

public class MonsterMove : MonoBehaviour {

	//是否移动
	private bool isMove;
	//移动速度
	public float moveSpeed = 100f;
	//初始位置
	public Vector3 beginPosition;
	//目标位置
	private Vector3 targetPosition;

	private Vector3 beginScale;
	private Vector3 targetScale;

	//消息
	private GameObject messageObject;
	private string callMethod;

	//当前时间
	private float startTime;

	//两个位置距离
	private float journeyLength;

	//开始移动
	public void beginMove(Vector3 tBeginPosition ,Vector3 tTargetPosition ,float tMoveSpeed ,Vector3 tBeginScale ,Vector3 tTargetScale ,GameObject tMessageObject ,string tCallMethod){
		
		beginPosition = tBeginPosition;
		targetPosition = tTargetPosition;
		beginScale = tBeginScale;
		targetScale = tTargetScale;
		messageObject = tMessageObject;
		callMethod = tCallMethod;
		
		moveSpeed = tMoveSpeed;
		
		startTime = Time.time;
		// Distance drives the lerp fraction. For example, speed 2 over length 4 reaches 0.5 after
		// 1 s.
		journeyLength = Vector3.Distance(beginPosition ,targetPosition);

		isMove = true;
	}


	void Update(){
		
		if(!GamePause.gamePause && !GameManager.instance.getEnd()){
			if(isMove){
				
				float positionZ = GameManager.instance.getPositionZ(transform.position.y);
				transform.localScale = GameManager.instance.getScaleByPosition(transform.position);
				
				targetPosition = new Vector3(targetPosition.x ,targetPosition.y , positionZ);
				
				if(transform.position != targetPosition){
					float distCovered = (Time.time - startTime) * moveSpeed;
					float fracJourney = distCovered / journeyLength;
					
					Vector3 moveVec3 = Vector3.Lerp(beginPosition ,targetPosition ,fracJourney);
					
					transform.position = new Vector3(moveVec3.x ,moveVec3.y ,positionZ);

				}else{

					// Vector3.Lerp clamps the fraction to 1, so the object lands exactly on target
					// and this branch runs. Empty or "null" names skip the callback.
					if(callMethod != null && !callMethod.Equals(string.Empty) && !callMethod.Equals("null")){
						messageObject.SendMessage(callMethod);
					}
					
					isMove = false;
				}
			}
		}else{

			// While paused, the segment restarts from the current position, so progress does not
			// jump on resume.
			startTime = Time.time;
			beginPosition = transform.position;
			beginScale = transform.localScale;

			startTime = Time.time;
			journeyLength = Vector3.Distance(beginPosition ,targetPosition);
		}
	}

	public void stopUpdate(){
		isMove = false;
	}

}
