/*
 * Holds the game's data tables in static collections that any script can read, plus a scene
 * singleton (_instance, set in Awake) with per-run settings and references to system controllers.
 * Tables such as itemDatas and Base_Datas must be filled before the methods that read them run.
 * UpdateItemMidDatas filters itemDatas into itemMidDatas, and GetCurrentItems then draws at most
 * five items from that filtered table, so the filter must run first. InitBaseData copies numeric
 * constants out of Base_Datas into instance fields. init resets per-run state, and GetGuestId
 * creates and stores a persistent guest id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class GameDataController : MonoBehaviour
{
    #region "=== 各种数据表 ==="
    /// <summary>
    /// Full item table. itemMidDatas is keyed by item ID and holds only the items that
    /// UpdateItemMidDatas found both sellable and unlocked; GetCurrentItems reads from it, never
    /// from this list.
    /// </summary>
    public static List<ItemData> itemDatas = new List<ItemData>();
    public static Dictionary<int, ItemData> itemMidDatas = new Dictionary<int, ItemData>();
    public static Dictionary<int, ItemData> itemSelectDatas = new Dictionary<int, ItemData>();

    /// <summary>
    /// init calls Init on every entry here, so whatever per-run state an industry holds is reset at
    /// the start of each run.
    /// </summary>
    public static List<IndustryData> IndustryDatas = new List<IndustryData>();  //所有的产业

    public static List<Payment_Recreation_Data> Payment_Recreation_Datas = new List<Payment_Recreation_Data>(); //商店娱乐数据表
    public static List<Payment_Car_Data> Payment_Car_Datas = new List<Payment_Car_Data>();  //商店车表
    public static List<Payment_DwellingHouse_Data> Payment_DwellingHouse_Datas = new List<Payment_DwellingHouse_Data>();
    public static List<Payment_Donation_Data> Payment_Donation_Datas = new List<Payment_Donation_Data>();

    public static List<Research_Data> ResearchData_List = new List<Research_Data>();

    public static Dictionary<int, Appointment_Person> Appointment_Persons_Datas = new Dictionary<int, Appointment_Person>();
    public static List<Appointment_Person> Appointment_RollPersons_Datas = new List<Appointment_Person>();      //roll 人
    public static List<Appointment_Person> Appointment_FactRollPersons_Datas = new List<Appointment_Person>(); //roll 人  事实

    public static List<Appointment_Person> Appointment_FamilyInfluencePersons_Datas = new List<Appointment_Person>();      //家族影响力 人

    public static Dictionary<int, Achievement_Item> Achievement_Item_Datas = new Dictionary<int, Achievement_Item>();
    public static Dictionary<int, Achievement_Item> Achievement_Item_Td_Datas = new Dictionary<int, Achievement_Item>();     //key 奖杯id  value 达成条件

    public static List<InHospitalRate> InHospitalRate_Datas = new List<InHospitalRate>();                                       //住院概率

    public static List<TriggerReputationEventRate> ReputationEvent_TriggerRate_Datas = new List<TriggerReputationEventRate>();  //声望事件触发概率
    public static List<ReputationEvent> ReputationEvent_Datas = new List<ReputationEvent>();                                    //声望事件数据

    public static List<ChallengeItem> Challenge_Item_Datas = new List<ChallengeItem>();                                         //挑战项目数据

    /// <summary>
    /// Values are stored as object and converted in InitBaseData with System.Convert, so an entry
    /// may be any type Convert accepts for the target field; keys 1001 to 1032 are read there.
    /// </summary>
    public static Dictionary<int, object> Base_Datas = new Dictionary<int, object>();                                           //其余数值
    public static List<long> Remark_TotalMoney_Datas = new List<long>();
    public static List<int> Remark_Health_Datas = new List<int>();
    public static List<int> Remark_Reputation_Datas = new List<int>();
    public static Dictionary<string, string> Remark_Content_Datas = new Dictionary<string, string>();                           //随便写写

    public static List<DailyEvent_TriggerRate> DailyEvent_Reputation_TriggerRate_Datas = new List<DailyEvent_TriggerRate>();    //日常声望事件触发率
    public static List<DailyEvent_Item> DailyEvent_Reputation_Content_Datas = new List<DailyEvent_Item>();                      //日常声望事件

    public static List<ScienceTreeSonData> ScienceTree_Datas = new List<ScienceTreeSonData>();                 //科技树
    public static List<ScienceTreeSonData> ScienceTree_DeleteLeaves_Datas = new List<ScienceTreeSonData>();    //科技树的叶子
    public static List<FamilyInfluenceItem> FamilyInfluence_DeleteLeaves_Datas = new List<FamilyInfluenceItem>();    //家族影响力的叶子
    public static List<ScienceTreePoint> ScienceTree_Point_Datas = new List<ScienceTreePoint>();               //科技树 节点坐标

    public static List<ClassmatesReunionTypeData> ClassmatesReunion_TypeRate_Data = new List<ClassmatesReunionTypeData>();   //赞助支出涉及的物品 种类 概率

    public static Dictionary<int, string> ClassmatesReunion_Car_Datas = new Dictionary<int, string>();              //涉及的车
    public static Dictionary<int, List<int>> ClassmatesReunion_CarRanking_Datas = new Dictionary<int, List<int>>(); //车 对应的 名次
    public static Dictionary<int, string> ClassmatesReunion_DwellingHouse_Datas = new Dictionary<int, string>();    //涉及的房
    public static Dictionary<int, List<int>> ClassmatesReunion_HouseRanking_Datas = new Dictionary<int, List<int>>();//房 对应的 名次

    public static List<string> SensitiveWords_Data = new List<string>();                                            //敏感词

    public static List<FamilyInfluenceItem> FamilyInfluenceItem_Data = new List<FamilyInfluenceItem>();             //家族主线

    public static Dictionary<int, CharacterData> Character_Datas = new Dictionary<int, CharacterData>();            //性格

    public static List<string> SchoolPlaceName_Data = new List<string>();                                           //教育地点

    public static List<string> KindergartenName_Data = new List<string>();                                          //幼儿园名字
    public static List<string> PrimarySchoolName_Data = new List<string>();                                         //小学名字
    public static List<string> JuniorSchoolName_Data = new List<string>();                                          //初中名字
    public static List<string> HighSchoolName_Data = new List<string>();                                            //高中名字

    public static List<string> CompanyPlaceName_Data = new List<string>();                                          //公司的地点                       
    public static List<string> CompanyMidName_Data = new List<string>();                                            //公司名字中段
    public static List<CompanyNameData> CompanyIndustryName_Data = new List<CompanyNameData>();                     //公司名字后段       
    public static List<string> CompanySortName_Data = new List<string>();                                           //公司名字股份部分

    public static List<SchoolData> DomesticUniversity_Data = new List<SchoolData>();                                //国内大学数据
    public static List<SchoolData> ForeignUniversity_Data = new List<SchoolData>();                                 //国外大学数据

    public static List<GrowUpData> GrowUp_Data = new List<GrowUpData>();                                            //成长数据

    public static List<JobData> Job_Data = new List<JobData>();                                                     //工作数据

    /// <summary>
    /// A single shared object, not a list, so every reader sees the same instance and any changes
    /// made to it.
    /// </summary>
    public static JobChoose workAndCompanyChoose = new JobChoose();                                                 //工作与公司选择事件数据

    public static List<string> ChildName_Data = new List<string>();                                                 //孩子姓名

    /// <summary>
    /// Keyed by the CompanyState enum, so there is at most one CompanyStateData per state.
    /// </summary>
    public static Dictionary<CompanyState, CompanyStateData> CompanyState_Data = new Dictionary<CompanyState, CompanyStateData>();  //公司模块数据

    public static List<StoreGoodsDiamondData> StoreGoodsDiamond_Data = new List<StoreGoodsDiamondData>();       //商店里的钻石商品数据
    public static List<StoreGoodsTalentData> StoreGoodsTalent_Data = new List<StoreGoodsTalentData>();          //商店里的天赋商品数据

    public static List<BallTeamData> Ball_Team_Data = new List<BallTeamData>();         //球队表
    /// <summary>
    /// Single shared configuration object; all readers see the same instance.
    /// </summary>
    public static BallTeamConfigData m_BallTeamConfigData = new BallTeamConfigData();   //球队配置表

    public static List<CoalMineData> m_CoalMineData_list = new List<CoalMineData>();               //煤矿数据
    public static List<CoalMine_Event> m_CoalMine_Event_list = new List<CoalMine_Event>();         //煤矿事件
    /// <summary>
    /// Single shared configuration object, read the same way as the ball-team configuration above.
    /// </summary>
    public static CoalMineConfigData m_CoalMineConfigData = new CoalMineConfigData();              //煤矿配置表

    #region "拍电影相关数据"
    /// <summary>
    /// Static like the tables above, so this configuration outlives any one GameDataController
    /// object.
    /// </summary>
    public static FilmingConfigData m_filmingConfigData = new FilmingConfigData();   //配置表
    public static Dictionary<int, ActorData> m_actorsData = new Dictionary<int, ActorData>(); //演员数据
    public static Dictionary<int, DirectorData> m_directorsData = new Dictionary<int, DirectorData>();  //导演数据
    public static Dictionary<FilmingType, List<string>> m_FilmTypeToName = new Dictionary<FilmingType, List<string>>();  //电影类型转换成类型列表

    #endregion
    //投资相关
    public static Dictionary<int, InvestData> m_InvestDataDic = new Dictionary<int, InvestData>();  //投资数据
    public static Dictionary<int, LuckNumData> m_LuckyNumDataDic = new Dictionary<int, LuckNumData>(); //幸运数据
    public static Dictionary<float, float> m_FilmRatingDic = new Dictionary<float, float>();

    public static Dictionary<int, HeirloomTreasureData> m_HeirloomTreasureData = new Dictionary<int, HeirloomTreasureData>();    //祖传见证物
    public static List<HeirloomTreasureData> m_curHeirloomTreasureData = new List<HeirloomTreasureData>();  //当前祖传见证物
    public static List<HeirloomStrengthenCostData> m_HeirloomStrengthenCostData = new List<HeirloomStrengthenCostData>();  //祖传见证物加强表
    public static List<HeirloomPropertyData> m_HeirloomPropertyData = new List<HeirloomPropertyData>();    //祖传见证物品质表
    /// <summary>
    /// Keyed by the property type enum, so each HeirloomPropertyType maps to exactly one string.
    /// </summary>
    public static Dictionary<HeirloomPropertyType, string> dicHeirloomPropertyPrefixAndsuffix = new Dictionary<HeirloomPropertyType, string>();  //祖传见证物品质的前后缀

    //国战相关
    public static List<string> QualifyingProvinceName_Data = new List<string>();    //国战名字
    public static List<string> QualifyingPersonFirstName_Data = new List<string>();    //国战名字
    public static List<string> QualifyingPersonLastName_Data = new List<string>();    //国战名字
    public static List<QualifyingSmallLevel> listSmallLevel = new List<QualifyingSmallLevel>();
    public static Dictionary<int, QualifyingSmallLevel> dicSmallLevel = new Dictionary<int, QualifyingSmallLevel>();
    public static Dictionary<Qualifying_BigLevel, QualifyingBigLevel> dicQualifyingBigLevel = new Dictionary<Qualifying_BigLevel, QualifyingBigLevel>();
    public static Dictionary<int, QualifyingRankingData> dicQualifyingRankingData = new Dictionary<int, QualifyingRankingData>();    //国战 排名称号
    public static Dictionary<int, QualifyingRivalIncomeRate> dicQualifyingRivalIncomeRateData = new Dictionary<int, QualifyingRivalIncomeRate>();    //国战 资产比重
    public static Dictionary<int, QualifyingRivalCharacter> dicRivalCharacter = new Dictionary<int, QualifyingRivalCharacter>();    //国战 对手性格

    //百货大楼
    public static Dictionary<AreaType, BBC_FTradeAreaData> BBC_FTradeAreaData_data = new Dictionary<AreaType, BBC_FTradeAreaData>();    //百货大楼 数据
    public static List<BBC_FTradeAssetStreamData> BBC_FTradeAssetStreamData_data = new List<BBC_FTradeAssetStreamData>(); //市值流走数据
    public static List<BBC_FTradeMarketShareChangeRemark> BBC_FTradeRemarkData_data = new List<BBC_FTradeMarketShareChangeRemark>(); //市值流走提示数据

    /// <summary>
    /// A serialized instance field, unlike the static tables, so a value set in the Inspector on
    /// the scene object replaces this initializer.
    /// </summary>
    [Header("对手增加额外莽撞值的临界值")]
    public long AddExRushValueStandard=100000000;	//对手增加额外莽撞值的临界值
    #endregion

    /// <summary>
    /// init puts this back to 20 at the start of each run.
    /// </summary>
    public static int year = 20;                         //游戏年数20
    /// <summary>
    /// Cleared by both init and GameOver; nothing in this class sets it to true.
    /// </summary>
    public static bool isGameStart = false;              //游戏开始了么？
    public static bool isill = false;                    //你病了么？
    public static bool ifNeedShowAD = false;             //弹窗需要显示广告吗？
    public static bool tag_MenuTopLoadFinished = false;  //菜单顶层是否加载完成
    public static bool tag_MenuFormerTopLoadFinished = false;  //菜单原始顶层是否加载完成
    public static bool tag_GameTopLoadFinished = false;  //游戏顶层是否加载完成
    public static bool tag_shared = false;               //是否分享过
    public static bool tag_LocalSelfDataInit = false;    //本地自定义数据是否加载完成
    public static int movieTime = 10;

    /// <summary>
    /// These fields are hidden in the Inspector but stay public, so other scripts read and write
    /// them through _instance.
    /// </summary>
    [HideInInspector] public bool tag_delayRetired;      //是否延迟退休
    [HideInInspector] public bool tag_movieAD;           //观看看广告奖礼金 
    [HideInInspector] public bool tag_ScienceTreeAD;     //开启成就系统 观看视频
    [HideInInspector] public bool tag_DoubelSciencePointAD;  //成就系统获取成就点 双倍
    [HideInInspector] public bool tag_DoubelSciencePointAD_Qualifying;  //国战系统获取成就点 双倍
    [HideInInspector] public bool tag_StartGameAD;       //开始游戏的广告 需要观看广告
    [HideInInspector] public bool tag_OutHospitalAD;     //出院时观看广告
    [HideInInspector] public float nullFereOriginalWeight;   //空闲时间原始权重
    [HideInInspector] public float nullFereWeight;           //空闲时间权重

    [HideInInspector] public int goodsCount;              //游戏物品的总数
    /// <summary>
    /// The fields from gamblingN through FTradeCompetitionCoefficient are filled by InitBaseData,
    /// in declaration order, from Base_Datas keys 1001 to 1032; goodsCount above is not part of
    /// that range.
    /// </summary>
    [HideInInspector] public long gamblingN;            //搏一搏次数
    [HideInInspector] public float gamblingP;           //搏一搏的概率
    [HideInInspector] public float gamblingRate;        //搏一搏的随机值倍率（默认1.5）
    [HideInInspector] public double gamblingWinP;
    [HideInInspector] public long appointN;            //约会次数
    [HideInInspector] public float appointP;           //人脉为时的概率
    [HideInInspector] public long rewardForWatchMovie;  //看电影奖励(year)
    [HideInInspector] public int sealShopItemAddReputation;  //小卖部内产业买卖 增加声望数值
    [HideInInspector] public int hasIndustryAddReputation;  //拥有产业增加声望数值
    [HideInInspector] public long scienceTreeReputation;  //观看视频增加科技树声望数值
    [HideInInspector] public int classmatesReunionReward;  //赞助获取科技树声望数值
    [HideInInspector] public float classmatesParamForTotalMoney_A;
    [HideInInspector] public float classmatesParamForTotalMoney_B;
    [HideInInspector] public float classmatesParamForTotalMoney_C;
    [HideInInspector] public float classmatesParamForTotalMoney_D;
    [HideInInspector] public float classmatesParamForTotalMoney_E;
    [HideInInspector] public float classmatesParamForReputation_A;
    [HideInInspector] public float classmatesParamForReputation_B;
    [HideInInspector] public float classmatesParamForReputation_C;
    [HideInInspector] public float classmatesParamForReputation_D;
    [HideInInspector] public float classmatesParamForReputation_E;
    [HideInInspector] public float classmatesParamForHealth_A;
    [HideInInspector] public float classmatesParamForHealth_B;
    [HideInInspector] public float classmatesParamForHealth_C;
    [HideInInspector] public float classmatesParamForHealth_D;
    [HideInInspector] public float classmatesParamForHealth_E;
    [HideInInspector] public int heirloom_rollCopper;    //roll祖传见证物 铜卡
    [HideInInspector] public int heirloom_rollSilver;   //roll祖传见证物 银卡
    [HideInInspector] public int heirloom_rollGold;   //roll祖传见证物 金卡
    [HideInInspector] public float heirloom_treasureTimeRate;   //祖传见证物的宝石满级概率（每年）
    [HideInInspector] public float heirloom_goodLuckResurgence;   //幸运满级时 复活
    [HideInInspector] public long FTradeCompetitionCoefficient;  //百货大楼 竞争系数
    /// <summary>
    /// init resets this to 0; GetCurrentItems increments it only on the IsFirst_Record == 0 path.
    /// </summary>
    [HideInInspector] public int yearNum;  //第几年

    /// <summary>
    /// Rebuilt from scratch on each GetCurrentItems call and holds at most five entries afterward.
    /// </summary>
    public List<ItemData> currentItems = new List<ItemData>();  //当前物品列表

    /// <summary>
    /// The None initializer is replaced with Android as soon as Awake runs.
    /// </summary>
    public static PlatForm platform = PlatForm.None;            //现有平台
    public static string scienceTreeVersion = "V2.3.0";       //科技树版本号
    public static bool allowGoodsSealByHalfPrice = false; //允许商品（种植、饲养、小卖部）半价出售
    [HideInInspector] public int allowCreateCompanyCount = 1;            //allowCreateCompanyCount 允许开公司的数量，文字版：1，像素版：2
    public static int familyLevel = 0; //家族等级

    [HideInInspector] public int allowCreateBallTeamCount = 1;            //allowCreateBallTeamCount 允许创建的球队数量，文字版：1，像素版：2

    [HideInInspector] public bool tag_sellNotChooseGoods = true;            //右上角出售 允许添加非勾选的东西
    public bool tag_TestIOS;

    #region "各个系统的控制器或公用脚本"

    [Header("各个系统的控制器或公用脚本")]
    public Player m_Player;
    public ScienceTreeController m_ScienceTreeController;
    public HeirloomCtrl m_HeirloomCtrl;
    public UIController m_UIController;
    public AppointmentController m_AppointmentController;
    public GameStrartController m_GameStrartController;
    public StoreCtrl m_StoreCtrl;
    public Pay m_Pay;
    public IconGatherController m_IconGatherController;
    public MainHintController m_MainHintController;
    public QualifyingController m_QualifyingController;
    public GameOverUIController m_GameOverUIController;
    public BBC_FTradeController m_BBC_FTradeController;

    #endregion

    /// <summary>
    /// Singleton reference assigned in Awake. It is null until then, and if several objects carry
    /// this component, the one whose Awake ran last wins.
    /// </summary>
    public static GameDataController _instance;


    // Use this for initialization
    void Awake()
    {
        _instance = this;

        // Set on every Awake regardless of the field's initial value.
        platform = PlatForm.Android;
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
        }
    }


    /// <summary>
    /// Resets only the year, the run counter, the game and illness flags, the ad flag and each
    /// industry; the tables and the other tag_ fields keep their values.
    /// </summary>
    public void init()
    {
        year = 20;
        yearNum = 0;
        isGameStart = false;
        ifNeedShowAD = false;
        isill = false;

        for (int i = 0; i < GameDataController.IndustryDatas.Count; i++)
        {
            GameDataController.IndustryDatas[i].Init();
        }
    }

    //获取当前物品列表
    public void GetCurrentItems()
    {
        // Cleared first so repeated calls do not pile up items from earlier years.
        currentItems.Clear();

        // PlayerPrefs returns the default 0 when the key has never been written, so a fresh
        // install takes the first branch.
        int IsFirst_Game = PlayerPrefs.GetInt("IsFirst_Record", 0);

        if (IsFirst_Game == 0)
        {
            // In the first year only item 1002 is offered; the indexer throws KeyNotFoundException
            // if 1002 is not both sellable and unlocked.
            if (yearNum == 0)
            {
                currentItems.Add(GameDataController.itemMidDatas[1002]);
            }
            else
            {
                // Item 1002 goes in at index 0 before the loop, and the loop skips both 1001 and
                // 1002, so 1002 appears once and 1001 never appears on this path.
                currentItems.Add(GameDataController.itemMidDatas[1002]);

                foreach (KeyValuePair<int, ItemData> value in GameDataController.itemMidDatas)
                {
                    if (value.Key != 1002 && value.Key != 1001)
                    {
                        currentItems.Add(value.Value);
                    }
                }

                // The integer Random.Range excludes its upper bound, so Range(1, Count) picks from
                // 1 to Count-1 and index 0 (item 1002) always survives. With 8 items, three random
                // removals bring the list down to 5.
                while (this.currentItems.Count > 5)
                {
                    //随机移除一个
                    int removeNumber = UnityEngine.Random.Range(1, currentItems.Count);
                    currentItems.RemoveAt(removeNumber);
                }
            }

            // Counts years only on this path, which turns the next call from the one-item
            // first-year case into the full draw.
            yearNum++;
        }
        else
        {
            // Once IsFirst_Record is nonzero, every filtered item is a candidate, including 1001
            // and 1002.
            foreach (var value in GameDataController.itemMidDatas)
            {
                currentItems.Add(value.Value);
            }

            while (this.currentItems.Count > 5)
            {
                //随机移除一个
                int removeNumber = UnityEngine.Random.Range(0, currentItems.Count);
                currentItems.RemoveAt(removeNumber);
            }
        }
    }

    //更新中间表
    public void UpdateItemMidDatas()
    {
        // Cleared before the rebuild, so items that have lost tag_sell or tag_unlock since the
        // last call drop out.
        GameDataController.itemMidDatas.Clear();

        foreach (ItemData value in GameDataController.itemDatas)
        {
            // Both flags must be true. Add throws ArgumentException if itemDatas holds two
            // qualifying entries with the same ID, leaving the table partly rebuilt.
            if (value.tag_sell && value.tag_unlock)
            {
                GameDataController.itemMidDatas.Add(value.ID, value);
            }
        }
    }

    //结束游戏
    public void GameOver()
    {
        // Only clears the flag; the year, the items and the other state stay until init runs.
        isGameStart = false;
    }

    //初始化 基础值
    public void InitBaseData()
    {
        // One try covers every assignment. A missing key or a failed conversion stops at that
        // line, so the fields before it hold their new values and the fields after it keep their
        // old ones.
        try
        {
            // Convert.ToInt64 accepts boxed numbers and numeric strings, returns 0 for a null
            // entry, and throws on a non-numeric string.
            gamblingN = System.Convert.ToInt64(GameDataController.Base_Datas[1001]);
            gamblingP = System.Convert.ToSingle(GameDataController.Base_Datas[1002]) ;
            gamblingRate = System.Convert.ToSingle(GameDataController.Base_Datas[1003]);
            gamblingWinP = System.Convert.ToDouble(GameDataController.Base_Datas[1004]);


            // Keys 1005 and 1006 feed the appointment count and probability fields.
            appointN = System.Convert.ToInt64(GameDataController.Base_Datas[1005]);
            appointP = System.Convert.ToSingle(GameDataController.Base_Datas[1006]) ;

            rewardForWatchMovie = System.Convert.ToInt64(GameDataController.Base_Datas[1007]);
            sealShopItemAddReputation = System.Convert.ToInt32(GameDataController.Base_Datas[1008]);
            hasIndustryAddReputation = System.Convert.ToInt32(GameDataController.Base_Datas[1009]);
            scienceTreeReputation = System.Convert.ToInt64(GameDataController.Base_Datas[1010]);

            // Keys 1012 to 1026 fill fifteen parameters, A to E for each of money, reputation and
            // health, in that order.
            classmatesReunionReward = System.Convert.ToInt32(GameDataController.Base_Datas[1011]);
            classmatesParamForTotalMoney_A = System.Convert.ToSingle(GameDataController.Base_Datas[1012]);
            classmatesParamForTotalMoney_B = System.Convert.ToSingle(GameDataController.Base_Datas[1013]);
            classmatesParamForTotalMoney_C = System.Convert.ToSingle(GameDataController.Base_Datas[1014]);
            classmatesParamForTotalMoney_D = System.Convert.ToSingle(GameDataController.Base_Datas[1015]);
            classmatesParamForTotalMoney_E = System.Convert.ToSingle(GameDataController.Base_Datas[1016]);
            classmatesParamForReputation_A = System.Convert.ToSingle(GameDataController.Base_Datas[1017]);
            classmatesParamForReputation_B = System.Convert.ToSingle(GameDataController.Base_Datas[1018]);
            classmatesParamForReputation_C = System.Convert.ToSingle(GameDataController.Base_Datas[1019]);
            classmatesParamForReputation_D = System.Convert.ToSingle(GameDataController.Base_Datas[1020]);
            classmatesParamForReputation_E = System.Convert.ToSingle(GameDataController.Base_Datas[1021]);
            classmatesParamForHealth_A = System.Convert.ToSingle(GameDataController.Base_Datas[1022]);
            classmatesParamForHealth_B = System.Convert.ToSingle(GameDataController.Base_Datas[1023]);
            classmatesParamForHealth_C = System.Convert.ToSingle(GameDataController.Base_Datas[1024]);
            classmatesParamForHealth_D = System.Convert.ToSingle(GameDataController.Base_Datas[1025]);
            classmatesParamForHealth_E = System.Convert.ToSingle(GameDataController.Base_Datas[1026]);

            // Keys 1027 to 1031 fill the heirloom roll and rate fields; key 1032 fills the store
            // competition coefficient.
            heirloom_rollCopper = System.Convert.ToInt32(GameDataController.Base_Datas[1027]);
            heirloom_rollSilver = System.Convert.ToInt32(GameDataController.Base_Datas[1028]);
            heirloom_rollGold = System.Convert.ToInt32(GameDataController.Base_Datas[1029]);
            heirloom_treasureTimeRate = System.Convert.ToSingle(GameDataController.Base_Datas[1030]);
            heirloom_goodLuckResurgence = System.Convert.ToSingle(GameDataController.Base_Datas[1031]);
            FTradeCompetitionCoefficient = System.Convert.ToInt64(GameDataController.Base_Datas[1032]);

        }
        catch (Exception e )
        {
            // The exception is only logged, not rethrown, so callers cannot tell that some fields
            // were left unset.
            Debug.Log("err:"+e);
        }
    }

    /// <summary>
    /// GetString returns an empty string when "openid" is missing, so the first call creates the id
    /// and later calls return the stored one. The default Guid string is 8-4-4-4-12 hex groups, so
    /// the first 16 characters keep two hyphens, for example "1a2b3c4d-5e6f-7a".
    /// </summary>
    public string GetGuestId()
    {
        if (PlayerPrefs.GetString("openid") == string.Empty)
        {
            PlayerPrefs.SetString("openid", Guid.NewGuid().ToString().Substring(0, 16));
            // Written to disk right away, so the same id comes back even if the app ends before
            // PlayerPrefs would otherwise save.
            PlayerPrefs.Save();
        }

        // Read back from PlayerPrefs, so both the new-id path and the existing-id path return the
        // same stored value.
        return PlayerPrefs.GetString("openid");
    }
}
