/*
 * Implements the special effects that daily event choices and results can carry, keyed by
 * specialEventID. During initialisation, GetSpecialEvent subscribes the matching handler to the
 * target's delSpecialEvent delegate, and the handler runs when the choice or result fires.
 * Handlers grant shop items, pack room or knapsack assets, raise industry prices or rescale shop
 * prices through the referenced controllers. The trigger tier data used by DailyEventController is
 * also defined here.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq.Expressions;
using UnityStandardAssets.ImageEffects;

public class DailyEvent_SpecialEvent : MonoBehaviour {

    public Player m_Player;
    public UIController m_UIController;
    public IndustryController m_IndustryController;
    public BuyController m_BuyController;
    public ShopController m_shop;
    public GameObject objPayment_Car_RedPoint;
    public GameObject objPayment_DwellingHouse_RedPoint;
    public GameObject objKnapsackRedPoint;

    /// <summary>
    /// Finds the Player by the "Player" tag; that object must exist and carry a Player component
    /// when this runs.
    /// </summary>
    public void Init()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    /// <summary>
    /// Uses +=, so binding the same target twice stacks the handler. An ID with no case gets a
    /// handler that only logs the ID when the event fires, instead of failing at bind time.
    /// </summary>
    public void GetSpecialEvent(DailyEvent_ChoiceAndResult_Base target)
    {
        switch (target.specialEventID)
        {
            case 1001:
                target.delSpecialEvent += AddShopItem1001;
                break;
            case 1002:
                target.delSpecialEvent += AddShopItem1002;
                break;
            case 1003:
                target.delSpecialEvent += AddRoom1003;
                break;
            case 1004:
                target.delSpecialEvent += AddShopItem1004;
                break;
            case 1005:
                target.delSpecialEvent += AddRoom1005;
                break;
            case 2001:
                target.delSpecialEvent += IncreseIndustryCurrentPrice2001;
                break;
            case 2002:
                target.delSpecialEvent += IncreseIndustryCurrentPrice2002;
                break;
            case 2003:
                target.delSpecialEvent += IncreseIndustryCurrentPrice2003;
                break;
            case 2004:
                target.delSpecialEvent += AddKnapsackItem2004;
                break;
            case 2005:
                target.delSpecialEvent += AddShopItem2005;
                break;
            case 2006:
                target.delSpecialEvent += AddShopItem2006;
                break;
            case 3001:
                target.delSpecialEvent += IncreseIndustryCurrentPrice3001;
                break;
            case 3002:
                target.delSpecialEvent += AddKnapsackItem3002;
                break;
            case 3003:
                target.delSpecialEvent += IncreseIndustryCurrentPrice3003;
                break;
            case 3004:
                target.delSpecialEvent += AddShopItem3004;
                break;
            case 4001:
                target.delSpecialEvent += ResetAllShopItemPrice4001;
                break;
            default:
                target.delSpecialEvent += () => GetSpecialEventFail(target.specialEventID);
                break;
        }
    }
    private void AddShopItem1001()
    {
        AddShopItem(ItemName.White, 10);
    }
    private void AddShopItem1002()
    {
        AddShopItem(ItemName.Jade, 15);
    }
    private void AddRoom1003()
    {
        // Adds pack room through Player.BuyPackRoom, then refreshes the pack count display.
        m_Player.BuyPackRoom(10, 0);
        m_Player.m_Pack.UpdatePackCount();
    }
    private void AddShopItem1004()
    {
        AddShopItem(ItemName.Phone, 15);
    }
    private void AddRoom1005()
    {
        m_Player.BuyPackRoom(5, 0);
        m_Player.m_Pack.UpdatePackCount();
    }
    private void IncreseIndustryCurrentPrice2001()
    {
        IncreaseIndustryPriceDefualt(IndustryName.Game, 0.3f);
    }
    private void IncreseIndustryCurrentPrice2002()
    {
        IncreaseIndustryPriceDefualt(IndustryName.Drink, 0.3f);
    }
    private void IncreseIndustryCurrentPrice2003()
    {
        IncreaseIndustryPriceDefualt(IndustryName.Elec, 0.3f);
    }
    private void AddKnapsackItem2004()
    {
        AddKnapsackItem("Car", 1006);
    }
    private void AddShopItem2005()
    {
        AddShopItem(ItemName.Phone, 100);
    }
    private void AddShopItem2006()
    {
        AddShopItem(ItemName.Domain, 30);
    }
    private void IncreseIndustryCurrentPrice3001()
    {
        IncreaseIndustryPriceDefualt(IndustryName.Online, 2);
    }
    private void AddKnapsackItem3002()
    {
        AddKnapsackItem("DwellingHouse", 1007);
    }
    private void IncreseIndustryCurrentPrice3003()
    {
        // Raises five industries by the same 0.2 amount, each with its own lookup and UI update.
        IncreaseIndustryPriceDefualt(IndustryName.Drink, .2f);
        IncreaseIndustryPriceDefualt(IndustryName.Elec, .2f);
        IncreaseIndustryPriceDefualt(IndustryName.Estate, .2f);
        IncreaseIndustryPriceDefualt(IndustryName.Game, .2f);
        IncreaseIndustryPriceDefualt(IndustryName.Online, .2f);
    }
    private void AddShopItem3004()
    {
        AddShopItem(ItemName.BTC, 20);
    }
    private void ResetAllShopItemPrice4001()
    {
        ResetAllShopItemPrice(2);
    }
    private void GetSpecialEventFail(int specialEventID)
    {
        Debug.Log("不含有代号为 " + specialEventID + " 的日常事件特殊方法");
    }

    /// <summary>
    /// Searches IndustryDatas for the named industry and lets RecalculatePriceData compute the new
    /// price. Only the industry's UI text is then refreshed. IndustryName.Null stays as the
    /// not-found marker, and with duplicate entries the last match's price is shown.
    /// </summary>
    private void IncreaseIndustryPriceDefualt(IndustryName industryName,float incresePrice)
    {
        IndustryName industryTemp = IndustryName.Null;
        float dailyPriceTemp=0;
        foreach (var item in GameDataController.IndustryDatas)
        {            
            if (item.m_IndustryName == industryName)
            {
                dailyPriceTemp = item.RecalculatePriceData(industryName, incresePrice);
                industryTemp = industryName;
            }
        }
        if (industryTemp == IndustryName.Null)
        {
            Debug.Log("添加公司当前股价通用方法中不存在相应股票");
            return;
        }
        m_IndustryController.UpdateIndustryUIOnlyText(industryTemp, dailyPriceTemp);
    }

    /// <summary>
    /// Looks up the car or dwelling-house data by ID, with the last match winning. It adds the
    /// asset to the knapsack at its listed money, applies its reputation, updates the year count
    /// and turns on the red-point markers. An ID that matches nothing leaves the lookup null, and
    /// the resulting exception is caught and logged. Unknown types do nothing.
    /// </summary>
    private void AddKnapsackItem(string type,int ID)
    {        
        try
        {
            switch (type)
            {
                case "Car":
                    Payment_Car_Data payment_Car_Temp = null;
                    foreach (var item in GameDataController.Payment_Car_Datas)
                    {
                        if (item.ID == ID)
                        {
                            payment_Car_Temp = item;
                        }
                    }
                    m_Player.knapsackController.AddKnapsack_Payment_CarMsg(payment_Car_Temp, payment_Car_Temp.money);
                    m_Player.ChangeReputation(payment_Car_Temp.reputarion);
                    m_Player.SetYearCount();
                    objPayment_Car_RedPoint.SetActive(true);
                    objKnapsackRedPoint.SetActive(true);                    
                    break;
                case "DwellingHouse":
                    Payment_DwellingHouse_Data payment_DwellingHouse_Temp = null;
                    foreach (var item in GameDataController.Payment_DwellingHouse_Datas)
                    {
                        if (item.ID == ID)
                        {
                            payment_DwellingHouse_Temp = item;
                        }
                    }
                    m_Player.knapsackController.AddKnapsack_Payment_DwellingHouseMsg(payment_DwellingHouse_Temp, payment_DwellingHouse_Temp.money);
                    m_Player.ChangeReputation(payment_DwellingHouse_Temp.reputarion);
                    m_Player.SetYearCount();
                    objPayment_DwellingHouse_RedPoint.SetActive(true);
                    objKnapsackRedPoint.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        catch
        {
            Debug.Log("日常事件添加背包物品 " + ID + " 失败，请检查输入的ID是否有误");
        }
    }

    /// <summary>
    /// Items found in itemMidDatas are bought through BuyController with count Num, and the method
    /// returns. Otherwise a matching item in itemDatas is turned straight into money at 2300 per
    /// unit, so Num 15 gives 34,500. The explanatory hint appears only while tag_sellNotChooseGoods
    /// is set, and it clears that flag.
    /// </summary>
    private void AddShopItem(ItemName ShopItemName,int Num)
    {        
        foreach (KeyValuePair<int, ItemData> item in GameDataController.itemMidDatas)
        {
            if (item.Value.m_ItemName == ShopItemName)
            {
                Item_Shop shopItemTemp = new Item_Shop();
                shopItemTemp.SetData(ShopItemName);                
                m_BuyController.BuyItemForAppointment(shopItemTemp, Num,true);
                return;
            }
        }
        foreach (var item in GameDataController.itemDatas)
        {
            if (item.m_ItemName== ShopItemName)
            {
                long sellAllMoney = Num * 2300;
                m_Player.money += sellAllMoney;
                if(GameDataController._instance.tag_sellNotChooseGoods)
                {
                    GameDataController._instance.tag_sellNotChooseGoods = false;
                    GameHintController._instance.ShowOtherInformEventHint("<color=#EE6D3AFF>家族市场中未选择的物品,获得后会直接卖出。</color>本次卖出" + item.name + "获得" + sellAllMoney.ToString("N0") + "元", true, true, false, HintType_Other.Common);
                }
            }
        }
    }
     
    /// <summary>
    /// Passes the multiple to ShopController.ChangeAllShopItemPrice; event 4001 uses 2.
    /// </summary>
    private void ResetAllShopItemPrice(double multiple)
    {
        m_shop.ChangeAllShopItemPrice(multiple);
    }
}
    
/// <summary>
/// Defines a trigger tier. propertyValues is the reputation threshold and also the section key that
/// items use. rate is the percent chance checked against a 0 to 99 roll.
/// </summary>
public class DailyEvent_TriggerRate {
    public int ID;
    public int propertyValues;
    public int rate;
}
