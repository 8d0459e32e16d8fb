/*
 * Runs the first-play tutorial. Each step pauses the game, spawns an explanation panel and a
 * finger, arrow, circle or rectangle highlight, and sets a PlayerPrefs flag so that it shows only
 * once. Steps for a monster's first appearance are queued by updateCourse_FirstMonster and shown
 * one at a time by Update, while the other steps show as soon as they are called. currentCourse
 * marks a step that is on screen and blocks the queue until clearCourse removes the overlays,
 * resumes play and frees it. initCourse wipes every flag when the openCourse preference is set, so
 * the tutorial plays again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CourseManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it is null until this component has woken.
    /// </summary>
    public static CourseManager instance;

    //游戏当前状态：true-游戏中-（引导进行中）-处于暂停状态  false-非游戏中
    public bool isCourse;

    //当前引导状态
    public CourseType courseType;

    //引导箭头
    private GameObject Course_Arrow;
    //引导指针
    private GameObject Course_Circle;
    //解释
    private GameObject Course_Explain;
    //引导手指
    private GameObject Course_Finger;
    //引导矩形
    private GameObject Course_Rectangular;

    //引导对象
    public GameObject courseMonster;

    //引导界面
    public Transform explainParent;
    /// <summary>
    /// Parents for the rectangle highlight: timeParent in the first-game step and neglectParent in
    /// the first-neglect step.
    /// </summary>
    public Transform timeParent;
    public Transform neglectParent;
    
    //当前引导
    private bool currentCourse;

    //怪兽序号（已引导怪兽序号）
    private int monsterIndex;

    //怪兽对象（引导怪兽对象）
    private Transform monsterObject;

    //怪兽类型（引导怪兽类型）
    private MonsterType monsterType;

    //队列管理
    private List<CourseProperty> coursePropertys;
    private CourseProperty courseProperty;

	public CourseManager()
	{

	}
	
	/// <summary>
	/// Starts with no step active and an empty queue. The once-only flags live in PlayerPrefs and
	/// are not touched here.
	/// </summary>
	private void Awake()
	{
        instance = this;

        isCourse = false;
        courseType = CourseType.CourseType_None;
		courseMonster = null;
        currentCourse = false;

        //初始化队列
        coursePropertys = new List<CourseProperty>();
	}

    /// <summary>
    /// 回到游戏界面（刷新）
    /// </summary>
    public void initCourse()
    {
        // Acts only when the openCourse preference is true. Otherwise the stored flags, and so the
        // finished steps, stay as they are.
        if (getOpenCourse())
        {
            isCourse = false;

            //引导属性初始化
            iPlayerPrefs.SetBool("firstGame", false);
            // Monster flags 1 to 10 are cleared, so each of those monsters gets its
            // first-appearance step again.
            iPlayerPrefs.SetBool("firstMonster_1", false);
            iPlayerPrefs.SetBool("firstMonster_2", false);
            iPlayerPrefs.SetBool("firstMonster_3", false);
            iPlayerPrefs.SetBool("firstMonster_4", false);
            iPlayerPrefs.SetBool("firstMonster_5", false);
            iPlayerPrefs.SetBool("firstMonster_6", false);
            iPlayerPrefs.SetBool("firstMonster_7", false);
            iPlayerPrefs.SetBool("firstMonster_8", false);
            iPlayerPrefs.SetBool("firstMonster_9", false);
            iPlayerPrefs.SetBool("firstMonster_10", false);
            iPlayerPrefs.SetBool("firstUnknownMonster", false);
            iPlayerPrefs.SetBool("firstNeglect", false);
            iPlayerPrefs.SetBool("firstPatience", false);

            // Clearing openCourse makes the reset one-shot: a second call does nothing until
            // setOpenCourse(true) is called again.
            setOpenCourse(false);
            currentCourse = false;

            if (coursePropertys == null)
            {
                coursePropertys = new List<CourseProperty>();
            }
            // Drops any queued monster steps so that none of them show after the reset.
            coursePropertys.Clear();
        }
    }


    /// <summary>
    /// 获取第一次怪兽引导是否完成
    /// </summary>
    /// <param name="Monster_Index"></param>
    /// <returns></returns>
    public bool getCourse_FirstMonster(int Monster_Index)
    {
        // The key is built from the index, so 3 reads firstMonster_3. True means that monster's
        // step has already been shown.
        if (!iPlayerPrefs.GetBool("firstMonster_" + Monster_Index))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 初始引导：第一次玩游戏
    /// </summary>
    public void updateCourse_FirstGame()
    {
        // Runs only while firstGame is false. Setting it to true below makes this a once-only
        // step.
        if (!iPlayerPrefs.GetBool("firstGame"))
        {
            courseType = CourseType.CourseType_Ordinary;
            gamePause();

            iPlayerPrefs.SetBool("firstGame", true);
            GameObject prefab = Resources.Load("Course/Course_Explain", typeof(GameObject)) as GameObject;
            GameObject prefab2 = Resources.Load("Course/Course_Rectangular", typeof(GameObject)) as GameObject;

            Course_Explain = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            Course_Explain.transform.parent = explainParent;
            Course_Explain.transform.localPosition = Vector3.zero;

            Course_Explain.GetComponent<CourseExplain>().updateExplain_FirstGame();

            Course_Rectangular = Instantiate(prefab2, Vector3.zero, Quaternion.identity) as GameObject;
            Course_Rectangular.transform.parent = timeParent;
            Course_Rectangular.transform.localPosition = Vector3.zero;

            // Marks a step as on screen so that Update holds back queued monster steps until
            // clearCourse is called.
            currentCourse = true;
        }
    }

    /// <summary>
    /// 初始引导：怪兽第一次出生
    /// </summary>
    /// <param name="Monster_Index"></param>
    /// <param name="Monster_Object"></param>
    /// <param name="Monster_Type"></param>
    public void updateCourse_FirstMonster(int Monster_Index, Transform Monster_Object, MonsterType Monster_Type)
    {
        // Nothing is queued for a null monster. Duplicates are allowed because Update checks the
        // flag when the entry comes up.
        if (Monster_Object != null)
        {
            CourseProperty courseProperty = new CourseProperty();
            courseProperty.SetMonsterIndex(Monster_Index);
            courseProperty.SetMonsterObject(Monster_Object);
            courseProperty.SetMonsterType(Monster_Type);

            // The queue keeps arrival order, and Update takes entries from the front.
            coursePropertys.Add(courseProperty);
        }
    }

    private void Update()
    {
        // At most one queued entry is taken per frame, and only while no step is on screen.
        if(coursePropertys.Count>0 && !currentCourse)
        {
            int Monster_Index = coursePropertys[0].GetMonsterIndex();
            Transform Monster_Object = coursePropertys[0].GetMonsterObject();
            MonsterType Monster_Type = coursePropertys[0].GetMonsterType();

            // The entry is removed before its flag is checked, so monsters that already had their
            // step are discarded without showing anything.
            coursePropertys.RemoveAt(0);

            // This local flag is separate from the isCourse field, which gamePause sets.
            bool isCourse = false;
            string monsterKey = "firstMonster_" + Monster_Index;

            // A queued monster destroyed before its turn is skipped.
            if (!iPlayerPrefs.GetBool(monsterKey) && Monster_Object != null)
            {
                // The flag and currentCourse are set together, so a second queued entry for the
                // same index is dropped when it comes up.
                iPlayerPrefs.SetBool(monsterKey, true);
                isCourse = true;
                currentCourse = true;
            }

            if (isCourse)
            {
                // courseMonster exposes the monster being taught, and clearCourse sets it back to
                // null.
                courseMonster = Monster_Object.gameObject;
                gamePause();

                // Good monsters are tapped and get the finger hint; every other type is swiped
                // and gets the arrow.
                if (Monster_Type == MonsterType.Monster_Good)
                {
                    courseType = CourseType.CourseType_Click;

                    GameObject prefab = Resources.Load("Course/Course_Finger", typeof(GameObject)) as GameObject;

                    Course_Finger = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Course_Finger.transform.parent = transform;
                    // Parented to this manager, not the monster, and placed at the monster's world
                    // position at spawn time.
                    Course_Finger.transform.position = Monster_Object.position;
                }
                else
                {
                    courseType = CourseType.CourseType_Slide;

                    GameObject prefab = Resources.Load("Course/Course_Arrow", typeof(GameObject)) as GameObject;

                    Course_Arrow = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Course_Arrow.transform.parent = transform;
                    Course_Arrow.transform.position = Monster_Object.position;
                }

                GameObject prefab1 = Resources.Load("Course/Course_Explain", typeof(GameObject)) as GameObject;

                Course_Explain = Instantiate(prefab1, Vector3.zero, Quaternion.identity) as GameObject;
                Course_Explain.transform.parent = explainParent;
                Course_Explain.transform.localPosition = Vector3.zero;

                // CourseExplain indexes its panels from zero, so monster index N shows panel N-1.
                Course_Explain.GetComponent<CourseExplain>().updateExplain_FirstMonster(Monster_Index);
            }
        }
    }

    /// <summary>
    /// 更新解释界面：第一次出现未知怪兽
    /// </summary>
    public void updateCourse_FirstUnknownMonster()
    {
        // Same once-only pattern as the first-game step, but with only the explanation panel and
        // no highlight.
        if (!iPlayerPrefs.GetBool("firstUnknownMonster"))
        {
            courseType = CourseType.CourseType_Ordinary;
            gamePause();

            iPlayerPrefs.SetBool("firstUnknownMonster", true);
            GameObject prefab = Resources.Load("Course/Course_Explain", typeof(GameObject)) as GameObject;

            Course_Explain = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            Course_Explain.transform.parent = explainParent;
            Course_Explain.transform.localPosition = Vector3.zero;
           
            Course_Explain.GetComponent<CourseExplain>().updateCourse_FirstUnknownMonster();

            currentCourse = true;
        }
    }

    /// <summary>
    /// //更新：第一次让怪兽离开屏幕
    /// </summary>
    public void updateCourse_FirstNeglect()
    {
        if (!iPlayerPrefs.GetBool("firstNeglect"))
        {
            courseType = CourseType.CourseType_Ordinary;
            gamePause();

            iPlayerPrefs.SetBool("firstNeglect", true);
            GameObject prefab = Resources.Load("Course/Course_Explain", typeof(GameObject)) as GameObject;
            GameObject prefab2 = Resources.Load("Course/Course_Rectangular", typeof(GameObject)) as GameObject;

            Course_Explain = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            Course_Explain.transform.parent = explainParent;
            Course_Explain.transform.localPosition = Vector3.zero;

            Course_Explain.GetComponent<CourseExplain>().updateExplain_FirstNeglect();

            Course_Rectangular = Instantiate(prefab2, Vector3.zero, Quaternion.identity) as GameObject;
            // Unlike in the first-game step, the rectangle goes under neglectParent.
            Course_Rectangular.transform.parent = neglectParent;
            Course_Rectangular.transform.localPosition = Vector3.zero;

            currentCourse = true;
        }
    }

    /// <summary>
    /// Shows the patience explanation once, with a circle at the given monster's position.
    /// Monster_Object must be non-null while the step is still due, since its position is read.
    /// </summary>
    public void updateCourse_FirstPatience(Transform Monster_Object)
    {
        if (!iPlayerPrefs.GetBool("firstPatience"))
        {
            courseType = CourseType.CourseType_Ordinary;
            gamePause();

            iPlayerPrefs.SetBool("firstPatience", true);
            GameObject prefab = Resources.Load("Course/Course_Explain", typeof(GameObject)) as GameObject;
            GameObject prefab2 = Resources.Load("Course/Course_Circle", typeof(GameObject)) as GameObject;

            Course_Explain = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            Course_Explain.transform.parent = explainParent;
            Course_Explain.transform.localPosition = Vector3.zero;

            Course_Explain.GetComponent<CourseExplain>().updateExplain_FirstPatience();

            Course_Circle = Instantiate(prefab2, Vector3.zero, Quaternion.identity) as GameObject;
            Course_Circle.transform.parent = transform;
            Course_Circle.transform.position = Monster_Object.position;

            currentCourse = true;
        }
    }

    /// <summary>
    /// 清除引导
    /// </summary>
    public void clearCourse()
    {
        // Ends the current step: resets the step type, resumes play, removes whichever overlays
        // exist and lets Update show the next queued monster.
        courseType = CourseType.CourseType_None;
        courseMonster = null;
        gameContinue();

        // Only the objects the current step created exist. The rest are null or already destroyed,
        // and Unity's null check treats destroyed objects as null too.
        if (Course_Arrow != null)
        {
            Destroy(Course_Arrow);
        }
        if (Course_Circle != null)
        {
            Destroy(Course_Circle);
        }
        if (Course_Explain != null)
        {
            Destroy(Course_Explain);
        }
        if (Course_Finger != null)
        {
            Destroy(Course_Finger);
        }
        if (Course_Rectangular != null)
        {
            Destroy(Course_Rectangular);
        }

        currentCourse = false;
    }

    /// <summary>
    /// 设置暂停状态
    /// </summary>
    public void gamePause()
    {
        // isCourse and the global pause are always set together, here and in gameContinue.
        isCourse = true;
        GamePause.setGamePause(true);
    }

    /// <summary>
    /// 设置游戏继续
    /// </summary>
    public void gameContinue()
    {
        isCourse = false;
        GamePause.setGamePause(false);
    }
    
    /// <summary>
    /// 是否需要出现怪兽引导
    /// </summary>
    /// <returns></returns>
    public bool getMonsterCourseFinish()
    {
        // Only monsters 1, 2, 4 and 5 are checked, and all four must have had their step for this
        // to return true.
        if (iPlayerPrefs.GetBool("firstMonster_1") && iPlayerPrefs.GetBool("firstMonster_2") && 
            iPlayerPrefs.GetBool("firstMonster_4") && iPlayerPrefs.GetBool("firstMonster_5"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 开启引导
    /// </summary>
    /// <param name="isOpen"></param>
    public void setOpenCourse(bool isOpen)
    {
        // DataManager.getOpenCourse and setOpenCourse use the same key, so either class can turn
        // on the tutorial reset.
        iPlayerPrefs.SetBool("openCourse", isOpen);
    }

    public bool getOpenCourse()
    {
        return iPlayerPrefs.GetBool("openCourse");
    }
}
