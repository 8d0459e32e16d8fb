/*
 * Carries one queued first-appearance tutorial entry: the monster's index, transform and type.
 * CourseManager.updateCourse_FirstMonster fills it through the setters, and CourseManager.Update
 * reads it back through the getters before removing it from the queue.
 */
using UnityEngine;

/// <summary>
/// 引导属性
/// </summary>
public class CourseProperty : MonoBehaviour
{
    //怪兽序号（引导怪兽序号）
    public int monsterIndex;

    //怪兽对象（引导怪兽对象）
    public Transform monsterObject;

    //怪兽类型（引导怪兽类型）
    public MonsterType monsterType;

    public CourseProperty()
    {

    }

    public int GetMonsterIndex()
    {
        return monsterIndex;
    }

    public void SetMonsterIndex(int monsterIndex)
    {
        this.monsterIndex = monsterIndex;
    }

    public Transform GetMonsterObject()
    {
        return monsterObject;
    }

    public void SetMonsterObject(Transform monsterObject)
    {
        this.monsterObject = monsterObject;
    }

    public MonsterType GetMonsterType()
    {
        return monsterType;
    }

    public void SetMonsterType(MonsterType monsterType)
    {
        this.monsterType = monsterType;
    }
}
