using System;

/// <summary>
/// One research project in ProgressData.
/// </summary>
[Serializable]
public class ProgressMsg
{
    public int projectId;
    public float progress;//进度（百分比）
    public string researcherName;
    public int researchCount;
    public long totalMoney;
    public long researchData;//时间戳（秒）
}
