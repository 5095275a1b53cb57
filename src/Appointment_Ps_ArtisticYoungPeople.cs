/*
 * A person the player can marry only while holding at most 10000 money. Marriage adds the yearly
 * after-marriage changes and sets blYoung, which divorce and reset clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class Appointment_Ps_ArtisticYoungPeople : Appointment_Person
{
    public bool blYoung;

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
        // Divorce must remove this same handler. Subscribing twice would apply the yearly changes
        // twice.
        UIController.AppointmentSpecialEventForEveryYear += ChangeDefaultPropertyEveryYear;
        blYoung = true;

        objRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    
    public override bool MarryCondition()
    {
        if (m_Player.money <= 10000L)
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
        SetHideOnDivorcing();
        blYoung = false;
    }

    public override void CheckAppearCondition()
    {
        // Stops the meet hint from repeating once the person is visible.
        if (tag_Show)
            return;
        tag_Show = true;

        objAppointmentRedPoint.SetActive(true);

        string hintMsg = string.Format(LanguageController.GetText("tx_code_MeetPersonTip"), name, meetWords);

        GameHintController._instance.ShowAppointmentHidePersonEventHint(hintMsg, true);

        // Moves the button to the top of its list before showing it.
        objBtn.transform.SetSiblingIndex(0);
        objBtn.SetActive(true);
    }

    // =====================================================================================
    
    /// <summary>
    /// 重置数据
    /// </summary>
    public override void ResetData()
    {
        blYoung = false;

        ResetDefaultData();
    }
}
