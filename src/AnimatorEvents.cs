using UnityEngine;
using System.Collections;

public class AnimatorEvents : MonoBehaviour {
	public AnimatorEvent[] animatorEvents;

	private AnimatorStateInfo animatorStateInfo;
	private Animator animator;
	private int startMethodCallCount = 0;
	private int processMethodCallCount = 0;
	private int endMethodCallCount = 0;
	private Hashtable dataTable;
	
	private string previousTag = "NULL";
	private string currentTag = "NULL";
	
	private void Awake(){
		animator = GetComponent<Animator>();
		dataTable = new Hashtable();
	}
	
	private void Update(){
		foreach (AnimatorEvent animEvent in animatorEvents){
			animatorStateInfo = animator.GetCurrentAnimatorStateInfo(animEvent.layer);		
			
			if (animatorStateInfo.IsTag(animEvent.animationTag)){
				// The checks are independent, so once normalizedTime passes endTime, every step
				// still under its limit fires in the same frame. Looping states keep growing it,
				// e.g. 2.3 during the third loop.
				if (animatorStateInfo.normalizedTime >= animEvent.startTime){
					FireMethod(animEvent, AnimatorStep.Start);
				}
				if (animatorStateInfo.normalizedTime >= animEvent.processTime){
					FireMethod(animEvent, AnimatorStep.Process);
				}
				if (animatorStateInfo.normalizedTime >= animEvent.endTime){
					FireMethod(animEvent, AnimatorStep.End);
				}
			}
			
		}
	}
	
	private void FireMethod(AnimatorEvent animEvent, AnimatorStep animatorStep){
		
		currentTag = animEvent.animationTag;
		// The three counters are shared by every event and reset only when the tag differs from
		// the last fired one.
		if (!previousTag.Equals(currentTag)){
			startMethodCallCount = 0;
			processMethodCallCount = 0;
			endMethodCallCount = 0;
			previousTag = currentTag;
		}
		
		if (animatorStep == AnimatorStep.Start){
			// A methodCallCount of -1 means no limit; 0 never fires.
			if (startMethodCallCount < animEvent.methodCallCount || animEvent.methodCallCount == -1){
				startMethodCallCount++;
				// The one Hashtable is cleared and refilled for every send; receivers read the tag
				// under the key "aminatorTag".
				dataTable.Clear();
				dataTable.Add("animatorState", animatorStep.ToString());
				dataTable.Add("aminatorTag", animEvent.animationTag);
				animEvent.messageTarget.SendMessage(animEvent.methodCall, dataTable);
			}
		} else if (animatorStep == AnimatorStep.Process){
			if (processMethodCallCount < animEvent.methodCallCount || animEvent.methodCallCount == -1){
				processMethodCallCount++;
				dataTable.Clear();
				dataTable.Add("animatorState", animatorStep.ToString());
				dataTable.Add("aminatorTag", animEvent.animationTag);
				animEvent.messageTarget.SendMessage(animEvent.methodCall, dataTable);
			}
		} else if (animatorStep == AnimatorStep.End){
			if (endMethodCallCount < animEvent.methodCallCount || animEvent.methodCallCount == -1){
				endMethodCallCount++;
				dataTable.Clear();
				dataTable.Add("animatorState", animatorStep.ToString());
				dataTable.Add("aminatorTag", animEvent.animationTag);
				animEvent.messageTarget.SendMessage(animEvent.methodCall, dataTable);
			}
		}
	}
}
