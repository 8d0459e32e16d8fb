/*
 * Fades the alpha of every UISprite and UILabel on this object and its children. initMask applies
 * beginA at once, then tweens to endA over updateTime with iTween, calling updateA at each step.
 * The step that lands exactly on endA sends methodCall to messageTarget, if one is set, and
 * removes the UI_Mask component. restoreMask instead sets a fixed alpha through a near-instant
 * tween whose callback neither notifies nor removes anything. The component lists are gathered on
 * first use and cached.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Mask : MonoBehaviour 
{
	//时间
	public float updateTime = 1;
	public float beginA;
	public float endA;
	//UIsprite
	List<UISprite> uiSprites;
	//UILabel
	List<UILabel> uiLabels;
	//更新
	private int updateCount;
	//遮盖完成通知 目标
	public Transform messageTarget;
	//遮盖完成通知 回调函数
	public string methodCall = "NULL";

	/**  
	 * 开启UISprite遮盖  
	 */  
	void Awake()
	{
		getGetComponents ();
	}

	/**  
	 * 初始化  
	 */  
	public void initMask()
	{
		if (getGetComponents ()) 
		{
			updateA (beginA);
			iTween.ValueTo (gameObject, iTween.Hash ("from", beginA, "to", endA, "onupdate", "updateA", "time", updateTime));
		}
	}

	/**  
	 * 还原  
	 */  
	public bool restoreMask(float a)
	{
		if (getGetComponents ()) 
		{
			iTween.ValueTo (gameObject, iTween.Hash ("from", a, "to", a, "onupdate", "updateInitColor", "time", 0.001f));
		}

		return true;
	}

	//还原颜色
	void updateInitColor(float a)
	{
		setColor (a);
	}

	//更新A
	void updateA(float a)
	{
		setColor (a);

		// Notification and removal happen only on the update whose value equals endA exactly.
		if (a == endA) 
		{
			if(messageTarget != null)
			{
				// SendMessage reaches the named method on any component of the target, including
				// private methods.
				messageTarget.SendMessage(methodCall);
			}

			Destroy(gameObject.GetComponent<UI_Mask>());
		}
	}

	//获取组件
	bool getGetComponents()
	{
		if (uiSprites == null) 
		{
			uiSprites = new List<UISprite>();
		}
		if (uiLabels == null) 
		{
			uiLabels = new List<UILabel>();
		}
		// Children are scanned only while the sprite list is empty, so objects added later are not
		// faded.
		if (uiSprites.Count <= 0) 
		{
			foreach(Transform transform in GetComponentsInChildren<Transform>() )
			{
				if(transform.GetComponent<UISprite>() != null)
				{
					uiSprites.Add(transform.GetComponent<UISprite>());
				}
				if(transform.GetComponent<UILabel>() != null)
				{
					uiLabels.Add(transform.GetComponent<UILabel>());
				}
			}
		}

		return true;
	}

	//设置A
	bool setColor(float a)
	{
		foreach (UISprite uiSprite in uiSprites) 
		{
			// Keeps each colour's RGB and replaces only its alpha.
			uiSprite.color = new Color(uiSprite.color.r , uiSprite.color.g ,uiSprite.color.b , a);
		}
		foreach (UILabel uiLabel in uiLabels) 
		{
			uiLabel.color = new Color(uiLabel.color.r , uiLabel.color.g ,uiLabel.color.b , a);
		}

		return true;
	}
}
