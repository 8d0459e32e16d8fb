using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PNHttp : MonoBehaviour
{
    //委托定义
    public delegate void loadCallBack(string resultMessage);

    //委托的实例化,绑定网络连接器
    public event loadCallBack OnLoadCallBack;
    /// <summary>
    /// The coroutines read this before their first yield, so the value set just before
    /// StartCoroutine is the one posted.
    /// </summary>
    private string requestUrl = string.Empty;


    /// <summary>
    /// 初始化Http
    /// </summary>
    public static PNHttp initHttp()
    {
        // GameObject.Find only sees active objects, so an inactive pnHttp object leads to a second
        // one being created.
        if (GameObject.Find("pnHttp"))
        {
            return GameObject.Find("pnHttp").GetComponent<PNHttp>();
        }

        GameObject tObject = new GameObject("pnHttp");
        return tObject.AddComponent<PNHttp>();
    }

    /// <summary>
    /// 获取排行榜
    /// </summary>
    public void getRank()
    {
        requestUrl = PNUrlConstant.CONFIG_URL_RANK;

        WWWForm form = new WWWForm();
        form.AddField("uid", SystemInfo.deviceUniqueIdentifier);
        form.AddField("count", 50);
        StartCoroutine("GetRankData", form);
    }

    /// <summary>
    /// 提交排行榜
    /// </summary>
    public void sumbmitRank(int tPlayerScore, string tPlayerTitle)
    {
        requestUrl = PNUrlConstant.CONFIG_URL_SUBMIT_RANK;

        WWWForm form = new WWWForm();
        form.AddField("uid", SystemInfo.deviceUniqueIdentifier);
        // The stored user name is unescaped here, and WWWForm encodes its fields again when the
        // form is posted.
        form.AddField("name", WWW.UnEscapeURL(DataManager.getUserName()));
        form.AddField("score", tPlayerScore.ToString());
        form.AddField("data", tPlayerTitle);
        StartCoroutine("SumbmitRankData", form);
    }

    /// <summary>
    /// 提交排行榜
    /// </summary>
    IEnumerator SumbmitRankData(WWWForm form)
    {
        bool isRead = true;
        WWW www = new WWW(requestUrl, form);
        // Resumes once the request has finished, whether it succeeded or failed.
        yield return www;

        while (!www.isDone)
        {
            //有一个请求失败 该次都是失败
            isRead = false;
            if (OnLoadCallBack != null)
            {
                OnLoadCallBack("failure");
			}
		}
		// A non-null error reports "failure" and clears isRead, so the text branch below is
		// skipped.
		if (www.error != null)
		{
			//有一个请求失败 该次都是失败
			isRead = false;
			if (OnLoadCallBack != null)
			{
				OnLoadCallBack("failure");
			}
		}
		if (isRead)
		{
			if (OnLoadCallBack != null)
			{
				OnLoadCallBack(www.text);
			}
		}
	}

    /// <summary>
    /// 获取排行榜
    /// </summary>
    IEnumerator GetRankData(WWWForm form)
    {
        // Same flow as SumbmitRankData; RankManager parses the text reported here as JSON.
        bool isRead = true;
        WWW www = new WWW(requestUrl, form);
        yield return www;

        while (!www.isDone)
        {
            //有一个请求失败 该次都是失败
            isRead = false;
            if (OnLoadCallBack != null)
            {
                OnLoadCallBack("failure");
			}
		}
		if (www.error != null)
		{
			//有一个请求失败 该次都是失败
			isRead = false;
			if (OnLoadCallBack != null)
			{
				OnLoadCallBack("failure");
			}
		}
		if (isRead)
		{
			if (OnLoadCallBack != null)
			{
				OnLoadCallBack(www.text);
			}
		}
	}

    /// <summary>
    /// 提交游戏数据
    /// </summary>
    public void SumbmitData()
    {
        // Builds an @-separated record from fixed tags, the play time from DataManager, the device
        // id, a fixed field and a 14-digit local timestamp running from year to second.
        string tData = "BasicData@HGUAN@" + DataManager.GetGameTime() + "@" + SystemInfo.deviceUniqueIdentifier + "@360@" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
        byte[] tBytes = System.Text.Encoding.UTF8.GetBytes(tData);
        // The WWW is neither stored nor yielded, so the response and any error are never
        // inspected.
        new WWW(PNUrlConstant.CONFIG_URL_SUBMIT_DATA, tBytes);
    }

    /// <summary>
    /// 关闭Http
    /// </summary>
    public void closeHttp()
    {
    }
}
