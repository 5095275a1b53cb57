/*
 * Runs a paid lottery for meeting appointment persons, where the price of each attempt grows
 * geometrically. SetData must run first. It reads the cost base and ratio, finds the player, turns
 * each person's weight into a cumulative start value and appends an empty entry that starts where
 * the range ends. Sure charges the price, draws a value up to allWeight and looks for the person
 * whose span holds it. A person already met cannot be hit again until ResetRoundNum clears that
 * record and the attempt count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// 砸锅卖铁摇号Controller。相关逻辑在此脚本实现。
/// </summary>
public class Payment_Recreation_RollFere : MonoBehaviour
{
    // 小人们登场，只能有一次的可能
    private List<string> listHasMet = new List<string>();

    // 记录摇号次数，用于按照幂次增长的方式扣钱。
    private float roundNum;

    public GameObject objAppointHolyLandTable;   //砸锅卖铁摇号界面
    public GameObject objNotEnough;              //钱不足提示界面
    public GameObject objBg_Mask;                //砸锅卖铁摇号界面的遮罩
    public Text txRollMoney;

    //标示所有Person的总权重
    public float allWeight;

    // 上面和这2个变量是一样的功能，下面是当数据有调整的时候自动读取用
    public long rollFereN;
    public float rollFrerP;

    private bool tag_SetDataFinished;

    // The player.
    private Player m_Player;

    /// <summary>
    /// 按钮显示自摇号相关的信息
    /// </summary>
    public void ShowRollFereMsg()
    {
        // The price is rollFereN * rollFrerP^roundNum, so 10000 * 2^2 = 40000 on the third
        // attempt. Sure computes it the same way, so the shown and charged amounts match.
        long m = System.Convert.ToInt64(rollFereN * System.Convert.ToDouble(Mathf.Pow(rollFrerP, roundNum)));
        string s = string.Format(LanguageController.GetText("tx_code_RollMoneyPay"), m); 
        txRollMoney.text = s;
        objBg_Mask.SetActive(true);
        objAppointHolyLandTable.SetActive(true);
    }

    /// <summary>
    /// 砸锅卖铁摇号-----------'确定'按钮
    /// </summary>
    public void Sure()
    {
        long m = System.Convert.ToInt64(rollFereN * System.Convert.ToDouble(Mathf.Pow(rollFrerP, roundNum)));
        if (m_Player.money >= m)
        {
            m_Player.money = m_Player.money - m;
            m_Player.SetYearCount();

            // Random.Range with floats may return either bound, so the draw lies in [0,
            // allWeight].
            float multivalue = UnityEngine.Random.Range(0f, allWeight);
            bool tag_noHit = false;
            // Scanning down from the last entry finds the span by its start. With starts 0, 3 and
            // 8 and the empty entry at 10, a draw of 4 fails at 8 and then matches index 1,
            // because 3 <= 4 < 8.
            for (int i = (GameDataController.Appointment_FactRollPersons_Datas.Count - 1); i >= 0; i--)
            {
                // A draw at or above the last entry's start, when that entry's name is not
                // recorded, ends the scan with the lose hint.
                if (multivalue >= GameDataController.Appointment_FactRollPersons_Datas[i].rollRate &&
                    !listHasMet.Contains(GameDataController.Appointment_FactRollPersons_Datas[i].name) && i == GameDataController.Appointment_FactRollPersons_Datas.Count - 1)
                {
                    tag_noHit = true;
                    GameHintController._instance.ShowOtherInformEventHint( LanguageController.GetText("tx_code_loseRollTip"), false, true, false, HintType_Other.Common);
                    break;
                }

                if (multivalue >= GameDataController.Appointment_FactRollPersons_Datas[i].rollRate &&
                    !listHasMet.Contains(GameDataController.Appointment_FactRollPersons_Datas[i].name) &&
                    multivalue < GameDataController.Appointment_FactRollPersons_Datas[i+1].rollRate)
                {
                    // 曝出小人名字
                    GameDataController.Appointment_FactRollPersons_Datas[i].CheckAppearCondition();
                    tag_noHit = true;
                    // 记录这个小人登场
                    listHasMet.Add(GameDataController.Appointment_FactRollPersons_Datas[i].name);
                    break;
                }
            }
            // This also covers a draw whose span belongs to a person already met, because every
            // lower entry then fails its upper-bound test.
            if (!tag_noHit)
            {
                GameHintController._instance.ShowOtherInformEventHint( LanguageController.GetText("tx_code_loseRollTip"), false, true, false, HintType_Other.Common);
            }

            objAppointHolyLandTable.SetActive(false);
            objBg_Mask.SetActive(false);
            AchievementController.Instance.Playboy();
            GameHintController._instance.ShowHintText();
            // roundNum is the exponent of the price, so each paid attempt multiplies the next
            // price by rollFrerP, while a refused attempt leaves it unchanged.
            roundNum++;
        }
        //钱不够显示警告界面
        else
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            objNotEnough.SetActive(true);
            objAppointHolyLandTable.SetActive(false);
        }
    }

    /// <summary>
    /// 砸锅卖铁摇号-----------'取消'按钮
    /// </summary>
    public void Cancel()
    {
        objBg_Mask.SetActive(false);
        objAppointHolyLandTable.SetActive(false);
    }

    public void SetData()
    {
        allWeight = 0;

        rollFereN = GameDataController._instance.appointN;
        rollFrerP = GameDataController._instance.appointP;

        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

        int count = GameDataController.Appointment_FactRollPersons_Datas.Count;

        for (int i = 0; i < count; i++)
        {
            // Weights 3, 5 and 2 give starts 0, 3 and 8 and an allWeight of 10, since each start
            // is the previous start plus the previous weight.
            allWeight = allWeight + GameDataController.Appointment_FactRollPersons_Datas[i].rollWeight;

            if (i == 0)
            {
                GameDataController.Appointment_FactRollPersons_Datas[i].rollRate = 0;
            }
            else
            {
                GameDataController.Appointment_FactRollPersons_Datas[i].rollRate = GameDataController.Appointment_FactRollPersons_Datas[i - 1].rollRate + GameDataController.Appointment_FactRollPersons_Datas[i - 1].rollWeight;
            }
        }

        // 添加一个laji
        Appointment_Person ap_tmp = new Appointment_Ps_NullRollFere();
        // The empty entry starts where the last person's span ends, at 10 in the example above, so
        // draws beyond every person land on it.
        ap_tmp.rollRate = GameDataController.Appointment_FactRollPersons_Datas[count - 1].rollRate + GameDataController.Appointment_FactRollPersons_Datas[count - 1].rollWeight;
        GameDataController.Appointment_FactRollPersons_Datas.Add(ap_tmp);
        // The scan in Sure relies on the starts being in ascending order.
        OrderAppointmentRollPersonByASC();
    }

    /// <summary>
    /// 给Null摇号人减去一定的权重
    /// </summary>
    public void ReaddNullFereWeight(float rate)
    {
        // Takes the current empty-entry weight out of the total, recomputes it and adds it back,
        // so allWeight changes only by the difference.
        allWeight -= GameDataController._instance.nullFereWeight;

        float pRate = m_Player.increseRollFereRate;
        // rate is a percentage, so a rate of 20 lowers a multiplier of 1.0 to 0.8, and the
        // multiplier never goes below 0.
        float curSubRate = rate / 100;
        m_Player.increseRollFereRate = pRate - curSubRate;

        if (m_Player.increseRollFereRate < 0)
        {
            m_Player.increseRollFereRate = 0;
        }

        GameDataController._instance.nullFereWeight = GameDataController._instance.nullFereOriginalWeight * m_Player.increseRollFereRate;

        allWeight += GameDataController._instance.nullFereWeight;
    }

    public void ResetRoundNum()
    {
        roundNum = 0;
        // Clearing the met names lets every person be drawn again, and the price restarts at
        // rollFereN.
        listHasMet.Clear();
    }

    /// <summary>
    /// 按rollRate从小到大排序摇号人
    /// </summary>
    private void OrderAppointmentRollPersonByASC()
    {
        List<Appointment_Person> persons = GameDataController.Appointment_FactRollPersons_Datas;
        for (int i = 0; i < persons.Count - 1; i++)
        {
            for (int j = 0; j < persons.Count - 1 - i; j++)
            {
                if (persons[j].rollRate > persons[j + 1].rollRate)
                {
                    Appointment_Person tmp = persons[j];
                    persons[j] = persons[j + 1];
                    persons[j + 1] = tmp;
                }
            }
        }
    }
}
