/*
 * Serializable groups of inspector-assigned NGUI labels and sprites, one group per game-over
 * panel. UI_GameOver writes title, score and time into them, and for UI_ShuangGui also tips and a
 * monster sprite, then fades each illustration sprite.
 */
using UnityEngine;

[System.Serializable]
public class UI_BuZuoWei
{
	public UILabel label_Title;
	public UILabel label_Score;
	public UILabel label_Time;
	public UISprite sprite_Illustration;
}

[System.Serializable]
public class UI_ShuangGui
{
	public UILabel label_Title;
	public UILabel label_Score;
	public UILabel label_Time;
	public UILabel label_Tips;
	public UISprite sprite_Monster;
	public UISprite sprite_Illustration;
}

[System.Serializable]
public class UI_TuiXiu
{
	public UILabel label_Title;
	public UILabel label_Score;
	public UILabel label_Time;
	public UISprite sprite_Illustration;
}
