/*
 * Loads the game's configuration tables from CSV files into static collections on
 * GameDataController at startup, then hands control to the loading screen. Start passes the chosen
 * language to the CSV reader and the language package, then runs StartGame, which calls the Load
 * methods in a fixed order with short waits between groups. Every loader calls
 * ReadeData_CSV.LoadFile and then reads that reader's shared m_ArrayData, so each table must be
 * fully read before the next LoadFile replaces it; most loaders skip row 0 as a header. Some
 * loaders merge table rows with saved player state from PlayerPrfsTools (science tree, family
 * influence, goods state, heirloom treasures) and write the merged state back. After the last
 * table, Init starts the qualifying and foreign trade controllers and EnterGame is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene component that drives all data loading; the inspector references below are read during
/// loading, so they must be assigned before Start runs.
/// </summary>
public class FileController:MonoBehaviour {

    /// <summary>
    /// Supplies the sprites and material copied into every science tree item, and receives
    /// ReturnPoint once the saved tree levels are merged.
    /// </summary>
    public ScienceTreeController scienceTreeController;
    /// <summary>
    /// Supplies the default and active background sprites copied into each family influence item,
    /// and receives ReturnPoint after the saved levels are merged.
    /// </summary>
    public FamilyInfluenceController m_FamilyInfluenceController;

    /// <summary>
    /// Chooses the CSV data path and language package in Start; LoadLanguageData and the daily
    /// event result names only have branches for simplified and traditional Chinese.
    /// </summary>
    public LanguageType languageType;
    /// <summary>
    /// Receives EnterGame once every table has been loaded and Init has run.
    /// </summary>
    public GameLoadingController m_GameLoadingController;

    /// <summary>
    /// Static handle shared by callers of GetInstance; Awake sets it.
    /// </summary>
    public static FileController instance;
    /// <summary>
    /// Only the first component to wake is recorded; a later one leaves instance unchanged and is
    /// not removed.
    /// </summary>
    void Awake () {
        if (instance == null)
        {
            instance = this;
        }
    }
    //领域字典
    static Dictionary<string, int> ItemDic;
    //产业字典
    static Dictionary<string, int> IndustryDic;
    //挑战属性字典
    static Dictionary<string, int> sortDic;
    //同学会属性字典
    static Dictionary<string, int> classmatesSortDic;

    //宝物属性字典
    static Dictionary<string, int> heirloomPropertyDic;

    /// <summary>
    /// Returns the instance recorded by Awake, constructing one directly when none has been
    /// recorded yet.
    /// </summary>
    public static FileController GetInstance()
    {
        if (instance == null)
        {
            instance = new FileController();
        }
        return instance;
    }
    /// <summary>
    /// The language must reach the CSV reader before the coroutine starts, because every LoadFile
    /// call made by the loaders comes after this point.
    /// </summary>
    private void Start()
    {
        //配置语言环境
        ReadeData_CSV.GetInstance().SetDataPath(languageType);
        LanguagePackage.InitName(languageType);

        // Loading runs as a coroutine so it can be spread across frames with WaitForSeconds
        // instead of blocking Start.
        StartCoroutine(StartGame());
    }

    /// <summary>
    /// Sequence of all table loads. The waits add up to at least 3.85 seconds: 1 second up front,
    /// 24 waits of 0.1 seconds and 9 of 0.05 seconds. The order carries dependencies: the language
    /// rows are loaded near the start, ahead of loaders such as LoadChallengeData that look up
    /// localized text; LoadItemData must fill itemDatas before its own RefreshGoodsState; and Init
    /// runs only after the qualifying and foreign trade tables are loaded.
    /// </summary>
    IEnumerator StartGame()
    {
        // 单个图片 记录数据
        GameDataController._instance.m_IconGatherController.SetAllDicIcon();
        yield return new WaitForSeconds(1f);

        //字典
        LoadLanguageData();
        // LoadBaseData also calls GameDataController.InitBaseData once the base table is filled.
        LoadBaseData();

        yield return new WaitForSeconds(0.1f);

        // Industries are loaded before items; both are read from tables that keep a show or
        // default flag in column 11 and their ID in column 12.
        LoadIndustryData();
        // Besides reading item_data, this merges saved goods purchase state and writes it back to
        // the player data.
        LoadItemData();


        //Data
        yield return new WaitForSeconds(0.1f);


        // Payment tables (recreation, car, house, donation, research) each clear their list before
        // refilling it.
        LoadPayment_Recreation_Data();
        LoadPayment_Car_Data();

        yield return new WaitForSeconds(0.1f);

        LoadPayment_DwellingHouse_Data();
        LoadPayment_Donation_Data();
        LoadPayment_EasterEgg_Data();
        yield return new WaitForSeconds(0.1f);

        // Appointment persons build subclass instances by ID and fill several roll lists.
        LoadAppointment_Person_Data();

        yield return new WaitForSeconds(0.1f);

        LoadCharacter_Data();

        yield return new WaitForSeconds(0.1f);

        LoadCompanyName_Data();


        yield return new WaitForSeconds(0.1f);

        LoadDomesticUniversity_Data();

        yield return new WaitForSeconds(0.1f);

        LoadForeignUniversity_Data();

        yield return new WaitForSeconds(0.1f);

        // Growth, job and school tables feed the start-of-life selection screens.
        LoadGrowUp_Data();
        LoadJob_Data();
        LoadSchool_Data();

        yield return new WaitForSeconds(0.1f);

        LoadChildName_Data();
        LoadStartBusiness_Data();

        // Achievements are keyed by ID, so a repeated ID in the table throws on Add.
        LoadAchievement_Data();
        yield return new WaitForSeconds(0.1f);

        LoadHealthData();

        // The reputation trigger rate table is loaded just before the reputation event table.
        LoadTriggerReputarionEventRateData();
        LoadReputarionEventData();
        yield return new WaitForSeconds(0.1f);
        LoadRemarkJudgeData();
        yield return new WaitForSeconds(0.1f);
        LoadRemarkContentData();

        LoadDailyEvent_ReputationTriggerRateData();
        LoadDailyEvent_ReputationContentData();
        yield return new WaitForSeconds(0.1f);
        // Point thresholds are read before the tree itself; LoadScienceTree_Data also ends by
        // recomputing familyLevel through SetFamilyLevel.
        LoadScienceTree_Point_Data();
        LoadScienceTree_Data();
        // Reunion type rates, then the ball team, coal mine and film tables follow.
        LoadClassmatesReunion_TypeRate_Data();

        yield return new WaitForSeconds(0.1f);

        LoadBallTeamData();
        LoadBallTeamConfigData();
        LoadCoalMineData();
        yield return new WaitForSeconds(0.1f);
        LoadCoalMineConfigData();
        LoadCoalMineEvent();

        yield return new WaitForSeconds(0.1f);
        //拍电影
        LoadFilmRatingData();
        LoadActorsData();
        LoadDirectorData();
        LoadFilmingConfigData();
        LoadFilmNameData();
        LoadFilmLuckyNumData();
        LoadInvestFilmData();
        yield return new WaitForSeconds(0.1f);

        LoadClassmateReunionCarRankingEvent();
        LoadClassmateReunionHouseRankingEvent();
        // 敏感词检查
        yield return new WaitForSeconds(0.1f);
        // Sensitive words arrive in nine files; the "01" call clears the list and the remaining
        // eight append to it.
        LoadSensitiveWordsEvent("01");
        yield return new WaitForSeconds(0.05f);
        LoadSensitiveWordsEvent("02");
        yield return new WaitForSeconds(0.05f);
        LoadSensitiveWordsEvent("03");
        yield return new WaitForSeconds(0.05f);
        LoadSensitiveWordsEvent("04");
        yield return new WaitForSeconds(0.05f);
        LoadSensitiveWordsEvent("05");
        yield return new WaitForSeconds(0.05f);
        LoadSensitiveWordsEvent("06");
        yield return new WaitForSeconds(0.05f);
        LoadSensitiveWordsEvent("07");
        yield return new WaitForSeconds(0.05f);
        LoadSensitiveWordsEvent("08");
        yield return new WaitForSeconds(0.05f);
        LoadSensitiveWordsEvent("09");

        yield return new WaitForSeconds(0.05f);
        // Reads the saved family influence levels and writes the merged state back to the player
        // data.
        LoadFamilyInfluenceItemData();

        yield return new WaitForSeconds(0.1f);

        // Challenge bounds may contain the localized unit text, which this loader turns into
        // digits before parsing.
        LoadChallengeData();

        yield return new WaitForSeconds(0.1f);
        // Treasures come before properties and strengthening costs; the treasure loader also
        // restores the saved treasure list and the chosen treasure.
        LoadHeirloomTreasureData();
        LoadHeirloomPropertyData();
        LoadHeirloomStrengthenCostData();
        //goodies store
        yield return new WaitForSeconds(0.1f);

        LoadStoreGoodsDiamond_Data();
        LoadStoreGoodsTalent_Data();
        yield return new WaitForSeconds(0.1f);
        //qualifying data start
        LoadQualifyingNameData();
        LoadQualifyingLevelData();
        LoadQualifyingRankingData();
        LoadQualifyingRivalCharacterData();
        LoadQualifyingRivalIncomeRateData();
        //qualifying data finish
        yield return new WaitForSeconds(0.1f);
        //bbc foreign trade
        LoadFTradeAreaData();
        LoadFTradeAssetStreamData();
        LoadFTradeRemarkData();

        // Waits one more frame before starting the systems that depend on the loaded data.
        yield return null;
        // Init runs only after every table is filled, so the controllers it starts see complete
        // data.
        Init();
        // Hands control to the loading screen to enter the game.
        m_GameLoadingController.EnterGame();
    }
    //数据加载完成后初始化各系统
    void Init()
    {
        // Both controllers depend on tables loaded by StartGame, which is why this is called only
        // at its end.
        GameDataController._instance.m_QualifyingController.Init();
        GameDataController._instance.m_BBC_FTradeController.Init();
    }
    /// <summary>
    /// Each region row is keyed by the AreaType derived from its ID; IDs outside 1001 to 1008 map
    /// to None, so a second such row would collide on Dictionary.Add and throw.
    /// </summary>
    private void LoadFTradeAreaData()
    {
        ReadeData_CSV.GetInstance().LoadFile("FTrade_area_data");
        // Row 0 is the header; data starts at row 1 and runs to the last row the reader holds.
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            BBC_FTradeAreaData areaData = new BBC_FTradeAreaData();
            areaData.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            areaData.areaType = GetAreaType(areaData.ID);
            areaData.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            // The default rise rate is read as a float, while its min and max bounds are read as
            // ints.
            areaData.upRate_default = ReadeData_CSV.GetInstance().GetFloat(i, 2);
            areaData.upRate_min = ReadeData_CSV.GetInstance().GetInt(i, 3);
            areaData.upRate_max = ReadeData_CSV.GetInstance().GetInt(i, 4);
            // Market share is stored as a default value and a separate coefficient, both as longs.
            areaData.marketShare_default = ReadeData_CSV.GetInstance().GetLong(i, 5);
            areaData.marketShare_coefficient = ReadeData_CSV.GetInstance().GetLong(i, 6);
            areaData.competition_default = ReadeData_CSV.GetInstance().GetInt(i, 7);
            // Keying by region lets later code look up a region's data by its enum without knowing
            // its row ID.
            GameDataController.BBC_FTradeAreaData_data.Add(areaData.areaType, areaData);
        }
    }
    /// <summary>
    /// Asset stream rows are appended in file order with no key, so the row order of the table is
    /// preserved.
    /// </summary>
    private void LoadFTradeAssetStreamData()
    {
        ReadeData_CSV.GetInstance().LoadFile("FTrade_assetStream_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            BBC_FTradeAssetStreamData assetData = new BBC_FTradeAssetStreamData();
            assetData.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            assetData.upRateDifference = ReadeData_CSV.GetInstance().GetDouble(i, 1);
            assetData.assetOutRate = ReadeData_CSV.GetInstance().GetDouble(i, 2);
            GameDataController.BBC_FTradeAssetStreamData_data.Add(assetData);
        }
    }
    /// <summary>
    /// Each remark row carries a money threshold made from two columns, plus its text.
    /// </summary>
    private void LoadFTradeRemarkData()
    {
        ReadeData_CSV.GetInstance().LoadFile("FTrade_marketShareChangeRemark");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            BBC_FTradeMarketShareChangeRemark remark = new BBC_FTradeMarketShareChangeRemark();
            remark.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            remark.money_default = ReadeData_CSV.GetInstance().GetLong(i, 1);
            remark.money_coefficient = ReadeData_CSV.GetInstance().GetLong(i, 2);
            // The threshold is multiplied once here so later code reads a single value; for
            // example a default of 5 with a coefficient of 10000 gives 50000.
            remark.money = remark.money_default* remark.money_coefficient;
            remark.remark = ReadeData_CSV.GetInstance().GetString(i, 3);
            GameDataController.BBC_FTradeRemarkData_data.Add(remark);
        }
    }
    /// <summary>
    /// Maps the fixed region IDs 1001 to 1008 to AreaType values; any other ID leaves the result at
    /// None.
    /// </summary>
    private AreaType GetAreaType(int ID)
    {
        AreaType areaType = AreaType.None;
        switch (ID)
        {
            case 1001:
                areaType = AreaType.NorthAmerica;
                break;
            case 1002:
                areaType = AreaType.SouthAmerica;
                break;
            case 1003:
                areaType = AreaType.European;
                break;
            case 1004:
                areaType = AreaType.Africa;
                break;
            case 1005:
                areaType = AreaType.MiddleEast;
                break;
            case 1006:
                areaType = AreaType.Asia;
                break;
            case 1007:
                areaType = AreaType.SoutheastAsia;
                break;
            case 1008:
                areaType = AreaType.Australia;
                break;

            default:
                break;
        }
        return areaType;
    }
    //名匠系统 数据-姓名、省份
    private void LoadQualifyingNameData()
    {
        // Name columns are collected into separate lists of different lengths: column 1 only for
        // rows with ID up to 1300, columns 2 and 3 only when non-empty.
        ReadeData_CSV.GetInstance().LoadFile("QualifyingName_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            int ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            string firstName = ReadeData_CSV.GetInstance().GetString(i, 1);
            string lastName = ReadeData_CSV.GetInstance().GetString(i, 2);
            string province = ReadeData_CSV.GetInstance().GetString(i, 3);
            // The value read from column 1 (local firstName) goes into
            // QualifyingPersonLastName_Data, and only for IDs up to 1300.
            if (ID <= 1300)
                GameDataController.QualifyingPersonLastName_Data.Add(firstName);
            // The value read from column 2 (local lastName) goes into
            // QualifyingPersonFirstName_Data; empty cells are skipped, so this list can be shorter
            // than the row count.
            if (lastName != string.Empty)
                GameDataController.QualifyingPersonFirstName_Data.Add(lastName);
            // Provinces are optional per row; only non-empty cells are kept.
            if (province != string.Empty)
                GameDataController.QualifyingProvinceName_Data.Add(province);
        }
    }
    //名匠系统 数据-分段、阶级
    private void LoadQualifyingLevelData()
    {
        // Holds the most recent big level so rows with an empty column 1 attach to it; because it
        // starts null, the first data row must name a big level or the Add on its small level list
        // fails.
        QualifyingBigLevel bigLevel = null;
        ReadeData_CSV.GetInstance().LoadFile("QualifyingGrade_data");
        for(int i = 1;i< (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            string bigLevelName = ReadeData_CSV.GetInstance().GetString(i, 1);
            // A non-empty column 1 starts a new big level; for example rows (name A), (empty),
            // (name B) give A two small levels and B one.
            if (bigLevelName != string.Empty)
            {
                QualifyingBigLevel temp = new QualifyingBigLevel();
                bigLevel = temp;
                bigLevel.Name = bigLevelName;
                // Column 2 is converted through GetBigLevel, so any value outside 1 to 7 gives
                // Qualifying_BigLevel.None.
                bigLevel.bigLevel = GetBigLevel(ReadeData_CSV.GetInstance().GetInt(i, 2));//id
                
                // The big level's lowest point comes from column 6 of the row that opens it, the
                // same column each small level reads as selfLevelPoint, so it equals the first
                // small level's own point.
                bigLevel.lowestPoint = ReadeData_CSV.GetInstance().GetInt(i, 6);

                bigLevel.iconName = ReadeData_CSV.GetInstance().GetString(i, 7);
                bigLevel.msgTitleTableName= ReadeData_CSV.GetInstance().GetString(i, 10);
                bigLevel.bgNameLU = ReadeData_CSV.GetInstance().GetString(i, 11);
                bigLevel.bgNameLD = ReadeData_CSV.GetInstance().GetString(i, 12);
                bigLevel.bgNameRU = ReadeData_CSV.GetInstance().GetString(i, 13);
                bigLevel.bgNameRD = ReadeData_CSV.GetInstance().GetString(i, 14);
            }
            // Every row, including the one that opens a big level, also creates a small level.
            QualifyingSmallLevel smallLevel = new QualifyingSmallLevel();
            smallLevel.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            // Each small level points back to the big level object it belongs to.
            smallLevel.fatherLevel = bigLevel;
            smallLevel.Name = ReadeData_CSV.GetInstance().GetString(i, 3);
            smallLevel.smallLevel = GetSmallLevel(ReadeData_CSV.GetInstance().GetInt(i, 4));
            smallLevel.ProgressPoint = ReadeData_CSV.GetInstance().GetInt(i, 5);
            smallLevel.selfLevelPoint = ReadeData_CSV.GetInstance().GetInt(i, 6);
            smallLevel.iconName = ReadeData_CSV.GetInstance().GetString(i, 8);
            smallLevel.sharePicName= ReadeData_CSV.GetInstance().GetString(i, 9);
            // The big level's list grows as rows are read, so the object already registered in
            // dicQualifyingBigLevel sees every later small level too.
            bigLevel.listSmallLevel.Add(smallLevel);
            
            // Small levels are kept both in file order and by ID; a repeated ID throws on
            // dicSmallLevel.Add.
            GameDataController.listSmallLevel.Add(smallLevel);
            GameDataController.dicSmallLevel.Add(smallLevel.ID, smallLevel);
            // A big level is registered on its first small level and skipped afterwards, so each
            // Qualifying_BigLevel value maps to exactly one object.
            if (!GameDataController.dicQualifyingBigLevel.ContainsKey(bigLevel.bigLevel))
            {
                GameDataController.dicQualifyingBigLevel.Add(bigLevel.bigLevel, bigLevel);
            }

        }
    }
    //名匠系统 数据-排名奖励
    private void LoadQualifyingRankingData()
    {
        // Ranking rows are keyed by rank number in column 1, not by ID, so two rows with the same
        // rank number throw on Add.
        ReadeData_CSV.GetInstance().LoadFile("QualifyingRanking_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            QualifyingRankingData rankData = new QualifyingRankingData();
            rankData.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            rankData.rankNum = ReadeData_CSV.GetInstance().GetInt(i, 1);
            
            rankData.changePoint = ReadeData_CSV.GetInstance().GetInt(i, 2);
            rankData.comment = ReadeData_CSV.GetInstance().GetString(i, 3);
            rankData.word = ReadeData_CSV.GetInstance().GetString(i, 4);
            rankData.talentPointRewardRate = ReadeData_CSV.GetInstance().GetFloat(i, 5);
            rankData.iconName = ReadeData_CSV.GetInstance().GetString(i, 6);
            // Columns 7 and 8 hold the two protect values for the bronze-named and silver-named
            // tiers as the field names give them.
            rankData.qingtongProtect= ReadeData_CSV.GetInstance().GetInt(i, 7);
            rankData.baiyinProtect = ReadeData_CSV.GetInstance().GetInt(i, 8);
            GameDataController.dicQualifyingRankingData.Add(rankData.rankNum, rankData);
        }
    }
    //名匠系统 数据-对手身份
    private void LoadQualifyingRivalCharacterData()
    {
        // Rival identity rows are keyed by ID; big and small levels are converted from columns 2
        // and 3 with the same helpers as the grade table.
        ReadeData_CSV.GetInstance().LoadFile("QualifyingRivalCharacter_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            QualifyingRivalCharacter rival = new QualifyingRivalCharacter();
            rival.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            rival.levelName = ReadeData_CSV.GetInstance().GetString(i, 1);
            rival.bigLv = GetBigLevel( ReadeData_CSV.GetInstance().GetInt(i, 2));
            rival.smallLv = GetSmallLevel (ReadeData_CSV.GetInstance().GetInt(i, 3));
            // The starting money is stored as a long coefficient plus int min and max bounds.
            rival.initMoneyCoefficient = ReadeData_CSV.GetInstance().GetLong(i, 4);
            rival.initMoneyMin = ReadeData_CSV.GetInstance().GetInt(i, 5);
            rival.initMoneyMax = ReadeData_CSV.GetInstance().GetInt(i, 6);
            rival.rushMin = ReadeData_CSV.GetInstance().GetFloat(i, 7);
            rival.rushMax = ReadeData_CSV.GetInstance().GetFloat(i, 8);
            rival.exRushMin = ReadeData_CSV.GetInstance().GetFloat(i, 9);
            rival.exRushMax = ReadeData_CSV.GetInstance().GetFloat(i, 10);
            rival.rushIncomeID = ReadeData_CSV.GetInstance().GetInt(i, 11);
            rival.keepIncomeID = ReadeData_CSV.GetInstance().GetInt(i, 12);
            rival.retiredMin = ReadeData_CSV.GetInstance().GetInt(i, 13);
            rival.retiredMax = ReadeData_CSV.GetInstance().GetInt(i, 14);
            GameDataController.dicRivalCharacter.Add(rival.ID, rival);
        }
    }
    //名匠系统 数据-对手抽奖对照表
    private void LoadQualifyingRivalIncomeRateData()
    {
        // Each row holds three bands, each a rate with its own min and max, and is keyed by ID.
        ReadeData_CSV.GetInstance().LoadFile("QualifyingRivalIncomeRate_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            QualifyingRivalIncomeRate income = new QualifyingRivalIncomeRate();
            income.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            income.rate1= ReadeData_CSV.GetInstance().GetFloat(i, 1);
            income.incomeRateMin_rate1 = ReadeData_CSV.GetInstance().GetFloat(i, 2);
            income.incomeRateMax_rate1 = ReadeData_CSV.GetInstance().GetFloat(i, 3);
            income.rate2 = ReadeData_CSV.GetInstance().GetFloat(i, 4);
            income.incomeRateMin_rate2 = ReadeData_CSV.GetInstance().GetFloat(i, 5);
            income.incomeRateMax_rate2 = ReadeData_CSV.GetInstance().GetFloat(i, 6);
            income.rate3 = ReadeData_CSV.GetInstance().GetFloat(i, 7);
            income.incomeRateMin_rate3 = ReadeData_CSV.GetInstance().GetFloat(i, 8);
            income.incomeRateMax_rate3 = ReadeData_CSV.GetInstance().GetFloat(i, 9);
            GameDataController.dicQualifyingRivalIncomeRateData.Add(income.ID, income);
        }
    }

    //名匠系统 获取大段
    Qualifying_BigLevel GetBigLevel(int id)
    {
        // Maps table IDs 1 to 7 to the big level enum; any other ID gives None.
        Qualifying_BigLevel level=Qualifying_BigLevel.None;
        switch(id)
        {
            case 1:
                level = Qualifying_BigLevel.Qingtong;
                break;
            case 2:
                level = Qualifying_BigLevel.Baiyin;
                break;
            case 3:
                level = Qualifying_BigLevel.Huangjin;
                break;
            case 4:
                level = Qualifying_BigLevel.Bojin;
                break;
            case 5:
                level = Qualifying_BigLevel.Zuanshi;
                break;
            case 6:
                level = Qualifying_BigLevel.Zongshi;
                break;
            case 7:
                level = Qualifying_BigLevel.Wangzhe;
                break;
        }
        return level;
    }
    //名匠系统 获取小段
    Qualifying_SmallLevel GetSmallLevel(int id)
    {
        // Maps table IDs 0 to 5; 0 means the Infinite small level, 1 to 5 the numbered levels,
        // anything else None.
        Qualifying_SmallLevel level = Qualifying_SmallLevel.None;
        switch (id)
        {
            case 0:
                level = Qualifying_SmallLevel.Infinite;
                break;
            case 1:
                level = Qualifying_SmallLevel.Level1;
                break;
            case 2:
                level = Qualifying_SmallLevel.Level2;
                break;
            case 3:
                level = Qualifying_SmallLevel.Level3;
                break;
            case 4:
                level = Qualifying_SmallLevel.Level4;
                break;
            case 5:
                level = Qualifying_SmallLevel.Level5;
                break;
        }
        return level;
    }
    //goods diamond 数据
    void LoadStoreGoodsDiamond_Data()
    {
        // Diamond store goods are appended in file order; column 5 turns the corner mark on only
        // for the exact text "yes".
        ReadeData_CSV.GetInstance().LoadFile("StoreDiamond_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            StoreGoodsDiamondData goods = new StoreGoodsDiamondData();
            goods.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            goods.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            goods.fixedValue = ReadeData_CSV.GetInstance().GetInt(i, 2);
            goods.exValue = ReadeData_CSV.GetInstance().GetInt(i, 3);
            goods.cost = ReadeData_CSV.GetInstance().GetInt(i, 4);
            string str_showCornerMark = ReadeData_CSV.GetInstance().GetString(i, 5);
            // Any other value, including an empty cell or "Yes", leaves tag_showCornerMark at its
            // default.
            if(str_showCornerMark == "yes")
            {
                goods.tag_showCornerMark = true;
            }
            goods.strCornerMark= ReadeData_CSV.GetInstance().GetString(i, 6);
            goods.iconName = ReadeData_CSV.GetInstance().GetString(i, 7);
            goods.goodsCode= ReadeData_CSV.GetInstance().GetString(i, 8);
            GameDataController.StoreGoodsDiamond_Data.Add(goods);
        }
    }
    //goods talent 数据
    void LoadStoreGoodsTalent_Data()
    {
        // Same column layout as the diamond table, stored in a separate list.
        ReadeData_CSV.GetInstance().LoadFile("StoreTalent_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            StoreGoodsTalentData goods = new StoreGoodsTalentData();
            goods.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            goods.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            goods.fixedValue = ReadeData_CSV.GetInstance().GetInt(i, 2);
            goods.exValue = ReadeData_CSV.GetInstance().GetInt(i, 3);
            goods.cost = ReadeData_CSV.GetInstance().GetInt(i, 4);
            string str_showCornerMark = ReadeData_CSV.GetInstance().GetString(i, 5);
            if (str_showCornerMark == "yes")
            {
                goods.tag_showCornerMark = true;
            }
            goods.strCornerMark = ReadeData_CSV.GetInstance().GetString(i, 6);
            goods.iconName = ReadeData_CSV.GetInstance().GetString(i, 7);
            goods.goodsCode = ReadeData_CSV.GetInstance().GetString(i, 8);
            GameDataController.StoreGoodsTalent_Data.Add(goods);
        }
    }

    //多语言表
    void LoadLanguageData()
    {
        // Reads the key/value text list for the chosen Chinese variant; the extra argument 2 is
        // passed to LoadFile unchanged.
        if (languageType == LanguageType.ChineseSimplified)
        {
            ReadeData_CSV.GetInstance().LoadFile("Language/Simplified/LanguageTextList", 2);
        }
        else if (languageType == LanguageType.ChineseTraditional)
        {
            ReadeData_CSV.GetInstance().LoadFile("Language/Traditional/LanguageTextList", 2);
        }
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            var row = ReadeData_CSV.GetInstance().m_ArrayData[i];
            // Only rows with exactly two cells and a non-empty value are used, so blank or
            // malformed rows are skipped.
            if (row.Length != 2 || row[1] == string.Empty)
            {
                continue;
            }
            // Dictionary.Add throws on a repeated key; the catch logs the row index, keeps the
            // first value and continues.
            try
            {
                LanguagePackage.language.Add(row[0], row[1]);
            }
            catch (System.Exception)
            {
                Debug.LogError("语言包表格中第" + i + "行附近的key有重复");
            }
        }

        // The content file is read with the same reader, replacing the text list rows already
        // consumed above.
        if (languageType == LanguageType.ChineseSimplified)
        {
            ReadeData_CSV.GetInstance().LoadFile("Language/Simplified/LanguageContent", 2);
        }
        else if (languageType == LanguageType.ChineseTraditional)
        {
            ReadeData_CSV.GetInstance().LoadFile("Language/Traditional/LanguageContent", 2);
        }
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            var row = ReadeData_CSV.GetInstance().m_ArrayData[i];
            // Rows are matched by position, not by key: rows 1 to 7 fill fixed LanguagePackage
            // fields in that order, and any later row is ignored, so the row order of this file
            // must not change.
            switch (i)
            {
                case 1:
                    LanguagePackage.BBC_strContent_Android = row[1];
                    break;
                case 2:
                    LanguagePackage.BBC_strContent_IOS = row[1];
                    break;
                case 3:
                    LanguagePackage.introduce_text = row[1];
                    break;
                case 4:
                    LanguagePackage.strExplain = row[1];
                    break;
                case 5:
                    LanguagePackage.ChildExplain = row[1];
                    break;
                case 6:
                    LanguagePackage.HeirloomExplain = row[1];
                    break;
                case 7:
                    LanguagePackage.QualifyingExplain = row[1];
                    break;
            }
        }
    }

    #region 开局参数表
    /*
    1.属性参数

    1）将人生属性测试分为6个选项：调查、艺术、社会、企业家、传统、实际，对应6个数据表


    2）表格格式

    ID :                        代表是加还是减，加为1、减为-1


    3）计算方法

    调查 = 调香 * ID + 调查增减幅度

    */
    //角色属性表 自带系数和加减属性
    void LoadCharacter_Data()
    {
        // Each attribute column 9 to 14 holds a sign character followed by a number; the sign and
        // magnitude are stored separately.
        ReadeData_CSV.GetInstance().LoadFile("Child/Character_data");
        // The dictionary is cleared first so a reload does not collide with earlier keys.
        GameDataController.Character_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            CharacterData item = new CharacterData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.itemID = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 2);

            item.init_investigative = ReadeData_CSV.GetInstance().GetFloat(i, 3);
            item.init_artistic = ReadeData_CSV.GetInstance().GetFloat(i, 4);
            item.init_social = ReadeData_CSV.GetInstance().GetFloat(i, 5);
            item.init_enterprising = ReadeData_CSV.GetInstance().GetFloat(i, 6);
            item.init_conventional = ReadeData_CSV.GetInstance().GetFloat(i, 7);
            item.init_realistic = ReadeData_CSV.GetInstance().GetFloat(i, 8);

            string str_investigative = ReadeData_CSV.GetInstance().GetString(i, 9);
            string str_artistic = ReadeData_CSV.GetInstance().GetString(i, 10);
            string str_social = ReadeData_CSV.GetInstance().GetString(i, 11);
            string str_enterprising = ReadeData_CSV.GetInstance().GetString(i, 12);
            string str_conventional = ReadeData_CSV.GetInstance().GetString(i, 13);
            string str_realistic = ReadeData_CSV.GetInstance().GetString(i, 14);

            // The first character of each cell is the sign symbol; for example "+5" stores '+'
            // here and 5 below, and "-0.5" stores '-' and 0.5. An empty cell cannot be indexed, so
            // every attribute cell must have at least one character.
            item.cal_symbol_investigative = str_investigative[0];
            item.cal_symbol_artistic = str_artistic[0];
            item.cal_symbol_social = str_social[0];
            item.cal_symbol_enterprising = str_enterprising[0];
            item.cal_symbol_conventional = str_conventional[0];
            item.cal_symbol_realistic = str_realistic[0];

            // Everything after the sign character is the magnitude text parsed by
            // Convert.ToSingle.
            string str_cgInvestigative = str_investigative.Substring(1, str_investigative.Length - 1);
            string str_cgArtistic = str_artistic.Substring(1, str_artistic.Length - 1);
            string str_cgSocial = str_social.Substring(1, str_social.Length - 1);
            string str_cgEnterprising = str_enterprising.Substring(1, str_enterprising.Length - 1);
            string str_cgConventional = str_conventional.Substring(1, str_conventional.Length - 1);
            string str_cgRealistic = str_realistic.Substring(1, str_realistic.Length - 1);

            item.cg_investigative = System.Convert.ToSingle(str_cgInvestigative);
            item.cg_artistic =  System.Convert.ToSingle(str_cgArtistic);
            item.cg_social = System.Convert.ToSingle(str_cgSocial);
            item.cg_enterprising = System.Convert.ToSingle(str_cgEnterprising);
            item.cg_conventional = System.Convert.ToSingle(str_cgConventional);
            item.cg_realistic = System.Convert.ToSingle(str_cgRealistic);
            // Entries are keyed by itemID from column 1 rather than by the row ID, so itemID must
            // be unique across the table.
            GameDataController.Character_Datas.Add(item.itemID, item);
        }
    }
    

    //公司名字建表 简化
    void LoadCompanyName_Data()
    {
        // Rows are sorted into four name lists by ID range.
        ReadeData_CSV.GetInstance().LoadFile("Child/CompanyCombinationName_data");
        GameDataController.CompanyPlaceName_Data.Clear();
        GameDataController.CompanyMidName_Data.Clear();
        GameDataController.CompanyIndustryName_Data.Clear();
        GameDataController.CompanySortName_Data.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            CharacterData item = new CharacterData();
            // IDs 1001 to 2000 give place names.
            if (ReadeData_CSV.GetInstance().GetInt(i, 0) > 1000 && ReadeData_CSV.GetInstance().GetInt(i, 0) < 2001)
            {
                GameDataController.CompanyPlaceName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 1));
            }
            else if (ReadeData_CSV.GetInstance().GetInt(i, 0) < 3001)
            {
                GameDataController.CompanyMidName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 1));
            }
            else if(ReadeData_CSV.GetInstance().GetInt(i, 0) < 4001)
            {
                // IDs 3001 to 4000 are industry names and also carry a personality sort, converted
                // from column 2 by JudgeSort.
                CompanyNameData item1 = new CompanyNameData();
                item1.name = ReadeData_CSV.GetInstance().GetString(i, 1);
                item1.charactorSort = JudgeSort(ReadeData_CSV.GetInstance().GetString(i, 2));

                GameDataController.CompanyIndustryName_Data.Add(item1);
            }
            else if (ReadeData_CSV.GetInstance().GetInt(i, 0) >= 4001)
            {
                GameDataController.CompanySortName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 1));
            }
        }
    }
    #endregion

    #region 学校背景
    //国内大学
    void LoadDomesticUniversity_Data()
    {
        // Domestic and foreign universities share the SchoolData layout: ID, name, entrance grade,
        // six attribute values, then min and max.
        ReadeData_CSV.GetInstance().LoadFile("Child/DomesticUniversity_data");
        GameDataController.DomesticUniversity_Data.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            SchoolData item = new SchoolData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.entranceGrade = ReadeData_CSV.GetInstance().GetInt(i, 2);

            item.investigative = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.artistic = ReadeData_CSV.GetInstance().GetInt(i, 4);
            item.social = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.enterprising = ReadeData_CSV.GetInstance().GetInt(i, 6);
            item.conventional = ReadeData_CSV.GetInstance().GetInt(i, 7);
            item.realistic = ReadeData_CSV.GetInstance().GetInt(i, 8);

            item.min = ReadeData_CSV.GetInstance().GetInt(i, 9);
            item.max = ReadeData_CSV.GetInstance().GetInt(i, 10);

            GameDataController.DomesticUniversity_Data.Add(item);
        }
    }
    //国外大学
    void LoadForeignUniversity_Data()
    {
        // Same column layout as the domestic table, stored in its own list.
        ReadeData_CSV.GetInstance().LoadFile("Child/ForeignUniversity_data");
        GameDataController.ForeignUniversity_Data.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            SchoolData item = new SchoolData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.entranceGrade = ReadeData_CSV.GetInstance().GetInt(i, 2);

            item.investigative = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.artistic = ReadeData_CSV.GetInstance().GetInt(i, 4);
            item.social = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.enterprising = ReadeData_CSV.GetInstance().GetInt(i, 6);
            item.conventional = ReadeData_CSV.GetInstance().GetInt(i, 7);
            item.realistic = ReadeData_CSV.GetInstance().GetInt(i, 8);

            item.min = ReadeData_CSV.GetInstance().GetInt(i, 9);
            item.max = ReadeData_CSV.GetInstance().GetInt(i, 10);
            GameDataController.ForeignUniversity_Data.Add(item);

        }
    }
    #endregion


    #region 开始选择页面公用数据
    //升学选择表
    void LoadGrowUp_Data()
    {
        // Growth choices share the six-attribute layout with schools, plus a long cost in column
        // 10.
        ReadeData_CSV.GetInstance().LoadFile("Child/GrowUp_data");
        GameDataController.GrowUp_Data.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            GrowUpData item = new GrowUpData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);

            item.investigative = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.artistic = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.social = ReadeData_CSV.GetInstance().GetInt(i, 4);
            item.enterprising = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.conventional = ReadeData_CSV.GetInstance().GetInt(i, 6);
            item.realistic = ReadeData_CSV.GetInstance().GetInt(i, 7);
            item.min = ReadeData_CSV.GetInstance().GetInt(i, 8);
            item.max = ReadeData_CSV.GetInstance().GetInt(i, 9);

            item.cost = ReadeData_CSV.GetInstance().GetLong(i, 10);

            GameDataController.GrowUp_Data.Add(item);
        }
    }

    //家庭背景名表
    void LoadChildName_Data()
    {
        // Only column 1 is read; this list is not cleared here, so each call appends.
        ReadeData_CSV.GetInstance().LoadFile("Child/ChildName_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            GameDataController.ChildName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 1));
        }
    }

    //学校名表
    void LoadSchool_Data()
    {
        // Column 1 is added for every row, even when empty, while columns 2 to 5 are added only
        // when non-empty, so the five lists can end up with different lengths.
        ReadeData_CSV.GetInstance().LoadFile("Child/SchoolCombinationName_data");
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            GameDataController.SchoolPlaceName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 1));
            if (ReadeData_CSV.GetInstance().GetString(i, 2) != string.Empty)
            {
                GameDataController.KindergartenName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 2));
            }
            if (ReadeData_CSV.GetInstance().GetString(i, 3) != string.Empty)
            {
                GameDataController.PrimarySchoolName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 3));
            }
            if (ReadeData_CSV.GetInstance().GetString(i, 4) != string.Empty)
            {
                GameDataController.JuniorSchoolName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 4));
            }
            if (ReadeData_CSV.GetInstance().GetString(i, 5) != string.Empty)
            {
                GameDataController.HighSchoolName_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 5));
            }
        }

    }

    //工作选择表
    void LoadJob_Data()
    {
        // Only Job_Data is cleared here; the per-sort lists filled by AddWorkInGather are appended
        // to.
        ReadeData_CSV.GetInstance().LoadFile("Child/Job_data");
        GameDataController.Job_Data.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            JobData item = new JobData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.jobID = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 2);
            // Column 3 holds the personality sort name in either Chinese script; unknown text
            // gives CharactorSort.None.
            item.charactorSort = JudgeSort(ReadeData_CSV.GetInstance().GetString(i, 3));
            item.investigative = ReadeData_CSV.GetInstance().GetInt(i, 4);
            item.artistic = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.social = ReadeData_CSV.GetInstance().GetInt(i, 6);
            item.enterprising = ReadeData_CSV.GetInstance().GetInt(i, 7);
            item.conventional = ReadeData_CSV.GetInstance().GetInt(i, 8);
            item.realistic = ReadeData_CSV.GetInstance().GetInt(i, 9);

            item.min = ReadeData_CSV.GetInstance().GetInt(i, 10);
            item.max = ReadeData_CSV.GetInstance().GetInt(i, 11);

            item.earning = ReadeData_CSV.GetInstance().GetLong(i, 12);
            item.levelValue = ReadeData_CSV.GetInstance().GetFloat(i, 13);

            // Each job is also filed under its personality sort for the job and company choice
            // screens.
            AddWorkInGather(item);

            GameDataController.Job_Data.Add(item);
        }
    }

    //性格分类（简繁体均可识别）
    CharactorSort JudgeSort(string sortName)
    {
        // Accepts both the simplified and traditional spelling of each sort name; anything else
        // returns None.
        switch (sortName)
        {
            case "调查":
            case "調查":
                return CharactorSort.Investigative;
            case "艺术":
            case "藝術":
                return CharactorSort.Artistic;
            case "社会":
            case "社會":
                return CharactorSort.Social;
            case "企业家":
            case "企業家":
                return CharactorSort.Enterprising;
            case "传统":
            case "傳統":
                return CharactorSort.Conventional;
            case "实际":
            case "實際":
                return CharactorSort.Realistic;
            default:
                return CharactorSort.None;
        }
    }

    //按性格分类收集工作
    void AddWorkInGather(JobData job)
    {
        // Jobs whose sort is None are not added to any sort list, but they stay in Job_Data.
        switch (job.charactorSort)
        {
            case CharactorSort.Investigative:
                GameDataController.workAndCompanyChoose.investigativeJobs.Add(job);
                break;
            case CharactorSort.Artistic:
                GameDataController.workAndCompanyChoose.artisticJobs.Add(job);
                break;
            case CharactorSort.Social:
                GameDataController.workAndCompanyChoose.socialJobs.Add(job);
                break;
            case CharactorSort.Enterprising:
                GameDataController.workAndCompanyChoose.enterprisingJobs.Add(job);
                break;
            case CharactorSort.Conventional:
                GameDataController.workAndCompanyChoose.conventionalJobs.Add(job);
                break;
            case CharactorSort.Realistic:
                GameDataController.workAndCompanyChoose.realisticJobs.Add(job);
                break;
            default:
                break;
        }
    }

    //公司状态（简繁体均可识别）
    CompanyState JudgeCompanyState(string state)
    {
        // Accepts simplified and traditional spellings of the four company states; other text
        // gives CompanyState.None.
        switch (state)
        {
            case "资产增长":
            case "資產增長":
                return CompanyState.Up;
            case "资产持平":
            case "資產持平":
                return CompanyState.Tie;
            case "资产缩小":
            case "資產縮小":
                return CompanyState.Down;
            case "破产":
            case "破產":
                return CompanyState.Break;
            default:
                return CompanyState.None;
        }
    }
    
    //创建公司表
    void LoadStartBusiness_Data()
    {
        // The state is derived from the name text, and rows are keyed by that state, so the table
        // can hold at most one row per state; two unrecognized names both map to None and the
        // second throws on Add.
        ReadeData_CSV.GetInstance().LoadFile("Child/StarBusiness_data");
        GameDataController.CompanyState_Data.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            CompanyStateData item = new CompanyStateData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.companyState = JudgeCompanyState(item.name);

            item.investigative = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.artistic = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.social = ReadeData_CSV.GetInstance().GetInt(i, 4);
            item.enterprising = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.conventional = ReadeData_CSV.GetInstance().GetInt(i, 6);
            item.realistic = ReadeData_CSV.GetInstance().GetInt(i, 7);
            item.min = ReadeData_CSV.GetInstance().GetInt(i, 8);
            item.max = ReadeData_CSV.GetInstance().GetInt(i, 9);
            GameDataController.CompanyState_Data.Add(item.companyState,item);
        }
    }

    //成就表
    void LoadAchievement_Data()
    {
        // Column 3 shows the condition only for the exact text "yes"; every other value hides it.
        ReadeData_CSV.GetInstance().LoadFile("Achievement_data");
        GameDataController.Achievement_Item_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            Achievement_Item item = new Achievement_Item();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.condition = ReadeData_CSV.GetInstance().GetString(i, 2);
            string showCondition = ReadeData_CSV.GetInstance().GetString(i, 3);
            if(showCondition== "yes")
            {
                item.blShowCondition = true;
            }
            else
            {
                item.blShowCondition = false;
            }
            item.strNormalSpritePath = ReadeData_CSV.GetInstance().GetString(i, 4);
            item.strHighlightSpritePath = ReadeData_CSV.GetInstance().GetString(i, 5);
            GameDataController.Achievement_Item_Datas.Add(item.ID,item);
        }
    }

    //挑战数据表
    void LoadChallengeData()
    {
        // Challenge bounds are read as text so that the unit word can be expanded before parsing.
        ReadeData_CSV.GetInstance().LoadFile("Challenge_data");
        GameDataController.Challenge_Item_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            ChallengeItem item = new ChallengeItem();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.sort = ReadeData_CSV.GetInstance().GetString(i, 2);
            // The sort is taken from the ID column read as text, so the row ID itself selects the
            // challenge sort through GetChallengeSort.
            item.sortEnum = GetChallengeSort(ReadeData_CSV.GetInstance().GetString(i, 0));
            string minStr = ReadeData_CSV.GetInstance().GetString(i, 3);
            string maxStr = ReadeData_CSV.GetInstance().GetString(i, 4);
            // The localized unit text is replaced with eight zeros, so a cell such as "3" followed
            // by that unit becomes "300000000" before parsing.
            minStr = minStr.Replace(LanguageController.GetText("tx_code_unitE"), "00000000");
            maxStr = maxStr.Replace(LanguageController.GetText("tx_code_unitE"), "00000000");
            // Convert.ToInt64 throws on any text that is still not a whole number after the
            // replacement.
            item.min = System.Convert.ToInt64(minStr);//最小值
            item.max = System.Convert.ToInt64(maxStr);//最大值
            // Column 5 is not read.
            item.word = ReadeData_CSV.GetInstance().GetString(i, 6);

            GameDataController.Challenge_Item_Datas.Add(item);
        }
    }

    //家庭影响
    void LoadFamilyInfluenceItemData()
    {
        // Builds the family influence items and attaches each one's saved level from the player
        // data.
        ReadeData_CSV.GetInstance().LoadFile("FamilyInfluence_data");
        GameDataController.FamilyInfluenceItem_Data.Clear();
        GameDataController.FamilyInfluence_DeleteLeaves_Datas.Clear();
        LocalSelfJsonData localData = PlayerPrfsTools.PlayData;
        // The saved levels are stored as JSON in the player data; the parsed root may be null, and
        // FindFamilyInfluenceLeaf creates it on first use.
        FamilyInfluenceItem_Root itemLevelData = JsonUtility.FromJson<FamilyInfluenceItem_Root>(localData.familyInfItemCurLevel);
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            FamilyInfluenceItem item = new FamilyInfluenceItem();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.markID = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.property = ReadeData_CSV.GetInstance().GetString(i, 2);
            item.logic = ReadeData_CSV.GetInstance().GetString(i, 3);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 4);
            item.cost = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.iconName = ReadeData_CSV.GetInstance().GetString(i, 6);
            item.treeID = ReadeData_CSV.GetInstance().GetInt(i, 7);
            // Background sprites are shared from the controller rather than loaded per item.
            item.spDefaultBg = m_FamilyInfluenceController.spDefaultBg;
            item.spActivetBg = m_FamilyInfluenceController.spActivetBg;
            // The lookup takes the root by ref, so a root created inside it is the one saved
            // below; every markID without a saved leaf is added at level 0.
            FamilyInfluenceItem_leaf leafLevel = FindFamilyInfluenceLeaf(ref itemLevelData, item.markID);
            item.curLevel = leafLevel.curLevel;
            // Rows with ID below 1001 go to a separate list and are not part of the displayed
            // items.
            if (item.ID < 1001)
                GameDataController.FamilyInfluence_DeleteLeaves_Datas.Add(item);
            else
                GameDataController.FamilyInfluenceItem_Data.Add(item);
        }
        // Marks the last displayed item; this needs at least one row with ID of 1001 or more, or
        // the index is -1.
        GameDataController.FamilyInfluenceItem_Data[GameDataController.FamilyInfluenceItem_Data.Count - 1].tag_lastOne = true;
        // Writes the merged levels back so leaves added at level 0 are persisted too.
        string json2 = JsonUtility.ToJson(itemLevelData);
        localData.familyInfItemCurLevel = json2;
        PlayerPrfsTools.Instance.SaveUserData(localData);
        // Called after the saved levels are attached to the items.
        m_FamilyInfluenceController.ReturnPoint();
    }
    /// <summary>
    /// Get-or-create lookup: returns the saved leaf for the ID, or appends a new level 0 leaf to
    /// the root and returns it, so repeated calls for the same ID return the same object.
    /// </summary>
    public static FamilyInfluenceItem_leaf FindFamilyInfluenceLeaf(ref FamilyInfluenceItem_Root lr, int targetLeafID)
    {
        //创建默认倉库的singleLeafLevel

        if (lr == null)
        {
            lr = new FamilyInfluenceItem_Root();
            lr.listAllLeaves = new List<FamilyInfluenceItem_leaf>();
        }

        FamilyInfluenceItem_leaf singleLeafLevel = MatchFamilyInfluenceLeaf(lr.listAllLeaves, targetLeafID);

        if (singleLeafLevel == null)
        {
            singleLeafLevel = new FamilyInfluenceItem_leaf();
            singleLeafLevel.leafID = targetLeafID;
            singleLeafLevel.curLevel = 0;

            lr.listAllLeaves.Add(singleLeafLevel);
        }

        return singleLeafLevel;
    }
    /// <summary>
    /// Linear search that returns the first leaf with a matching ID, or null when none matches.
    /// </summary>
    private static FamilyInfluenceItem_leaf MatchFamilyInfluenceLeaf(List<FamilyInfluenceItem_leaf> listAllLeaves, int targetLeafID)
    {
        foreach (var singleLeaf_in_listAllLeaves in listAllLeaves)
        {
            if (singleLeaf_in_listAllLeaves.leafID == targetLeafID)
                return singleLeaf_in_listAllLeaves;
        }
        return null;
    }


    //商城物品表
    void LoadItemData()
    {
        // Builds the item list, then overrides each item's sell and unlock flags with saved player
        // state.
        ReadeData_CSV.GetInstance().LoadFile("item_data");
        GameDataController.itemDatas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            ItemData item = new ItemData();
            item.name = ReadeData_CSV.GetInstance().GetString(i, 0);
            item.price_max = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.price_min = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.p_Normal = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.x_Normal = ReadeData_CSV.GetInstance().GetFloat(i, 4);
            item.p_Low = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.x_Low = ReadeData_CSV.GetInstance().GetFloat(i, 6);
            item.p_Height = ReadeData_CSV.GetInstance().GetInt(i, 7);
            item.x_Height = ReadeData_CSV.GetInstance().GetFloat(i, 8);
            item.low_Text = ReadeData_CSV.GetInstance().GetString(i, 9);
            item.height_Text = ReadeData_CSV.GetInstance().GetString(i, 10);
            // "no" in column 11 clears both the default and unlock flags; any other value leaves
            // the class defaults.
            if (ReadeData_CSV.GetInstance().GetString(i, 11) == "no")
            {
                item.tag_default = false;
                item.tag_unlock = false;
            }
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 12);
            item.iconName = ReadeData_CSV.GetInstance().GetString(i, 13);
            item.txIntroduce = ReadeData_CSV.GetInstance().GetString(i, 14);
            // The enum is chosen from the ID text; IDs outside 1001 to 1011 fall back to Jade.
            item.m_ItemName = RecognizeItemName(item.ID.ToString());
            GameDataController.itemDatas.Add(item);
        }
        // Must run after itemDatas is filled, since it walks that list; the column 11 flags only
        // decide which goods are seeded when no saved state exists.
        RefreshGoodsState();
        // itemMidDatas keeps goods that are both for sale and unlocked, and itemSelectDatas keeps
        // all goods; both are keyed by ID and are not cleared here, so a repeated ID throws.
        foreach (ItemData item in GameDataController.itemDatas)
        {
            if (item.tag_sell && item.tag_unlock)
            {
                GameDataController.itemMidDatas.Add(item.ID, item);
            }
            GameDataController.itemSelectDatas.Add(item.ID, item);
        }
        // goodsCount reflects only the goods both for sale and unlocked.
        GameDataController._instance.goodsCount = GameDataController.itemMidDatas.Count;
    }
    /// <summary>
    /// 刷新游戏高级商店物品购买状态
    /// </summary>
    void RefreshGoodsState()
    {
        // 读取玩家数据
        LocalSelfJsonData localData = PlayerPrfsTools.PlayData;
        // 转换字符串为商品列表
        GoodsStateList itemLevelData = JsonUtility.FromJson<GoodsStateList>(localData.goodsState);
        // 如果为空则创建列表
        if (itemLevelData == null)
        {
            // With no saved state, goods flagged as default are seeded as for sale and unlocked.
            itemLevelData = new GoodsStateList();
            itemLevelData.listGoodsState = new List<GoodsState>();
            foreach (var singleGoods_in_AllGoodsList in GameDataController.itemDatas)
            {
                if (singleGoods_in_AllGoodsList.tag_default)
                {
                    GoodsState tempState = new GoodsState();
                    tempState.leafID = singleGoods_in_AllGoodsList.ID;
                    tempState.tag_sell = true;
                    tempState.tag_unlock = true;
                    itemLevelData.listGoodsState.Add(tempState);
                }
            }
        }

        // 遍历所有商品，更新商品状态
        foreach (var singleGoodsState_in_AllGoodsList in GameDataController.itemDatas)
        {
            GoodsState leafLevel = FindGoodsState(ref itemLevelData, singleGoodsState_in_AllGoodsList.ID);
            singleGoodsState_in_AllGoodsList.tag_sell = leafLevel.tag_sell;
            singleGoodsState_in_AllGoodsList.tag_unlock = leafLevel.tag_unlock;
        }

        // 写入玩家数据
        string json2 = JsonUtility.ToJson(itemLevelData);
        localData.goodsState = json2;
        PlayerPrfsTools.Instance.SaveUserData(localData);
    }
    // 从商品列表中找到指定的商品
    public static GoodsState FindGoodsState(ref GoodsStateList lr, int targetLeafID)
    {
        //创建默认倉库的singleLeafLevel

        if (lr == null)
        {
            // A null list is replaced through the ref parameter, so the caller's variable sees the
            // new list.
            lr = new GoodsStateList();
            lr.listGoodsState = new List<GoodsState>();
        }

        GoodsState singleLeafLevel = MatchGoods(lr.listGoodsState, targetLeafID);

        // Unknown goods are added locked and not for sale, so they stay hidden until the saved
        // state changes.
        if (singleLeafLevel == null)
        {
            singleLeafLevel = new GoodsState();
            singleLeafLevel.leafID = targetLeafID;
            singleLeafLevel.tag_sell = false;
            singleLeafLevel.tag_unlock = false;

            lr.listGoodsState.Add(singleLeafLevel);
        }

        return singleLeafLevel;
    }
    /// <summary>
    /// Returns the first state with a matching ID, or null when none matches.
    /// </summary>
    private static GoodsState MatchGoods(List<GoodsState> listAllLeaves, int targetID)
    {
        foreach (var singleLeaf_in_listAllLeaves in listAllLeaves)
        {
            if (singleLeaf_in_listAllLeaves.leafID == targetID)
                return singleLeaf_in_listAllLeaves;
        }
        return null;
    }
    //产业表
    void LoadIndustryData()
    {
        // Industry rows share the item table's convention: "no" in column 11 hides the row and the
        // ID sits in column 12.
        ReadeData_CSV.GetInstance().LoadFile("industry_data");
        GameDataController.IndustryDatas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            IndustryData item = new IndustryData();
            item.name = ReadeData_CSV.GetInstance().GetString(i, 0);
            item.income = ReadeData_CSV.GetInstance().GetFloat(i, 1);
            item.freezeTime = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.basePrice = ReadeData_CSV.GetInstance().GetFloat(i, 3);
            item.stop_K = ReadeData_CSV.GetInstance().GetFloat(i, 4);
            item.sale_K = ReadeData_CSV.GetInstance().GetFloat(i, 5);
            item.start_K = ReadeData_CSV.GetInstance().GetFloat(i, 6);
            item.createCount = ReadeData_CSV.GetInstance().GetInt(i, 7);
            item.F_Min = ReadeData_CSV.GetInstance().GetFloat(i, 8);
            item.F_Max = ReadeData_CSV.GetInstance().GetFloat(i, 9);
            item.price_Min_K = ReadeData_CSV.GetInstance().GetFloat(i, 10);
            if (ReadeData_CSV.GetInstance().GetString(i, 11) == "no")
            {
                item.tag_show = false;
            }
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 12);
            // IDs outside 1001 to 1008 fall back to IndustryName.Game.
            item.m_IndustryName = RecognizeIndustryName(item.ID.ToString());
            GameDataController.IndustryDatas.Add(item);
        }

    }
    //分析物品名称
    ItemName RecognizeItemName(string ID)
    {
        // Maps the ID text "1001" to "1011" to item names; any other text gives Jade.
        ItemName item = ItemName.BTC;
        switch (ID)
        {
            case "1001":
                item = ItemName.BTC;
                break;
            case "1002":
                item = ItemName.Phone;
                break;
            case "1003":
                item = ItemName.Goal;
                break;
            case "1004":
                item = ItemName.Car;
                break;
            case "1005":
                item = ItemName.White;
                break;
            case "1006":
                item = ItemName.Seeds;
                break;
            case "1007":
                item = ItemName.Domain;
                break;
            case "1008":
                item = ItemName.Jade;
                break;
            case "1009":
                item = ItemName.Gouliang;
                break;
            case "1010":
                item = ItemName.Baobao;
                break;
            case "1011":
                item = ItemName.Wanju;
                break;
            default:
                item = ItemName.Jade;
                break;
        }
        return item;
    }
    //分析产业名称
    IndustryName RecognizeIndustryName(string ID)
    {
        // Maps the ID text "1001" to "1008" to industry names; any other text gives Game.
        IndustryName industry = IndustryName.Game;
        switch (ID)
        {
            case "1001":
                industry = IndustryName.Game;
                break;
            case "1002":
                industry = IndustryName.Estate;

                break;
            case "1003":
                industry = IndustryName.Elec;
                break;
            case "1004":
                industry = IndustryName.Drink;
                break;
            case "1005":
                industry = IndustryName.Online;
                break;
            case "1006":
                industry = IndustryName.ZhiYaoChang;
                break;
            case "1007":
                industry = IndustryName.XinPianChang;
                break;
            case "1008":
                industry = IndustryName.RenGongZhiNeng;
                break;
            default:
                industry = IndustryName.Game;
                break;
        }
        return industry;
    }

    /// <summary>
    /// Maps challenge ID text "1001" to "1007" to challenge sorts; any other text gives None.
    /// </summary>
    ChallengeSort GetChallengeSort(string ID)
    {
        ChallengeSort sort = ChallengeSort.None;
        switch (ID)
        {
            case "1001":
                sort = ChallengeSort.TotalMoney;
                break;
            case "1002":
                sort = ChallengeSort.Room;
                break;
            case "1003":
                sort = ChallengeSort.HouseValue;
                break;
            case "1004":
                sort= ChallengeSort.CompanyEarning;
                break;
            case "1005":
                sort = ChallengeSort.CompanyAsset;
                break;
            case "1006":
                sort = ChallengeSort.Reputation;
                break;
            case "1007":
                sort = ChallengeSort.BallTeamRank;
                break;
            default:
                sort = ChallengeSort.None;
                break;
        }
        return sort;
    }
    /// <summary>
    /// Maps reunion type ID text "1001" to "1005" to reunion sorts; any other text gives None.
    /// </summary>
    ClassmatesReunionSort GetClassmatesReunionSort(string ID)
    {
        ClassmatesReunionSort sort = ClassmatesReunionSort.None;
        switch (ID)
        {
            case "1001":
                sort = ClassmatesReunionSort.TotalMoney;
                break;
            case "1002":
                sort = ClassmatesReunionSort.Health;
                break;
            case "1003":
                sort = ClassmatesReunionSort.Reputation;
                break;
            case "1004":
                sort = ClassmatesReunionSort.House;
                break;
            case "1005":
                sort = ClassmatesReunionSort.Car;
                break;
            default:
                sort = ClassmatesReunionSort.None;
                break;
        }
        return sort;
    }
    #endregion
    #region
    //宝物
    void LoadHeirloomTreasureData()
    {
        // Loads the treasure table keyed by ID, then restores the player's saved treasure list.
        ReadeData_CSV.GetInstance().LoadFile("heirloom_treasure_data");
        GameDataController.m_HeirloomTreasureData.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            HeirloomTreasureData item = new HeirloomTreasureData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.cost= ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.skillName= ReadeData_CSV.GetInstance().GetString(i, 3);
            item.skillMsg = ReadeData_CSV.GetInstance().GetString(i, 4);
            item.introduction = ReadeData_CSV.GetInstance().GetString(i, 5);
            item.iconName = ReadeData_CSV.GetInstance().GetString(i, 6);
            item.iconName_HighestLv = ReadeData_CSV.GetInstance().GetString(i, 7);

            GameDataController.m_HeirloomTreasureData.Add(item.ID,item);
        }
        //构建角色的宝物信息
        LocalSelfJsonData localData = PlayerPrfsTools.PlayData;
        TreasureList itemLevelData = localData.heirloomState;
        // The saved list replaces m_curHeirloomTreasureData only when it exists; otherwise the
        // current list is left as it is.
        if (itemLevelData.listTreasureState != null)
        {
            GameDataController.m_curHeirloomTreasureData = itemLevelData.listTreasureState;
            foreach (HeirloomTreasureData item in GameDataController.m_curHeirloomTreasureData)
            {
                // The saved treasure flagged as chosen becomes the current treasure; if several
                // are flagged, the last one wins.
                if(item.tag_chose)
                {
                    GameDataController._instance.m_HeirloomCtrl.curTreasure = item;
                }
                // The highest-level icon is refreshed from the table, so each saved treasure ID
                // must exist in the table or the lookup throws.
                item.iconName_HighestLv = GameDataController.m_HeirloomTreasureData[item.ID].iconName_HighestLv;
            }
            PlayerPrfsTools.Instance.WriteHeirloomTreasureData(null);
        }
    }
    /// <summary>
    /// 宝物效果公式表
    /// </summary>
    void LoadHeirloomStrengthenCostData()
    {
        // Strengthening costs are kept in file order, one row per level, each with talent and
        // diamond costs.
        ReadeData_CSV.GetInstance().LoadFile("heirloom_strengthenCost_data");
        GameDataController.m_HeirloomStrengthenCostData.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            HeirloomStrengthenCostData item = new HeirloomStrengthenCostData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.level = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.talentCost = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.diamondCost = ReadeData_CSV.GetInstance().GetInt(i, 3);
            GameDataController.m_HeirloomStrengthenCostData.Add(item);
        }
    }
    /// <summary>
    /// 属性
    /// </summary>
    void LoadHeirloomPropertyData()
    {
        // Each property row also registers a display format under its property type.
        ReadeData_CSV.GetInstance().LoadFile("heirloom_property_data");
        GameDataController.m_HeirloomPropertyData.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            HeirloomPropertyData item = new HeirloomPropertyData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.introduction = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.copperMin = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.copperMax = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.silverMin = ReadeData_CSV.GetInstance().GetInt(i, 4);
            item.silverMax = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.goldMin = ReadeData_CSV.GetInstance().GetInt(i, 6);
            item.goldMax = ReadeData_CSV.GetInstance().GetInt(i, 7);
            item.prefix = ReadeData_CSV.GetInstance().GetString(i, 8);
            item.suffix = ReadeData_CSV.GetInstance().GetString(i, 9);
            // The type comes from the ID, so IDs outside 1001 to 1008 give None and are logged.
            item.type = GetHeirloomPropertySort(item.ID);
            item.weight = ReadeData_CSV.GetInstance().GetInt(i, 10);
            item.coefficient = ReadeData_CSV.GetInstance().GetDouble(i, 11);
            // Builds a composite format string; for example prefix "A" and suffix "%" give
            // "A{0}%\n", ready for string.Format with the rolled value.
            string bbb = item.prefix+ "{0}"+ item.suffix+"\n";
            // This dictionary is not cleared here and is keyed by type, so two rows with the same
            // type throw on Add.
            GameDataController.dicHeirloomPropertyPrefixAndsuffix.Add(item.type, bbb);
            GameDataController.m_HeirloomPropertyData.Add(item);
        }
    }
    /// <summary>
    /// 获取属性类型
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private HeirloomPropertyType GetHeirloomPropertySort(int id)
    {
        // Fixed ID to property type table; unknown IDs are logged and return None.
        switch (id)
        {
            case 1001:
                return HeirloomPropertyType.TotalMoney;
            case 1002:
                return HeirloomPropertyType.Cash;
            case 1003:
                return HeirloomPropertyType.Health;
            case 1004:
                return HeirloomPropertyType.Reputation;
            case 1005:
                return HeirloomPropertyType.Room;
            case 1006:
                return HeirloomPropertyType.GambleRate;
            case 1007:
                return HeirloomPropertyType.CompanyEarningRate;
            case 1008:
                return HeirloomPropertyType.RollFereRate;
            default:
                Debug.Log("没有ID为" + id + "的宝物属性");
                return HeirloomPropertyType.None;
        }
    }
    #endregion
    #region 游玩数据表
    //游玩数据 休闲
    void LoadPayment_Recreation_Data()
    {
        // Recreation entries: name, long money cost, reputation and health effects, in file order.
        ReadeData_CSV.GetInstance().LoadFile("payment_recreation_data");
        GameDataController.Payment_Recreation_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            Payment_Recreation_Data item = new Payment_Recreation_Data();
            item.name = ReadeData_CSV.GetInstance().GetString(i, 0);
            item.money = ReadeData_CSV.GetInstance().GetLong(i, 1);
            item.reputarion = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.health = ReadeData_CSV.GetInstance().GetInt(i, 3);
            GameDataController.Payment_Recreation_Datas.Add(item);
        }
    }

    //游玩数据 车库
    void LoadPayment_Car_Data()
    {
        // Car entries add a ranking, a show flag ("no" hides), a child roll property, a date
        // success rate and an ID in column 8.
        ReadeData_CSV.GetInstance().LoadFile("payment_car_data");
        GameDataController.Payment_Car_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            Payment_Car_Data item = new Payment_Car_Data();
            item.name = ReadeData_CSV.GetInstance().GetString(i, 0);
            item.money = ReadeData_CSV.GetInstance().GetLong(i, 1);
            item.reputarion = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.health = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.ranking = ReadeData_CSV.GetInstance().GetInt(i, 4);
            if (ReadeData_CSV.GetInstance().GetString(i, 5) == "no")
            {
                item.tag_show = false;
            }
            item.childRollProperty = ReadeData_CSV.GetInstance().GetInt(i, 6);
            item.dateSucceeRate = ReadeData_CSV.GetInstance().GetInt(i, 7);

            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 8);
            GameDataController.Payment_Car_Datas.Add(item);
        }
    }

    //游玩数据 居所
    void LoadPayment_DwellingHouse_Data()
    {
        // Same column layout as the car table, stored in its own list.
        ReadeData_CSV.GetInstance().LoadFile("payment_dwellingHouse_data");
        GameDataController.Payment_DwellingHouse_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            Payment_DwellingHouse_Data item = new Payment_DwellingHouse_Data();
            item.name = ReadeData_CSV.GetInstance().GetString(i, 0);
            item.money = ReadeData_CSV.GetInstance().GetLong(i, 1);
            item.reputarion = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.health = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.ranking = ReadeData_CSV.GetInstance().GetInt(i, 4);
            if (ReadeData_CSV.GetInstance().GetString(i, 5) == "no")
            {
                item.tag_show = false;
            }
            item.childRollProperty = ReadeData_CSV.GetInstance().GetInt(i, 6);
            item.dateSucceeRate = ReadeData_CSV.GetInstance().GetInt(i, 7);

            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 8);
            GameDataController.Payment_DwellingHouse_Datas.Add(item);
        }
    }

    //游玩数据 捐赠
    void LoadPayment_Donation_Data()
    {
        // Donation entries: name, long money, reputation and health, in file order.
        ReadeData_CSV.GetInstance().LoadFile("payment_donation_data");
        GameDataController.Payment_Donation_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            Payment_Donation_Data item = new Payment_Donation_Data();
            item.name = ReadeData_CSV.GetInstance().GetString(i, 0);
            item.money = ReadeData_CSV.GetInstance().GetLong(i, 1);
            item.reputarion = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.health = ReadeData_CSV.GetInstance().GetInt(i, 3);
            GameDataController.Payment_Donation_Datas.Add(item);
        }
    }

    //游戏数据表 研究 彩蛋
    void LoadPayment_EasterEgg_Data()
    {
        // Research entries load their button sprite from Resources at load time.
        ReadeData_CSV.GetInstance().LoadFile("payment_easterEgg_data");
        GameDataController.ResearchData_List.Clear();
        for (int i = 1; i < ReadeData_CSV.GetInstance().m_ArrayData.Count; i++)
        {
            Research_Data item = new Research_Data();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.money = ReadeData_CSV.GetInstance().GetLong(i, 2);
            item.reputarion = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.health = ReadeData_CSV.GetInstance().GetInt(i, 4);
            item.serverID = ReadeData_CSV.GetInstance().GetInt(i, 5);
            item.spritePath = ReadeData_CSV.GetInstance().GetString(i, 6);
            //研究核心配置
            item.describe = ReadeData_CSV.GetInstance().GetString(i, 7);
            // Resources.Load returns null for a path that does not exist, which leaves spBtnBG
            // null.
            Sprite bbb = Resources.Load<Sprite>(item.spritePath);
            item.spBtnBG = bbb;
            GameDataController.ResearchData_List.Add(item);
        }
    }
    #endregion
    #region 际遇人物
    //际遇人物表
    void LoadAppointment_Person_Data()
    {
        // Builds appointment persons, each as the subclass its ID selects, and files them into the
        // roll lists.
        ReadeData_CSV.GetInstance().LoadFile("Appointment_Person_data");
        GameDataController.Appointment_Persons_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            // The row with ID 1000 is not a person; only its column 2 is read, as
            // nullFereOriginalWeight, and the row is skipped.
            if (ReadeData_CSV.GetInstance().GetInt(i, 0) == 1000)
            {
                GameDataController._instance.nullFereOriginalWeight = ReadeData_CSV.GetInstance().GetInt(i, 2);
                continue;
            }
            // Every other row ID must be one of the IDs known to ReturnAppointmentPersonType,
            // because an unknown ID returns null and the next line fails.
            Appointment_Person item = ReturnAppointmentPersonType(ReadeData_CSV.GetInstance().GetInt(i, 0));
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.appearWords = ReadeData_CSV.GetInstance().GetString(i, 2);
            // Column 2 serves both as the appearance text and as a show flag: the trimmed text
            // "default" marks the person as shown.
            if (ReadeData_CSV.GetInstance().GetString(i, 2).Trim() == "default")
            {
                item.tag_Show = true;
            }
            else
            {
                item.tag_Show = false;
            }
            // Column 3 is not read.
            item.afterMarriagePropertyWords = ReadeData_CSV.GetInstance().GetString(i, 4);
            item.rejectionWords = ReadeData_CSV.GetInstance().GetString(i, 5);
            item.afterMarriageWords = ReadeData_CSV.GetInstance().GetString(i, 6);
            item.AssociateCost = ReadeData_CSV.GetInstance().GetLong(i, 7);
            item.goodFeeling_Min = ReadeData_CSV.GetInstance().GetInt(i, 8);
            item.goodFeeling_Max = ReadeData_CSV.GetInstance().GetInt(i, 9);
            item.afterMarriage_Money = ReadeData_CSV.GetInstance().GetLong(i, 10);
            item.afterMarriage_Health = ReadeData_CSV.GetInstance().GetInt(i, 11);
            item.afterMarriage_Reputation= ReadeData_CSV.GetInstance().GetInt(i, 12);
            item.strHeadSpritePath = ReadeData_CSV.GetInstance().GetString(i, 13);
            Sprite bbb = Resources.Load<Sprite>(item.strHeadSpritePath);
            item.spHead = bbb;
            item.rollWeight = ReadeData_CSV.GetInstance().GetFloat(i, 14);
            // A roll weight of -1 keeps the person out of both roll lists; IDs of 3001 and above
            // that can be rolled are also marked as family influence persons.
            if (item.rollWeight != -1)
            {
                GameDataController.Appointment_RollPersons_Datas.Add(item);
                GameDataController.Appointment_FactRollPersons_Datas.Add(item);
                if (item.ID >= 3001)
                {
                    item.tag_BelongFamilyInfluence = true;
                    GameDataController.Appointment_FamilyInfluencePersons_Datas.Add(item);
                }
            }
            item.meetWords = ReadeData_CSV.GetInstance().GetString(i, 15);
            //收藏品查找
            for (int m = 16; m < 26; m++)
            {
                item.listCharacterNum.Add(ReadeData_CSV.GetInstance().GetInt(i, m));
            }
            // The trimmed text "yes" in column 26 marks the person as heirloom related.
            if (ReadeData_CSV.GetInstance().GetString(i, 26).Trim() == "yes")
            {
                item.tag_belongHeirloom = true;
            }
            // Keyed by ID, so each person ID may appear only once.
            GameDataController.Appointment_Persons_Datas.Add(item.ID, item);
        }

    }
    //返回不同ID所对应的Appointment_Person实例
    Appointment_Person ReturnAppointmentPersonType(int m)
    {
        // Factory from table ID to concrete subclass; the IDs are grouped in series 1001 to 1005,
        // 2001 to 2009 and 3001 to 3003, and any other ID returns null.
        switch (m)
        {
            //初入社会、亲朋四海
            case 1001:
                Appointment_Person item1001 = new Appointment_Ps_CollegeBrother();
                return item1001;
            case 1002:
                Appointment_Person item1002 = new Appointment_Ps_HighSchoolClassFlower();
                return item1002;
            case 1003:
                Appointment_Person item1003 = new Appointment_Ps_JuniorSister();
                return item1003;
            case 1004:
                Appointment_Person item1004 = new Appointment_Ps_PrimarySchoolClassmates();
                return item1004;
            case 1005:
                Appointment_Person item1005 = new Appointment_Ps_BasketballCaptain();
                return item1005;
            //情场得意
            case 2001:
                Appointment_Person item2001 = new Appointment_Ps_ThreeLineIdol();
                return item2001;
            case 2002:
                Appointment_Person item2002 = new Appointment_Ps_MaterialGirl();
                return item2002;
            case 2003:
                Appointment_Person item2003 = new Appointment_Ps_TheLandlord();
                return item2003;
            case 2004:
                Appointment_Person item2004 = new Appointment_Ps_NurseSister();
                return item2004;
            case 2005:
                Appointment_Person item2005 = new Appointment_Ps_BunnyGirl();
                return item2005;
            case 2006:
                Appointment_Person item2006 = new Appointment_Ps_ArtisticYoungPeople();
                return item2006;
            case 2007:
                Appointment_Person item2007 = new Appointment_Ps_EldestBrother();
                return item2007;
            case 2008:
                Appointment_Person item2008 = new Appointment_Ps_FinancialGiant();
                return item2008;
            case 2009:
                Appointment_Person item2009 = new Appointment_Ps_WelfareGoddess();
                return item2009;
            //家族广播
            case 3001:
                Appointment_Person item3001 = new Appointment_Ps_SpicyTeacher();
                return item3001;
            case 3002:
                Appointment_Person item3002 = new Appointment_Ps_CoolPresident();
                return item3002;
            case 3003:
                Appointment_Person item3003 = new Appointment_Ps_ChessMan();
                return item3003;
            default:
                return null;
        }
    }
    #endregion
    #region 健康表
    //疾病患病表
    void LoadHealthData()
    {
        // Hospital rate rows hold an HP value and a rate, in file order.
        ReadeData_CSV.GetInstance().LoadFile("InHospitalRate_data");
        GameDataController.InHospitalRate_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            InHospitalRate item = new InHospitalRate();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.hp = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.rate = ReadeData_CSV.GetInstance().GetInt(i, 2);
            GameDataController.InHospitalRate_Datas.Add(item);
        }
    }

    #endregion


    #region 声望
    //声望影响整个游戏 触发事件的概率，参考角色的声望属性值
    void LoadTriggerReputarionEventRateData()
    {
        // Each row pairs a reputation value with a trigger rate, in file order.
        ReadeData_CSV.GetInstance().LoadFile("ReputationEvent_TriggerRate_data");
        GameDataController.ReputationEvent_TriggerRate_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            TriggerReputationEventRate item = new TriggerReputationEventRate();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.reputation = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.rate = ReadeData_CSV.GetInstance().GetInt(i, 2);
            GameDataController.ReputationEvent_TriggerRate_Datas.Add(item);
        }
    }
    //声望的事件表
    void LoadReputarionEventData()
    {
        // Reputation events carry a reputation value, an int money amount and text.
        ReadeData_CSV.GetInstance().LoadFile("ReputationEvent_data");
        GameDataController.ReputationEvent_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            ReputationEvent item = new ReputationEvent();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.reputation = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.money = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.words = ReadeData_CSV.GetInstance().GetString(i, 3);
            GameDataController.ReputationEvent_Datas.Add(item);
        }
    }
    #endregion
    void LoadBaseData()
    {
        // Column 0 is the key and column 2 the value as read by GetObject; column 1 is not read.
        ReadeData_CSV.GetInstance().LoadFile("BaseList_data");
        GameDataController.Base_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            GameDataController.Base_Datas.Add(ReadeData_CSV.GetInstance().GetInt(i, 0), ReadeData_CSV.GetInstance().GetObject(i, 2));
        }
        // Base data is initialized right after the table is filled.
        GameDataController._instance.InitBaseData();
    }
    #region 结算页
    void LoadRemarkJudgeData()
    {
        // Splits the rows into three threshold lists by ID range.
        ReadeData_CSV.GetInstance().LoadFile("Remark_Condition_data");
        GameDataController.Remark_TotalMoney_Datas.Clear();
        GameDataController.Remark_Health_Datas.Clear();
        GameDataController.Remark_Reputation_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            //总金钱
            if (ReadeData_CSV.GetInstance().GetInt(i, 0) >= 1001 && ReadeData_CSV.GetInstance().GetInt(i, 0) < 2000)
            {
                GameDataController.Remark_TotalMoney_Datas.Add(ReadeData_CSV.GetInstance().GetLong(i, 2));
            }
            //健康
            else if (ReadeData_CSV.GetInstance().GetInt(i, 0) >= 2001 && ReadeData_CSV.GetInstance().GetInt(i, 0) < 3000)
            {
                GameDataController.Remark_Health_Datas.Add(ReadeData_CSV.GetInstance().GetInt(i, 2));
            }
            //声望
            else
            {
                GameDataController.Remark_Reputation_Datas.Add(ReadeData_CSV.GetInstance().GetInt(i, 2));
            }
        }
    }
    /// <summary>
    /// 结算评语表
    /// </summary>
    void LoadRemarkContentData()
    {
        // The key joins the three ints as decimal text; for example 1, 2 and 3 give "123". Because
        // (1, 23, 4) and (12, 3, 4) both give "1234", such a pair would throw on Add.
        ReadeData_CSV.GetInstance().LoadFile("Remark_Content_data");
        GameDataController.Remark_Content_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            string item = string.Empty;
            item += ReadeData_CSV.GetInstance().GetInt(i, 1);
            item += ReadeData_CSV.GetInstance().GetInt(i, 2);
            item += ReadeData_CSV.GetInstance().GetInt(i, 3);
            GameDataController.Remark_Content_Datas.Add(item, ReadeData_CSV.GetInstance().GetString(i, 4));
        }
    }



    #endregion

    #region 日常事件
    /// <summary>
    /// Fixes the table name used by the shared trigger rate loader for reputation events.
    /// </summary>
    void LoadDailyEvent_ReputationTriggerRateData()
    {
        LoadDailyEvent_TriggerRateData("DailyEvent_Reputation_TriggerRate_data");
    }
    /// <summary>
    /// Fixes the table name used by the shared content loader for reputation events.
    /// </summary>
    void LoadDailyEvent_ReputationContentData()
    {
        LoadDailyEvent_ContentData("DailyEvent_Reputation_Content_data");
    }
    /// <summary>
    /// Maps a table name to its target list; only the reputation content table is mapped, and any
    /// other name returns null.
    /// </summary>
    List<DailyEvent_Item> GetTargetContentList(string TargetPart)
    {
        switch (TargetPart)
        {
            case "DailyEvent_Reputation_Content_data":
                return GameDataController.DailyEvent_Reputation_Content_Datas;
        }
        return null;
    }
    /// <summary>
    /// Maps a table name to its trigger rate list; only the reputation trigger rate table is
    /// mapped, and any other name returns null.
    /// </summary>
    List<DailyEvent_TriggerRate> GetTargetTriggerRateList(string TargetPart)
    {
        switch (TargetPart)
        {
            case "DailyEvent_Reputation_TriggerRate_data":
                return GameDataController.DailyEvent_Reputation_TriggerRate_Datas;

        }
        return null;
    }
    //日常事件的触发表
    void LoadDailyEvent_TriggerRateData(string TargetPart)
    {
        // The rows must be read right after this LoadFile, since AddDailyEventTriggerData reads
        // the reader's current rows.
        ReadeData_CSV.GetInstance().LoadFile(TargetPart);

        List<DailyEvent_TriggerRate> triggerRates = GetTargetTriggerRateList(TargetPart);
        // The target list is emptied first, so a reload replaces rather than appends.
        triggerRates.Clear();
        AddDailyEventTriggerData(triggerRates);
    }
    //日常事件的具体表
    void LoadDailyEvent_ContentData(string TargetPart)
    {
        // Each row holds a yes side in columns 4 to 24 and a no side in columns 25 to 45; on each
        // side the choice text and effects come first, then a has-result flag, then two results of
        // seven columns each.
        ReadeData_CSV.GetInstance().LoadFile(TargetPart);

        List<DailyEvent_Item> items = GetTargetContentList(TargetPart);
        items.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            DailyEvent_Item item = new DailyEvent_Item();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.eventName = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.propertySection = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.rollWeight = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.yes_Content = ReadeData_CSV.GetInstance().GetString(i, 4);
            // Column 25 is also read below as the no choice's text.
            item.no_Content = ReadeData_CSV.GetInstance().GetString(i, 25);

            // These are staging objects; AddDailyEventChoice and AddDailyEventResult copy their
            // fields into the stored choice and result objects.
            DailyEvent_DefalutDataForChoiceAndResult yesChoice = new DailyEvent_DefalutDataForChoiceAndResult();
            DailyEvent_DefalutDataForChoiceAndResult yesResultOne = new DailyEvent_DefalutDataForChoiceAndResult();
            DailyEvent_DefalutDataForChoiceAndResult yesResultTwo = new DailyEvent_DefalutDataForChoiceAndResult();
            DailyEvent_DefalutDataForChoiceAndResult noChoice = new DailyEvent_DefalutDataForChoiceAndResult();
            DailyEvent_DefalutDataForChoiceAndResult noResultOne = new DailyEvent_DefalutDataForChoiceAndResult();
            DailyEvent_DefalutDataForChoiceAndResult noResultTwo = new DailyEvent_DefalutDataForChoiceAndResult();

            yesChoice.name = "Yes";
            yesChoice.txWords = ReadeData_CSV.GetInstance().GetString(i, 4);
            yesChoice.money = ReadeData_CSV.GetInstance().GetLong(i, 5);
            yesChoice.reputation = ReadeData_CSV.GetInstance().GetInt(i, 6);
            yesChoice.health = ReadeData_CSV.GetInstance().GetInt(i, 7);
            // The special event text is in column 8 and its ID in column 9.
            SetSpecialEventID(i, 8, yesChoice, TargetPart);

            noChoice.name = "No";
            noChoice.txWords = ReadeData_CSV.GetInstance().GetString(i, 25);
            noChoice.money = ReadeData_CSV.GetInstance().GetLong(i, 26);
            noChoice.reputation = ReadeData_CSV.GetInstance().GetInt(i, 27);
            noChoice.health = ReadeData_CSV.GetInstance().GetInt(i, 28);
            SetSpecialEventID(i, 29, noChoice, TargetPart);
            // Result names are localized here; for any other language type they stay unset.
            switch (languageType)
            {
                case LanguageType.ChineseSimplified:
                    //(Yes)结果一，(Yes)结果二，(No)结果一，(No)结果二
                    yesResultOne.name = "(Yes)结果一";
                    yesResultTwo.name = "(Yes)结果二";
                    noResultOne.name = "(No)结果一";
                    noResultTwo.name = "(No)结果二";
                    break;
                case LanguageType.ChineseTraditional:
                    yesResultOne.name = "(Yes)結果一";
                    yesResultTwo.name = "(Yes)結果二";
                    noResultOne.name = "(No)結果一";
                    noResultTwo.name = "(No)結果二";
                    break;
            }

            yesResultOne.txWords = ReadeData_CSV.GetInstance().GetString(i, 11);
            yesResultOne.rollRate = ReadeData_CSV.GetInstance().GetInt(i, 12);
            yesResultOne.money = ReadeData_CSV.GetInstance().GetLong(i, 13);
            yesResultOne.reputation = ReadeData_CSV.GetInstance().GetInt(i, 14);
            yesResultOne.health = ReadeData_CSV.GetInstance().GetInt(i, 15);
            // Each result's special event occupies the column after its health value and the one
            // after that.
            SetSpecialEventID(i, 16, yesResultOne, TargetPart);

            yesResultTwo.txWords = ReadeData_CSV.GetInstance().GetString(i, 18);
            yesResultTwo.rollRate = ReadeData_CSV.GetInstance().GetInt(i, 19);
            yesResultTwo.money = ReadeData_CSV.GetInstance().GetLong(i, 20);
            yesResultTwo.reputation = ReadeData_CSV.GetInstance().GetInt(i, 21);
            yesResultTwo.health = ReadeData_CSV.GetInstance().GetInt(i, 22);
            SetSpecialEventID(i, 23, yesResultTwo, TargetPart);

            noResultOne.txWords = ReadeData_CSV.GetInstance().GetString(i, 32);
            noResultOne.rollRate = ReadeData_CSV.GetInstance().GetInt(i, 33);
            noResultOne.money = ReadeData_CSV.GetInstance().GetLong(i, 34);
            noResultOne.reputation = ReadeData_CSV.GetInstance().GetInt(i, 35);
            noResultOne.health = ReadeData_CSV.GetInstance().GetInt(i, 36);
            SetSpecialEventID(i, 37, noResultOne, TargetPart);

            noResultTwo.txWords = ReadeData_CSV.GetInstance().GetString(i, 39);
            noResultTwo.rollRate = ReadeData_CSV.GetInstance().GetInt(i, 40);
            noResultTwo.money = ReadeData_CSV.GetInstance().GetLong(i, 41);
            noResultTwo.reputation = ReadeData_CSV.GetInstance().GetInt(i, 42);
            noResultTwo.health = ReadeData_CSV.GetInstance().GetInt(i, 43);
            SetSpecialEventID(i, 44, noResultTwo, TargetPart);

            // Column 10 decides whether the yes choice has results and column 31 the no choice;
            // the yes choice is added before the no choice.
            AddDailyEventChoice(item, ReadeData_CSV.GetInstance().GetString(i, 10),
                yesChoice, yesResultOne, yesResultTwo);
            AddDailyEventChoice(item, ReadeData_CSV.GetInstance().GetString(i, 31),
                noChoice, noResultOne, noResultTwo);
            items.Add(item);
        }
    }
    /// <summary>
    /// Copies the staged values into a new choice; the exact text "yes" attaches both results in
    /// the order one then two, and any other text attaches none.
    /// </summary>
    void AddDailyEventChoice(DailyEvent_Item targetItem, string strHaveResult, DailyEvent_DefalutDataForChoiceAndResult Choice, DailyEvent_DefalutDataForChoiceAndResult resultOne, DailyEvent_DefalutDataForChoiceAndResult resultTwo)
    {
        DailyEvent_Choice choice = new DailyEvent_Choice();
        if (strHaveResult == "yes")
        {
            choice.tag_HaveResult = true;
        }
        else
        {
            choice.tag_HaveResult = false;
        }
        choice.name = Choice.name;
        choice.txWords = Choice.txWords;
        choice.money = Choice.money;
        choice.health = Choice.health;
        choice.reputation = Choice.reputation;
        choice.specialEventID = Choice.specialEventID;
        choice.specialEventWords = Choice.specialEventWords;
        if (choice.tag_HaveResult)
        {
            for (int n = 0; n < 2; n++)
            {
                if (n == 0)
                {
                    AddDailyEventResult(choice, resultOne);
                }
                else
                {
                    AddDailyEventResult(choice, resultTwo);
                }
            }
        }
        targetItem.listDailyEvent_Choice.Add(choice);
    }
    /// <summary>
    /// Copies one staged result into a new result on the given choice.
    /// </summary>
    void AddDailyEventResult(DailyEvent_Choice targetChoice, DailyEvent_DefalutDataForChoiceAndResult resultData)
    {
        DailyEvent_Result result = new DailyEvent_Result();
        result.name = resultData.name;
        result.txWords = resultData.txWords;
        result.rollRate = resultData.rollRate;
        result.money = resultData.money;
        result.health = resultData.health;
        result.reputation = resultData.reputation;
        result.specialEventID = resultData.specialEventID;
        result.specialEventWords = resultData.specialEventWords;
        targetChoice.listDailyEvent_Result.Add(result);
    }
    /// <summary>
    /// Reads from the reader's current rows, so it must run directly after the trigger rate file is
    /// loaded.
    /// </summary>
    void AddDailyEventTriggerData(List<DailyEvent_TriggerRate> targetList)
    {
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            DailyEvent_TriggerRate item = new DailyEvent_TriggerRate();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.propertyValues = ReadeData_CSV.GetInstance().GetInt(i, 1);
            item.rate = ReadeData_CSV.GetInstance().GetInt(i, 2);
            targetList.Add(item);
        }
    }
    /// <summary>
    /// The special event text is read only when its cell is non-empty; the ID sits in the next
    /// column.
    /// </summary>
    void SetSpecialEventID(int row, int column, DailyEvent_DefalutDataForChoiceAndResult item, string TargetData)
    {
        try
        {
            // An empty cell leaves both the text and the ID at their defaults.
            if (ReadeData_CSV.GetInstance().GetString(row, column) != string.Empty)
            {
                item.specialEventWords = ReadeData_CSV.GetInstance().GetString(row, column);
                item.specialEventID = ReadeData_CSV.GetInstance().GetInt(row, column + 1);
            }
        }
        catch
        {
            // If the ID cannot be read, the text stays set while the ID keeps its default, and the
            // log names the table, row and ID column.
            Debug.LogError("要获取的日常事件特殊事件存在但其ID不存在，请检查数据表" + TargetData + "第" + row + "行，第" + (column + 1) + "列");
        }
    }
    #endregion

    #region 科技树相关

    void LoadScienceTree_Point_Data()
    {
        // Point rows pair a long judge value with a point count, in file order.
        ReadeData_CSV.GetInstance().LoadFile("ScienceTree_Point_data");
        GameDataController.ScienceTree_Point_Datas.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            ScienceTreePoint item = new ScienceTreePoint();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.judgeValue = ReadeData_CSV.GetInstance().GetLong(i, 1);
            item.point = ReadeData_CSV.GetInstance().GetInt(i, 2);
            GameDataController.ScienceTree_Point_Datas.Add(item);
        }
    }

    //科技树数据
    void LoadScienceTree_Data()
    {
        // Builds every science tree leaf, attaches its saved level, counts leaves per father tree,
        // then saves the merged levels.
        ReadeData_CSV.GetInstance().LoadFile("ScienceTree_data");

        LocalSelfJsonData localData = PlayerPrfsTools.PlayData;
        ScienceTree_LeafRoot itemLevelData = JsonUtility.FromJson<ScienceTree_LeafRoot>(localData.scienceTreeCurLevel);
        GameDataController.ScienceTree_Datas.Clear();
        GameDataController.ScienceTree_DeleteLeaves_Datas.Clear();
        // This dictionary belongs to the science tree controller and is updated in place, not
        // rebuilt.
        Dictionary<int, int> savetreeCount = GameDataController._instance.m_ScienceTreeController.dicTreeCount;
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            ScienceTreeSonData item = new ScienceTreeSonData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);

            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.treeFatherID = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.treeSonID = ReadeData_CSV.GetInstance().GetInt(i, 3);
            item.explanation = ReadeData_CSV.GetInstance().GetString(i, 4);
            item.markID = ReadeData_CSV.GetInstance().GetInt(i, 5);

            // The tree ID joins father and son IDs as decimal text; for example father 3 and son
            // 12 give 312.
            string str_id = item.treeFatherID + string.Empty + item.treeSonID;
            item.treeID = System.Convert.ToInt32(str_id);

            item.scienceTreeController = scienceTreeController;
            // Each item keeps a reference to the controller and its special event object.
            item.scienceTreeSpecialEvent = item.scienceTreeController.scienceTreeSpecialEvent;

            item.highIconPath = ReadeData_CSV.GetInstance().GetString(i, 7);
            // Resources.Load returns null when nothing is found at the path.
            Sprite bbb = Resources.Load<Sprite>(item.highIconPath);
            item.spHighIcon = bbb;

            item.mt_Grey = scienceTreeController.mt_Gray;
            item.spDefaultBg = scienceTreeController.leafDefaultBg;
            item.spHighBg = scienceTreeController.leafHighBg;
            item.spQuestionMarkIcon = scienceTreeController.leafQuestionMarkIcon;

            item.maxLevel = ReadeData_CSV.GetInstance().GetInt(i, 8);

            // Same get-or-create pattern as the family influence and goods lookups; missing leaves
            // are added at level 0 and saved below.
            ScienceTree_Leaf leafLevel = FindLeaf(ref itemLevelData, item.markID);
            item.curLevel = leafLevel.curLevel;

            // Column 9 names the value type of the ten level properties and chooses the reader
            // method used for them.
            item.fieldType = ReadeData_CSV.GetInstance().GetString(i, 9);
            System.Reflection.MethodInfo getMethod = null;
            System.Type type = typeof(ReadeData_CSV);
            object objReadeData = ReadeData_CSV.GetInstance();
            // Only "int", "long" and "double" resolve a method; any other text leaves getMethod
            // null, so the Invoke below throws.
            switch (item.fieldType)
            {
                case "int":
                    getMethod = type.GetMethod("GetInt");
                    break;
                case "long":
                    getMethod = type.GetMethod("GetLong");
                    break;
                case "double":
                    getMethod = type.GetMethod("GetDouble");
                    break;
            }

            // Columns 10 to 19 give ten level properties, boxed as the type chosen above.
            for (int n = 10; n < 10 + 10; n++)
            {
                object[] para = new object[] { i, n };
                object obj = getMethod.Invoke(objReadeData, para);
                item.listLevelProperty.Add(obj);
            }
            // Columns 20 to 29 give ten upgrade costs, always read as ints.
            for (int n = 20; n < 20 + 10; n++)
            {
                item.listUpCost.Add(ReadeData_CSV.GetInstance().GetInt(i, n));
            }

            // Rows with ID below 1001 go to a separate list and are not counted per tree.
            if (item.ID < 1001)
                GameDataController.ScienceTree_DeleteLeaves_Datas.Add(item);
            else
            {
                // Counts leaves per father tree; for example three rows with father 2 leave
                // dicTreeCount[2] at 3.
                if (!savetreeCount.ContainsKey(item.treeFatherID))
                {
                    savetreeCount.Add(item.treeFatherID, 1);
                }
                else
                {
                    savetreeCount[item.treeFatherID]++;
                }
                GameDataController.ScienceTree_Datas.Add(item);
            }
        }
        // Saves the merged levels so leaves added at level 0 are persisted.
        string json2 = JsonUtility.ToJson(itemLevelData);
        localData.scienceTreeCurLevel = json2;
        PlayerPrfsTools.Instance.SaveUserData(localData);
        // Once the levels are attached, the controller is updated and familyLevel is recomputed
        // from them.
        scienceTreeController.ReturnPoint();
        SetFamilyLevel();
    }

    //查找树叶 从该倉库中查你想找的树叶（标记ID）的等级 没有就返回0
    public static ScienceTree_Leaf FindLeaf(ref ScienceTree_LeafRoot lr, int targetLeafID)
    {
        // A null root is created through the ref parameter so the caller saves the new root.
        if (lr == null)
        {
            lr = new ScienceTree_LeafRoot();
            lr.listAllLeaves = new List<ScienceTree_Leaf>();
        }

        ScienceTree_Leaf singleLeafLevel = MatchLeaf(lr.listAllLeaves, targetLeafID);

        // An unknown leaf is added at level 0 and returned, so later calls for the same ID find
        // it.
        if (singleLeafLevel == null)
        {
            singleLeafLevel = new ScienceTree_Leaf();
            singleLeafLevel.leafID = targetLeafID;
            singleLeafLevel.curLevel = 0;

            lr.listAllLeaves.Add(singleLeafLevel);
        }

        return singleLeafLevel;

    }

    /// <summary>
    /// Returns the first leaf with a matching ID, or null when none matches.
    /// </summary>
    private static ScienceTree_Leaf MatchLeaf(List<ScienceTree_Leaf> listAllLeaves, int targetLeafID)
    {
        foreach (var singleLeaf_in_listAllLeaves in listAllLeaves)
        {
            if (singleLeaf_in_listAllLeaves.leafID == targetLeafID)
                return singleLeaf_in_listAllLeaves;
        }
        return null;
    }
    void GetMethodType(string type)
    {
        System.Reflection.MethodInfo getMethod = null;
        System.Type aaa = typeof(ReadeData_CSV);
        object bb = System.Activator.CreateInstance(aaa);
        switch (type)
        {
            case "int":
                getMethod = aaa.GetMethod("GetInt");

                break;
            case "long":
                getMethod = aaa.GetMethod("GetLong");

                break;
            case "double":
                getMethod = aaa.GetMethod("GetDouble");

                break;
        }
    }
    #endregion
    #region 同学会
    //同学会剩余属性相关
    void LoadClassmatesReunion_TypeRate_Data()
    {
        // Each row's sort comes from its ID text through GetClassmatesReunionSort, with a name and
        // a weight.
        ReadeData_CSV.GetInstance().LoadFile("ClassmatesReunion_typeRate_data");
        GameDataController.ClassmatesReunion_TypeRate_Data.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            ClassmatesReunionTypeData item = new ClassmatesReunionTypeData();
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 0);
            item.sort = GetClassmatesReunionSort(ReadeData_CSV.GetInstance().GetString(i, 0));
            item.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.weight = ReadeData_CSV.GetInstance().GetInt(i, 2);

            GameDataController.ClassmatesReunion_TypeRate_Data.Add(item);
        }
    }
    #endregion
    #region 球队
    /// <summary>
    /// IDs 1002 to 1009 map in pairs to one league each; 1001, 1010 and any unknown ID get their
    /// own result, with unknown IDs falling back to CSL.
    /// </summary>
    LeagueType GetLeagueType(int id)
    {
        switch (id)
        {
            case 1001:
                return LeagueType.CSL;
            case 1002:
                return LeagueType.EPL;
            case 1003:
                return LeagueType.EPL;
            case 1004:
                return LeagueType.Seria;
            case 1005:
                return LeagueType.Seria;
            case 1006:
                return LeagueType.Bundesliga;
            case 1007:
                return LeagueType.Bundesliga;
            case 1008:
                return LeagueType.Spanish;
            case 1009:
                return LeagueType.Spanish;
            case 1010:
                return LeagueType.Marseille;
        }
        return LeagueType.CSL;
    }
    /// <summary>
    /// 球队数据表
    /// </summary>
    void LoadBallTeamData()
    {
        // Column 31 holds the team ID, read out of order; the league type is derived from it.
        ReadeData_CSV.GetInstance().LoadFile("BallTeam_data");
        GameDataController.Ball_Team_Data.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            BallTeamData item = new BallTeamData();
            item.teamName = ReadeData_CSV.GetInstance().GetString(i, 0);
            item.coach_data_01 = ReadeData_CSV.GetInstance().GetFloat(i, 1);
            item.attack_data_02 = ReadeData_CSV.GetInstance().GetFloat(i, 2);
            item.midfield_data_03 = ReadeData_CSV.GetInstance().GetFloat(i, 3);
            item.defense_data_04 = ReadeData_CSV.GetInstance().GetFloat(i, 4);
            item.environment_data_05 = ReadeData_CSV.GetInstance().GetFloat(i, 5);
            item.buyMoney = ReadeData_CSV.GetInstance().GetLong(i, 6);
            item.saleMoney = ReadeData_CSV.GetInstance().GetLong(i, 7);
            item.teamCount = ReadeData_CSV.GetInstance().GetInt(i, 8);
            item.champion_K = ReadeData_CSV.GetInstance().GetFloat(i, 9);
            item.league_Name = ReadeData_CSV.GetInstance().GetString(i, 10);
            item.ID = ReadeData_CSV.GetInstance().GetInt(i, 31);
            item.league_Type = GetLeagueType(item.ID);
            // Every column from 11 to the end of the row except the ID column becomes a valuation;
            // for example a row of 32 cells gives 20 values from columns 11 to 30.
            for (int n = 11; n < ReadeData_CSV.GetInstance().m_ArrayData[i].Length; n++)
            {
                if (n == 31) continue;
                item.result_valuation_list.Add(ReadeData_CSV.GetInstance().GetFloat(i, n));
            }
            GameDataController.Ball_Team_Data.Add(item);
        }
    }
    #endregion
    void LoadBallTeamConfigData()
    {
        // The config sheet is read by fixed row position: rows 1, 4, 7 and 9 carry values, and
        // every other row is skipped.
        ReadeData_CSV.GetInstance().LoadFile("BallTeam_config");
        BallTeamConfigData item = new BallTeamConfigData();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {

            // Row 1 holds the upgrade money in column 0.
            if (i == 1)
            {
                item.upMoney = ReadeData_CSV.GetInstance().GetLong(i, 0);
            }
            else if (i == 4)
            {
                item.upRateList.Clear();
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 1));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 2));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 3));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 4));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 5));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 6));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 7));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 8));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 9));
                item.upRateList.Add(ReadeData_CSV.GetInstance().GetInt(i, 10));
            }
            else if ( i == 7)
            {
                item.A_stats = ReadeData_CSV.GetInstance().GetFloat(i, 0);
                item.B_stata = ReadeData_CSV.GetInstance().GetFloat(i, 1);
                item.C_stats = ReadeData_CSV.GetInstance().GetFloat(i, 2);
                item.D_stats = ReadeData_CSV.GetInstance().GetFloat(i, 3);
                item.E_stats = ReadeData_CSV.GetInstance().GetFloat(i, 4);
            }
            else if (i == 9)
            {
                item.A_money = ReadeData_CSV.GetInstance().GetFloat(i, 0);
                item.N_money = ReadeData_CSV.GetInstance().GetFloat(i, 1);
                item.P_money = ReadeData_CSV.GetInstance().GetLong(i, 2);
                item.Q_money = ReadeData_CSV.GetInstance().GetFloat(i, 3);
                item.M_money = ReadeData_CSV.GetInstance().GetFloat(i, 4);
            }
            
        }
        // A fresh config object replaces the previous one on each load.
        GameDataController.m_BallTeamConfigData = item;
    }

#region 煤矿数据表
    void LoadCoalMineData()
    {
        // Mine rows pair a long reserve with a float volatility value, in file order.
        ReadeData_CSV.GetInstance().LoadFile("CoalMine_data");
        GameDataController.m_CoalMineData_list.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            CoalMineData item = new CoalMineData();
            item.id= ReadeData_CSV.GetInstance().GetInt(i,0);
            item.reserves = ReadeData_CSV.GetInstance().GetLong(i, 1);
            item.Vix = ReadeData_CSV.GetInstance().GetFloat(i, 2);
            GameDataController.m_CoalMineData_list.Add(item);
        }
        
    }
    void LoadCoalMineConfigData()
    {
        // Read by fixed row position: rows 2, 5 and 8 hold parameters, rows 11 to 15 hold five
        // exploit states, and row 18 holds the coal risk range.
        ReadeData_CSV.GetInstance().LoadFile("CoalMine_config");
        CoalMineConfigData item = new CoalMineConfigData();
        item.m_ExploitState.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            if (i == 2)
            {
                item.A_risk = ReadeData_CSV.GetInstance().GetInt(i, 1);
                item.B_risk = ReadeData_CSV.GetInstance().GetInt(i, 2);
            }
            else if (i == 5)
            {
                item.P_money = ReadeData_CSV.GetInstance().GetInt(i, 1);
                item.K_1 = ReadeData_CSV.GetInstance().GetFloat(i, 2);
                item.K_2 = ReadeData_CSV.GetInstance().GetFloat(i, 3);
                item.N_1 = ReadeData_CSV.GetInstance().GetInt(i, 4);
                item.N_2 = ReadeData_CSV.GetInstance().GetInt(i, 5);
            }
            else if (i == 8)
            {
                item.cost_K = ReadeData_CSV.GetInstance().GetFloat(i, 1);
            }
            else if (i >= 11 && i <= 15)
            {
                ExploitState exploitState = new ExploitState();
                exploitState.exploit_nam = ReadeData_CSV.GetInstance().GetString(i, 0);
                exploitState.output_K = ReadeData_CSV.GetInstance().GetFloat(i, 1);
                exploitState.risk_K = ReadeData_CSV.GetInstance().GetInt(i, 2);
                item.m_ExploitState.Add(exploitState);
            }
            else if (i == 18)
            {
                item.cocalRisk_K_min = ReadeData_CSV.GetInstance().GetInt(i, 1);
                item.cocalRisk_K_max = ReadeData_CSV.GetInstance().GetInt(i, 2);
            }
        }
        GameDataController.m_CoalMineConfigData = item;
    }

    void LoadCoalMineEvent()
    {
        // Events are kept in file order with their factor and year.
        ReadeData_CSV.GetInstance().LoadFile("CoalMine_event");
        GameDataController.m_CoalMine_Event_list.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            CoalMine_Event item = new CoalMine_Event();
            item.event_name = ReadeData_CSV.GetInstance().GetString(i, 0);
            item.event_description = ReadeData_CSV.GetInstance().GetString(i, 1);
            item.event_K = ReadeData_CSV.GetInstance().GetInt(i, 2);
            item.year = ReadeData_CSV.GetInstance().GetInt(i, 3);
            GameDataController.m_CoalMine_Event_list.Add(item);
        }
    }

    #endregion

    #region 电影相关
    void LoadFilmRatingData()
    {
        //影片评分数据表
        ReadeData_CSV.GetInstance().LoadFile("Filming/FilmRating_data");
        // Keyed by the word-of-mouth float, so two rows with the same value throw on Add.
        GameDataController.m_FilmRatingDic.Clear();
        Dictionary<float, float> tempDic = new Dictionary<float, float>();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            float wordOfMouth = ReadeData_CSV.GetInstance().GetFloat(i, 0);
            float rating = ReadeData_CSV.GetInstance().GetFloat(i, 1);
            tempDic.Add(wordOfMouth, rating);
        }
       // The dictionary is replaced by the one built here, not the one cleared above.
       GameDataController.m_FilmRatingDic =  tempDic;
    }

    void LoadActorsData()
    {
        //演员数据表
        ReadeData_CSV.GetInstance().LoadFile("Filming/Actors_data");
        // Each actor gets one score per film type from columns 3 to 14, in a fixed type order.
        GameDataController.m_actorsData.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            ActorData tempActor = new ActorData();
            tempActor.ifUsed = false;
            tempActor.filmerType = FilmerType.Actor;
            tempActor.id = ReadeData_CSV.GetInstance().GetInt(i, 0);
            tempActor.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            tempActor.quality = ReadeData_CSV.GetInstance().GetString(i, 2);

            Dictionary<FilmingType, int> tempDic = new Dictionary<FilmingType, int>();
            tempDic.Add(FilmingType.Action, ReadeData_CSV.GetInstance().GetInt(i, 3));
            tempDic.Add(FilmingType.Comedy, ReadeData_CSV.GetInstance().GetInt(i, 4));
            tempDic.Add(FilmingType.Romance, ReadeData_CSV.GetInstance().GetInt(i, 5));
            tempDic.Add(FilmingType.Suspense, ReadeData_CSV.GetInstance().GetInt(i, 6));
            tempDic.Add(FilmingType.Science, ReadeData_CSV.GetInstance().GetInt(i, 7));
            tempDic.Add(FilmingType.Plot, ReadeData_CSV.GetInstance().GetInt(i, 8));
            tempDic.Add(FilmingType.Terror, ReadeData_CSV.GetInstance().GetInt(i, 9));
            tempDic.Add(FilmingType.MartialArts, ReadeData_CSV.GetInstance().GetInt(i, 10));
            tempDic.Add(FilmingType.Erotic, ReadeData_CSV.GetInstance().GetInt(i, 11));
            tempDic.Add(FilmingType.War, ReadeData_CSV.GetInstance().GetInt(i, 12));
            tempDic.Add(FilmingType.History, ReadeData_CSV.GetInstance().GetInt(i, 13));
            tempDic.Add(FilmingType.Fantasy, ReadeData_CSV.GetInstance().GetInt(i, 14));

            // Copies the scores into the actor's own dictionary, skipping any type it already
            // holds.
            foreach (var kv in tempDic)
            {
                if (!tempActor.ActorData_Dic.ContainsKey(kv.Key))
                {
                    tempActor.ActorData_Dic.Add(kv.Key, kv.Value);
                }
            }
            tempDic.Clear();
            // Keyed by id, so a repeated actor id throws on Add.
            GameDataController.m_actorsData.Add(tempActor.id, tempActor);
        }

    }

    void LoadDirectorData()
    {
        //导演数据表
        ReadeData_CSV.GetInstance().LoadFile("Filming/Directors_data");
        // Same layout as the actor table, stored in the director dictionary.
        GameDataController.m_directorsData.Clear();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            DirectorData tempDirector = new DirectorData();
            tempDirector.filmerType = FilmerType.Director;
            tempDirector.id = ReadeData_CSV.GetInstance().GetInt(i, 0);
            tempDirector.name = ReadeData_CSV.GetInstance().GetString(i, 1);
            tempDirector.quality = ReadeData_CSV.GetInstance().GetString(i, 2);

            Dictionary<FilmingType, int> tempDic = new Dictionary<FilmingType, int>();
            tempDic.Add(FilmingType.Action, ReadeData_CSV.GetInstance().GetInt(i, 3));
            tempDic.Add(FilmingType.Comedy, ReadeData_CSV.GetInstance().GetInt(i, 4));
            tempDic.Add(FilmingType.Romance, ReadeData_CSV.GetInstance().GetInt(i, 5));
            tempDic.Add(FilmingType.Suspense, ReadeData_CSV.GetInstance().GetInt(i, 6));
            tempDic.Add(FilmingType.Science, ReadeData_CSV.GetInstance().GetInt(i, 7));
            tempDic.Add(FilmingType.Plot, ReadeData_CSV.GetInstance().GetInt(i, 8));
            tempDic.Add(FilmingType.Terror, ReadeData_CSV.GetInstance().GetInt(i, 9));
            tempDic.Add(FilmingType.MartialArts, ReadeData_CSV.GetInstance().GetInt(i, 10));
            tempDic.Add(FilmingType.Erotic, ReadeData_CSV.GetInstance().GetInt(i, 11));
            tempDic.Add(FilmingType.War, ReadeData_CSV.GetInstance().GetInt(i, 12));
            tempDic.Add(FilmingType.History, ReadeData_CSV.GetInstance().GetInt(i, 13));
            tempDic.Add(FilmingType.Fantasy, ReadeData_CSV.GetInstance().GetInt(i, 14));

            foreach (var kv in tempDic)
            {
                if (!tempDirector.DirectorData_Dic.ContainsKey(kv.Key))
                {
                    tempDirector.DirectorData_Dic.Add(kv.Key, kv.Value);
                }
            }
            tempDic.Clear();
            GameDataController.m_directorsData.Add(tempDirector.id, tempDirector);
        }
    }

    //拍摄配置表
    void LoadFilmingConfigData()
    {
        //拍摄配置表
        ReadeData_CSV.GetInstance().LoadFile("Filming/FilmingConfigData_data");
        // Every data row overwrites the same object, so when the table has several rows the last
        // one wins.
        FilmingConfigData tempConfigData = new FilmingConfigData();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            // Investment_Amount_Array must have room for five amounts from columns 1 to 5.
            tempConfigData.Investment_Amount_Array[0] = ReadeData_CSV.GetInstance().GetLong(i, 1);
            tempConfigData.Investment_Amount_Array[1] = ReadeData_CSV.GetInstance().GetLong(i, 2);
            tempConfigData.Investment_Amount_Array[2] = ReadeData_CSV.GetInstance().GetLong(i, 3);
            tempConfigData.Investment_Amount_Array[3] = ReadeData_CSV.GetInstance().GetLong(i, 4);
            tempConfigData.Investment_Amount_Array[4] = ReadeData_CSV.GetInstance().GetLong(i, 5);
            tempConfigData.randomDirectorCost = ReadeData_CSV.GetInstance().GetLong(i, 6);
            tempConfigData.randomActorCost = ReadeData_CSV.GetInstance().GetLong(i, 7);
            tempConfigData.renownNum = ReadeData_CSV.GetInstance().GetFloat(i, 8);
            tempConfigData.BoxOfficeFloat = ReadeData_CSV.GetInstance().GetInt(i, 9);
            tempConfigData.totalBoxOffice_min = ReadeData_CSV.GetInstance().GetFloat(i, 10);
            tempConfigData.totalBoxOffice_max = ReadeData_CSV.GetInstance().GetFloat(i, 11);
            tempConfigData.totalBoxOffice = ReadeData_CSV.GetInstance().GetLong(i, 12);
            tempConfigData.incomesNum = ReadeData_CSV.GetInstance().GetFloat(i, 13);
            tempConfigData.createActorCost = ReadeData_CSV.GetInstance().GetInt(i, 14);
            
            tempConfigData.directK1 = ReadeData_CSV.GetInstance().GetInt(i, 15);
            tempConfigData.directB1 = ReadeData_CSV.GetInstance().GetInt(i, 16);
            
            tempConfigData.actorK2 = ReadeData_CSV.GetInstance().GetInt(i, 17);
            tempConfigData.actorB2 = ReadeData_CSV.GetInstance().GetFloat(i, 18);
            tempConfigData.actorN2 = ReadeData_CSV.GetInstance().GetFloat(i, 19);

            tempConfigData.matker_MatchK4 = ReadeData_CSV.GetInstance().GetFloat(i, 20);
            tempConfigData.matker_MatchB4 = ReadeData_CSV.GetInstance().GetInt(i, 21);
            tempConfigData.matker_MatchN4 = ReadeData_CSV.GetInstance().GetFloat(i, 22);

            tempConfigData.market_modulusK5 = ReadeData_CSV.GetInstance().GetFloat(i, 23);
            tempConfigData.market_modulusN5 = ReadeData_CSV.GetInstance().GetFloat(i, 24);

            tempConfigData.investN6 = ReadeData_CSV.GetInstance().GetFloat(i, 25);
        }
        GameDataController.m_filmingConfigData = tempConfigData;
    }

    void LoadFilmNameData()
    {
        //电影命名数据表
        ReadeData_CSV.GetInstance().LoadFile("Filming/FilmName_data");
        GameDataController.m_FilmTypeToName.Clear();

        // Each type row holds 34 name cells, starting at column 2.
        int count = 17 * 2;// 每种类型 两个字 17个词组
        Dictionary<FilmingType, List<string>> temp_FilmTypeToName = new Dictionary<FilmingType, List<string>>();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            // Row i supplies the names for FilmingType value i minus 1; for example row 1 fills
            // type 0, so the row order must follow the enum order.
            if (!temp_FilmTypeToName.ContainsKey((FilmingType)(i - 1)))
            {
                List<string> tempList = new List<string>();
                for (int n = 2; n < 2 + count; n++)
                {
                    // Reads columns 2 to 35 inclusive.
                    tempList.Add(ReadeData_CSV.GetInstance().GetString(i, n));
                }
                temp_FilmTypeToName.Add((FilmingType)(i - 1), tempList);
            }
        }

        GameDataController.m_FilmTypeToName = temp_FilmTypeToName;
    }

    void LoadInvestFilmData()
    {
        //人气投入数据表
        ReadeData_CSV.GetInstance().LoadFile("Filming/Invest_data");
        GameDataController.m_InvestDataDic.Clear();
        // Rows are keyed by id; a repeated id keeps the first row instead of throwing.
        Dictionary<int, InvestData> temp_InvestDataDic = new Dictionary<int, InvestData>();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            InvestData temp1 = new InvestData();
            temp1.id = ReadeData_CSV.GetInstance().GetInt(i, 0);
            temp1.investNum = ReadeData_CSV.GetInstance().GetLong(i, 1);
            temp1.luckyNum = ReadeData_CSV.GetInstance().GetInt(i, 2);
            temp1.marketNum = ReadeData_CSV.GetInstance().GetFloat(i, 3);

            if (!temp_InvestDataDic.ContainsKey(temp1.id))
            {
                temp_InvestDataDic.Add(temp1.id, temp1);
            }
        }
        GameDataController.m_InvestDataDic = temp_InvestDataDic;
    }

    void LoadFilmLuckyNumData()
    {
        //幸运数字数据表
        ReadeData_CSV.GetInstance().LoadFile("Filming/LuckyNum_data");
        GameDataController.m_LuckyNumDataDic.Clear();
        // Same first-row-wins rule for repeated ids as the investment table.
        Dictionary<int, LuckNumData> temp_LuckyNumDataDic = new Dictionary<int, LuckNumData>();
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            LuckNumData temp1 = new LuckNumData();
            temp1.Id = ReadeData_CSV.GetInstance().GetInt(i, 0);
            temp1.quality = ReadeData_CSV.GetInstance().GetString(i, 1);
            temp1.white = ReadeData_CSV.GetInstance().GetInt(i, 2);
            temp1.green = ReadeData_CSV.GetInstance().GetInt(i, 3);
            temp1.blue = ReadeData_CSV.GetInstance().GetInt(i, 4);
            temp1.purple = ReadeData_CSV.GetInstance().GetInt(i, 5);
            temp1.origin = ReadeData_CSV.GetInstance().GetInt(i, 6);
            if (!temp_LuckyNumDataDic.ContainsKey(temp1.Id))
            {
                temp_LuckyNumDataDic.Add(temp1.Id, temp1);
            }
        }
        GameDataController.m_LuckyNumDataDic = temp_LuckyNumDataDic;
    }

    #endregion Film

    #region 同学会车市排名event
    //同学会车市排名event
    void LoadClassmateReunionCarRankingEvent()
    {
        // Seven fixed keys, 30 to 90 in steps of 10, each hold one column of values across all
        // rows.
        ReadeData_CSV.GetInstance().LoadFile("ClassmatesReunion_CarRanking_data");
        // Clearing first keeps the fixed-key Adds below from colliding on a reload.
        GameDataController.ClassmatesReunion_CarRanking_Datas.Clear();
        List<int> cashRange = new List<int>();
        List<int> healthRange = new List<int>();
        List<int> reputarionRange = new List<int>();
        List<int> investigativeRange = new List<int>();
        List<int> artisticRange = new List<int>();
        List<int> socialRange = new List<int>();
        List<int> enterprisingRange = new List<int>();

        GameDataController.ClassmatesReunion_CarRanking_Datas.Add(30, cashRange);
        GameDataController.ClassmatesReunion_CarRanking_Datas.Add(40, healthRange);
        GameDataController.ClassmatesReunion_CarRanking_Datas.Add(50, reputarionRange);
        GameDataController.ClassmatesReunion_CarRanking_Datas.Add(60, investigativeRange);
        GameDataController.ClassmatesReunion_CarRanking_Datas.Add(70, artisticRange);
        GameDataController.ClassmatesReunion_CarRanking_Datas.Add(80, socialRange);
        GameDataController.ClassmatesReunion_CarRanking_Datas.Add(90, enterprisingRange);
        // Row order is preserved, so index k in each list comes from data row k plus 1, and all
        // seven lists end up the same length.
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            GameDataController.ClassmatesReunion_CarRanking_Datas[30].Add(ReadeData_CSV.GetInstance().GetInt(i, 2));// 现金
            GameDataController.ClassmatesReunion_CarRanking_Datas[40].Add(ReadeData_CSV.GetInstance().GetInt(i, 3));//健康
            GameDataController.ClassmatesReunion_CarRanking_Datas[50].Add(ReadeData_CSV.GetInstance().GetInt(i, 4));//声望
            GameDataController.ClassmatesReunion_CarRanking_Datas[60].Add(ReadeData_CSV.GetInstance().GetInt(i, 5));//调查
            GameDataController.ClassmatesReunion_CarRanking_Datas[70].Add(ReadeData_CSV.GetInstance().GetInt(i, 6));//艺术
            GameDataController.ClassmatesReunion_CarRanking_Datas[80].Add(ReadeData_CSV.GetInstance().GetInt(i, 7));//社会
            GameDataController.ClassmatesReunion_CarRanking_Datas[90].Add(ReadeData_CSV.GetInstance().GetInt(i, 8));//企业
        }

    }
    //同学会房市排名event
    void LoadClassmateReunionHouseRankingEvent()
    {
        // Same fixed keys and column mapping as the car ranking table: keys 30 to 90 take columns
        // 2 to 8.
        ReadeData_CSV.GetInstance().LoadFile("ClassmatesReunion_HouseRanking_data");
        GameDataController.ClassmatesReunion_HouseRanking_Datas.Clear();
        List<int> cashRange = new List<int>();
        List<int> healthRange = new List<int>();
        List<int> reputarionRange = new List<int>();
        List<int> investigativeRange = new List<int>();
        List<int> artisticRange = new List<int>();
        List<int> socialRange = new List<int>();
        List<int> enterprisingRange = new List<int>();

        GameDataController.ClassmatesReunion_HouseRanking_Datas.Add(30, cashRange);
        GameDataController.ClassmatesReunion_HouseRanking_Datas.Add(40, healthRange);
        GameDataController.ClassmatesReunion_HouseRanking_Datas.Add(50, reputarionRange);
        GameDataController.ClassmatesReunion_HouseRanking_Datas.Add(60, investigativeRange);
        GameDataController.ClassmatesReunion_HouseRanking_Datas.Add(70, artisticRange);
        GameDataController.ClassmatesReunion_HouseRanking_Datas.Add(80, socialRange);
        GameDataController.ClassmatesReunion_HouseRanking_Datas.Add(90, enterprisingRange);
        for (int i = 1; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            GameDataController.ClassmatesReunion_HouseRanking_Datas[30].Add(ReadeData_CSV.GetInstance().GetInt(i, 2));
            GameDataController.ClassmatesReunion_HouseRanking_Datas[40].Add(ReadeData_CSV.GetInstance().GetInt(i, 3));
            GameDataController.ClassmatesReunion_HouseRanking_Datas[50].Add(ReadeData_CSV.GetInstance().GetInt(i, 4));
            GameDataController.ClassmatesReunion_HouseRanking_Datas[60].Add(ReadeData_CSV.GetInstance().GetInt(i, 5));
            GameDataController.ClassmatesReunion_HouseRanking_Datas[70].Add(ReadeData_CSV.GetInstance().GetInt(i, 6));
            GameDataController.ClassmatesReunion_HouseRanking_Datas[80].Add(ReadeData_CSV.GetInstance().GetInt(i, 7));
            GameDataController.ClassmatesReunion_HouseRanking_Datas[90].Add(ReadeData_CSV.GetInstance().GetInt(i, 8));
        }
    }
    #endregion
    #region 


    /// <summary>
    /// Word files have no header, so reading starts at row 0.
    /// </summary>
    void LoadSensitiveWordsEvent(string dataNo)
    {
        ReadeData_CSV.GetInstance().LoadFile("sensitiveWords/words_" + dataNo);
        // Only the first file clears the list, so the loads must start with "01" for the nine
        // files to form one list.
        if (dataNo == "01")
        {
            GameDataController.SensitiveWords_Data.Clear();
        }
        for (int i = 0; i < (ReadeData_CSV.GetInstance().m_ArrayData.Count); i++)
        {
            // Each word is trimmed and has every inner space removed; for example " a b " becomes
            // "ab".
            GameDataController.SensitiveWords_Data.Add(ReadeData_CSV.GetInstance().GetString(i, 0).Trim().Replace(" ", string.Empty));
        }
    }


    /// <summary>
    /// 设置家族等级
    /// </summary>
    public static void SetFamilyLevel()
    {
        // Family level is the sum of the current levels of all tree leaves in ScienceTree_Datas;
        // leaves with ID below 1001 are not counted. For example levels 2, 0 and 3 give 5.
        int temp = 0;
        for (int i = 0; i < GameDataController.ScienceTree_Datas.Count; i++)
        {
            temp += GameDataController.ScienceTree_Datas[i].curLevel;
        }
        GameDataController.familyLevel = temp;
    }
    #endregion

}
