/*
 * A person the player can marry only with health above 95, that is 96 or more. Marriage adds just
 * the yearly after-marriage changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Appointment_Ps_BasketballCaptain : Appointment_Person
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
        UIController.AppointmentSpecialEventForEveryYear += ChangeDefaultPropertyEveryYear;

        objRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    
    public override bool MarryCondition()
    {
        if (m_Player.GetHealth() > 95)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 离婚
    /// </summary>
    public override void Divorce()
    {
        // Removes the handler added in Marry, so the yearly changes stop.
        UIController.AppointmentSpecialEventForEveryYear -= ChangeDefaultPropertyEveryYear;
        SetHideOnDivorcing();
    }

    /// <summary>
    /// Empty, so this method never makes the person visible.
    /// </summary>
    public override void CheckAppearCondition()
    {
    }

    // =====================================================================================
    /// <summary>
    /// 重置数据
    /// </summary>
    public override void ResetData()
    {
        ResetDefaultData();
    }
}
