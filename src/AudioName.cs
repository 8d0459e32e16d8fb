/*
 * String names of audio clips, passed as the audioName argument to AudioManager.playAudio, which
 * loads Resources/Audio plus the name. Each value must match a clip file name there exactly.
 */
using UnityEngine;

public class AudioName : MonoBehaviour {
	/// <summary>
	/// playMusic uses the literals Music_1, Music_2 and PianTou directly rather than these
	/// constants, so renaming a clip means changing both places.
	/// </summary>
	public const string Audio_Game_BackGround_1 = "Music_1";
	public const string Audio_Game_BackGround_2 = "Music_2";
	public const string Audio_PianTou = "PianTou";
	/// <summary>
	/// Shared click sound played by most open and close buttons.
	/// </summary>
	public const string Audio_Button_Click = "Button_Click";
	public const string Audio_321 = "321";
	public const string Audio_BuZuoWei = "BuZuoWei";
	public const string Audio_GO = "GO";
	public const string Audio_JiFei = "JiFei";
	/// <summary>
	/// Constant name and value differ here; the value is what must match the clip file.
	/// </summary>
	public const string Audio_JiQiao = "Open_JiQiao";
	public const string Audio_Light_Turn = "Light_Turn";
	public const string Audio_LiKai = "LiKai";
	public const string Audio_ManYi = "ManYi";
	public const string Audio_NaiXinBaoZha = "NaiXinBaoZha";
	public const string Audio_NaiXinQieHuan = "NaiXinQieHuan";
	public const string Audio_Over_BuZuoWei = "Over_BuZuoWei";
	public const string Audio_Over_ShuangGui = "Over_ShuangGui";
	public const string Audio_Over_TuiXiu = "Over_TuiXiu";
	public const string Audio_Phone = "Phone";
	public const string Audio_XingYunLiuShui_ON = "XingYunLiuShui_ON";
	public const string Audio_XingYunLiuShui_OFF = "XingYunLiuShui_OFF";
	public const string Audio_KaiShiYouXi = "KaiShiYouXi";
	/// <summary>
	/// Click_ names for objects and characters; each must have a clip of the same name.
	/// </summary>
	public const string Audio_Click_Cup = "Click_Cup";
	public const string Audio_Click_Paper = "Click_Paper";
	public const string Audio_Click_Phone = "Click_Phone";
	public const string Audio_Component_Add = "Component_Add";
	public const string Audio_DuoRenLuoDi = "DuoRenLuoDi";
	public const string Audio_PaiZiLuoDi = "PaiZiLuoDi";
	public const string Audio_Promoted = "Promoted";
	/// <summary>
	/// Click_ and Slide_ names come in parallel sets; WaiBin has separate Good and Bad click clips
	/// but a single slide clip.
	/// </summary>
	public const string Audio_Click_DiChanShang = "Click_DiChanShang";
	public const string Audio_Click_FuPo = "Click_FuPo";
	public const string Audio_Click_GongRen = "Click_GongRen";
	public const string Audio_Click_LaoTou = "Click_LaoTou";
	public const string Audio_Click_LiuMang = "Click_LiuMang";
	public const string Audio_Click_NongMin = "Click_NongMin";
	public const string Audio_Click_NvJiZhe = "Click_NvJiZhe";
	public const string Audio_Click_YiSuJia = "Click_YiSuJia";
	public const string Audio_Click_WaiBin_Good = "Click_WaiBin_Good";
	public const string Audio_Click_WaiBin_Bad = "Click_WaiBin_Bad";
	public const string Audio_Slide_DiChanShang = "Slide_DiChanShang";
	public const string Audio_Slide_FuPo = "Slide_FuPo";
	public const string Audio_Slide_GongRen = "Slide_GongRen";
	public const string Audio_Slide_LaoTou = "Slide_LaoTou";
	public const string Audio_Slide_LiuMang = "Slide_LiuMang";
	public const string Audio_Slide_NongMin = "Slide_NongMin";
	public const string Audio_Slide_NvJiZhe = "Slide_NvJiZhe";
	public const string Audio_Slide_YiSuJia = "Slide_YiSuJia";
	public const string Audio_Slide_WaiBin = "Slide_WaiBin";
	public const string Audio_New_Record = "New_Record";
	public const string Audio_DaZi = "DaZi";
}
