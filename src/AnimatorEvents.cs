/*
 * Sends messages to targets as Animator states play: each frame, every event whose tag matches the
 * current state on its layer has its start, process and end steps sent once normalized time
 * reaches their thresholds. FireMethod caps sends per step with counters that Update resets when
 * the tag no longer matches. Awake must run first to fetch the Animator and size those counters.
 */
using UnityEngine;
using System.Collections;

public class AnimatorEvents : MonoBehaviour {
	public AnimatorEvent[] animatorEvents;

	private AnimatorStateInfo animatorStateInfo;
	private Animator animator;
	// One count per event, in the order of animatorEvents.
	private int[] startMethodCallCount;
	private int[] processMethodCallCount;
	private int[] endMethodCallCount;
	/// <summary>
	/// Reused for every message and cleared before each send, so all receivers share one table.
	/// </summary>
	private Hashtable dataTable;
	
	private void Awake(){
		animator = GetComponent<Animator>();
		dataTable = new Hashtable();
		startMethodCallCount = new int[animatorEvents.Length];
		processMethodCallCount = new int[animatorEvents.Length];
		endMethodCallCount = new int[animatorEvents.Length];
	}
	
	private void Update(){
		foreach (AnimatorEvent animEvent in animatorEvents){
			// Each event reads the state of its own layer.
			animatorStateInfo = animator.GetCurrentAnimatorStateInfo(animEvent.layer);		
			
			if (animatorStateInfo.IsTag(animEvent.animationTag)){
				// These are separate ifs, so one frame past every threshold sends Start, Process
				// and End, in that order.
				if (animatorStateInfo.normalizedTime >= animEvent.startTime){
					FireMethod(animEvent, AnimatorStep.Start);
				}
				if (animatorStateInfo.normalizedTime >= animEvent.processTime){
					FireMethod(animEvent, AnimatorStep.Process);
				}
				if (animatorStateInfo.normalizedTime >= animEvent.endTime){
					FireMethod(animEvent, AnimatorStep.End);
				}
			} else {
				// Out of its state, an event's counts start again, so the next play sends anew.
				int index = System.Array.IndexOf(animatorEvents, animEvent);
				startMethodCallCount[index] = processMethodCallCount[index] = endMethodCallCount[index] = 0;
			}
			
		}
	}
	
	private void FireMethod(AnimatorEvent animEvent, AnimatorStep animatorStep){
		
		int index = System.Array.IndexOf(animatorEvents, animEvent);
		
		if (animatorStep == AnimatorStep.Start){
			// A cap of -1 means no limit. With a cap of 1 and startTime 0.2, the first frame at
			// 0.2 or later sends, then the count of 1 blocks repeats until Update resets it.
			if (startMethodCallCount[index] < animEvent.methodCallCount || animEvent.methodCallCount == -1){
				startMethodCallCount[index]++;
				dataTable.Clear();
				dataTable.Add("animatorState", animatorStep.ToString());
				dataTable.Add("aminatorTag", animEvent.animationTag);
				animEvent.messageTarget.SendMessage(animEvent.methodCall, dataTable);
			}
		} else if (animatorStep == AnimatorStep.Process){
			if (processMethodCallCount[index] < animEvent.methodCallCount || animEvent.methodCallCount == -1){
				processMethodCallCount[index]++;
				dataTable.Clear();
				dataTable.Add("animatorState", animatorStep.ToString());
				dataTable.Add("aminatorTag", animEvent.animationTag);
				animEvent.messageTarget.SendMessage(animEvent.methodCall, dataTable);
			}
		} else if (animatorStep == AnimatorStep.End){
			if (endMethodCallCount[index] < animEvent.methodCallCount || animEvent.methodCallCount == -1){
				endMethodCallCount[index]++;
				dataTable.Clear();
				dataTable.Add("animatorState", animatorStep.ToString());
				dataTable.Add("aminatorTag", animEvent.animationTag);
				animEvent.messageTarget.SendMessage(animEvent.methodCall, dataTable);
			}
		}
	}
}
