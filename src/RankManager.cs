/*
 * Fills the leaderboard panel from a PNHttp rank request. initRank destroys previously built rows,
 * hides the player's own row, subscribes OnLoadResult to the shared PNHttp event and calls
 * getRank. OnLoadResult parses the JSON reply. When result is "0" it builds one row per rankData
 * entry under itemParent and shows selfData in the fixed own-row labels; it then asks the UIGrid
 * to reposition and unsubscribes. rankItems keeps the built rows so that the next initRank can
 * remove them.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class RankManager : MonoBehaviour 
{
	public UIDragScrollView uiDragScrollView;

	public GameObject uiChild;
	public GameObject uiMask;
	
	public Transform itemParent;
	public GameObject ranlSelf;

	public UILabel labelIndex;
	public UILabel labelName;
	public UILabel labelScore;

	//ItemPrefab
	private GameObject rankItem_Prefab;

	//Http
	private PNHttp pnHttp;

	//items
	private List<GameObject> rankItems;

	void Start () 
	{
		// The row prefab must be loaded before a rank reply arrives, because each row is
		// instantiated from it.
		rankItem_Prefab = Resources.Load("UI/Rank_Item",typeof(GameObject)) as GameObject ;
	}

	/// <summary>
	/// 排行榜的初始化
	/// </summary>
	public void initRank()
	{
		//判断字典
		if (rankItems == null)
		{
			rankItems = new List<GameObject>();
		}
		//清空字典数据
		foreach(GameObject tItem in rankItems)
		{
			Destroy(tItem);
		}
		//隐藏自己的数据
		ranlSelf.SetActive (false);

		//通过 Http 获取数据 
		pnHttp = PNHttp.initHttp ();
		//绑定监听器
		pnHttp.OnLoadCallBack += OnLoadResult;
		//开始 Http 请求
		pnHttp.getRank();
	}

	/// <summary>
	/// 获取排行榜数据
	/// </summary>
	void OnLoadResult(string resultMessage)
	{
		// PNHttp reports "failure" on a network error; that message and a null message leave the
		// panel unchanged.
		if (resultMessage == null || resultMessage.Equals ("failure"))
		{
			return;
		}

		int tIndex = 0;

		JsonData tJsonData = JsonMapper.ToObject (resultMessage);
		
		GameObject rankItem = null;
		
		UILabel rankLabelIndex = null;
		UILabel rankLabelName = null;
		UILabel rankLabelScore = null;

		//如果没有result 
		if (!tJsonData.ContainsKey ("result") || tJsonData ["result"] == null) 
		{
			return;
		}
		
		//如果 result 等于 0 表示获取成功
		if (tJsonData ["result"].ToString ().Equals ("0"))
		{
			//如果没有获取到数据
			if(!tJsonData.ContainsKey("rankData") || tJsonData["rankData"] == null)
			{
				return;
			}
			
			//保存排行榜数据
			JsonData tPlayerRank = tJsonData ["rankData"];
			
			//判断是否拖动表格
			if(tPlayerRank.Count < 5)
			{
				uiDragScrollView.enabled = false;
			}
			else
			{
				uiDragScrollView.enabled = true;
			}
			
			//遍历排行榜数据
			for (int rankIndex = 0; rankIndex < tPlayerRank.Count; rankIndex ++)
			{
				//item数据初始化
				rankItem = Instantiate(rankItem_Prefab, Vector3.zero, Quaternion.identity) as GameObject;
				//调整方位、坐标、缩放
				rankItem.transform.parent = itemParent;
				rankItem.transform.localScale = Vector3.one;
				rankItem.transform.localPosition = Vector3.zero;
				
				//item子数据初始化
				rankLabelIndex = rankItem.transform.FindChild("Label_Index").GetComponent<UILabel>();
				rankLabelName = rankItem.transform.FindChild("Label_Name").GetComponent<UILabel>();
				rankLabelScore = rankItem.transform.FindChild("Label_Score").GetComponent<UILabel>();
				
				//设置item子数据
				rankLabelIndex.text = tPlayerRank [rankIndex]["userIndex"].ToString ();
				rankLabelName.text = tPlayerRank [rankIndex]["userName"].ToString ();
				rankLabelScore.text = tPlayerRank [rankIndex]["userScore"].ToString ();
				
				//刷新子数据
				rankLabelIndex.MarkAsChanged();
				rankLabelName.MarkAsChanged();
				rankLabelScore.MarkAsChanged();
				
				//排名为Node的名字
				rankItem.name = tPlayerRank [rankIndex]["userIndex"].ToString ();
				
				//item添加到字典中 方便下次销毁
				rankItems.Add(rankItem);
				
				//获取下一个位置
				tIndex ++;
			}
			
			//如果获取到自己的数据
			if(tJsonData.ContainsKey("selfData") && tJsonData["selfData"] != null)
			{
				//显示自己的数据
				ranlSelf.SetActive ( true);
				
				JsonData tSelfRankData = tJsonData ["selfData"];
				
				labelIndex.text = tSelfRankData["userIndex"].ToString();
				labelIndex.MarkAsChanged();
				
				labelName.text = tSelfRankData["userName"].ToString();
				labelName.MarkAsChanged();
				
				labelScore.text = tSelfRankData["userScore"].ToString();
				labelScore.MarkAsChanged();
			}
		}

		//更新表格
		itemParent.GetComponent<UIGrid>().repositionNow = true;
		
		//关闭监听
		pnHttp.OnLoadCallBack -= OnLoadResult;
		
		//Http
		pnHttp.closeHttp ();
	}
}
