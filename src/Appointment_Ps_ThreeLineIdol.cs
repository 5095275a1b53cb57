/*
 * A person who appears only when IndustryBrokeNum is exactly 1 and who can marry a player that has
 * an industry for appointments. Marry shifts the price data of each Online industry by 0.1 from
 * the current year and subscribes the yearly handler. Divorce applies -0.1 and unsubscribes, so
 * the two calls cancel out. ResetData also sets the counter to zero.
 */
using GameLibrary;
using UnityEngine;

public class Appointment_Ps_ThreeLineIdol : Appointment_Person
{
    /// <summary>
    /// 当前行业被砸产业项目
    /// </summary>
    public int IndustryBrokeNum;

    public Appointment_Ps_ThreeLineIdol()
    {
    }

    /// <summary>
    /// 已婚
    /// </summary>
    public override void Marry()
    {
        UIController.AppointmentSpecialEventForEveryYear += ChangeDefaultPropertyEveryYear;

        foreach (IndustryData item in GameDataController.IndustryDatas)
        {
            if (item.m_IndustryName == IndustryName.Online)
            {
                item.LoadPriceDataByAppointment(GameDataController.year, 0.1f, 0f);
            }
        }

        objRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    /// <summary>
    /// 有机会出现
    /// </summary>
    public override void Associate()
    {

    }

    /// <summary>
    /// 离婚
    /// </summary>
    public override void Divorce()
    {
        UIController.AppointmentSpecialEventForEveryYear -= ChangeDefaultPropertyEveryYear;
        foreach (IndustryData item in GameDataController.IndustryDatas)
        {
            if (item.m_IndustryName == IndustryName.Online)
            {
                // The same size as the +0.1f in Marry, with the opposite sign, so the Online price
                // shift is undone for the current year.
                item.LoadPriceDataByAppointment(GameDataController.year, -0.1f, 0f);
            }
        }
        SetHideOnDivorcing();
    }

    /// <summary>
    /// 结婚条件
    /// </summary>
    /// <returns></returns>
    public override bool MarryCondition()
    {
        if (m_Player.ifHasIndustryForAppointment())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 检查出现条件
    /// </summary>
    public override void CheckAppearCondition()
    {
        // Once shown, later checks do nothing, even if the counter is still 1.
        if (tag_Show) { return; }

        if (IndustryBrokeNum == 1)
        {
            tag_Show = true;
            objAppointmentRedPoint.SetActive(true);
            string _str = string.Format(LanguageController.GetText("tx_code_MeetPersonDefaultTip"), name);
            GameHintController._instance.ShowAppointmentHidePersonEventHint(_str, true);
            objBtn.transform.SetSiblingIndex(0);
            objBtn.SetActive(true);
        }
    }

    /// <summary>
    /// 游戏整提时候重置数据
    /// </summary>
    public override void ResetData()
    {
        ResetDefaultData();
        IndustryBrokeNum = 0;
    }
}
