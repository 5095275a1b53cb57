/*
 * Drives the heirloom strengthen screen, where the player pays talent points or diamonds to add
 * random properties to a treasure, up to six, and picks which ones to keep. Init sets up weights
 * and listeners once, then rebuilds the property rows for the given treasure. GetNewProperty rolls
 * a level from cumulative weights, then a property type from the property table's cumulative
 * rates, then a value in that level's range. The result is added to the treasure and a row is
 * created for it; the icons and the introduction panel are refreshed. Back discards every unticked
 * row, and asks for confirmation through BackWithGold when a gold row would go; CalSelectProperty
 * caps ticked rows at three.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeirloomStrengthen : MonoBehaviour
{
    public GameObject objTips;
    public Image imgTreasureIcon;
    public Button btnExplain;
    public Button btnTalent;
    public Button btnDiamond;
    public Button btnBack;
    public Text txTalent;
    public Text txDiamond;

    public Transform tfPropertyContent;
    public GameObject objStrenthenItemPre;

    public Text txCount;

    /// <summary>
    /// Rows for curData, added and removed together with curData.listProperty so that Back can map
    /// each toggle to its property.
    /// </summary>
    private List<HeirloomStrenthenItem> listStrenthenItem = new List<HeirloomStrenthenItem>();//用来装初始化的数据
    private HeirloomTreasureData curData;
    /// <summary>
    /// Prices for the next property, set by SetStrengthenBtn from the current property count.
    /// </summary>
    private int cost_talent;
    private int cost_diamond;

    //获取属性等级Rate
    private bool tag_initRate = false;
    private int allWeight_talent;
    private int allWeight_diamond;
    /// <summary>
    /// These are cumulative upper bounds, not separate chances.
    /// </summary>
    private int goldRate;
    private int silverRate;
    private int copperRate;
    private int allWeight_oriProperty;

    /// <summary>
    /// Reset by Init, raised by each row whose property is already ticked, then changed by
    /// CalSelectProperty.
    /// </summary>
    public int count = 0;//计数，最多只能选3个
    private bool tag_testMustGetGold = false;
    public Text txTestMustGetGold;
    public GameObject objBackWithGoldSelect;

    /// <summary>
    /// Rows pending removal, kept between Back and BackWithGold.
    /// </summary>
    private List<HeirloomStrenthenItem> tempPros = new List<HeirloomStrenthenItem>();

    public void Init(HeirloomTreasureData data)
    {
        if (!tag_initRate)
        {
            tag_initRate = true;
            InitLevelRate();
            btnTalent.onClick.AddListener(PayByTalentPoint);
            btnDiamond.onClick.AddListener(PayByDiamond);
            btnBack.onClick.AddListener(Back);
        }
        // Reset before the rows are built, because each HeirloomStrenthenItem.Init adds one for a
        // ticked property.
        count = 0;
        curData = data;
        RefreshIcon();
        SetStrengthenBtn();
        //显示属性
        InitPropertyListUI();

        txCount.text = count + "/3";
        gameObject.SetActive(true);
    }

    public void RefreshIcon()
    {
        // Same icon rule as the list item: the top-level icon is used only for six properties that
        // are all gold.
        if (curData.listProperty.Count == 6)
        {
            int _goldCount = curData.GetGoldCount();
            if (_goldCount == 6)
            {
                imgTreasureIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[curData.iconName_HighestLv];
            }
            else
            {
                imgTreasureIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[curData.iconName];
            }
        }
        else
        {
            imgTreasureIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[curData.iconName];
        }

    }

    #region 获取等级相关

    private void InitLevelRate()
    {
        //金银铜权重
        allWeight_talent += GameDataController._instance.heirloom_rollGold;
        allWeight_talent += GameDataController._instance.heirloom_rollSilver;
        // The diamond total is taken before copper is added, so diamond rolls cover gold and
        // silver only. Gold 10, silver 30 and copper 60 give a talent total of 100 and a diamond
        // total of 40.
        allWeight_diamond = allWeight_talent;
        allWeight_talent += GameDataController._instance.heirloom_rollCopper;
        //金银铜几率
        goldRate = GameDataController._instance.heirloom_rollGold;
        // With those numbers the bounds are 10, 40 and 100.
        silverRate = goldRate + GameDataController._instance.heirloom_rollSilver;
        copperRate = silverRate + GameDataController._instance.heirloom_rollCopper;
        //原始属性权重
        int count = GameDataController.m_HeirloomPropertyData.Count;
        for (int i = 0; i < count; i++)
        {
            allWeight_oriProperty += GameDataController.m_HeirloomPropertyData[i].weight;
            if (i == 0)
            {
                // Each entry's rate is the sum of all earlier weights; weights 5, 3, 2 give rates
                // 0, 5, 8 and a total of 10.
                GameDataController.m_HeirloomPropertyData[i].rate = 0;
            }
            else
            {
                GameDataController.m_HeirloomPropertyData[i].rate = GameDataController.m_HeirloomPropertyData[i - 1].rate + GameDataController.m_HeirloomPropertyData[i - 1].weight;
            }
        }
    }
    #endregion

    /// <summary>
    /// 用sci点购买
    /// </summary>
    public void PayByTalentPoint()
    {
        LocalSelfJsonData playerData = PlayerPrfsTools.PlayData;
        // On a shortfall nothing is deducted; the science tree controller shows its not-enough
        // hint with the talent tab.
        if (playerData.sciencePoint < cost_talent)
        {
            GameDataController._instance.m_ScienceTreeController.tag_NotEnough = true;
            GameDataController._instance.m_ScienceTreeController.tag_ShowStore = true;
            GameDataController._instance.m_ScienceTreeController.tabType = TabType_OutLine.Talent;
            GameDataController._instance.m_ScienceTreeController.ShowHit();
        }
        else
        {
            // Deducted, then the property is added, then the player data is saved together with
            // the new property.
            playerData.sciencePoint -= cost_talent;
            GetNewProperty(HeirloomCostType.TalentPoint);
            PlayerPrfsTools.Instance.WriteHeirloomTreasureData(playerData);
        }

        // The point display is refreshed whether or not the purchase went through.
        GameDataController._instance.m_ScienceTreeController.ShowSciencePoint();
    }

    /// <summary>
    /// 钻石购买
    /// </summary>
    public void PayByDiamond()
    {
        //全局数据
        LocalSelfJsonData playerData = PlayerPrfsTools.PlayData;
        if (playerData.diamond < cost_diamond)
        {
            GameDataController._instance.m_ScienceTreeController.tag_NotEnough_diamond = true;
            GameDataController._instance.m_ScienceTreeController.tag_ShowStore = true;
            GameDataController._instance.m_ScienceTreeController.tabType = TabType_OutLine.Diamond;
            GameDataController._instance.m_ScienceTreeController.ShowHit();
        }
        else
        {
            playerData.diamond -= cost_diamond;
            GetNewProperty(HeirloomCostType.Diamond);
            PlayerPrfsTools.Instance.WriteHeirloomTreasureData(playerData);
            // Only diamond purchases are reported to analytics.
            TDAnalytics.SendPurchase("intensify", 1, cost_diamond);
        }
        GameDataController._instance.m_ScienceTreeController.ShowDiamond();
    }
    /// <summary>
    /// 获得属性
    /// </summary>
    /// <param name="type">获得属性需要花费的东西</param>
    public void GetNewProperty(HeirloomCostType type)
    {
        // Order matters: level first, then property type, then a value built from both.
        HeirloomPropertyLevel level = GetLevel(type);
        HeirloomPropertyData data = GetOriProperty();
        HeirloomCurProperty cur = GetFinalProperty(data, level);

        curData.listProperty.Add(cur);

        AddPropertyItem(cur);//加一个属性物品
        SetStrengthenBtn();//重置按钮状态
        RefreshIcon();
        curData.m_HeirloomShowItem.RefreshIcon();
        GameDataController._instance.m_HeirloomCtrl.m_HeirloomTreasureIntroduction.ShowMsg(curData, true);//刷新后面的属性
    }

    #region 随机获取属性


    /// <summary>
    /// 获取金银铜等级
    /// </summary>
    /// <param name="type">花费类型</param>
    private HeirloomPropertyLevel GetLevel(HeirloomCostType type)
    {
        HeirloomPropertyLevel level = HeirloomPropertyLevel.None;
        switch (type)
        {
            case HeirloomCostType.None:
                break;
            case HeirloomCostType.TalentPoint:
                // In the example the talent roll is 0 to 99: below 10 gives gold, 10 to 39 silver,
                // 40 to 99 copper.
                int r = UnityEngine.Random.Range(0, allWeight_talent);
                if (r < goldRate)
                {
                    level = HeirloomPropertyLevel.Gold;
                    GameSoundController._instance.PlayHeirloom_goldSound();
                }
                else if (r >= goldRate && r < silverRate)
                {
                    level = HeirloomPropertyLevel.Silver;
                    GameSoundController._instance.PlayHeirloom_silverSound();
                }
                else if (r >= silverRate && r < copperRate)
                {
                    level = HeirloomPropertyLevel.Copper;
                    // Copper plays the ordinary click sound instead of a level sound.
                    GameSoundController._instance.PlayOnClickButtonSound();
                }
                break;
            case HeirloomCostType.Diamond:
                // In the example the diamond roll is 0 to 39, so the result is gold below 10 and
                // silver otherwise.
                int s = UnityEngine.Random.Range(0, allWeight_diamond);
                if (s < goldRate)
                {
                    level = HeirloomPropertyLevel.Gold;
                    GameSoundController._instance.PlayHeirloom_goldSound();
                }
                else if (s >= goldRate && s < silverRate)
                {
                    level = HeirloomPropertyLevel.Silver;
                    GameSoundController._instance.PlayHeirloom_silverSound();
                }
                break;
            default:
                break;
        }
        return level;
    }

    /// <summary>
    /// 随机获取属性名称和效果
    /// </summary>
    private HeirloomPropertyData GetOriProperty()
    {
        HeirloomPropertyData data = null;
        int r = UnityEngine.Random.Range(0, allWeight_oriProperty);

        // Scans from the last entry. With rates 0, 5, 8 and r = 6, the last entry fails r >= 8,
        // entry 1 matches 5 <= 6 < 8, and entry 0 fails r < 5. The last entry has its own branch
        // because it has no next rate.
        for (int i = GameDataController.m_HeirloomPropertyData.Count - 1; i >= 0; i--)
        {
            if (r >= GameDataController.m_HeirloomPropertyData[i].rate && i == GameDataController.m_HeirloomPropertyData.Count - 1)
            {
                data = GameDataController.m_HeirloomPropertyData[i];
            }
            else if (r >= GameDataController.m_HeirloomPropertyData[i].rate && r < GameDataController.m_HeirloomPropertyData[i + 1].rate)
            {
                data = GameDataController.m_HeirloomPropertyData[i];
            }
            else
            {
                continue;
            }
        }

        return data;
    }

    /// <summary>
    /// 根据原始属性和等级获取最终属性
    /// </summary>
    private HeirloomCurProperty GetFinalProperty(HeirloomPropertyData p_data, HeirloomPropertyLevel p_level)
    {
        HeirloomCurProperty cur = new HeirloomCurProperty();
        cur.type = p_data.type;
        cur.level = p_level;
        cur.prefix = p_data.prefix;
        cur.suffix = p_data.suffix;
        cur.coefficient = p_data.coefficient;
        int _var = 0;
        // The test switch replaces the rolled level with gold.
        if (tag_testMustGetGold)
        {
            p_level = HeirloomPropertyLevel.Gold;
            cur.level = p_level;
        }
        switch (p_level)
        {
            case HeirloomPropertyLevel.None:
                break;
            case HeirloomPropertyLevel.Copper:
                // Random.Range on ints leaves out the maximum, so a range of 1 to 5 yields 1 to 4
                // before it is multiplied by the coefficient.
                _var = UnityEngine.Random.Range(p_data.copperMin, p_data.copperMax);
                cur.value = _var * p_data.coefficient;
                break;
            case HeirloomPropertyLevel.Silver:
                _var = UnityEngine.Random.Range(p_data.silverMin, p_data.silverMax);
                cur.value = _var * p_data.coefficient;
                break;
            case HeirloomPropertyLevel.Gold:
                _var = UnityEngine.Random.Range(p_data.goldMin, p_data.goldMax);
                cur.value = _var * p_data.coefficient;
                break;
            default:
                break;

        }

        return cur;
    }
    #endregion

    /// <summary>
    /// 改变强化不同等级花费按钮样式
    /// </summary>
    private void SetStrengthenBtn()
    {
        btnTalent.interactable = true;
        btnDiamond.interactable = true;

        int count = curData.listProperty.Count;
        // Six properties is the cap: both buttons are disabled and show the highest-level text.
        if (count == 6)
        {
            btnTalent.interactable = false;
            btnDiamond.interactable = false;
            txTalent.text = LanguageController.GetText("tx_ui_heirloomPropertyHighest");
            txDiamond.text = LanguageController.GetText("tx_ui_heirloomPropertyHighest");
        }
        else
        {
            // The cost row is indexed by the current count, so a treasure with 2 properties reads
            // entry 2 for its third.
            cost_talent = GetCost(HeirloomCostType.TalentPoint);
            cost_diamond = GetCost(HeirloomCostType.Diamond);
            txTalent.text = cost_talent + "";
            txDiamond.text = cost_diamond + "";

            btnTalent.gameObject.SetActive(true);
            btnDiamond.gameObject.SetActive(true);
        }
        // This platform check runs last and overrides the visibility set above. Without the flag,
        // only the talent button shows and the tips are hidden.
        if (!GameDataController._instance.tag_TestIOS)
        {
            objTips.SetActive(false);
            btnTalent.gameObject.SetActive(true);
            btnDiamond.gameObject.SetActive(false);
        }
        else
        {
            objTips.SetActive(true);
            btnTalent.gameObject.SetActive(true);
            btnDiamond.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 获取花费
    /// </summary>
    /// <param name="type">花费类型</param>
    private int GetCost(HeirloomCostType type)
    {
        int cost = 0;
        int num = curData.listProperty.Count;
        switch (type)
        {
            case HeirloomCostType.None:
                break;
            case HeirloomCostType.TalentPoint:
                cost = GameDataController.m_HeirloomStrengthenCostData[num].talentCost;
                break;
            case HeirloomCostType.Diamond:
                cost = GameDataController.m_HeirloomStrengthenCostData[num].diamondCost;
                break;
        }

        return cost;
    }

    /// <summary>
    /// 显示属性列表
    /// </summary>
    private void InitPropertyListUI()
    {
        foreach (Transform child in tfPropertyContent)
        {
            Destroy(child.gameObject);
        }
        listStrenthenItem.Clear();
        foreach (HeirloomCurProperty property in curData.listProperty)
        {
            GameObject obj = Instantiate(objStrenthenItemPre, tfPropertyContent);
            HeirloomStrenthenItem item = obj.GetComponent<HeirloomStrenthenItem>();
            item.Init(property, this);
            listStrenthenItem.Add(item);
        }
    }

    /// <summary>
    /// 添加一个属性物品
    /// </summary>
    private void AddPropertyItem(HeirloomCurProperty p_data)
    {
        GameObject obj = Instantiate(objStrenthenItemPre, tfPropertyContent);
        HeirloomStrenthenItem item = obj.GetComponent<HeirloomStrenthenItem>();
        item.Init(p_data, this);
        listStrenthenItem.Add(item);
    }

    /// <summary>
    /// 回退上层
    /// </summary>
    private void Back()
    {
        bool hasGold = false;
        tempPros.Clear();//个数不一定为3个
        foreach (HeirloomStrenthenItem item in listStrenthenItem)
        {
            // An unticked row is discarded; ticked rows are kept.
            if (!item.tg.isOn)
            {
                if (item.curProperty.level == HeirloomPropertyLevel.Gold)
                    hasGold = true;
                tempPros.Add(item);
            }
        }
        if (hasGold)
        {
            GameSoundController._instance.PlayOnClickButtonSound();
            // Nothing is removed yet; BackWithGold removes tempPros once the player confirms.
            objBackWithGoldSelect.SetActive(true);
        }
        else
        {
            foreach (HeirloomStrenthenItem item in tempPros)
            {
                curData.listProperty.Remove(item.curProperty);
                Destroy(item.gameObject);
                listStrenthenItem.Remove(item);
            }
            PlayerPrfsTools.Instance.WriteHeirloomTreasureData();
            SetStrengthenBtn();
            GameSoundController._instance.PlayAddMoneySound();
        }
        // The introduction panel is refreshed in both branches.
        GameDataController._instance.m_HeirloomCtrl.m_HeirloomTreasureIntroduction.ShowMsg(curData, true);//刷新后面的属性
    }

    public void BackWithGold()
    {
        GameSoundController._instance.PlayAddMoneySound();
        foreach (HeirloomStrenthenItem item in tempPros)
        {
            curData.listProperty.Remove(item.curProperty);
            Destroy(item.gameObject);
            listStrenthenItem.Remove(item);
        }
        PlayerPrfsTools.Instance.WriteHeirloomTreasureData();
        SetStrengthenBtn();
        RefreshIcon();
        curData.m_HeirloomShowItem.RefreshIcon();
        objBackWithGoldSelect.SetActive(false);
        GameDataController._instance.m_HeirloomCtrl.m_HeirloomTreasureIntroduction.ShowMsg(curData, true);//刷新后面的属性
    }

    /// <summary>
    /// 属性选择计数器
    /// </summary>
    public bool CalSelectProperty(int num)
    {
        bool select = false;
        // The count changes even when the tick is rejected. The rejection flips the toggle back,
        // and its change event calls this again with -1 to restore the count: 3 ticked, a fourth
        // makes 4 and is rejected, and the toggle turning off brings it back to 3.
        count += num;
        if (count > 3)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            string tip = LanguageController.GetText("tx_code_heirloomBackPropertyLimit");
            // The limit message is queued on the science tree controller and then shown by
            // ShowHit.
            GameDataController._instance.m_ScienceTreeController.listOtherMsg.Add(tip);
            GameDataController._instance.m_ScienceTreeController.ShowHit();
        }
        else
        {
            select = true;
            txCount.text = count + "/3";
        }
        return select;
    }

    //测试用，必得金
    public void TestMustGetGoldProperty()
    {
        // Test switch read by GetFinalProperty to force gold.
        tag_testMustGetGold = !tag_testMustGetGold;
        if (tag_testMustGetGold)
            txTestMustGetGold.text = "必得金星\n(开)";
        else
            txTestMustGetGold.text = "必得金星\n(关)";
    }
}
