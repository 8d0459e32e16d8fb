using UnityEngine;

/// <summary>
/// Holds one leaderboard row: rank, name and score.
/// </summary>
public class PNRankBean : MonoBehaviour
{
    private int rankIndex;
    private string rankName = string.Empty;
    private int rankScore;

    /// <summary>
    /// 设置排名
    /// </summary>
    public void setRankIndex(int rankIndex)
    {
        this.rankIndex = rankIndex;
    }

    /// <summary>
    /// 获取排名
    /// </summary>
    public int getRankIndex()
    {
        return rankIndex;
    }

    /// <summary>
    /// 设置用户名
    /// </summary>
    public void setRankName(string rankName)
    {
        this.rankName = rankName;
    }

    /// <summary>
    /// 获取用户名
    /// </summary>
    public string getRankName()
    {
        return rankName;
    }

    /// <summary>
    /// 设置分数
    /// </summary>
    public void setRankScore(int rankScore)
    {
        this.rankScore = rankScore;
    }

    /// <summary>
    /// 获取分数
    /// </summary>
    public int getRankScore()
    {
        return rankScore;
    }
}
