/*
 * Integer ids 1 to 10 for tip types, kept in static fields so they can be read without an
 * instance.
 */
using UnityEngine;

public class TipsName : MonoBehaviour {

	public static int YouTiaoBuWen = 1;
	public static int XuanYaLeMa = 2;
	public static int JiERuChou = 3;
	public static int CongShanRuLiu = 4;
	public static int JingJingYeYe = 5;
	public static int ShiNianHaoGuan = 6;
	public static int ErShiNianHaoGuan = 7;
	public static int ShangFaFenMing = 8;
	public static int XinGuanShangRenSanBaHuo = 9;
	public static int XingYunLiuShui = 10;
}
