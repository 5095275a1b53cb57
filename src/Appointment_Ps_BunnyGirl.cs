/*
 * A person the player can marry with at least 500000 money, who appears at random with a 12.5%
 * chance per check. Once married she adds the yearly after-marriage changes plus a yearly AddBTC
 * payout. SeTBuyController must be called before AddBTC runs, since AddBTC uses
 * item_BuyController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Appointment_Ps_BunnyGirl : Appointment_Person
{
    private BuyController item_BuyController;

    public int joinGamblingCount;

    public Item_Shop BunnyGirlBTC_Item = new Item_Shop();

    private bool tag_canAddBTC = true;

    public void SeTBuyController(BuyController item_BuyController)
    {
        this.item_BuyController = item_BuyController;
    }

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
        // Divorce removes both handlers; otherwise the yearly payouts would go on after the
        // divorce.
        UIController.ExtraAppointmentEventForEveryYear += AddBTC;

        objRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    
    public override bool MarryCondition()
    {
        if (m_Player.money >= 500000L)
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
        UIController.ExtraAppointmentEventForEveryYear -= AddBTC;
        SetHideOnDivorcing();
    }

    public override void CheckAppearCondition()
    {
        if (tag_Show)
            return;

        int a = UnityEngine.Random.Range(0, 1000);
        // a runs from 0 to 999, and a/10 < 12.5 holds for a up to 124. So 125 of 1000 draws, or
        // 12.5%, reveal her.
        if (a * 1.0F / 10 < 12.5F)
        {
            tag_Show = true;

            objAppointmentRedPoint.SetActive(true);

            string hintMsg = string.Format(LanguageController.GetText("tx_code_MeetPersonDefaultTip"), name);

            GameHintController._instance.ShowAppointmentHidePersonEventHint(hintMsg, true);

            objBtn.transform.SetSiblingIndex(0);
            objBtn.SetActive(true);
        }
    }

    // =====================================================================================
    /// <summary>
    /// 重置数据
    /// </summary>
    public override void ResetData()
    {
        ResetDefaultData();

        // Clears her own counter as well as the shared defaults.
        joinGamblingCount = 0;
    }

    public void AddBTC()
    {
        // If any itemMidDatas entry is BTC, passes BunnyGirlBTC_Item and 10 to
        // BuyItemForAppointment and returns, so the cash branch below does not run.
        foreach (KeyValuePair<int, ItemData> keyValuePairs in GameDataController.itemMidDatas)
        {
            if (keyValuePairs.Value.m_ItemName == ItemName.BTC)
            {
                item_BuyController.BuyItemForAppointment(BunnyGirlBTC_Item, 10, false);
                return;
            }
        }

        // Otherwise, each itemDatas entry named BTC adds 23000 money. Two matching entries would
        // add 46000.
        foreach (ItemData itemData in GameDataController.itemDatas)
        {
            if (itemData.m_ItemName == ItemName.BTC)
            {
                long p = 23000L;
                m_Player.money += p;

                // The market hint is shown once and the flag is cleared, so later payouts stay
                // silent until the flag is set again.
                if (GameDataController._instance.tag_sellNotChooseGoods)
                {
                    GameDataController._instance.tag_sellNotChooseGoods = false;
                    string hintMsg = string.Format(LanguageController.GetText("tx_code_GoodsMarketTip"), itemData.name, p);
                    GameHintController._instance.ShowOtherInformEventHint(hintMsg, true, true, false, HintType_Other.Common);
                }
            }
        }
    }
}
