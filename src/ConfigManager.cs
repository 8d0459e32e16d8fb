/*
 * Picks one random line from a text resource and splits it on '|'.
 */
using UnityEngine;
using System;

public class ConfigManager : MonoBehaviour
{
    public ConfigManager()
    {
    }	
	
	private static int beginIndex = 0;
	private static int endIndex = 101;

    private static string[] loadingConfig(string configName)
    {
        TextAsset textAsset = Resources.Load(configName, typeof(TextAsset)) as TextAsset;

        string[] arr = textAsset.text.Split('\n');

        // Integer Random.Range excludes its max, so indices run from 0 to 100 and the file needs
        // at least 101 lines.
        return arr[UnityEngine.Random.Range(beginIndex, endIndex)].Split('|');
    }

    public static string[] getUserNameArray()
    {
        return loadingConfig("Config/UserName");
    }

    public static string[]  getLoading()
    {
        TextAsset textAsset = Resources.Load("Config/Loading", typeof(TextAsset)) as TextAsset;

        string[] szStrs = textAsset.text.Split('\n');

        // Indices run from 0 to 9 here, so Config/Loading needs at least ten lines.
        return szStrs[UnityEngine.Random.Range(0,10)].Split('|');
    }

}
