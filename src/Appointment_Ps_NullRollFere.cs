/*
 * A person with no behaviour. Every override is empty and MarryCondition always returns false, so
 * this person can never be married.
 */
using UnityEngine;
using UnityEngine.UI;

public class Appointment_Ps_NullRollFere : Appointment_Person
{
    /// <summary>
    /// 联想
    /// </summary>
    public override void Associate()
    {
    }

    /// <summary>
    /// 结婚
    /// </summary>
    public override void Marry()
    {
    }

    
    public override bool MarryCondition()
    {
        // ResetData also skips ResetDefaultData, so a reset leaves this person's affection,
        // tag_Marry and button untouched.
        return false;
    }

    /// <summary>
    /// 离婚
    /// </summary>
    public override void Divorce()
    {
    }

    public override void CheckAppearCondition()
    {
    }

    // =====================================================================================
    /// <summary>
    /// 重置数据
    /// </summary>
    public override void ResetData()
    {
    }
}
