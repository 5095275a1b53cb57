/*
 * A person the player can marry once gamblingMoney reaches 5000000. Marriage adds just the yearly
 * after-marriage changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Appointment_Ps_ChessMan : Appointment_Person
{
    public float IndustryIncomeAdding = 5.0F;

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
        if (m_Player.gamblingMoney >= 5000000L)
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
        // Removes the handler added in Marry.
        UIController.AppointmentSpecialEventForEveryYear -= ChangeDefaultPropertyEveryYear;
        SetHideOnDivorcing();
    }

    public override void CheckAppearCondition()
    {
        // There is no tag_Show guard, so each call shows the meet hint again and moves the button
        // back to the top.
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
