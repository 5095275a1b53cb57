/*
 * Data holder pairing an ID with reputation and rate integers.
 */
using UnityEngine;

/// <summary>
/// 触发事件所需要的声望值与触发概率
/// </summary>
public class TriggerReputationEventRate {
    public int ID;
    public int reputation;
    public int rate;
}
