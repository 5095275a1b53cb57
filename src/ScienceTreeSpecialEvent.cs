/*
 * Binds each science-tree child node to the code that applies its effect, by appending a handler
 * to the node's delSpecialEvent delegate chosen by markID. Each handler takes the node's current
 * level, reads that level's value from listLevelProperty, converts it to the type the effect needs
 * and passes it to one of the effect methods in the region below. Those methods write to fields on
 * the Player, on the red-packet roll object or on GameDataController. Some effect methods add to
 * the existing value, so running a handler twice stacks the bonus, while others overwrite it, so
 * the last level applied wins.
 */
using UnityEngine;
using System;

public class ScienceTreeSpecialEvent : MonoBehaviour
{

    public Player m_Player;

    public UIController m_UIController;

    public IndustryController m_IndustryController;

    public BuyController m_BuyController;

    /// <summary>
    /// Red-point markers that AddKnapsackItem switches on when a car or a house is placed in the
    /// knapsack; objKnapsackRedPoint is switched on in both cases.
    /// </summary>
    public GameObject objPayment_Car_RedPoint;

    public GameObject objPayment_DwellingHouse_RedPoint;

    public GameObject objKnapsackRedPoint;


    /// <summary>
    /// 为科技树子节点找功能方法
    /// </summary>
    /// <param name="target"></param>
    public void GetSpecialEvent(ScienceTreeSonData target)
    {

        // Handlers are appended with +=, so calling this twice for the same node subscribes the
        // handler twice and it then runs twice per invocation of the delegate.
        switch (target.markID)
        {
            //增加小背包容量，增加代码
            case 1001:
                target.delSpecialEvent += AddRoom1001;
                break;
            //金钱红包几率增加，增加代码
            case 1002:
                target.delSpecialEvent += IncreseRollFereRate1002;
                break;
            //提高物品变卖价格，增加代码
            case 1003:
                target.delSpecialEvent += UpSealItemPriceRate1003;
                break;
            //增加初始资金，增加代码
            case 1004:
                target.delSpecialEvent += AddInitMoney1004;
                break;
            //提高行业收益，增加代码
            case 1005:
                target.delSpecialEvent += UpIndustryRateOfReturn1005;
                break;
            //提高变卖行业价格，增加代码
            case 1006:
                target.delSpecialEvent += UpSeafIndustryPrice1006;
                break;
            //掸子折扣增加，增加代码
            case 1007:
                target.delSpecialEvent += DiscountForAssociate1007;
                break;
            //博彩几率提高，增加代码
            case 1008:
                target.delSpecialEvent += UpGamblingRate1008;
                break;
            //人生年限增加，增加代码
            case 1009:
                target.delSpecialEvent += DelayRetireYear1009;
                break;
            //增加初始声望，增加代码
            case 1010:
                target.delSpecialEvent += AddInitReputation1010;
                break;
            //汽车折扣增加，增加代码
            case 1011:
                target.delSpecialEvent += DiscountForCar1011;
                break;
            //增加声望波动事件发生几率，增加代码
            case 1012:
                target.delSpecialEvent += UpReputationEventTriggerRate1012;
                break;
            //房子折扣增加，增加代码
            case 1013:
                target.delSpecialEvent += DiscountForHouse1013;
                break;
            //提高科技点获得率，增加代码
            case 1014:
                target.delSpecialEvent += IncreseGetSciencePointRate1014;
                break;
            default:
                // Unknown ids still get a handler, but it only logs; the lambda reads markID from
                // the captured target, not from its argument.
                target.delSpecialEvent += (stSon => {
                    GetSpecialEventFail(target.markID);
                });
                break;
        }


    }


    //增加小背包容量
    void AddRoom1001(ScienceTreeSonData stSon)
    {
        // Level 0 passes 0. Level n reads listLevelProperty[n-1], so curLevel 2 uses the second
        // entry. The second argument is always 0 here.
        if (stSon.curLevel == 0) {
            m_Player.BuyPackRoom(0, 0);
        } else { 
            m_Player.BuyPackRoom(Convert.ToInt32(stSon.listLevelProperty[stSon.curLevel - 1]), 0);
        }

        // Refreshes the pack count after the capacity change.
        m_Player.m_Pack.UpdatePackCount();
    }

    /// <summary>
    /// Same pattern as the handlers below: level n uses the entry at index n-1, and the Convert
    /// call throws if that entry cannot be converted to the needed type.
    /// </summary>
    void IncreseRollFereRate1002(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            IncreseRollFereRate(0);
        }
        else
        {
            float specialEventIncreseValue = Convert.ToSingle(stSon.listLevelProperty[stSon.curLevel - 1]);
            IncreseRollFereRate(specialEventIncreseValue);
        }

    }

    /// <summary>
    /// UpSealItemPriceRate assigns rather than adds, so level 0 writes 0 and clears any earlier
    /// bonus.
    /// </summary>
    void UpSealItemPriceRate1003(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            UpSealItemPriceRate(0);
        }
        else
        {
            double specialEventIncreseValue = Convert.ToDouble(stSon.listLevelProperty[stSon.curLevel - 1]);
            UpSealItemPriceRate(specialEventIncreseValue);
        }
    }

    /// <summary>
    /// AddInitMoney adds to the player's current money, so each invocation at the same level grants
    /// the amount again.
    /// </summary>
    void AddInitMoney1004(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            AddInitMoney(0);
        }
        else
        {
            long specialEventIncreseValue = Convert.ToInt64(stSon.listLevelProperty[stSon.curLevel - 1]);
            AddInitMoney(specialEventIncreseValue);
        }
    }

    /// <summary>
    /// Additive as well: each invocation raises industryRateOfReturn by the level's value once
    /// more.
    /// </summary>
    void UpIndustryRateOfReturn1005(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            UpIndustryRateOfReturn(0);
        }
        else
        {
            double specialEventIncreseValue = Convert.ToDouble(stSon.listLevelProperty[stSon.curLevel - 1]);
            UpIndustryRateOfReturn(specialEventIncreseValue);
        }
    }

    void UpSeafIndustryPrice1006(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            UpSeafIndustryPrice(0);
        }
        else
        {
            double specialEventIncreseValue = Convert.ToDouble(stSon.listLevelProperty[stSon.curLevel - 1]);
            UpSeafIndustryPrice(specialEventIncreseValue);
        }
    }

    /// <summary>
    /// Overwrites discountForAssociate, so the value set last replaces the earlier one.
    /// </summary>
    void DiscountForAssociate1007(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            DiscountForAssociate(0);
        }
        else
        {
            double specialEventIncreseValue = Convert.ToDouble(stSon.listLevelProperty[stSon.curLevel - 1]);
            DiscountForAssociate(specialEventIncreseValue);
        }
    }

    void UpGamblingRate1008(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            UpGamblingRate(0);
        }
        else
        {
            float specialEventIncreseValue = Convert.ToSingle(stSon.listLevelProperty[stSon.curLevel - 1]);
            UpGamblingRate(specialEventIncreseValue);
        }
    }

    /// <summary>
    /// Adds to year_Max, so a repeated invocation extends the maximum age again.
    /// </summary>
    void DelayRetireYear1009(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            DelayRetireYear(0);
        }
        else
        {
            int specialEventIncreseValue = Convert.ToInt32(stSon.listLevelProperty[stSon.curLevel - 1]);
            DelayRetireYear(specialEventIncreseValue);
        }
    }

    /// <summary>
    /// ChangeReputation is applied relative to the current reputation, so level 0 gives no change.
    /// </summary>
    void AddInitReputation1010(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            AddInitReputation(0);
        }
        else
        {
            int specialEventIncreseValue = Convert.ToInt32(stSon.listLevelProperty[stSon.curLevel - 1]);
            AddInitReputation(specialEventIncreseValue);
        }
    }

    void DiscountForCar1011(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            DiscountForCar(0);
        }
        else
        {
            double specialEventIncreseValue = Convert.ToDouble(stSon.listLevelProperty[stSon.curLevel - 1]);
            DiscountForCar(specialEventIncreseValue);
        }
    }

    void UpReputationEventTriggerRate1012(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            UpReputationEventTriggerRate(0);
        }
        else
        {
            double specialEventIncreseValue = Convert.ToDouble(stSon.listLevelProperty[stSon.curLevel - 1]);
            UpReputationEventTriggerRate(specialEventIncreseValue);
        }
    }

    void DiscountForHouse1013(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            DiscountForHouset(0);
        }
        else
        {
            double specialEventIncreseValue = Convert.ToDouble(stSon.listLevelProperty[stSon.curLevel - 1]);
            DiscountForHouset(specialEventIncreseValue);
        }
    }

    /// <summary>
    /// The level value is a percentage bonus. IncreseGetSciencePointRate turns it into a
    /// multiplier, and level 0 yields 1.0.
    /// </summary>
    void IncreseGetSciencePointRate1014(ScienceTreeSonData stSon)
    {
        if (stSon.curLevel == 0)
        {
            IncreseGetSciencePointRate(0);
        }
        else
        {
            double specialEventIncreseValue = Convert.ToDouble(stSon.listLevelProperty[stSon.curLevel - 1]);
            IncreseGetSciencePointRate(specialEventIncreseValue);
        }
    }

    //获取天赋方法失败
    void GetSpecialEventFail(int specialEventID)
    {
        Debug.Log("不含有代号为 " + specialEventID + " 的天赋方法");
    }




    #region 实际天赋方法

    /// <summary>
    /// 单调增加行业价格,默认为提高行业利润
    /// </summary>
    /// <param name="industryName"></param>
    /// <param name="incresePrice"></param>
    void IncreaseIndustryPriceDefualt(IndustryName industryName, float incresePrice)
    {
        // Every IndustryData whose name matches is recalculated, not just the first one. The UI
        // text is refreshed once afterwards, even if nothing matched.
        foreach (IndustryData industry in GameDataController.IndustryDatas)
        {
            if (industry.m_IndustryName == industryName)
            {
                industry.RecalculatePriceData(industryName, incresePrice);
            }
        }

        m_IndustryController.UpdateIndustryUIOnlyText(industryName, incresePrice);
    }





    //给背包增加物品
    void AddKnapsackItem(string type, string itemName)
    {
        // If no entry matches itemName, target stays null and reading target.money throws before
        // anything is added. The catch then turns this into a log message. The same catch also
        // covers any failure in the later steps, which leaves the earlier steps applied.
        try
        {
            // A type other than "Car" or "DwellingHouse" falls through to default and does
            // nothing, without logging.
            switch (type)
            {

                case "Car":
                    {

                        Payment_Car_Data target = null;
                        // The loop does not break, so if several entries share the name, the last
                        // one wins.
                        foreach (Payment_Car_Data car in GameDataController.Payment_Car_Datas)
                        {
                            if (car.name == itemName)
                                target = car;
                        }

                        // The item is added with its catalogue money as value, then its reputation
                        // is applied and the year count is set, in that order.
                        m_Player.knapsackController.AddKnapsack_Payment_CarMsg(target, target.money);
                        m_Player.ChangeReputation(target.reputarion);
                        m_Player.SetYearCount();

                        //通知物品变更
                        objPayment_Car_RedPoint.SetActive(true);
                        objKnapsackRedPoint.SetActive(true);
                        break;
                    }

                case "DwellingHouse":
                    {
                        // Same lookup as for cars: the last entry with a matching name wins, and
                        // no match leaves null, which the catch handles.
                        Payment_DwellingHouse_Data target = null;
                        foreach (Payment_DwellingHouse_Data dwellingHouse in GameDataController.Payment_DwellingHouse_Datas)
                        {
                            if (dwellingHouse.name == itemName)
                                target = dwellingHouse;
                        }

                        m_Player.knapsackController.AddKnapsack_Payment_DwellingHouseMsg(target, target.money);
                        m_Player.ChangeReputation(target.reputarion);
                        m_Player.SetYearCount();

                        //通知物品变更
                        objPayment_DwellingHouse_RedPoint.SetActive(true);
                        objKnapsackRedPoint.SetActive(true);
                        break;
                    }

                default:
                    break;
            }
        }
        catch
        {
            Debug.Log("日常事件添加背包物品 " + itemName + " 失败，请检查输入的名字是否有误");
        }


    }

    
    //直接增加shopitem
    void AddShopItem(ItemName ShopItemName,int Num)
    {
        // Builds a fresh shop item from the name and hands it with the quantity to
        // BuyItemForAppointment.
        Item_Shop t_myShopItem = new Item_Shop();
        t_myShopItem.SetData(ShopItemName);
        m_BuyController.BuyItemForAppointment(t_myShopItem,Num, true);
    }

    public ShopController m_shop;

    //修改掸子的价格
    void ResetAllShopItemPrice(double multiple)
    {
        m_shop.ChangeAllShopItemPrice(multiple);
    }

    //修改掸子的折扣
    void BuyShopItemDiscount(double discount)
    {
        m_Player.buyItemDiscount = discount;
    }

    public Payment_Recreation_RollFere m_Payment_Recreation_RollFere;//改变红包的几率

    //提高物品变卖价格
    void UpSealItemPriceRate(double rate)
    {
        // SealController reads sealItemUpRate as a percentage bonus on the sale total: count ×
        // price × (100 + rate) / 100. For example, rate 10 turns a 1,000 sale into 1,100.
        m_Player.sealItemUpRate = rate;
    }

    //增加初始现金
    void AddInitMoney(long money)
    {
        m_Player.money = m_Player.money + money;
    }

    //提高行业收益
    void UpIndustryRateOfReturn(double rate)
    {
        // Additive: each call raises industryRateOfReturn by rate.
        m_Player.industryRateOfReturn = m_Player.industryRateOfReturn + rate;
    }

    //提高博彩几率
    void UpGamblingRate(float rate)
    {
        // Additive: each call raises gamblingRate by rate.
        m_Player.gamblingRate = m_Player.gamblingRate + rate;
    }

    //增加初始声望
    void AddInitReputation(int reputation)
    {
        m_Player.ChangeReputation(reputation);
    }

    //增加声望波动事件发生几率
    void UpReputationEventTriggerRate(double rate)
    {
        // Assigns rather than adds, so the latest level's value replaces the previous one. The
        // discount setters and UpSeafIndustryPrice below behave the same way.
        m_Player.reputationTriggerRate = rate;
    }

    //汽车折扣增加
    void DiscountForCar(double rate)
    {
        m_Player.discountForCar = rate;
    }

    //房子折扣增加
    void DiscountForHouset(double rate)
    {
        m_Player.discountForHouse = rate;
    }

    //掸子折扣增加
    void DiscountForAssociate(double rate)
    {
        m_Player.discountForAssociate = rate;
    }

    //人生年限增加
    void DelayRetireYear(int year)
    {
        // Additive: each call pushes year_Max out by the given number of years.
        m_Player.year_Max = m_Player.year_Max + year;
    }

    //提高行业物品变卖价格
    void UpSeafIndustryPrice(double rate)
    {
        m_Player.sealIndustryUpRate = rate;
    }

    //红包几率增加
    void IncreseRollFereRate(float rate)
    {

        m_Payment_Recreation_RollFere.allWeight = m_Payment_Recreation_RollFere.allWeight - GameDataController._instance.nullFereWeight;

        float temp = m_Player.increseRollFereRate;
        // rate is a percentage. With a multiplier of 1.0 and rate 20, the multiplier becomes 1.0 -
        // 0.2 = 0.8. The subtraction starts from the stored multiplier, so repeated calls keep
        // lowering it.
        float _temp = rate / 100;

        m_Player.increseRollFereRate = temp - _temp;

        // Clamped at 0, so the empty-packet weight never goes negative.
        if (m_Player.increseRollFereRate < 0)
            m_Player.increseRollFereRate = 0;

        // Empty-packet weight = original weight × multiplier. With a multiplier of 0.8 and an
        // original weight of 50, the new weight is 40.
        GameDataController._instance.nullFereWeight = GameDataController._instance.nullFereOriginalWeight * m_Player.increseRollFereRate;

        m_Payment_Recreation_RollFere.allWeight = m_Payment_Recreation_RollFere.allWeight + GameDataController._instance.nullFereWeight;
    }

    //科技点获得率提高
    void IncreseGetSciencePointRate(double rate)
    {
        // Converts a percentage into a multiplier: rate 15 gives (100 + 15) / 100 = 1.15. The
        // result is assigned, not accumulated.
        double temp = 100 + rate;
        double _temp = temp / 100;
        m_Player.rateForSciencePoint = _temp;
    }

    #endregion
}
