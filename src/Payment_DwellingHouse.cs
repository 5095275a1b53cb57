/*
 * Sells dwelling-house items. SetButton builds one button per entry of
 * GameDataController.Payment_DwellingHouse_Datas, and a click calls Pay(str, m). That method
 * refuses while the player is ill; otherwise it fills in and shows a confirmation panel through
 * ShowDetailMsg. The confirm button's Pay() then charges the player and applies the item's
 * effects. curHouse is the state shared between the panel and the confirmation, and only
 * ShowDetailMsg sets it, so Pay() relies on a detail panel having been shown. Init must run before
 * either Pay, since it looks up the player and the landlord appointment.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;
public class Payment_DwellingHouse : MonoBehaviour, IPayment
{
    private Player m_Player;
    public GameObject objRecreation;
    public Text cost_UI;//消费金额文本
    public GameObject ObjBG;//物品描述背景
    public GameObject notEnough_Obj;//余额不足
    public GameObject notNeed_Obj;//父母不需要
    public Text notNeed_Text;//父母不需要文本
    public Text txItem;
    public Text txProperty;
    public GameObject objBg_Mask;
    public GameObject objNotEnough;//钱不够提示
    public GameObject objRedPoint;//红点
    public GameObject objKnapsackRedPoint;//背包红点

    public string name = "DwellingHouse";
    public double discount = 1;
    /// <summary>
    /// Sum of the successful house payments since the last ClearTotalValues; within this class only
    /// Pay() adds to it.
    /// </summary>
    public long TotalValues;//总付款
    public Payment_DwellingHouse_Data curHouse;

    /// <summary>
    /// Recomputed on every read from the item's money and the player's current house discount. For
    /// example, with discount 1, discountForHouse 20 and money 5000, dis is 0.8 and the cost is
    /// 4000. Convert.ToInt64 rounds the double to the nearest whole number rather than truncating.
    /// The read dereferences curHouse, so a house must be selected first.
    /// </summary>
    public long CurCostMoney { get { double dis = discount - m_Player.discountForHouse / 100d; return Convert.ToInt64(this.curHouse.money * dis); } }
    Appointment_Ps_TheLandlord ap_TheLandlord;

    public void Init()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

        // The as-cast yields null if the entry at the landlord index is not an
        // Appointment_Ps_TheLandlord.
        ap_TheLandlord = GameDataController.Appointment_Persons_Datas[(int)Appointment_Ps_ID.landlord] as Appointment_Ps_TheLandlord;
    }
    public void Cancel()/// 取消
    {
        ObjBG.SetActive(false);
        objBg_Mask.SetActive(false);
        notEnough_Obj.SetActive(false);
    }
    public void Pay()/// 确定
    {
        // When money is short, the description is hidden and the not-enough hint is shown, but the
        // mask stays on and nothing is charged or recorded.
        if (m_Player.money < CurCostMoney)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            ObjBG.SetActive(false);
            objNotEnough.SetActive(true);
        }
        else
        {
            GameSoundController._instance.PlayCostMoneySound();
            // The backpack entry is recorded with the discounted cost, before the money is
            // deducted below.
            m_Player.knapsackController.AddKnapsack_Payment_DwellingHouseMsg(curHouse, CurCostMoney);
            //背包当前物品成功率附加
            m_Player.m_Payment_Recreation_RollFere.ReaddNullFereWeight(Convert.ToSingle(curHouse.dateSucceeRate));
            objRedPoint.SetActive(true);
            objKnapsackRedPoint.SetActive(true);
            // Money, the running total, reputation and health are all updated before the
            // landlord's appearance check, so that check runs against the post-purchase state.
            m_Player.money -= CurCostMoney;
            m_Player.SetYearCount();
            TotalValues += CurCostMoney;
            m_Player.ChangeReputation(curHouse.reputarion);
            m_Player.ChangeHealth(curHouse.health);
            m_Player.UpdateHealthIcon();
            objBg_Mask.SetActive(false);
            ObjBG.SetActive(false);
            ap_TheLandlord.CheckAppearCondition();
            GameHintController._instance.ShowHintText();
        }
    }
    public void Pay(String str, int m)
    {
        // An ill player cannot open the purchase panel; the hint shows the player's current
        // illness time and nothing else changes.
        if(GameDataController.isill)//如果生病
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
        }
        else
        {
            objBg_Mask.SetActive(true);
            // ShowDetailMsg sets curHouse, which the confirm Pay() and CurCostMoney both depend
            // on.
            ShowDetailMsg(m);
            ObjBG.SetActive(true);
        }
    }
    /// <summary> 展示详情 </summary>
    void ShowDetailMsg(int m)
    {
        SetCurrentValue(GameDataController.Payment_DwellingHouse_Datas[m]);

        string tx_code_paymentBuyGoods = string.Format(LanguageController.GetText("tx_code_paymentBuyGoods"), GameDataController.Payment_DwellingHouse_Datas[m].name);
        txItem.text = tx_code_paymentBuyGoods;
        // The cost text is built after SetCurrentValue has run, because CurCostMoney reads
        // curHouse and applies the player's discount.
        string tx_code_paymentBuyGoodsCost = string.Format(LanguageController.GetText("tx_code_paymentBuyGoodsCost"), CurCostMoney);
        cost_UI.text = tx_code_paymentBuyGoodsCost;
        txProperty.text = CheckProperty(GameDataController.Payment_DwellingHouse_Datas[m]);
    }
    string CheckProperty(Payment_DwellingHouse_Data prd)
    {
        // Builds one localized phrase per nonzero stat, in the order reputation, health, child
        // roll property, date success rate. A positive value picks the "Add" key and a negative
        // value the plain key, and the value is passed to the format unchanged, sign included.
        // Zero stats are skipped, so an item with all four at zero yields an empty string.
        string temp = string.Empty;
        if (prd.reputarion != 0)
        {
            if (prd.reputarion > 0)
            {
                string tx_code_paymentReputationAdd = string.Format(LanguageController.GetText("tx_code_paymentReputationAdd"), prd.reputarion);
                temp += tx_code_paymentReputationAdd;
            }
            else
            {
                string tx_code_paymentReputation = string.Format(LanguageController.GetText("tx_code_paymentReputation"), prd.reputarion);
                temp += tx_code_paymentReputation;
            }
        }
        if (prd.health != 0)
        {
            if (prd.health > 0)
            {
                string tx_code_paymentHealthAdd = string.Format(LanguageController.GetText("tx_code_paymentHealthAdd"), prd.health);
                temp += tx_code_paymentHealthAdd;
            }
            else
            {
                string tx_code_paymentHealth = string.Format(LanguageController.GetText("tx_code_paymentHealth"), prd.health);
                temp += tx_code_paymentHealth;
            }
        }
        if (prd.childRollProperty != 0)
        {
            if (prd.childRollProperty > 0)
            {
                string tx_code_paymentChildPropertyAdd = string.Format(LanguageController.GetText("tx_code_paymentChildPropertyAdd"), prd.childRollProperty);
                temp += tx_code_paymentChildPropertyAdd;
            }
            else
            {
                string tx_code_paymentChildProperty = string.Format(LanguageController.GetText("tx_code_paymentChildProperty"), prd.childRollProperty);
                temp += tx_code_paymentChildProperty;
            }
        }
        if (prd.dateSucceeRate != 0)
        {
            if (prd.dateSucceeRate > 0)
            {
                string tx_code_paymentMeetRateAdd = string.Format(LanguageController.GetText("tx_code_paymentMeetRateAdd"), prd.dateSucceeRate);
                temp += tx_code_paymentMeetRateAdd;
            }
            else
            {
                string tx_code_paymentMeetRate = string.Format(LanguageController.GetText("tx_code_paymentMeetRate"), prd.dateSucceeRate);
                temp += tx_code_paymentMeetRate;
            }
        }
        return temp;
    }
    /// <summary> 设置当前住房 </summary>
    void SetCurrentValue(Payment_DwellingHouse_Data prd)
    {
        curHouse = prd;
    }
    public void SetButton(GameObject obj)
    {
        // Buttons live under the first child three levels down. Existing ones are destroyed first
        // so that repeated calls do not stack duplicates, though Unity only removes destroyed
        // objects at the end of the frame.
        Transform parent = transform.GetChild(0).GetChild(0).GetChild(0);
        foreach (Transform item in parent)
        {
            Destroy(item.gameObject);
        }
        for (int i = 0; i < GameDataController.Payment_DwellingHouse_Datas.Count; i++)
        {
            GameObject obj1 = GameObject.Instantiate(obj, parent);
            obj1.transform.GetChild(0).GetComponent<Text>().text = GameDataController.Payment_DwellingHouse_Datas[i].name;
            GameDataController.Payment_DwellingHouse_Datas[i].objBtn = obj1;
            string temp = GameDataController.Payment_DwellingHouse_Datas[i].name.Trim();
            // A per-iteration copy of i, so each listener opens its own entry instead of sharing
            // the loop variable's final value.
            int m = i;
            obj1.GetComponent<Button>().onClick.AddListener(delegate { Pay(temp, m); });
            obj1.GetComponent<Button>().onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);

            // Odd-indexed buttons are mirrored by a 180-degree turn about Y. The label child is
            // turned another 180 degrees relative to its parent, so its text does not appear
            // mirrored.
            if (i % 2 == 1)
            {
                obj1.transform.localRotation = Quaternion.Euler(0, 180, 0);
                obj1.transform.GetChild(0).localRotation = Quaternion.Euler(0, 180, 0);
            }

            // objBtn and obj on the data entry both reference the same new button.
            GameDataController.Payment_DwellingHouse_Datas[i].obj = obj1;
            // Entries whose tag_show is false still get a button, but it starts inactive.
            if (GameDataController.Payment_DwellingHouse_Datas[i].tag_show == false)
            {
                obj1.SetActive(false);
            }
        }
    }
    public long GetTotalValues()
    {
        return TotalValues;
    }
    public void ClearTotalValues()
    {
        TotalValues = 0L;
    }
}
