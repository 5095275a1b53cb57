/*
 * Keeps the player's owned houses and cars and runs the dialog for selling them. The two Add
 * methods group entries by item ID, so each list stands for a stack of identical copies.
 * KnapsackShow reads these dictionaries by type name, builds one row per stack and wires each row
 * to SetShowSaleMsg. SetShowSaleMsg remembers the chosen stack until SaleSure or SaleCancel clears
 * it. SetPlayer must run before any Add call, because those methods use the player and its record
 * list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.EventSystems;
/// <summary>
/// 背包物品结构
/// </summary>
public class IKnapsack_Payment
{
    public int ID;//ID
    public string name;//购买物的名字
    public long defaultCost;//真实价格
    /// <summary>
    /// Fraction of defaultCost paid back when the item is sold; both Add methods pass 0.5.
    /// </summary>
    public double depreciation;//贬值幅度
    /// <summary>
    /// Price actually paid. The value totals sum this field, while the sale price is worked out
    /// from defaultCost.
    /// </summary>
    public long cost;//购买价格
    public int reputation;
    public int health;
    /// <summary>
    /// Only a stack's first entry gets this, when KnapsackShow builds the stack's row; later copies
    /// keep null.
    /// </summary>
    public GameObject objBtn;//按钮自身记录
    /// <summary>
    /// Also set only on a stack's first entry; the sale dialog uses it to refresh the right list
    /// after a sale.
    /// </summary>
    public KnapsackShow ks;
    public int childRollProperty;//东西对孩子投骰子的影响
    public int dateSucceeRate;//东西对第一次相亲成功的影响

    public IKnapsack_Payment(int ID, string name, long cost, int reputation, int health, long defaultCost, double depreciation, int childRollProperty, int dateSucceeRate)
    {
        this.ID = ID;
        this.name = name;
        this.cost = cost;
        this.reputation = reputation;
        this.health = health;
        this.defaultCost = defaultCost;
        this.depreciation = depreciation;
        this.childRollProperty = childRollProperty;
        this.dateSucceeRate = dateSucceeRate;
    }
}
/// <summary>
/// 背包管理
/// </summary>
/// 
public class KnapsackController : MonoBehaviour
{
    private Player m_Player;
    private KnapsackItemBtn curBtn;
    public KnapsackItemBtn theFirstBtn;//第一个按钮
    public ButtonListSetUIController btnUIController;
    [Header("请根据实际的背包按钮排序来对集合添加要隐藏的具体背包对象")]
    public List<GameObject> listObj = new List<GameObject>();
    public GameObject objBtnFereName;//解除婚姻按钮
    public GameObject objFereWords;
    public GameObject objFereProperty;
    public GameObject objKnapsackSale;
    public Text txItenName;
    public Text txItemCost;
    /// <summary>
    /// House stacks keyed by item ID, with one entry per copy owned; a key is removed when its last
    /// copy is sold.
    /// </summary>
    public Dictionary<int, List<IKnapsack_Payment>> dic_DwellingHouse = new Dictionary<int, List<IKnapsack_Payment>>();
    public Dictionary<int, List<IKnapsack_Payment>> dic_Car = new Dictionary<int, List<IKnapsack_Payment>>();
    public Dictionary<string, List<IKnapsack_Payment>> dic_Recreation = new Dictionary<string, List<IKnapsack_Payment>>();//娱乐消费
    //For KnapsackShow
    public List<KnapsackShow> listKs;
    /// <summary>
    /// The stack chosen in the sale dialog and the dictionary that owns it; SetShowSaleMsg sets
    /// both, and closing the dialog sets them back to null.
    /// </summary>
    public Dictionary<int, List<IKnapsack_Payment>> dic_cur;
    public List<IKnapsack_Payment> curKnapsackItem;
    public KnapsackShow curKnapsackShow;
    //point item
    private List<string> listRecordTemp;
    //complete item
    public List<KnapsackShow> listKnapsackShow;

    #region 添加背包物品
    /// <summary>
    /// Appends a house entry to the stack for its ID and creates the stack for the first copy. Only
    /// that first copy can write a record, and only when the list price is at least 3,000,000; a
    /// second copy of the same house just raises the count.
    /// </summary>
    public void AddKnapsack_Payment_DwellingHouseMsg(Payment_DwellingHouse_Data house, long cost)
    {//背包初始化添加住宅购买物
        IKnapsack_Payment temp = new IKnapsack_Payment(house.ID, house.name, cost, house.reputarion, house.health, house.money, 0.5f, house.childRollProperty, house.dateSucceeRate);
        if (dic_DwellingHouse.ContainsKey(house.ID))
        {//该购买住宅被购买超过一次
            dic_DwellingHouse[house.ID].Add(temp);
        }
        else
        {//购买住宅类型新增
            List<IKnapsack_Payment> listT = new List<IKnapsack_Payment>();
            listT.Add(temp);
            dic_DwellingHouse.Add(house.ID, listT);
            if (temp.defaultCost >= 3000000)//百万以上记录
            {
                string record = string.Format(LanguageController.GetText("tx_code_BuyHouseRecord"), GameDataController.year, temp.name);
                // The whole formatted text is compared, so a record already in the player's list
                // is not added twice.
                if (listRecordTemp.Contains(record))
                {
                    return;
                }
                m_Player.addPlayerRecord(record);
            }
        }
    }
    /// <summary>
    /// Same flow as the house method, with a car list-price threshold of 490,000.
    /// </summary>
    public void AddKnapsack_Payment_CarMsg(Payment_Car_Data car, long cost)
    {//背包初始化添加购买车
        IKnapsack_Payment temp = new IKnapsack_Payment(car.ID, car.name, cost, car.reputarion, car.health, car.money, 0.5f, car.childRollProperty, car.dateSucceeRate);
        if (dic_Car.ContainsKey(car.ID))
        {//该汽车被购买超过一次
            dic_Car[car.ID].Add(temp);
        }
        else
        {//购买新类型
            List<IKnapsack_Payment> listT = new List<IKnapsack_Payment>();
            listT.Add(temp);
            dic_Car.Add(car.ID, listT);
            if (temp.defaultCost >= 490000)//49万以上记录
            {
                string record = string.Format(LanguageController.GetText("tx_code_BuyCarRecord"), GameDataController.year, temp.name);
                if (listRecordTemp.Contains(record))
                {
                    return;
                }
                m_Player.addPlayerRecord(record);
            }
        }
    }
    public void AddKnapsack_Payment_RecreationMsg(Payment_Recreation_Data recreation)
    {//背包初始化添加娱乐性购买物
    }
    #endregion
    //售卖相关
    public void SetShowSaleMsg(Dictionary<int, List<IKnapsack_Payment>> dic_cur, List<IKnapsack_Payment> curKnapsackItem)
    {
        // Always describes the last entry of the list, which is the one SaleSure removes. The show
        // reference is read from entry 0 because only that entry carries it.
        this.dic_cur = dic_cur;
        this.curKnapsackItem = curKnapsackItem;
        curKnapsackShow = curKnapsackItem[0].ks;
        int index = curKnapsackItem.Count;
        txItenName.text = string.Format(LanguageController.GetText("tx_code_saleItemTip_Kna"), curKnapsackItem[index - 1].name);
        // The offered price is defaultCost × depreciation, rounded by Convert.ToInt64: a 490,000
        // car at 0.5 shows 245,000.
        txItemCost.text = string.Format(LanguageController.GetText("tx_code_saleItem_Kna"), Convert.ToInt64(curKnapsackItem[index - 1].defaultCost * curKnapsackItem[index - 1].depreciation));
        // Each bonus line is added only when its value is positive, so zero values stay hidden.
        if (curKnapsackItem[index - 1].reputation > 0)
        {
            string repByte = string.Format(LanguageController.GetText("tx_code_saleItemRep_Kna"), curKnapsackItem[index - 1].reputation);
            txItemCost.text += repByte;
        }
        if (curKnapsackItem[index - 1].childRollProperty > 0)
        {
            string ByteChildProperty = string.Format(LanguageController.GetText("tx_code_saleItemRep_ChildProperty"), curKnapsackItem[index - 1].childRollProperty);
            txItemCost.text += ByteChildProperty;
        }
        if (curKnapsackItem[index - 1].dateSucceeRate > 0)
        {
            string ByteRodllFereRate = string.Format(LanguageController.GetText("tx_code_saleItemRep_RollFereRate"), curKnapsackItem[index - 1].dateSucceeRate);
            txItemCost.text += ByteRodllFereRate;
        }

        objKnapsackSale.SetActive(true);
    }
    public void SaleSure()
    {//售卖确定
        GameSoundController._instance.PlayAddMoneySound();
        int index = curKnapsackItem.Count;
        // Pays out the same price the dialog showed. It also takes back the entry's reputation and
        // its date-success weight.
        m_Player.money += Convert.ToInt64(curKnapsackItem[index - 1].defaultCost * curKnapsackItem[index - 1].depreciation);
        m_Player.SetYearCount();
        if (curKnapsackItem[index - 1].reputation > 0)
        {
            m_Player.ChangeReputation(-curKnapsackItem[index - 1].reputation);
        }
        if (curKnapsackItem[index - 1].dateSucceeRate > 0)
        {
            m_Player.m_Payment_Recreation_RollFere.ReaddNullFereWeight(Convert.ToSingle(-curKnapsackItem[index - 1].dateSucceeRate));
        }
        //one thing is special: the least one btn
        int ID = curKnapsackItem[0].ID;
        // Entries are removed from the end, so entry 0, which holds the row button and the show
        // reference, survives while copies remain. When the last copy goes, the row is destroyed
        // and the ID leaves the dictionary.
        if (curKnapsackItem.Count == 1)
        {//删除按钮
            Destroy(curKnapsackItem[0].objBtn);
            curKnapsackItem.RemoveAt(index - 1);
            dic_cur.Remove(ID);
        }
        else
        {//物品数量减一
            curKnapsackItem.RemoveAt(index - 1);
        }
        // Runs before the fields are cleared, so the row's count text already reflects the
        // removal; for example, X3 becomes X2.
        curKnapsackShow.SetMsg();
        curKnapsackShow = null;
        dic_cur = null;
        curKnapsackItem = null;
        m_Player.SetYearCount();
        objKnapsackSale.SetActive(false);
    }
    public void SaleCancel()
    {//售卖取消
        dic_cur = null;
        curKnapsackItem = null;
        curKnapsackShow = null;
        objKnapsackSale.SetActive(false);
    }
    //show btn
    public void KnapsackItemHide()
    {
        foreach (GameObject o in listObj)
        {
            if (o != null)
            {
                o.SetActive(false);
            }
        }
    }
    //background
    public Dictionary<int, List<IKnapsack_Payment>> GetKnapsackDictionary(string type)
    {
        // The keys match the names KnapsackShow passes in through kp.ToString(); any other name
        // returns null.
        switch (type)
        {
            case "DwellingHouse":
                return dic_DwellingHouse;
            case "Car":
                return dic_Car;
            default:
                return null;
        }
    }
    /// <summary>
    /// Also puts every listed KnapsackShow back into first-time mode, so its next SetMsg clears the
    /// old rows instead of only updating them.
    /// </summary>
    public void ResetData()
    {//重置结构数据
        dic_DwellingHouse.Clear();
        dic_Car.Clear();
        dic_Recreation.Clear();
        foreach (KnapsackShow ks in listKnapsackShow)
        {
            ks.ResetData();
        }
        objBtnFereName.SetActive(false);
        objFereWords.gameObject.SetActive(false);
        objFereProperty.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows only the first non-null content in listObj and points curBtn at theFirstBtn. This
    /// relies on listObj following the tab button order.
    /// </summary>
    public void KnapsackItemOnlyLeaveFirst()
    {
        bool first = true;
        foreach (GameObject o in listObj)
        {
            if (o != null && first)
            {
                first = false;
                o.SetActive(true);
                curBtn = theFirstBtn;
            }
            else if (o != null)
            {
                o.SetActive(false);
            }
        }
        btnUIController.LeaveTheFirst();
    }

    public void SetPlayer(Player p)
    {
        m_Player = p;
        listRecordTemp = m_Player.GetPlayerRecord();
    }
    /// <summary>
    /// 获取背包中所有的东西的价值
    /// </summary>
    /// <returns></returns>
    public long GetKnapsackValues()
    {
        // Adds up the purchase price of every car and house copy. This is not the sale price,
        // which comes from defaultCost and depreciation.
        long total_value = 0;
        //车的价值
        foreach (KeyValuePair<int, List<IKnapsack_Payment>> keyvalue in dic_Car)
        {
            foreach (IKnapsack_Payment tmp in keyvalue.Value)
            {
                total_value += tmp.cost;
            }
        }
        //住宅
        foreach (KeyValuePair<int, List<IKnapsack_Payment>> keyvalue in dic_DwellingHouse)
        {
            foreach (IKnapsack_Payment tmp in keyvalue.Value)
            {
                total_value += tmp.cost;
            }
        }
        return total_value;
    }
    /// <summary>
    /// 获取背包中所有东西,为孩子投骰子增加的属性
    /// </summary>
    /// <returns></returns>
    public int GetKnapsackChildRollProperty()
    {
        // Counts every copy, so two copies of the same house add their bonus twice.
        int total = 0;
        //车的
        foreach (KeyValuePair<int, List<IKnapsack_Payment>> keyvalue in dic_Car)
        {
            foreach (IKnapsack_Payment tmp in keyvalue.Value)
            {
                total += tmp.childRollProperty;
            }
        }
        //住宅
        foreach (KeyValuePair<int, List<IKnapsack_Payment>> keyvalue in dic_DwellingHouse)
        {
            foreach (IKnapsack_Payment tmp in keyvalue.Value)
            {
                total += tmp.childRollProperty;
            }
        }
        return total;
    }
    /// <summary>
    /// 获取房子价值
    /// </summary>
    /// <returns></returns>
    public long GetHouseValue()
    {
        long total_value = 0;
        //住宅
        foreach (KeyValuePair<int, List<IKnapsack_Payment>> keyvalue in dic_DwellingHouse)
        {
            foreach (IKnapsack_Payment tmp in keyvalue.Value)
            {
                total_value += tmp.cost;
            }
        }
        return total_value;
    }
    /// <summary>
    /// 设置当前的Tab页,用于Buff后隐藏红点的情况
    /// </summary>
    /// <param name="btn"></param>
    public void SetCurTab(KnapsackItemBtn btn)
    {
        curBtn = btn;
    }
    /// <summary>
    /// 隐藏当前Tab页的红点
    /// </summary>
    public void HideCurTabRedPoint()
    {
        // Needs curBtn to be set already, either by SetCurTab or by KnapsackItemOnlyLeaveFirst.
        curBtn.HideRedPoint();
    }
}
