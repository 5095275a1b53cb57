/*
 * A person who can marry at a reputation of 50 or more. Marry sets the player's chileExtraProperty
 * to 10 and subscribes ChangeDefaultPropertyEveryYear to the static yearly event. Divorce sets it
 * back to 0, unsubscribes and hides the person.
 */
using GameLibrary;
using UnityEngine;

public class Appointment_Ps_SpicyTeacher : Appointment_Person
{
    public Appointment_Ps_SpicyTeacher()
    {
    }

    /// <summary>
    /// 有机会出现
    /// </summary>
    public override void Associate()
    {

    }

    /// <summary>
    /// 已婚
    /// </summary>
    public override void Marry()
    {
        m_Player.chileExtraProperty = 10;

        // Each Marry adds one subscription and only Divorce removes it, so the two calls must stay
        // paired.
        UIController.AppointmentSpecialEventForEveryYear += ChangeDefaultPropertyEveryYear;

        objRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    /// <summary>
    /// 结婚条件
    /// </summary>
    /// <returns></returns>
    public override bool MarryCondition()
    {
        // A reputation of 50 passes and 49 fails.
        if (m_Player.GetReputation() >= 50)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    
    /// <summary>
    /// 离婚
    /// </summary>
    public override void Divorce()
    {
        m_Player.chileExtraProperty = 0;

        UIController.AppointmentSpecialEventForEveryYear -= ChangeDefaultPropertyEveryYear;
        SetHideOnDivorcing();
    }

    /// <summary>
    /// 检查出现条件
    /// </summary>
    public override void CheckAppearCondition()
    {
        // There is no tag_Show check here, so every call shows the hint again and moves the button
        // to the top.
        tag_Show = true;
        objAppointmentRedPoint.SetActive(true);
        string _str = string.Format(LanguageController.GetText("tx_code_MeetPersonTip"), name, meetWords);
        GameHintController._instance.ShowAppointmentHidePersonEventHint(_str, true);
        objBtn.transform.SetSiblingIndex(0);
        objBtn.SetActive(true);
    }

    /// <summary>
    /// 游戏整提时候重置数据
    /// </summary>
    public override void ResetData()
    {
        ResetDefaultData();
    }
}
