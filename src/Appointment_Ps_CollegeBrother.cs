/*
 * A person the player can marry while year is 25 or less. Marriage adds the yearly after-marriage
 * changes and, every year, a BuyPackRoom(3, 0) call followed by the pack's UpdatePackCount.
 * Divorce removes all three handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Appointment_Ps_CollegeBrother : Appointment_Person
{
    /// <summary>
    /// 联想
    /// </summary>
    public override void Associate()
    {
    }

    void AddPackRoom()
    {
        m_Player.BuyPackRoom(3, 0);
    }

    /// <summary>
    /// 结婚
    /// </summary>
    public override void Marry()
    {
        UIController.AppointmentSpecialEventForEveryYear += ChangeDefaultPropertyEveryYear;

        // Multicast handlers run in the order they were added, so each year AddPackRoom runs
        // before UpdatePackCount.
        UIController.AppointmentSpecialEventForEveryYear += AddPackRoom;
        UIController.AppointmentSpecialEventForEveryYear += m_Player.m_Pack.UpdatePackCount;

        objRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    
    public override bool MarryCondition()
    {
        if (GameDataController.year <= 25)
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
        UIController.AppointmentSpecialEventForEveryYear -= ChangeDefaultPropertyEveryYear;

        UIController.AppointmentSpecialEventForEveryYear -= AddPackRoom;
        // Removal matches both target and method, so it removes the handler only if m_Pack is
        // still the object subscribed at marriage.
        UIController.AppointmentSpecialEventForEveryYear -= m_Player.m_Pack.UpdatePackCount;

        SetHideOnDivorcing();
    }

    public override void CheckAppearCondition()
    {
        // There is no guard, so every call repeats the hint and re-shows the button.
        tag_Show = true;

        objAppointmentRedPoint.SetActive(true);

        string hintMsg = string.Format(LanguageController.GetText("tx_code_MeetPersonTip"), name, meetWords);

        GameHintController._instance.ShowAppointmentHidePersonEventHint(hintMsg, true);

        objBtn.transform.SetSiblingIndex(0);
        objBtn.SetActive(true);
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
