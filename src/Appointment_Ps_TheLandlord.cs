/*
 * A person who can marry once the DwellingHouse knapsack holds at least one item under key 1008.
 * Until shown, they appear on a 30 percent roll each time CheckAppearCondition runs. Marry and
 * Divorce add and remove the yearly property handler and turn the red points on.
 */
using GameLibrary;
using System.Collections.Generic;
using UnityEngine;

public class Appointment_Ps_TheLandlord : Appointment_Person
{
    public Appointment_Ps_TheLandlord()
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
        Dictionary<int, List<IKnapsack_Payment>> _dic = m_Player.knapsackController.GetKnapsackDictionary("DwellingHouse");

        // A missing key and an empty list both count as not met.
        if (_dic.ContainsKey(1008))
        {
            List<IKnapsack_Payment> _list = _dic[1008];

            if (_list.Count >= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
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
        UIController.AppointmentSpecialEventForEveryYear -= ChangeDefaultPropertyEveryYear;
        SetHideOnDivorcing();
    }

    /// <summary>
    /// 检查出现条件
    /// </summary>
    public override void CheckAppearCondition()
    {
        if (tag_Show) { return; }

        // With ints, Random.Range excludes the maximum, so it gives 0–99. The 30 values 0–29 pass,
        // a 30 percent chance per check.
        int _randTempNum = Random.Range(0, 100);
        if (_randTempNum < 30)
        {
            tag_Show = true;
            objAppointmentRedPoint.SetActive(true);
            string _str = string.Format(LanguageController.GetText("tx_code_MeetPersonDefaultTip"), name);
            GameHintController._instance.ShowAppointmentHidePersonEventHint(_str, true);
            // Sibling index 0 puts the button first in the list.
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
    }
}
