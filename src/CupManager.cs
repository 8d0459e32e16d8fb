/*
 * Plays a steam animation on a cup at random intervals and awards 100 points when the cup is
 * tapped while steaming. initCup starts a looping coroutine. isPlay marks the animation as
 * running, and either playFinish at the animation's end or a tap resets it to the None state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CupManager : MonoBehaviour {

    public static CupManager instance;

    //动画机
    public Animator currentAnimator;

    //播放状态
    public bool isPlay;

    private float beginTime = 4f;
    private float endTime = 7f;

    void Start() {
        instance = this;

        isPlay = false;
    }

    public void initCup()
    {
        // Stopping by name first keeps repeated initCup calls from running two loops.
        StopCoroutine("updateAnimator");
        StartCoroutine("updateAnimator");
    }

    private IEnumerator updateAnimator()
    {
        while (true)
        {
            // Float Range, so each wait lasts between 4 and 7 seconds. No steam starts while the
            // game is paused or after it has ended.
            yield return new WaitForSeconds(UnityEngine.Random.Range(beginTime, endTime));
            if(!isPlay && !GamePause.getGamePause() && !GameManager.instance.getEnd())
            {
                isPlay = true;
                currentAnimator.Play("Cup_Steam");
            }
        }
    }
    
    /// <summary>
    /// 播放完成回调
    /// </summary>
    /// <param name="tDataTable"></param>
    private void playFinish(Hashtable tDataTable)
    {
        // Expects a table with animatorState and aminatorTag keys. End events from other
        // animations are ignored.
        if (tDataTable["animatorState"].Equals(AnimatorStep.End.ToString()) && tDataTable["aminatorTag"].Equals("Cup_Steam"))
        {
            isPlay = false;
            currentAnimator.Play("None");
        }
    }

    /// <summary>
    /// 点击
    /// </summary>
    void OnClick()
    {
        if (isPlay && !GamePause.getGamePause() && !GameManager.instance.getEnd())
        {
            if(currentAnimator.GetCurrentAnimatorStateInfo(0).IsTag("Cup_Steam"))
            {
                isPlay = false;
                currentAnimator.Play("None");
                
                GameObject prefab3 = Instantiate(Resources.Load("UI/AddScore_Prefab", typeof(GameObject))
                    ,Vector3.zero,Quaternion.identity) as GameObject;
                prefab3.GetComponent<AddScoreManager>().setScore(100);
                prefab3.transform.position = transform.position;
            }
        }
    }
}
