/*
 * Sells recreation items through a confirm panel. Pay(str, m) refuses while the player is ill;
 * otherwise ShowDetailMsg selects entry m of GameDataController.Payment_Recreation_Datas and shows
 * its name, cost and stat effects. The confirm Pay() then adds the item to the backpack, charges
 * the player and applies its reputation and health changes. Init must run first to find the player
 * and four appointment characters, whose appearance conditions are re-checked after each purchase.
 * CurCostMoney and Pay() read curRecreation, so a detail panel must have been shown before
 * confirming.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;
public class Payment_Recreation : MonoBehaviour, IPayment
{
    private Player m_Player;
    public GameObject objRecreation;

    public Text cost_UI;//消费金额文本
    public GameObject objBG;//物品描述背景
    public GameObject notEnough_Obj;//余额不足
    public GameObject notNeed_Obj;//父母不需要
    public Text notNeed_Text;//父母不需要文本
    public Text txItem;
    public Text txProperty;
    public GameObject objBg_Mask;
    public GameObject objNotEnough;//钱不够提示

    [HideInInspector]
    public string name = "Recreation";
    public double discount = 1;
    public long TotalValues;//总付款
    /// <summary>
    /// Money times discount, rounded to a whole number. With the default discount of 1 the cost
    /// equals the item's money, so 1500 stays 1500.
    /// </summary>
    public long CurCostMoney { get { return Convert.ToInt64(curRecreation.money * discount); } }
    Payment_Recreation_Data curRecreation;


    Appointment_Ps_BunnyGirl ap_BunnyGirl;
    Appointment_Ps_ArtisticYoungPeople ap_ArtisticYoungPeople;
    Appointment_Ps_EldestBrother ap_EdlestBrother;
    Appointment_Ps_FinancialGiant ap_FinancialGiant;

    public void ClearTotalValues()
    {
        TotalValues = 0L;
    }

    public long GetTotalValues()
    {
        return TotalValues;
    }

    public void Init()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // Each as-cast yields null if the entry at that index is not of the expected appointment
        // type.
        ap_BunnyGirl = GameDataController.Appointment_Persons_Datas[(int)Appointment_Ps_ID.bunnyGirl] as Appointment_Ps_BunnyGirl;
        ap_ArtisticYoungPeople = GameDataController.Appointment_Persons_Datas[(int)Appointment_Ps_ID.artAndYoungMan] as Appointment_Ps_ArtisticYoungPeople;
        ap_EdlestBrother = GameDataController.Appointment_Persons_Datas[(int)Appointment_Ps_ID.elbowsSoldier] as Appointment_Ps_EldestBrother;
        ap_FinancialGiant = GameDataController.Appointment_Persons_Datas[(int)Appointment_Ps_ID.ironGiant] as Appointment_Ps_FinancialGiant;
    }
    public void Cancel()/// 取消
    {
        objBG.SetActive(false);
        objBg_Mask.SetActive(false);

    }
    public void Pay()/// 确定
    {
        if (m_Player.money < CurCostMoney)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            objBG.SetActive(false);
            objNotEnough.SetActive(true);
        }
        else
        {
            GameSoundController._instance.PlayCostMoneySound();
            // The item goes into the backpack before the deduction. The four appearance checks run
            // only after money, reputation and health have been updated.
            m_Player.knapsackController.AddKnapsack_Payment_RecreationMsg(curRecreation);
            m_Player.money -= CurCostMoney;
            m_Player.SetYearCount();
            m_Player.ChangeReputation(curRecreation.reputarion);
            m_Player.ChangeHealth(curRecreation.health);            
            ap_BunnyGirl.CheckAppearCondition();
            ap_ArtisticYoungPeople.CheckAppearCondition();
            ap_EdlestBrother.CheckAppearCondition();
            ap_FinancialGiant.CheckAppearCondition();
            objBg_Mask.SetActive(false);
            objBG.SetActive(false);
            GameHintController._instance.ShowHintText();

        }
    }
    public void Pay(String str, int m)
    {
        if (GameDataController.isill)//如果生病
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
        }
        else
        {
            objBg_Mask.SetActive(true);
            ShowDetailMsg(m);
            objBG.SetActive(true);
        }
    }
    /// <summary> 展示详情 </summary>
    void ShowDetailMsg(int m)
    {
        SetCurrentValue(GameDataController.Payment_Recreation_Datas[m]);
        txItem.text = "您要消费“" + GameDataController.Payment_Recreation_Datas[m].name + "”吗？";
        // The cost is formatted with N0 group separators and no decimals.
        cost_UI.text = "您将要花费 " + CurCostMoney.ToString("N0");
        txProperty.text = CheckProperty(GameDataController.Payment_Recreation_Datas[m]);
    }
    string CheckProperty(Payment_Recreation_Data prd)
    {
        // Describes only nonzero reputation and health. A negative value gets the reduce label and
        // its magnitude, so reputation -5 reads as reduce 5, and an item with both at zero yields
        // an empty string.
        string temp = string.Empty;
        if (prd.reputarion != 0)
        {
            if (prd.reputarion > 0)
            {
                temp += "名声加" + prd.reputarion + " ";
            }
            else
            {
                temp += "名声减" + (-prd.reputarion) + " ";
            }
        }
        if (prd.health != 0)
        {
            if (prd.health > 0)
            {
                temp += "健康加" + prd.health + " ";
            }
            else
            {
                temp += "健康减" + (-prd.health) + " ";
            }
        }
        return temp;
    }
    /// <summary> 设置当前娱乐项目 </summary>
    void SetCurrentValue(Payment_Recreation_Data prd)
    {
        curRecreation = prd;
    }
    public void SetButton(GameObject obj)
    {
    }

}
