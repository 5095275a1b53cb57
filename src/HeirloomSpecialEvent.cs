/*
 * Applies the bonuses of the chosen heirloom treasure to the player. Init finds the flagged
 * treasure and publishes it as the heirloom controller's current treasure. It sums the treasure's
 * properties by type into private totals and rebuilds the delSpecialEvent handler list from the
 * nonzero yearly totals. ActEveryYearEvent raises those handlers, while FixedEvent adds the rate
 * totals straight to player fields; both return early when Init found no treasure. TreasureTime,
 * GetOneMoreFere and Goodluck act only when the current treasure has a specific ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HeirloomSpecialEvent : MonoBehaviour
{

    public Player m_Player;
    public Payment_Recreation_RollFere m_Payment_Recreation_RollFere;

    public delegate void delSpecial();
    public event delSpecial delSpecialEvent;

    /// <summary>
    /// Totals filled by GetPropertyValue; the first five feed the yearly handlers and the three
    /// rates are applied by FixedEvent.
    /// </summary>
    private double totalMoney;
    private long cash;
    private int health;
    private int reputation;
    private int room;
    private float gambleRate;
    private double companyEarningRate;
    private float rollFereRate;


    private HeirloomTreasureData data;

    public void Init()
    {
        data = null;
        // Scans from the end, so if several treasures are flagged as chosen, the one with the
        // highest index is used.
        for (int i = GameDataController.m_curHeirloomTreasureData.Count - 1; i >= 0; i--)
        {
            if (GameDataController.m_curHeirloomTreasureData[i].tag_chose)
            {
                data = GameDataController.m_curHeirloomTreasureData[i];
                break;
            }
        }
        // Set even when null, so the controller does not keep a treasure that is no longer chosen.
        GameDataController._instance.m_HeirloomCtrl.curTreasure = data;
        if (data == null)
        {
            return;
        }
        GetPropertyValue();
        SetEveryYearEvent();
    }

    private void GetPropertyValue()
    {
        // Totals are reset first so repeated Init calls do not accumulate.
        totalMoney = 0;
        cash = 0;
        health = 0;
        reputation = 0;
        room = 0;
        gambleRate = 0;
        companyEarningRate = 0;
        rollFereRate = 0;

        // Properties of the same type add together; two Health entries of 3 and 2 give health 5.
        foreach (HeirloomCurProperty p in data.listProperty)
        {
            // The try wraps each property on its own, so a failing conversion is logged and only
            // that entry is skipped.
            try
            {
                switch (p.type)
                {
                    case HeirloomPropertyType.None:
                        break;
                    // TotalMoney and CompanyEarningRate use p.value directly as a double; the
                    // other types go through the controller's typed GetValue.
                    case HeirloomPropertyType.TotalMoney:
                        totalMoney += p.value;
                        break;
                    case HeirloomPropertyType.Cash:
                        cash += GameDataController._instance.m_HeirloomCtrl.GetValue<long>(p, StructType.Long);
                        break;
                    case HeirloomPropertyType.Health:
                        health += GameDataController._instance.m_HeirloomCtrl.GetValue<int>(p, StructType.Int);
                        break;
                    case HeirloomPropertyType.Reputation:
                        reputation += GameDataController._instance.m_HeirloomCtrl.GetValue<int>(p, StructType.Int);
                        break;
                    case HeirloomPropertyType.Room:
                        room += GameDataController._instance.m_HeirloomCtrl.GetValue<int>(p, StructType.Int);
                        break;
                    case HeirloomPropertyType.GambleRate:
                        gambleRate += GameDataController._instance.m_HeirloomCtrl.GetValue<float>(p, StructType.Float);
                        break;
                    case HeirloomPropertyType.CompanyEarningRate:
                        companyEarningRate += p.value;
                        break;
                    case HeirloomPropertyType.RollFereRate:
                        rollFereRate += GameDataController._instance.m_HeirloomCtrl.GetValue<float>(p, StructType.Float);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }
    }

    private void SetEveryYearEvent()
    {
        // All current handlers are removed first, so calling Init again replaces the subscriptions
        // instead of stacking them.
        if (delSpecialEvent != null)
        {
            Delegate[] all = delSpecialEvent.GetInvocationList();
            for (int i = 0; i < all.Length; i++)
            {
                delSpecialEvent -= (delSpecial)all[i];
            }
        }

        // Only the five yearly totals are subscribed; the three rate totals are handled by
        // FixedEvent.
        if (totalMoney != 0)
        {
            delSpecialEvent += IncreaseTotalMoneyEveryYear;
        }
        if (cash != 0)
        {
            delSpecialEvent += IncreaseCashEveryYear;
        }
        if (health != 0)
        {
            delSpecialEvent += IncreaseHealthEveryYear;
        }
        if (reputation != 0)
        {
            delSpecialEvent += IncreaseReputationEveryYear;
        }
        if (room != 0)
        {
            delSpecialEvent += IncreaseRoomEveryYear;
        }
    }

    #region 更新事件
    /// <summary>
    /// 固定改变的值，扔骰子时改变需要恢复。
    /// </summary>
    public void FixedEvent()
    {
        if (data == null)
        {
            return;
        }
        // Each call adds the rates again on top of the player's current values.
        IncreseGamblingRate(gambleRate);
        IncreseIndustryRateOfReturn(companyEarningRate);
        IncreseRollFereRate(rollFereRate);
    }

    /// <summary>
    /// 年末发动事件
    /// </summary>
    public void ActEveryYearEvent()
    {
        if (data == null)
        {
            return;
        }
        if (delSpecialEvent != null)
        {
            delSpecialEvent();
        }

    }

    private void IncreaseTotalMoneyEveryYear()
    {
        // totalMoney is a percentage: total money 20000 with totalMoney 5 gives 20000 * 5 / 100 =
        // 1000. Convert.ToInt64 rounds the double to the nearest whole number.
        m_Player.money += Convert.ToInt64(m_Player.GetTotalMoney() * totalMoney / 100);
    }

    private void IncreaseCashEveryYear()
    {
        m_Player.money += cash;
    }

    private void IncreaseHealthEveryYear()
    {
        m_Player.ChangeHealth(health);
    }

    private void IncreaseReputationEveryYear()
    {
        m_Player.ChangeReputation(reputation);
    }

    private void IncreaseRoomEveryYear()
    {
        m_Player.BuyPackRoom(room, 0);
        // The pack count is refreshed after the rooms are added.
        m_Player.m_Pack.UpdatePackCount();
    }

    #endregion

    #region 更新固定比例事件

    private void IncreseGamblingRate(float rate)
    {
        m_Player.gamblingRate += rate;
    }
    //公司收益
    private void IncreseIndustryRateOfReturn(double rate)
    {
        m_Player.industryRateOfReturn += rate;
    }

    private void IncreseRollFereRate(float rate)
    {
        //先减掉原本的权重
        m_Payment_Recreation_RollFere.allWeight -= GameDataController._instance.nullFereWeight;
        float curRollFereRate = m_Player.increseRollFereRate;
        // rate is a percentage that lowers the player's multiplier. A multiplier of 1.0 and rate
        // 20 give 0.8, so an original weight of 100 becomes a null weight of 80.
        float heirloomRate = rate / 100;
        m_Player.increseRollFereRate = curRollFereRate - heirloomRate;
        if (m_Player.increseRollFereRate < 0)//小于0时，设算为0，等同于没有惩罚
        {
            m_Player.increseRollFereRate = 0;
        }
        GameDataController._instance.nullFereWeight = GameDataController._instance.nullFereOriginalWeight * m_Player.increseRollFereRate;
        m_Payment_Recreation_RollFere.allWeight += GameDataController._instance.nullFereWeight;

    }

    public void TreasureTime()
    {
        // Acts only for treasure ID 1001.
        if (GameDataController._instance.m_HeirloomCtrl.curTreasure == null || GameDataController._instance.m_HeirloomCtrl.curTreasure.ID != 1001)
        {
            return;
        }
        // The float roll lies in 0 to 100, so heirloom_treasureTimeRate works as a percentage
        // chance.
        float r = UnityEngine.Random.Range(0f, 100f);
        if (r < GameDataController._instance.heirloom_treasureTimeRate)
        {
            GameDataController._instance.m_UIController.objKeepAgeNextyear.SetActive(true);
            GameDataController._instance.m_UIController.tag_keepAge = true;
            GameHintController._instance.ShowOtherInformEventHint(string.Empty, true, true, false, HintType_Other.TreasureSkill);
        }
    }

    //运营人员
    public void GetOneMoreFere()
    {
        if (GameDataController._instance.m_HeirloomCtrl.curTreasure == null || GameDataController._instance.m_HeirloomCtrl.curTreasure.ID != 1002)
        {
            return;
        }
        List<Appointment_Person> _tempHeirLoom = new List<Appointment_Person>();
        // Collects the roll-pool persons marked as belonging to heirlooms.
        foreach (Appointment_Person p in GameDataController.Appointment_FactRollPersons_Datas)
        {
            if (p.tag_belongHeirloom)
            {
                _tempHeirLoom.Add(p);
            }
        }
        int _ran = UnityEngine.Random.Range(0, _tempHeirLoom.Count);
        _tempHeirLoom[_ran].objBtn.SetActive(true);
        // The pick is moved out of the roll pool into the default-shown list, so it is no longer
        // among the rolled persons.
        GameDataController.Appointment_FactRollPersons_Datas.Remove(_tempHeirLoom[_ran]);
        GameDataController._instance.m_AppointmentController.listDefaultIsShow.Add(_tempHeirLoom[_ran]);
        GameHintController._instance.ShowOtherInformEventHint(string.Empty, true, true, false, HintType_Other.TreasureSkill);
    }

    //人品自爆
    public void Goodluck()
    {
        if (GameDataController._instance.m_HeirloomCtrl.curTreasure == null || GameDataController._instance.m_HeirloomCtrl.curTreasure.ID != 1003)
        {
            return;
        }
        // Treasure 1003 sets both player flags at once.
        m_Player.tag_mustpregnant = true;
        m_Player.tag_resurgence = true;
    }
    #endregion
}
