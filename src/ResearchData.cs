using System;

/// <summary>
/// The server's answer of type "research": the project after the player's research.
/// </summary>
[Serializable]
public class ResearchData : ProgressMsg
{
    public int state;//-1 失败, 0 已完成, 1 成功
}
