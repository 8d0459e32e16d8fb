/*
 * Shows one Inspector-assigned explanation panel per call by activating it. CourseManager spawns
 * this prefab once for each tutorial step and calls the matching method. Nothing here hides a
 * panel.
 */
using UnityEngine;

public class CourseExplain : MonoBehaviour {

    /// <summary>
    /// 其他解释
    /// </summary>
    public GameObject[] otherExplains;

    //解释物体
    public GameObject[] monsterExplains;

    public CourseExplain()
    {

    }
    
    /// <summary>
    /// 更新解释界面：第一次玩游戏
    /// </summary>
    public void updateExplain_FirstGame()
    {
        // otherExplains slots: 0 first game, 1 patience, 2 neglect, 3 unknown monster, so the
        // array needs four entries.
        otherExplains[0].SetActive(true);
    }

    /// <summary>
    /// 更新解释界面：第一次玩某种怪兽
    /// </summary>
    /// <param name="monsterIndex"></param>
    public void updateExplain_FirstMonster(int monsterIndex)
    {
        // Monster indices start at 1, so index 1 activates element 0 and index 3 activates element
        // 2.
        monsterExplains[monsterIndex-1].SetActive(true);
    }
    
    /// <summary>
    /// 更新解释界面：第一次让怪兽离开屏幕
    /// </summary>
    public void updateExplain_FirstNeglect()
    {
        otherExplains[2].SetActive(true);
    }

    public void updateExplain_FirstPatience()
    {
        otherExplains[1].SetActive(true);
    }

    /// <summary>
    /// 更新解释界面：第一次出现未知怪兽
    /// </summary>
    public void updateCourse_FirstUnknownMonster()
    {
        otherExplains[3].SetActive(true);
    }
}
