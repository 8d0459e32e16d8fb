/*
 * Serializable title entry holding a name, a score value and a refreshMonsters int array.
 */
using UnityEngine;

//职位的配置属性
[System.Serializable]
public class TitleProperty
{
	public string titleName;
	public int titleScore;
	public int []refreshMonsters;
}
