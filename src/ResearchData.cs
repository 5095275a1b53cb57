using System;

/// <summary>
/// The server's answer of type "research": the project after the player's research.
/// </summary>
[Serializable]
public class ResearchData
{
    public int projectId;
    public float progress;//进度（百分比）
    public string researcherName;
    public int researchCount;
    public long totalMoney;
    public long researchData;//时间戳（秒）
    public int state;//-1 失败, 0 已完成, 1 成功
}
