/*
 * Serializable config shapes: a float begin/end window, a set of green, yellow and red windows,
 * and an int index array.
 */
using UnityEngine;

[System.Serializable]
public class PatienceTimeArea
{
	public float beginTime;
	public float endTime;
}

//进展进度的属性
[System.Serializable]
public class PatienceTimeProperty
{
	public PatienceTimeArea greenTimeArrayArea;
	public PatienceTimeArea yellowTimeArrayArea;
	public PatienceTimeArea redTimeArrayArea;
}

[System.Serializable]
public class RandomPatienceTimeProperty 
{
	public int []randomIndexArray;
}
