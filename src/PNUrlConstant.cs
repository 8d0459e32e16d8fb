using UnityEngine;

/// <summary>
/// Server endpoints for the leaderboard and for the play-data log.
/// </summary>
public class PNUrlConstant : MonoBehaviour
{
    /// <summary>
    /// 请求排行榜数据
    /// </summary>
    public const string CONFIG_URL_RANK = "http://rank.example:8082/rank/range";

    /// <summary>
    /// 提交排行榜数据
    /// </summary>
    public const string CONFIG_URL_SUBMIT_RANK = "http://rank.example:8082/rank/push";

    /// <summary>
    /// 提交游戏数据
    /// </summary>
    public const string CONFIG_URL_SUBMIT_DATA = "http://log.example/LogInputPf/httpServer";
}
