/*
 * Holds the player's state for one game: cash, a five-type item pack, owned industries, health and
 * illness, reputation, and a text log of life events. StartInit must run first to find the pack
 * and industry panels, then Init resets every counter, rolls or derives the starting identity and
 * cash, and rebuilds one industry slot per entry in GameDataController.IndustryDatas. During play,
 * buy and sell calls change money together with the pack or industry lists. The yearly hooks
 * (UpdateillTime, UpdateCurrentTotalMoney, RecordByTotalMoney, TriggerReputationEvent) read the
 * combined total from GetTotalMoney. yearCount stores a copy of that total for CheckCheat to
 * compare against later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    // 难度(在出生时有几率会成为的类型)
    public int difficult_P = 5;
    /// <summary>
    /// simple_P and difficult_P above are percent chances on a 0–99 roll at birth. The remaining
    /// share of the roll gives the Normal identity.
    /// </summary>
    public int simple_P = 10;
    /// <summary>
    /// The starting cash paid out by the identity switch in CalculateIndentity: case 0 pays
    /// difficult_Money, case 1 pays normal_Money and case 2 pays simple_Money.
    /// </summary>
    public int difficult_Money = 5000;
    public int normal_Money = 10000;
    public int simple_Money = 100000;
    public Image imgCheat;

    //                            测试必须用false      发布必须是true
    public bool blShow = true;
    /// <summary>
    /// Stores a total-assets figure minus 123. CalculateIndentity and SetYearCount write it, and
    /// CheckCheat adds the 123 back and compares the result with GetTotalMoney.
    /// </summary>
    private long yearCount = 0;
    // 初始
    private long tempMoney = 100000;

    /// <summary>
    /// Identity picked by the random roll. In ranked mode the starting cash comes from the rank
    /// instead, and this field keeps the rolled value.
    /// </summary>
    private Identity m_Identity = Identity.Normal;

    public long money = 5000;
    public int year_Max = 70;
    // 默认的金钱
    private long totalMoneyMax = 0;     // 最大值
    private long shareMoney = 20000; // 每R收获的分成

    // 角色属性
    private int reputation = 0;

    public List<String> listItemName = new List<String>();       // 所有的物品名称

    private long totalIndustryMoney = 0;
    private long totalPackMoney = 0;

    // 游戏结束时候的金额
    [HideInInspector]
    public long gameOverMoney = 0;

    // 相亲对象
    public Appointment_Person fere;
    public int marriredTime = 0;         // 结婚持续时间

    public KnapsackShowFere m_KnapsackShowFere;
    public ChildController m_ChildController;
    public int chileExtraProperty = 0;

    #region 诊所 和 健康状况

    /// <summary>
    /// Kept in 0..100 by ChangeHealth, but UpdateCurrentTotalMoney subtracts from it directly.
    /// Reaching 0 sends the player to hospital in UpdateillTime.
    /// </summary>
    private int health = 100;			// 血量

    /// <summary>
    /// lastTotalMoney is the total from the previous UpdateLastTotalMoney call, and
    /// currentTotalMoney is the newest one. UpdateCurrentTotalMoney divides the second by the first
    /// to detect a big swing.
    /// </summary>
    private long lastTotalMoney = 0;    // 保存最后最近1次钱的总和
    private long currentTotalMoney = 0;    // 保存最后最近1次钱的总和

    public Image imgHealthIcon;
    public Sprite sprHealth_High;
    public Sprite sprHealth_Middle;
    public Sprite sprHealth_Low;

    public GameObject objHealthState;
    public GameObject objIllState;

    /// <summary>
    /// Number of UpdateillTime calls an illness lasts. currentillTime is -1 whenever the player is
    /// not ill.
    /// </summary>
    private int illFreezeTime = 2;
    private int currentillTime = -1;

    /// <summary>
    /// Swing-shock settings: ill_P is the percent chance, ill_decHealth the health lost, ill_Height
    /// and ill_low the total-assets ratios that count as a rise or a fall, and ill_Money the
    /// minimum total at which shocks apply. CalculateIndentity overwrites ill_Money.
    /// </summary>
    public int ill_P = 25;
    public int ill_Money = 500000;
    public int ill_decHealth = 10;
    public float ill_Height = 1.5f;
    public float ill_low = 0.5f;

    #endregion

    #region  物品栏

    public PackControl m_Pack;
    private List<Item_Pack> m_Items = new List<Item_Pack>();  // 物品栏小格子列表
    /// <summary>
    /// Maximum number of distinct item names the pack can hold. A purchase that would add a further
    /// type is refused with -1.
    /// </summary>
    public int packItemType_Conut = 5;                           // 能拥有的类型数

    /// <summary>
    /// Capacity in units summed over all item types. item_CurrentCount tracks the units in use, and
    /// purchases that would go past the capacity return -2.
    /// </summary>
    public long item_MaxCount = 100;                              // 背包 R的上限
    private long item_CurrentCount = 0;                          // 背包 R当前数量

    #endregion

    #region 变为  百万R以后 执行一次的字段

    /// <summary>
    /// One-shot milestone flags. Each lets its log line be written once per game, and Init clears
    /// them all.
    /// </summary>
    private bool isMillionaire;
    private bool isMultimillionaire;
    private bool isBillionaire;
    private bool isTop_1;
    private bool isTop_2;
    private bool isTop_3;

    private bool isCreateCompany;
    private bool isCloseCompany;

    #endregion

    // 记录行为
    private List<string> m_RecordList = new List<string>();

    #region 为相亲准备的数据

    public PaymentController paymentController;
    public KnapsackController knapsackController;
    public BBCController BBC_Controller;

    // 回复次数
    public int reunionGetFirstCount = 0;
    // 赌博的钱
    public long gamblingMoney = 0;

    #endregion

    #region 升级买的东西

    // 是否已经购买了 初始–2万R
    public bool tag_starWithNothing = false;

    //土豪基因（生下孩子时，属性额外+1）exist
    public bool tag_GetChildWhenOld = false;
    //土豪基因（孩子有1亿R）exist
    public bool tag_childOwnHundredMillion = false;
    //早富早享（到达某年的R就多一些）exist
    public bool tag_aheadRich = false;
    //招娣引弟（生下双胞胎的概率提高）
    public bool tag_SonAndDaughter = false;
    //贫贱之家必有忠孝子孙（生下孩子的属性固定，能力很强）
    public bool tag_PoorFamilyBestChild = false;
    //天选之子（游戏结束时50%几率变为富豪，游戏继续）exist
    public bool tag_GodFavoredOne = false;
    //亿万代传重生（生病时，50%几率恢复）exist
    public bool tag_resurgence = false;
    //万事胎通，生儿子2倍
    public bool tag_mustpregnant = false;
    //钜款传承（碎片+10%几率得到1亿R）
    public bool tag_TimesFigures = false;

    #endregion

    // buy样式的滚动界面
    public GameObject buy_UI;
    // 娼妓
    private Appointment_Ps_NurseSister ap_NurseSister;
    private Appointment_Ps_BunnyGirl ap_BunnyGirl;

    private BuyController item_BuyController;

    #region 有关小铃铛相关属性

    private IndustryController m_IndustryController;

    /// <summary>
    /// Percent bonuses. sealItemUpRate is applied only to profitable sales in SealItem, and
    /// reputationTriggerRate is added to the event chance in TriggerReputationEvent.
    /// </summary>
    public double buyItemDiscount = 0;                // 物品买入价格（经过九尾狐提升之后）
    public double sealItemUpRate = 0;                   // 物品卖出价格（经过九尾狐提升之后）
    public double industryRateOfReturn = 0;             // 产业产出提升（经过九尾狐提升之后）
    public double sealIndustryUpRate = 0;               // 产业卖出价格上涨比例（经过九尾狐提升之后）
    public float gamblingRate = 0f;
    public double reputationTriggerRate = 0;            // 名望触发事件几率提升（经过九尾狐提升之后）
    public double discountForAssociate = 0;           // 女友的物品折扣
    public double discountForCar = 0;                 // 名车的物品折扣
    public double discountForHouse = 0;               // 豪宅的物品折扣
    public long eachIncomeMoney = 0;                    // 每年产业总收入
    #endregion

    #region UI

    public Payment_Recreation_RollFere m_Payment_Recreation_RollFere;

    #endregion

    #region 更新Anthology的字段

    /// <summary>
    /// 掷骰娱乐需要移动的格子数
    /// </summary>
    public float increseRollFereRate = 1;
    /// <summary>
    /// 提升科技点比例倍数
    /// </summary>
    public double rateForSciencePoint = 1;

    /// <summary>
    /// 是否显示了物品消息年份
    /// </summary>
    public bool tag_ShowGoodsMsgYear = true;

    #endregion

    #region 初始化

    /// <summary>
    /// Must be called before Init, because Init passes the item list to m_Pack.UpdatePack.
    /// </summary>
    public void StartInit()
    {
        m_Pack = GameObject.FindGameObjectWithTag("pack").GetComponent<PackControl>();
        m_IndustryController = GameObject.FindGameObjectWithTag("IndustryPanel").GetComponent<IndustryController>();
    }

    /// <summary>
    /// 计算身份
    /// </summary>
    private void CalculateIndentity()
    {
        // The static save object is shared, so the first-run flag cleared here is written straight
        // back to PlayerPrefs.
        LocalSelfJsonData data = PlayerPrfsTools.PlayData;

        // ms chooses a case in the cash switch below. It starts at 2 so that a first run, which
        // skips the roll, gets simple_Money.
        int ms = 2;
        m_Identity = Identity.simple;

        // 第一次进来游戏
        if (data.tag_FirstTimeIn)
        {
            // The first launch always starts with the simple identity and a high shock threshold
            // of 1,000,000. Every later launch rolls for an identity and uses 200,000.
            data.tag_FirstTimeIn = false;
            // 保存data后，第一次的身份就无效
            PlayerPrfsTools.Instance.SaveUserData(data);
            ill_Money = 1000000;
        }
        else
        {
            ill_Money = 200000;

            // 开始初始化身份
            int ran = UnityEngine.Random.Range(0, 100);
            // With difficult_P 5 and simple_P 10: a roll of 0–4 gives Difficult and also sets
            // tag_starWithNothing. A roll of 90–99 (at or above 90) gives simple, and 5–89
            // gives Normal.
            if (ran < difficult_P)
            {
                ms = (int)Identity.Difficult;
                m_Identity = Identity.Difficult;
                tag_starWithNothing = true;
            }
            else if (ran >= (100 - simple_P))
            {
                ms = (int)Identity.simple;
                m_Identity = Identity.simple;
            }
            else
            {
                ms = (int)Identity.Normal;
                m_Identity = Identity.Normal;
            }
        }

        // 将角色名字存入
        string strPlayerNameRecord = string.Format(LanguageController.GetText("tx_code_PlayerNameRecord"), data.name);
        this.addPlayerRecord(strPlayerNameRecord);

        string strIdentitRecord = String.Empty;
        // In mode 1 the ranked tier overrides ms. Bronze and silver tiers get the largest cash and
        // the top three tiers get the smallest. m_Identity keeps the rolled value.
        if (GameDataController._instance.m_UIController.mode == 1)
        {
            if (data.m_CurQualifyingMsg.bigLv == Qualifying_BigLevel.Qingtong || data.m_CurQualifyingMsg.bigLv == Qualifying_BigLevel.Baiyin)
            {
                ms = (int)Identity.simple;
            }
            else if (data.m_CurQualifyingMsg.bigLv == Qualifying_BigLevel.Huangjin || data.m_CurQualifyingMsg.bigLv == Qualifying_BigLevel.Bojin)
            {
                ms = (int)Identity.Normal;
            }
            else if (data.m_CurQualifyingMsg.bigLv == Qualifying_BigLevel.Zuanshi || data.m_CurQualifyingMsg.bigLv == Qualifying_BigLevel.Zongshi
                    || data.m_CurQualifyingMsg.bigLv == Qualifying_BigLevel.Wangzhe)
            {
                ms = (int)Identity.Difficult;
            }
        }

        // If ms matches no case, money keeps its previous value and the record line stays empty.
        switch (ms)
        {
            case 0:
                this.money = difficult_Money;
                strIdentitRecord = string.Format(LanguageController.GetText("tx_code_PlayerStartRecord_01"), GameDataController.year, difficult_Money.ToString("N0"));
                break;
            case 1:
                this.money = normal_Money;
                strIdentitRecord = string.Format(LanguageController.GetText("tx_code_PlayerStartRecord_02"), GameDataController.year, normal_Money.ToString("N0"));
                break;
            case 2:
                this.money = simple_Money;
                strIdentitRecord = string.Format(LanguageController.GetText("tx_code_PlayerStartRecord_03"), GameDataController.year, simple_Money.ToString("N0"));
                break;
            default:
                break;
        }
        this.addPlayerRecord(strIdentitRecord);

        // Sets the CheckCheat baseline from the starting cash.
        yearCount = this.money - 123;

        GameHintController._instance.ShowIdentity(ms);
    }

    /// <summary>
    /// Init之后，计算身份高低
    /// </summary>
    public void Init()
    {
        // 血量
        gameOverMoney = 0;
        // Resets the whole game state. CalculateIndentity has to run before totalMoneyMax is
        // copied from money, because it is the step that sets money.
        this.imgHealthIcon.sprite = sprHealth_High;
        this.m_RecordList.Clear();

        // 计算身份高低
        this.CalculateIndentity();
        // 设置 totalMoney最大值
        this.totalMoneyMax = this.money;
        // Clearing these flags lets each wealth and company milestone be logged again in the new
        // game.
        this.isMillionaire = false;
        this.isMultimillionaire = false;
        this.isBillionaire = false;
        this.isTop_1 = false;
        this.isTop_2 = false;
        this.isTop_3 = false;
        this.isCreateCompany = false;
        this.isCloseCompany = false;

        // 游戏总时间
        this.year_Max = 70;
        this.item_MaxCount = 100;
        this.item_CurrentCount = 0;

        // 血量
        this.health = 100;

        this.totalIndustryMoney = 0;
        this.totalPackMoney = 0;

        // 归零
        reunionGetFirstCount = 0;
        gamblingMoney = 0;

        // 娼妓基因
        ap_NurseSister = GameDataController.Appointment_Persons_Datas[(int)Appointment_Ps_ID.nurseSister] as Appointment_Ps_NurseSister;
        ap_BunnyGirl = GameDataController.Appointment_Persons_Datas[(int)Appointment_Ps_ID.bunnyGirl] as Appointment_Ps_BunnyGirl;
        this.ap_BunnyGirl.BunnyGirlBTC_Item.SetData(ItemName.BTC);

        // 购买界面的数据初始化
        this.item_BuyController = this.buy_UI.GetComponent<BuyController>();
        this.ap_BunnyGirl.SeTBuyController(this.item_BuyController);


        // The pack and its UI are emptied together so the display does not show items left over
        // from the last game.
        this.m_Items.Clear();
        this.m_Pack.UpdatePack(this.m_Items);

        // 滚得郎
        this.m_IndustryBuyData.Clear();
        // One IndustryBuyData per entry in IndustryDatas, in the same order, so an industry's
        // typeNo works as a direct index into this list everywhere else.
        for (int i = 0; i < GameDataController.IndustryDatas.Count; i++)
        {
            IndustryBuyData t_DataObject = new IndustryBuyData();
            t_DataObject.m_Data = GameDataController.IndustryDatas[i];
            this.m_IndustryBuyData.Add(t_DataObject);
        }

        knapsackController.SetPlayer(this);

        // 开始初始化角色头像
        this.objIllState.SetActive(false);
        this.objHealthState.SetActive(true);
    }

    #endregion

    #region 操作物品栏

    /// <summary>
    /// 购买物品栏,只能卖高价置顶给大富翁
    /// </summary>
    /// <param name="count"></param>
    public void BuyPackRoom(long count, long perRoomPrice)
    {
        // Capacity grows by count, and the cost is count × perRoomPrice. Money is not checked here
        // and can go negative.
        this.item_MaxCount += count;
        this.money -= perRoomPrice * count;
    }

    /// <summary>
    /// 物品添加到物品栏
    /// </summary>
    /// <param name="t_Item">物品信息</param>
    /// <returns>正数：完成。  负数：未完成</returns>
    public int BuyItemToPack(Item_Pack t_Item)
    {
        int result = 0;
        // The capacity check runs first. With capacity 100 and 95 units held, buying 10 returns -2
        // before the type check is reached.
        if (this.item_MaxCount >= (this.item_CurrentCount + t_Item.count))
        {
            int i = 0;
            for (i = 0; i < this.m_Items.Count; i++)
            {
                if (t_Item.GetData().name == this.m_Items[i].GetData().name)
                {
                    break;
                }
            }

            // i is the index of an existing item with the same name, or m_Items.Count when there
            // is none. With 5 types already held, a new name gives i = 5 and the method returns
            // -1.
            if (i >= this.packItemType_Conut)
            {
                // 背包满了
                return -1;
            }

            // A new name is appended as a new slot. A known name is merged: its count and
            // totalMoney are summed and the per-unit price is recomputed as the running average.
            if ((this.m_Items.Count == 0) || (i >= this.m_Items.Count))
            {
                // 无旧货物
                this.m_Items.Add(t_Item);
            }
            else
            {
                // 有旧货物
                this.m_Items[i].count += t_Item.count;
                this.m_Items[i].totalMoney += t_Item.totalMoney;
                this.m_Items[i].UpdatePerPrice();
            }
            this.item_CurrentCount += t_Item.count;
            // totalMoney is converted to long before it is subtracted from cash.
            this.money -= Convert.ToInt64(t_Item.totalMoney);

            this.m_Pack.UpdatePack(this.m_Items);
            result = 1;

            return result;
        }
        else
        {
            // 不能 ：超过背包容量
            return -2;
        }
    }

    /// <summary>
    /// 物品添加到物品栏（给概要界面使用的）
    /// </summary>
    /// <param name="t_Item">物品信息</param>
    /// <returns>正数：完成。  负数：未完成</returns>
    public int BuyItemToPackForAppointment(Item_Pack t_Item)
    {
        int result = 0;
        // Same placement rules as BuyItemToPack, but no money is taken from the player.
        if (this.item_MaxCount >= (this.item_CurrentCount + t_Item.count))
        {
            int i = 0;
            for (i = 0; i < this.m_Items.Count; i++)
            {
                if (t_Item.GetData().name == this.m_Items[i].GetData().name)
                {
                    break;
                }
            }

            if (i >= this.packItemType_Conut)
            {
                // 背包满了
                return -1;
            }

            if ((this.m_Items.Count == 0) || (i >= this.m_Items.Count))
            {
                // 无旧货物
                this.m_Items.Add(t_Item);
            }
            else
            {
                // 有旧货物
                this.m_Items[i].count += t_Item.count;
                this.m_Items[i].totalMoney += t_Item.totalMoney;
                this.m_Items[i].UpdatePerPrice();
            }
            this.item_CurrentCount += t_Item.count;
            this.m_Pack.UpdatePack(this.m_Items);
            result = 1;

            return result;
        }
        else
        {
            // 不能 ：超过背包容量
            return -2;
        }
    }

    /// <summary>
    /// 卖出物品
    /// </summary>
    /// <param name="itemName">物品名称</param>
    /// <param name="count">数量</param>
    /// <param name="sealPrice">卖出单价</param>
    /// <returns>卖出true，卖出失败false</returns>
    public bool SealItem(string itemName, long count, long sealPrice)
    {
        int t_No = this.GetIndexByName(itemName);

        // 0 存在这个名字
        if (t_No != -1)
        {
            // Positive only when the sell price is above the average buy price. Only then does
            // sealItemUpRate raise the payout.
            long t_UpPriceR = sealPrice - this.m_Items[t_No].GetPerPrice();

            // index >= -1
            // 不存在 小于0， 存在用 数组减去出售量
            // 返回值等于0时 为正确值，
            long t_Count = this.m_Items[t_No].count - count;

            // A partial sale keeps the slot. totalMoney goes down at the average price, so the
            // average stays the same for the units that remain.
            if ((t_Count > 0) && (t_Count <= this.m_Items[t_No].count))
            {
                // 开始计算出售量
                this.m_Items[t_No].count = t_Count;
                this.m_Items[t_No].totalMoney -= count * this.m_Items[t_No].GetPerPrice();
                // 计算 价格，  改变玩家的钱的值
                long totalSealPrice = Convert.ToInt64(count * (sealPrice));
                // Selling 10 at 120 with an average of 100 and sealItemUpRate 20 pays 1200 × 1.2 =
                // 1440. Selling below cost pays exactly 1200.
                if (t_UpPriceR > 0)
                    this.money += Convert.ToInt64(totalSealPrice * ((100 + sealItemUpRate) / 100d));
                else
                    this.money += totalSealPrice;
                // 变动背包容量
                this.item_CurrentCount -= count;

                this.m_Pack.UpdatePack(this.m_Items);
                return true;
            }
            else if (t_Count <= 0)
            {
                // 出售后，体积归零。  没数量了
                count = this.m_Items[t_No].count;
                this.m_Items.RemoveAt(t_No);

                // 开始计算出售量
                // 计算 价格，  改变玩家的钱的值
                long totalSealPrice = Convert.ToInt64(count * (sealPrice));
                // Selling the whole stack or more removes the slot. The payout and the capacity
                // change use the count that the slot held.
                if (t_UpPriceR > 0)
                    this.money += Convert.ToInt64(totalSealPrice * ((100 + sealItemUpRate) / 100d));
                else
                    this.money += totalSealPrice;
                // 变动背包容量
                this.item_CurrentCount -= count;

                this.m_Pack.UpdatePack(this.m_Items);
                return true;
            }
            else if (t_Count > this.m_Items[t_No].count)
            {
                // 拿出的数量大于物品存储量
                return false;
            }
        }

        // 没有目标物品
        return false;
    }

    /// <summary>
    /// Returns the index of the first slot whose item name matches, or -1 if none does.
    /// </summary>
    private int GetIndexByName(string itemName)
    {
        int t_No = -1;
        for (int i = 0; i < this.m_Items.Count; i++)
        {
            if (this.m_Items[i].GetData().name == itemName)
            {
                t_No = i;
                break;
            }
        }
        return t_No;
    }

    /// <summary>
    /// 更新总资产
    /// </summary>
    public void UpdatePackTotalMoney()
    {
        // Values the pack at each item's current market price, not its purchase price. The result
        // is cached for GetPackTotalMoney.
        this.totalPackMoney = 0;
        for (int i = 0; i < this.m_Items.Count; i++)
        {
            this.totalPackMoney += this.m_Items[i].count * this.m_Items[i].GetData().GetCurrentPrice();
        }
    }

    /// <summary>
    /// 获取物品栏的总资产
    /// </summary>
    /// <returns></returns>
    public long GetPackTotalMoney()
    {
        // Returns the value from the last UpdatePackTotalMoney call, so it can be out of date if
        // prices moved since then.
        return this.totalPackMoney;
    }

    #endregion

    #region 操作产业

    /// <summary>
    /// Filled by Init. Every typeNo passed to the methods below must be less than its Count.
    /// </summary>
    private List<IndustryBuyData> m_IndustryBuyData = new List<IndustryBuyData>();

    /// <summary>
    /// 买入产业
    /// </summary>
    /// <param name="typeNo">产业编号</param>
    /// <param name="count">买入数量</param>
    /// <param name="price">单价</param>
	public void BuyIndustry(int typeNo, long count, double price, IndustryState t_State)
    {
        // count × price is truncated to long before it is taken from money. Money is not checked.
        long t_Price = (long)(count * price);
        this.money -= t_Price;
        // 一.判断是否有产业
        //      1.没有。创建新IndustryBuyData类，保存到列表，保存相关数据
        //      2 有。增加数量和金额
        // 有
        this.m_IndustryBuyData[typeNo].RecoedBuyData(count, price);

        // Only the first purchase of an industry resets its freeze timer. Later purchases add to
        // the holding and leave the timer as it is.
        if (t_State == IndustryState.NoHaveThisIndustry)
        {
            // 如果 第一次买产业，则重制 解冻时间
            this.m_IndustryBuyData[typeNo].ResetFreezeTime();
        }
    }

    /// <summary>
    /// 更新每个产业类的信息。（用于产业价格变动）
    /// </summary>
    public void UpdateAllIndustryBuyData()
    {
        for (int i = 0; i < this.m_IndustryBuyData.Count; i++)
        {
            this.m_IndustryBuyData[i].UpdateIndustryData();
        }
    }

    /// <summary>
    /// 更新产业的 收入
    /// </summary>
    public void UpdateAllIndustryIncom()
    {
        // Each industry's income is added to money and shown as its own hint. eachIncomeMoney ends
        // up holding the last positive single income, not a sum.
        long totalIncom = 0;
        for (int i = 0; i < this.m_IndustryBuyData.Count; i++)
        {
            var str = string.Empty;

            // 计算 利润
            totalIncom = this.m_IndustryBuyData[i].CalculateIncome();
            this.money += totalIncom;

            // 有收入
            if (totalIncom > 0)
            {
                eachIncomeMoney = totalIncom;
                var temp = this.m_IndustryBuyData[i].m_Data.name + LanguageController.GetText("tx_code_IndusGetIncome_Tip") + totalIncom.ToString("N0");
                str += temp;
                GameHintController._instance.ShowIndustryIncome(str, true);
            }
        }
    }

    /// <summary>
    /// 施工市场卖出一种产业
    /// </summary>
    /// <param name="typeNo">产业编号</param>
    /// <param name="count">卖出数量</param>
    /// <param name="salePrice">卖出价格</param>
    public bool SaleIndustry(int typeNo, long count, double salePrice)
    {
        // Only the upper bound of typeNo is checked. The sale price is truncated to long before it
        // is credited.
        if (typeNo < this.m_IndustryBuyData.Count)
        {
            long t_SalePrice = (long)(count * salePrice);
            this.money += t_SalePrice;
            this.m_IndustryBuyData[typeNo].SaleIndustry(count);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取 物品栏物品数量
    /// </summary>
    /// <returns></returns>
    public long GetItemCurrentCount()
    {
        return this.item_CurrentCount;
    }

    /// <summary>
    /// These getters index m_IndustryBuyData directly, so t_No must be a valid slot.
    /// </summary>
    public long GetIndustryTotalCountByNo(int t_No)
    {
        return this.m_IndustryBuyData[t_No].total_Count;
    }

    public long GetIndustryTotalMoney(int t_No)
    {
        return this.m_IndustryBuyData[t_No].total_Money;
    }

    /// <summary>
    /// 获取产业出售价格系数
    /// </summary>
    /// <param name="t_No"></param>
    /// <returns></returns>
    public float GetIndustryPerPrice(int t_No)
    {
        return this.m_IndustryBuyData[t_No].perPrice;
    }

    /// <summary>
    /// 检查产业解冻时间
    /// </summary>
    /// <param name="t_No">产业编号</param>
    /// <returns></returns>
    public int GetIndustryCurrentFreezeTime(int t_No)
    {
        return this.m_IndustryBuyData[t_No].currentFreezeTime;
    }

    /// <summary>
    /// 关闭产业
    /// </summary>
    /// <param name="typeNo">产业编号</param>
    /// <returns>返回销售信息</returns>
    public long IndustryClose(int typeNo)
    {
        long t_salePrice = 0;
        // The closing value comes from CloseIndustry and is credited to money. An out-of-range
        // typeNo returns 0 and changes nothing.
        if (typeNo < this.m_IndustryBuyData.Count)
        {
            // 初始化 总价
            t_salePrice = this.m_IndustryBuyData[typeNo].CloseIndustry();
            this.money += t_salePrice;
            return t_salePrice;
        }
        return 0;
    }

    /// <summary>
    /// 更新账面资产
    /// </summary>
    public long GetTotalIndustryMoney()
    {
        // Recomputes the total before returning it, so unlike the pack total this value is never
        // stale.
        this.UpdateTotalIndustryMoney();
        return this.totalIndustryMoney;
    }

    public void UpdateTotalIndustryMoney()
    {
        this.totalIndustryMoney = 0;
        for (int i = 0; i < this.m_IndustryBuyData.Count; i++)
        {
            this.totalIndustryMoney += this.m_IndustryBuyData[i].GetTotalIndustryMoney();
        }
    }

    /// <summary>
    /// 查找是否有这个产业
    /// </summary>
    /// <param name="t_No"></param>
    /// <returns>true:有这个产业；false：没有这个产业</returns>
    public bool ifHasIndustry(int t_No)
    {
        bool flag = false;

        int i = 0;

        // Counts the industries with a nonzero count other than t_No. The method returns true only
        // when that count equals allowCreateCompanyCount exactly.
        for (int k = 0; k < this.m_IndustryBuyData.Count; k++)
        {
            if (this.m_IndustryBuyData[k].total_Count > 0)
            {
                if (t_No != k)
                {
                    i++;
                }
            }
        }

        if (i == GameDataController._instance.allowCreateCompanyCount)
        {
            flag = true;
        }

        return flag;
    }

    public bool ifHasIndustryForAppointment()
    {
        bool result = false;

        // True as soon as any industry has a nonzero count.
        for (int k = 0; k < this.m_IndustryBuyData.Count; k++)
        {
            if (this.m_IndustryBuyData[k].total_Count > 0)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// 随机走 产业波动（只针对有的产业随机波动）
    /// </summary>
    public void RefreshIndustryVix(float priceVix)
    {
        // Because of the break, only the first owned industry in list order gets Refresh_Fvalue.
        for (int i = 0; i < m_IndustryBuyData.Count; i++)
        {
            if (this.m_IndustryBuyData[i].total_Count > 0)
            {
                this.m_IndustryBuyData[i].m_Data.Refresh_Fvalue(priceVix);
                break;
            }
        }
        
    }

    #endregion

    #region 角色属性

    public int GetHealth()
    {
        return this.health;
    }
    public void ChangeHealth(int t_health)
    {
        // Clamps to 0..100. A change of +100 therefore always ends at full health.
        health += t_health;
        if (health > 100)
        {
            health = 100;
        }
        if (health <0)
        {
            health = 0;
        }
    }

    public int GetReputation()
    {
        return this.reputation;
    }
    public void ChangeReputation(int t_reputation)
    {
        // Clamps reputation to -9999..9999.
        this.reputation += t_reputation;
        if (this.reputation > 9999)
        {
            this.reputation = 9999;
        }
        else if (this.reputation < -9999)
        {
            this.reputation = -9999;
        }
    }

    public void ResetReputation()
    {
        this.reputation = 0;
    }

    #endregion

    #region 诊所 和 健康状况

    public void OutHospital()
    {
        // Discharge clears the shared illness flag and stops the icon animation. It restores full
        // health and sets currentillTime to -1, then sends that value to the hint UI.
        GameDataController.isill = false;

        imgHealthIcon.gameObject.GetComponent<Animator>().enabled = false;

        this.imgHealthIcon.sprite = this.sprHealth_High;
        this.health = 100;
        this.objIllState.SetActive(false);
        this.objHealthState.SetActive(true);
        currentillTime = -1;
        GameHintController._instance.ShowIllTimeEvent(this.currentillTime);

        GameHintController._instance.ShowHintText();
    }

    /// <summary>
    /// 更新生病时间
    /// </summary>
    public void UpdateillTime()
    {
        if (GameDataController.isill)
        {
            imgHealthIcon.gameObject.GetComponent<Animator>().enabled = false;

            // Illness counts down once per call. With illFreezeTime 2, the first call after
            // falling ill leaves 1 and the second reaches 0 and restores full health.
            this.currentillTime -= 1;
            if (currentillTime <= 0)
            {
                GameDataController.isill = false;
                this.currentillTime = -1;
                this.imgHealthIcon.sprite = this.sprHealth_High;
                this.health = 100;
                this.objIllState.SetActive(false);
                this.objHealthState.SetActive(true);
            }

            GameHintController._instance.ShowIllTimeEvent(this.currentillTime);
        }
        else
        {
            // Below 50 health the icon's Animator is switched on. It is switched off again on
            // every call while the player is ill.
            if (this.health < 50)
            {
                imgHealthIcon.gameObject.GetComponent<Animator>().enabled = true;
            }

            // 血量判定
            if (health >= 80)
            {
                this.imgHealthIcon.sprite = this.sprHealth_High;
            }
            else if (health >= 40)
            {
                this.imgHealthIcon.sprite = this.sprHealth_Middle;
            }
            else if (health >= 1)
            {
                this.imgHealthIcon.sprite = this.sprHealth_Low;
            }
            else if (health <= 0)
            {
                // At 0 health, the resurgence tag gives a CheckResurgence roll to avoid hospital.
                // Without the tag, or when the roll fails, the player becomes ill for
                // illFreezeTime calls.
                if (tag_resurgence) // 有亿万代传重生
                {
                    if (CheckResurgence())  // 重生成功则开局状态+15HP
                    {
                        var tempStr = string.Format(LanguageController.GetText("tx_code_isIllTip"), illFreezeTime);
                        GameHintController._instance.ShowOtherInformEventHint(tempStr, false, true, false, HintType_Other.Common);
                        GameHintController._instance.ShowOtherInformEventHint("", true, true, false, HintType_Other.TreasureSkill);
                        // A successful resurgence refills health to 100 through the clamp.
                        ChangeHealth(100);
                        UpdateHealthIcon();
                    }
                    else
                    {
                        // Hospital counters, the nurse appearance check and the achievement run
                        // only when the player is not already marked ill. This keeps a repeated
                        // trigger from counting twice.
                        currentillTime = illFreezeTime;
                        if (!GameDataController.isill)
                        {
                            this.objIllState.SetActive(true);
                            this.objHealthState.SetActive(false);
                            GameHintController._instance.ShowIsill(this.currentillTime);

                            GameProcessData.Instance.goToHospitalTimes += 1;
                            this.ap_NurseSister.CheckAppearCondition();
                            AchievementController.Instance.GotoHospital();
                        }
                        GameDataController.isill = true;
                    }
                }
                else
                {
                    currentillTime = illFreezeTime;
                    if (!GameDataController.isill)
                    {
                        this.objIllState.SetActive(true);
                        this.objHealthState.SetActive(false);
                        GameHintController._instance.ShowIsill(this.currentillTime);

                        GameProcessData.Instance.goToHospitalTimes += 1;
                        this.ap_NurseSister.CheckAppearCondition();
                        AchievementController.Instance.GotoHospital();
                    }
                    GameDataController.isill = true;
                }
            }

            // Once ill, the random hospital roll is skipped for this call.
            if (GameDataController.isill)
            { return; }

            JudgeInHospitalByRate();
        }
    }

    public void UpdateHealthIcon()
    {
        // Does nothing while ill, so the ill-state objects are left as they are.
        if (GameDataController.isill) { return; }
        // 血量判定
        if (health >= 80)
        {
            this.imgHealthIcon.sprite = this.sprHealth_High;
        }
        else if (health >= 40)
        {
            this.imgHealthIcon.sprite = this.sprHealth_Middle;
        }
        else if (health >= 1)
        {
            this.imgHealthIcon.sprite = this.sprHealth_Low;
        }
        else if (health <= 0)
        {
            this.objIllState.SetActive(true);
            this.objHealthState.SetActive(false);
        }
    }

    /// <summary>
    /// 有几率进入医院
    /// </summary>
    private void JudgeInHospitalByRate()
    {
        // Walks the table from the last entry down to index 1. The first entry whose hp is at or
        // below current health decides the result.
        for (int i = GameDataController.InHospitalRate_Datas.Count - 1; i > 0; i--)
        {
            if (this.GetHealth() >= GameDataController.InHospitalRate_Datas[i].hp)
            {
                int rn = UnityEngine.Random.Range(0, 100);
                if (rn < GameDataController.InHospitalRate_Datas[i].rate)
                {
                    if (tag_resurgence) // 有亿万代传重生
                    {
                        if (CheckResurgence())  // 重生成功则开局状态+15HP
                        {
                            var tempStr = string.Format(LanguageController.GetText("tx_code_isIllTip"), illFreezeTime);
                            GameHintController._instance.ShowOtherInformEventHint(tempStr, false, true, false, HintType_Other.Common);
                            GameHintController._instance.ShowOtherInformEventHint("", true, true, false, HintType_Other.TreasureSkill);
                            ChangeHealth(100);
                            UpdateHealthIcon();
                        }
                        else
                        {
                            GetIll();
                        }
                    }
                    else
                        GetIll();
                }
                // Returns after the first matching entry whether or not its roll hit, so at most
                // one hospital roll happens per call.
                return;
            }
        }
    }

    /// <summary>
    /// 判断 是否重生
    /// </summary>
    /// <returns>boolean: false:未重生；   true：重生</returns>
    private bool CheckResurgence()
    {
        bool result = false;

        // Uses a float roll in [0,100). A heirloom_goodLuckResurgence of 50 succeeds about half
        // the time.
        float t_rate = UnityEngine.Random.Range(0f, 100f);
        if (t_rate < GameDataController._instance.heirloom_goodLuckResurgence)
        { return true; }

        return result;
    }

    /// <summary>
    /// 生病
    /// </summary>
    private void GetIll()
    {
        // The duration is reset even if the player is already ill, which lengthens the current
        // illness.
        currentillTime = illFreezeTime;
        if (!GameDataController.isill)
        {
            this.imgHealthIcon.gameObject.GetComponent<Animator>().enabled = false;

            this.objIllState.SetActive(true);
            this.objHealthState.SetActive(false);
            GameHintController._instance.ShowIsill(this.currentillTime);

            GameProcessData.Instance.goToHospitalTimes += 1;
            this.ap_NurseSister.CheckAppearCondition();
            AchievementController.Instance.GotoHospital();
        }
        GameDataController.isill = true;
    }

    /// <summary>
    /// 更新 上次UI显示的账面资金
    /// </summary>
    public void UpdateLastTotalMoney()
    {
        // Called to capture the baseline total. UpdateCurrentTotalMoney measures the swing from
        // this value.
        this.lastTotalMoney = this.GetTotalMoney();
    }

    /// <summary>
    /// 当看完这次的界面信息后，需要重制账面资金
    /// </summary>
    public void UpdateCurrentTotalMoney()
    {
        // Shocks apply only when the player is not ill and the total is at least ill_Money.
        this.currentTotalMoney = this.GetTotalMoney();

        if (GameDataController.isill) { return; }

        if (this.currentTotalMoney < this.ill_Money) { return; }

        // A total going from 1,000,000 to 1,600,000 gives 1.6 > ill_Height, which counts as a
        // rise. A last total of 0 gives float infinity, which also counts as a rise.
        float rate = (float)this.currentTotalMoney / (float)this.lastTotalMoney;

        if (rate > ill_Height)
        {
            // 如果涨
            int rn = UnityEngine.Random.Range(0, 100);
            if (rn < this.ill_P)
            {
                // Subtracts directly without ChangeHealth's clamp, so health can drop below 0
                // before UpdateillTime handles it.
                this.health -= this.ill_decHealth;
                // 身体遭到冲击
                GameHintController._instance.ShowHealthEvent(1, health);
            }
        }
        if (rate < ill_low)
        {
            // 如果跌
            int rn = UnityEngine.Random.Range(0, 100);
            if (rn < this.ill_P)
            {
                this.health -= this.ill_decHealth;
                // 身体遭到冲击
                GameHintController._instance.ShowHealthEvent(2, health);
            }
        }
    }

    #endregion

    #region 名望高低决定 初始化概率

    public Identity GetIdentity()
    {
        return this.m_Identity;
    }

    #endregion

    #region  金钱 和 年份

    public void AddMaxYear(int year_count)
    {
        // Lengthens the game. Init resets year_Max to 70.
        this.year_Max += year_count;
    }

    /// <summary>
    /// 急救
    /// </summary>
    public void Hospital(long costMoney)
    {
        // Pays costMoney without checking the balance and restores full health. It does not clear
        // the illness flag; OutHospital does that.
        this.imgHealthIcon.sprite = this.sprHealth_High;
        this.money -= costMoney;
        this.health = 100;
    }

    #endregion

    #region 游戏 记录

    public void addPlayerRecord(string t_Record)
    {
        this.m_RecordList.Add(t_Record);
    }

    public List<string> GetPlayerRecord()
    {
        return this.m_RecordList;
    }


    #endregion

    /// <summary>
    /// 根据总资产写入记录
    /// </summary>
    public void RecordByTotalMoney()
    {
        // 1.保存最大值
        long t_current = this.GetTotalMoney();
        // totalMoneyMax is the peak of the total assets, starting from the starting cash.
        if (t_current > this.totalMoneyMax)
        {
            this.totalMoneyMax = t_current;
        }

        string str = string.Empty;
        // 2.写金额记录
        if ((t_current >= 10000000000) && !isTop_1)
        {
            str = GameDataController.year.ToString() + LanguageController.GetText("tx_code_arriveTop1Record");
            this.addPlayerRecord(str);
            isTop_1 = true;
        }

        if ((t_current >= 5000000000) && !isTop_2)
        {
            str = GameDataController.year.ToString() + LanguageController.GetText("tx_code_arriveTop2Record");
            this.addPlayerRecord(str);
            isTop_2 = true;
        }

        if ((t_current >= 1000000000) && !isTop_3)
        {
            str = GameDataController.year.ToString() + LanguageController.GetText("tx_code_arriveTop3Record");
            this.addPlayerRecord(str);
            isTop_3 = true;
        }

        if ((t_current / 1000000) > 0 && !isMillionaire)
        {
            str = GameDataController.year.ToString() + LanguageController.GetText("tx_code_arriveBRecord");
            this.addPlayerRecord(str);
            isMillionaire = true;
        }

        if ((t_current / 10000000) > 0 && !isMultimillionaire)
        {
            str = GameDataController.year.ToString() + LanguageController.GetText("tx_code_arriveTRecord");
            this.addPlayerRecord(str);
            isMultimillionaire = true;
        }

        if ((t_current / 100000000) > 0 && !isBillionaire)
        {
            str = GameDataController.year.ToString() + LanguageController.GetText("tx_code_arriveERecord");
            this.addPlayerRecord(str);
            isBillionaire = true;
        }
    }

    public void RecordOpenCompany(string companyName)
    {
        // Only the first company opened in a game is logged. RecordCloseCompany likewise logs only
        // the first closure.
        if (!isCreateCompany)
        {
            string str = string.Format(LanguageController.GetText("tx_code_createIndustryRecord"), GameDataController.year, companyName);
            isCreateCompany = true;
            this.addPlayerRecord(str);
        }
    }

    public void RecordCloseCompany(string companyName)
    {
        if (!isCloseCompany)
        {
            string str = string.Format(LanguageController.GetText("tx_code_closeIndustryRecord"), GameDataController.year, companyName);
            isCloseCompany = true;
            this.addPlayerRecord(str);
        }
    }

    public long GetTotalMoneyMax()
    {
        return totalMoneyMax;
    }

    public int GetCurrentillTime()
    {
        return this.currentillTime;
    }

    /// <summary>
    /// 获取总资产
    /// </summary>
    /// <returns></returns>
    public long GetTotalMoney()
    {
        // Sums cash, the freshly recomputed industry value, the cached pack value and the values
        // reported by the knapsack and BBC controllers.
        var total = money + this.GetTotalIndustryMoney() + this.GetPackTotalMoney() + this.knapsackController.GetKnapsackValues() +
            this.BBC_Controller.GetTotalMoney();
        return total;
    }

    /// <summary>
    /// 测试是否有作弊器
    /// </summary>
    public void CheckCheat()
    {
        // The difference between the stored baseline and the current total. Any total change of 10
        // or more between SetYearCount and this call counts.
        var tm = (yearCount + 123) - GetTotalMoney();
        var ym1 = yearCount + 123;
        // In year 20, a baseline above 200,000 clears blShow without marking imgCheat.
        if (GameDataController.year == 20 && ym1 > 200000)
        {
            blShow = false;
            Debug.Log("作弊");
        }
        // Once blShow is false, neither this branch nor the red imgCheat colour fires again.
        if (Mathf.Abs(tm) >= 10 && blShow)
        {
            blShow = false;
            Debug.Log("作弊");
            imgCheat.color = Color.red;
        }
    }

    #region 名望事件

    /// <summary>
    /// 触发名望事件
    /// </summary>
    public void TriggerReputationEvent()
    {
        // Scans every entry from the last down to index 0. The first entry with a reputation at or
        // below the player's sets the chance, and only one roll is made.
        for (int i = GameDataController.ReputationEvent_TriggerRate_Datas.Count - 1; i >= 0; i--)
        {
            if (GetReputation() >= GameDataController.ReputationEvent_TriggerRate_Datas[i].reputation)
            {
                int rn = UnityEngine.Random.Range(0, 100);
                // Convert.ToInt32 rounds half to even: a rate of 20 plus 5.5 becomes 20 + 6 = 26.
                int finalrate = GameDataController.ReputationEvent_TriggerRate_Datas[i].rate + Convert.ToInt32(reputationTriggerRate);

                if (rn < finalrate)
                {
                    ExecuteReputationEvent();
                }
                return;
            }
        }
    }

    /// <summary>
    /// 执行名望事件
    /// </summary>
    private void ExecuteReputationEvent()
    {
        if (GetReputation() > 0)
        {
            // Only positive reputation can pay out. The scan goes from the last entry down to
            // index 1, and the first entry whose reputation is met is used.
            for (int i = GameDataController.ReputationEvent_Datas.Count - 1; i > 0; i--)
            {
                if (GetReputation() >= GameDataController.ReputationEvent_Datas[i].reputation)
                {
                    // 判断的数值
                    if (GameDataController.ReputationEvent_Datas[i].money == 0)
                    { return; }
                    // An entry with money 0 ends the method before anything is paid.
                    this.money += GameDataController.ReputationEvent_Datas[i].money;
                    // Turns literal "\n" sequences in the text into real line breaks and
                    // full-width commas into ASCII commas.
                    GameHintController._instance.ShowReputarionEventHint(GameDataController.ReputationEvent_Datas[i].words.Replace("\\n", "\n").Replace('，',','), true);
                    return;
                }
            }
        }
        else
        {
            if (GetReputation() == 0)
            { return; }
        }
    }

    #endregion

    #region 名望灵活变化相关

    public void ClearListItemName()
    {
        this.listItemName.Clear();
    }

    /// <summary>
    /// 增加所有者名声
    /// </summary>
    public void IncreseReputationForHavingIndustry()
    {
        // Owning any industry adds reputation every call. While the player is not ill it also
        // costs 1 health.
        if (this.ifHasIndustryForAppointment())
        {
            this.ChangeReputation(GameDataController._instance.hasIndustryAddReputation);
            if (!GameDataController.isill)
            {
                this.ChangeHealth(-1);
            }
        }
    }

    public void TestSetReputation()
    {
        this.reputation = 150;
    }

    #endregion

    #region 作弊器相关

    public void SetYearCount()
    {
        // Stores the current total, offset by 123, as the new CheckCheat baseline.
        this.yearCount = this.GetTotalMoney() - 123;
    }

    #endregion
}
