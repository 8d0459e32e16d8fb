/*
 * Shows one of three game-over panels and sequences its fade-ins. BuZuoWei, ShuangGui and TuiXiu
 * each fill their panel's labels, store the new-record flag, and hide the new-record badge and the
 * context group. Each then fades the panel illustration from alpha 1 to 0.2 over 2.2 s while the
 * background mask fades from 0 to 0.4 over 1 s. When the illustration fade ends, UI_Mask sends
 * illustrationFinish, which fades the context in. The end of that fade sends enableNewRecord,
 * which shows the badge only if the stored flag was true.
 */
using UnityEngine;

public class UI_GameOver : MonoBehaviour {

	public static UI_GameOver instance;

	public GameObject uiChild;
	public GameObject uiContext;

	//背影遮罩
	public GameObject uiMask;
	//不作为
	public UI_BuZuoWei ui_BuZuoWei;
	//双归
	public UI_ShuangGui ui_ShuangGui;
	//推修
	public UI_TuiXiu ui_TuiXiu;

	//遮盖
	private UI_Mask ui_Mask;

	//newRecord
	public GameObject newRecordObject;
	/// <summary>
	/// Set by the panel methods and read only when the context fade finishes, so it carries the
	/// flag across the fade chain.
	/// </summary>
	private bool isNewRecord;
	
	void Awake()
	{
		// Set in Awake so the instance exists before other scripts' Start methods run.
		instance = this;
	}

	/**  
	 * 获取实例  
	 */  
	public static UI_GameOver getInstance()
	{
		return instance;
	}

	/**  
	 * A不作为  
	 */  
	public void BuZuoWei(string title ,string score , string time , bool newRecord)
	{
		ui_BuZuoWei.label_Title.text = title;
		ui_BuZuoWei.label_Title.MarkAsChanged ();
		ui_BuZuoWei.label_Score.text = score;
		ui_BuZuoWei.label_Score.MarkAsChanged ();
		ui_BuZuoWei.label_Time.text = time;
		ui_BuZuoWei.label_Time.MarkAsChanged ();

		isNewRecord = newRecord;
		disableNewRecord (false);
		disableContext ();

		updateIllustration (ui_BuZuoWei.sprite_Illustration.gameObject);
		updateMask ();
	}

	/**  
	 * B双归  
	 */  
	public void ShuangGui(string title , string score , string time , int monsterIndex, int monsterComponentId, bool newRecord)
	{
		string tips = string.Empty;
		string monster = string.Empty;

		// Only monster indexes 1, 3, 5, 7 and 10 set tips and a sprite; any other index, such as
		// 2, leaves both empty. For index 10, a component id of 0 picks Monster_9_stay_2_a_5
		// instead of Monster_9_stay_2_d_5.
		switch(monsterIndex)
		{
			case 1:
				tips = "您收了富婆的贿赂!";
				monster = "Monster_1_happy_6";//1.1
				break;
			case 3:
				tips = "您收了地产商的房产!";
				monster = "Monster_3_happy_4";//3.4
				break;
			case 5:
				tips = "美女诱惑了您!";
				monster = "Monster_5_happy_3";//5.3
				break;
			case 7:
				tips = "您收了艺术家的字画!";
				monster = "Monster_7_happy_4";//7.2
				break;
			case 10:
				tips = "您收了外宾的宝石!";
				monster = "Monster_9_stay_2_d_5";//9.2 宝石
				if(monsterComponentId == 0)
				{
					tips = "您收了外宾的贿赂!";
					monster = "Monster_9_stay_2_a_5";//9.1 钱
				}
				break;
		}

		ui_ShuangGui.label_Title.text = title;
		ui_ShuangGui.label_Title.MarkAsChanged ();
		ui_ShuangGui.label_Score.text = score;
		ui_ShuangGui.label_Score.MarkAsChanged ();
		ui_ShuangGui.label_Time.text = time;
		ui_ShuangGui.label_Time.MarkAsChanged ();
		ui_ShuangGui.label_Tips.text = tips;
		ui_ShuangGui.label_Tips.MarkAsChanged ();
		ui_ShuangGui.sprite_Monster.spriteName = monster;
		ui_ShuangGui.sprite_Monster.MarkAsChanged ();

		isNewRecord = newRecord;
		disableNewRecord (false);
		disableContext ();

		updateIllustration (ui_ShuangGui.sprite_Illustration.gameObject);
		updateMask ();
	}
	
	/**  
	 * C推修  
	 */  
	public void TuiXiu(string title , string score , string time , bool newRecord)
	{
		ui_TuiXiu.label_Title.text = title;
		ui_TuiXiu.label_Title.MarkAsChanged ();
		ui_TuiXiu.label_Score.text = score;
		ui_TuiXiu.label_Score.MarkAsChanged ();
		ui_TuiXiu.label_Time.text = time;
		ui_TuiXiu.label_Time.MarkAsChanged ();

		isNewRecord = newRecord;
		disableNewRecord (false);
		disableContext ();

		updateIllustration (ui_TuiXiu.sprite_Illustration.gameObject);
		updateMask ();
	}

	/**  
	 * 初始化 插图  
	 */  
	void updateIllustration(GameObject tObject)
	{
		// A fresh UI_Mask is added on each call. It removes itself when its fade reaches endA,
		// after sending illustrationFinish to this transform.
		ui_Mask = tObject.AddComponent<UI_Mask> ();
		ui_Mask.methodCall = "illustrationFinish";
		ui_Mask.messageTarget = transform;
		ui_Mask.updateTime = 2.2f;
		ui_Mask.beginA = 1.0f;
		ui_Mask.endA = 0.2f;
		ui_Mask.initMask ();
	}

	/**  
	 * 初始化 遮盖  
	 */  
	void updateMask()
	{
		// No messageTarget is set, so this fade notifies nothing when it finishes.
		ui_Mask = uiMask.AddComponent<UI_Mask> ();
		ui_Mask.updateTime = 1.0f;
		ui_Mask.beginA = 0.0f;
		ui_Mask.endA = 0.4f;
		ui_Mask.initMask ();
	}

	/**  
	 * 开启 上下文  
	 */  
	void enableContext()
	{
		// Reuses the UI_Mask that disableContext added, so disableContext must run first; every
		// panel method calls it before this point.
		ui_Mask = uiContext.GetComponent<UI_Mask> ();
		ui_Mask.updateTime = 1.0f;
		ui_Mask.beginA = 0.0f;
		ui_Mask.endA = 1.0f;
		ui_Mask.messageTarget = transform;
		ui_Mask.methodCall = "enableNewRecord";
		ui_Mask.initMask ();

		uiContext.SetActive (true);
	}

	/**  
	 * 关闭 上下文  
	 */  
	void disableContext()
	{
		// restoreMask sets alpha 0 without notifying or removing the component, which leaves it in
		// place for enableContext to reuse.
		ui_Mask = uiContext.AddComponent<UI_Mask> ();
		ui_Mask.restoreMask (0.0f);

		uiContext.SetActive (false);
	}

	/**  
	 * XX插图完成  
	 */  
	void illustrationFinish()
	{
		// UI_Mask reaches this by name through SendMessage, so renaming it breaks the fade chain.
		enableContext ();
	}

	/**  
	 * 关闭 NewRecord  
	 */  
	void disableNewRecord(bool tNewRecord)
	{
		// With true the badge is shown and reset to None; the panel methods always pass false,
		// which only hides the badge.
		if (tNewRecord) 
		{
			newRecordObject.SetActive (tNewRecord);
			newRecordObject.GetComponent<Animator> ().Play ("None");
		} 
		else 
		{
			newRecordObject.SetActive (tNewRecord);
		}
	}

	/**  
	 * 开启 NewRecord  
	 */  
	void enableNewRecord()
	{
		// Also reached by name through SendMessage at the end of the context fade.
		if (isNewRecord) 
		{
			newRecordObject.SetActive (isNewRecord);
			newRecordObject.GetComponent<Animator> ().Play ("NewRecord");
		} 
		else 
		{
			newRecordObject.SetActive (isNewRecord);
		}
	}
}
