/*
 * Serializable containers for leaderboard data: a list of players, each with a rank, a name and
 * wealth.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 排行榜数据
/// </summary>
[System.Serializable]
public class RanklistJsonData 
{
    public List<RanklistPlayer> listRanklistPlayer;
}

[System.Serializable]
public class RanklistPlayer
{
    public int rankNo;//排名
    public string name;//名字
    public long money;//财富
}
