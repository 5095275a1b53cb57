/*
 * Drives one coal mine card and its detail panel: Init stores the BBC_CoalMineController and the
 * mine's CoalMineData, finds the panel's texts and exploit-mode buttons by child index, and draws
 * everything through UpdateUI. Buy and sale clicks open the detail panel and hand the decision to
 * the controller, while BuySuccess and SaleSuccess flip the ownership flags and redraw. Each year
 * Income rolls the mine's risk event against the controller's coal risk and either reports the
 * event or pays income to the player, and NextYear advances the data at a new price. UpdateUI,
 * coalMineAbnormalState and the overlay helpers keep buttons, overlays and texts in line with the
 * mine's state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_CoalMine : MonoBehaviour
{
    public Text name_Text;
    public Text reserves_Text;
    public Text reservesTip_Text;
    public Text risk_Text;
    public Text riskTip_Text;
    public Text otherTip_Text;

    public Image bg_Image;
    public List<Sprite> bg_Image_sprite = new List<Sprite>();

    public Button buy_Button;
    public Button sale_Button;

    public GameObject close_state_Obj;

    /// <summary>
    /// Child 10 of the detail panel; Closetate always switches it together with close_state_Obj.
    /// </summary>
    GameObject close_state_IntroduceObj;//close煤矿介绍不要按钮
    //条件
    Button state_01_button;//正常
    Button state_02_button;//谨慎
    Button state_03_button;//标准
    Button state_04_button;//强行
    Button state_05_button;//高烈度

    //介绍
    GameObject obj_introduce;
    /// <summary>
    /// Backdrop shown and hidden together with obj_introduce wherever the panel is toggled.
    /// </summary>
    public GameObject obj_introduce_bg;
    Text value_Text;
    Text incomeYear_Text;
    Text costYesr_Text;

    Text risk_exploit_Text;

    GameObject state_Tip;

    CoalMineData m_CoalMineData = new CoalMineData();

    /// <summary>
    /// True while the player owns the mine; set by BuySuccess and cleared by SaleSuccess.
    /// </summary>
    bool ifhasBuy;
    /// <summary>
    /// Set by BuySuccess and not cleared by SaleSuccess, so it records that the mine was ever
    /// bought.
    /// </summary>
    bool ifHadBuy;

    BBC_CoalMineController m_controller;

    /// <summary>
    /// Together with hightRiskExploitYear, tracks an unbroken run of paid years in exploit mode
    /// state_05; see HightExploitAchievement.
    /// </summary>
    bool ifHightRiskExploit;

    int hightRiskExploitYear;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(BBC_CoalMineController m_controller, GameObject introduce, CoalMineData t_CoalMineData)
    {
        // Order matters: the controller and data must be stored and the panel children looked up
        // before UpdateUI, which reads all of them. Each call adds another pair of click
        // listeners, so calling Init twice makes one click run each handler twice.
        this.m_controller = m_controller;
        m_CoalMineData = t_CoalMineData;
        m_CoalMineData.Init();
        obj_introduce = introduce;
        InitDataUI();
        UpdateUI();


        buy_Button.onClick.AddListener(BuyCoalMineEvent);
        sale_Button.onClick.AddListener(SaleCoalMinEvent);
    }

    /// <summary>
    /// 更新UI
    /// </summary>
    public void UpdateUI()
    {
        // The value text is refreshed first for every state; coalMineAbnormalState may then
        // overwrite it with 0.
        value_Text.text = string.Format("{0:0,0}", m_CoalMineData.coalMine_value);
        if (ifhasBuy)
        {
            // Sprite 1 marks an owned mine and sprite 0 an unowned one, so bg_Image_sprite needs
            // at least two entries.
            bg_Image.sprite = bg_Image_sprite[1];
            name_Text.text = string.Format("<color=#FFCE87FF>{0}</color>", m_CoalMineData.name);
            reserves_Text.text = string.Format(LanguageController.GetText("tx_code_reserves_buy"), m_CoalMineData.reserves_real / 10000);
            risk_Text.text = GetRiskDescribe(m_CoalMineData.risk);
            reservesTip_Text.text = LanguageController.GetText("tx_code_reservesTip_buy");
            riskTip_Text.text = LanguageController.GetText("tx_code_riskTip_buy");

            buy_Button.gameObject.SetActive(false);
            sale_Button.gameObject.SetActive(true);
            state_Tip.SetActive(true);
            // Estimates are recomputed at the controller's current price before incomeYear and
            // costYear are read below.
            m_CoalMineData.UpdateEstimatedData(m_controller.GetCoalMinePrice());

            state_01_button.interactable = true;
            state_02_button.interactable = true;
            state_03_button.interactable = true;
            state_04_button.interactable = true;
            state_05_button.interactable = true;
            if (m_CoalMineData.m_state == CoalMineStats.normal)
            {
                Closetate(false);
                BannerState(false);
                // A costYear of 0 is shown as no income and stopped mining, with total risk shown
                // as 0.
                if (m_CoalMineData.costYear == 0)
                {
                    incomeYear_Text.text = LanguageController.GetText("tx_code_noincomeYear");
                    costYesr_Text.text = LanguageController.GetText("tx_code_stopcostYesr");
                    risk_exploit_Text.text = GetTotalRiskDescribe(0);
                }
                else
                {
                    incomeYear_Text.text = string.Format("{0:0,0}", m_CoalMineData.incomeYear);
                    // This value replaces the formatted one above: income is shown in units of
                    // 10,000,000 with two decimals, e.g. 123,456,789 reads as 12.34 with
                    // tx_code_unitT.
                    incomeYear_Text.text = ConvertMoney(m_CoalMineData.incomeYear, 10000000);
                    costYesr_Text.text = m_CoalMineData.costYear + LanguageController.GetText("tx_code_year");
                    // Total risk adds the controller's coal risk, the current exploit mode's
                    // risk_K and the mine's own risk; e.g. 5 + 8 + 4 = 17 falls in the
                    // TotalRisk_03 band.
                    risk_exploit_Text.text = GetTotalRiskDescribe(m_controller.GetCoalMineCoalRisk() + m_CoalMineData.current_ExploitState.risk_K + m_CoalMineData.risk);
                }

            }
            else
            {
                // Non-normal states hand the buttons, overlays and income texts over to
                // coalMineAbnormalState.
                coalMineAbnormalState(m_CoalMineData.m_state);
            }
        }
        else
        {
            bg_Image.sprite = bg_Image_sprite[0];
            name_Text.text = string.Format("<color=#FFF4D6FF>{0}</color>", m_CoalMineData.name);
            reserves_Text.text = string.Format(LanguageController.GetText("tx_code_reserves_Notbuy"), m_CoalMineData.reserves_real / 10000);
            risk_Text.text = GetRiskDescribe(m_CoalMineData.risk);
            reservesTip_Text.text = LanguageController.GetText("tx_code_reservesTip_Nobuy");
            riskTip_Text.text = LanguageController.GetText("tx_code_riskTip_Nobuy");

            buy_Button.gameObject.SetActive(true);
            sale_Button.gameObject.SetActive(false);
            BannerState(false);

            // Exploit modes can't be chosen until the mine is owned.
            state_01_button.interactable = false;
            state_02_button.interactable = false;
            state_03_button.interactable = false;
            state_04_button.interactable = false;
            state_05_button.interactable = false;
            incomeYear_Text.text = LanguageController.GetText("tx_code_noincomeYear");
            costYesr_Text.text = LanguageController.GetText("tx_code_stopcostYesr");
            risk_exploit_Text.text = GetTotalRiskDescribe(0);
            state_Tip.SetActive(false);
        }
    }

    /// <summary>
    /// 异常状态展示
    /// </summary>
    /// <param name="state"></param>
    public void coalMineAbnormalState(CoalMineStats state)
    {

        // Everything is first hidden or disabled, then each case turns back on only what its state
        // needs.
        buy_Button.gameObject.SetActive(false);
        sale_Button.gameObject.SetActive(false);
        state_Tip.SetActive(false);
        Closetate(false);
        BannerState(false);
        state_01_button.interactable = false;
        state_02_button.interactable = false;
        state_03_button.interactable = false;
        state_04_button.interactable = false;
        state_05_button.interactable = false;
        switch (state)
        {
            // An exhausted mine shows zero reserves and zero value.
            case CoalMineStats.over:
                incomeYear_Text.text = LanguageController.GetText("tx_code_noincome");
                costYesr_Text.text = LanguageController.GetText("tx_code_overcostYesr");
                risk_exploit_Text.text = GetTotalRiskDescribe(0);
                otherTip_Text.text = LanguageController.GetText("tx_code_over_otherTip");
                reserves_Text.text = (0).ToString();
                value_Text.text = "0";
                break;
            case CoalMineStats.banned:
                // A banned mine can still be sold and still shows its total risk; the overlay
                // covers every mode button and the cost text takes its year count from
                // m_CoalMine_Event.year.
                sale_Button.gameObject.SetActive(true);
                incomeYear_Text.text = LanguageController.GetText("tx_code_noincome");
                costYesr_Text.text = string.Format(LanguageController.GetText("tx_code_stopyears"), m_CoalMineData.m_CoalMine_Event.year);
                risk_exploit_Text.text = GetTotalRiskDescribe(m_controller.GetCoalMineCoalRisk() + m_CoalMineData.current_ExploitState.risk_K + m_CoalMineData.risk);
                otherTip_Text.text = LanguageController.GetText("tx_code_ban_otherTip");
                BannerState(true);
                break;
            // A closed mine shows zero value and both close overlays, and the sale button stays
            // hidden.
            case CoalMineStats.close:
                incomeYear_Text.text = LanguageController.GetText("tx_code_noincome");
                costYesr_Text.text = LanguageController.GetText("tx_code_stopForever");
                risk_exploit_Text.text = GetTotalRiskDescribe(0);
                value_Text.text = "0";
                Closetate(true);
                break;
        }

    }

    /// <summary>
    /// 初始化煤矿数据
    /// </summary>
    private void InitDataUI()
    {
        //介绍
        value_Text = obj_introduce.transform.GetChild(0).GetChild(0).GetComponent<Text>();
        // The detail panel is read by child position: 0 value, 1 yearly income, 2 cost, 3 to 7 the
        // five mode buttons, 8 the selection marker, 9 total risk, 10 the close overlay;
        // reordering the prefab's children breaks these lookups.
        incomeYear_Text = obj_introduce.transform.GetChild(1).GetChild(0).GetComponent<Text>();
        costYesr_Text = obj_introduce.transform.GetChild(2).GetChild(0).GetComponent<Text>();
        state_01_button = obj_introduce.transform.GetChild(3).GetComponent<Button>();
        state_01_button.onClick.AddListener(() =>
        {
            coalMineStateChange(state_01_button.gameObject, CoalMineExploitStats.state_01);
            // Each mode button switches the mode first and then plays the click sound.
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        state_02_button = obj_introduce.transform.GetChild(4).GetComponent<Button>();
        state_02_button.onClick.AddListener(() =>
        {
            coalMineStateChange(state_02_button.gameObject, CoalMineExploitStats.state_02);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        state_03_button = obj_introduce.transform.GetChild(5).GetComponent<Button>();
        state_03_button.onClick.AddListener(() =>
        {
            coalMineStateChange(state_03_button.gameObject, CoalMineExploitStats.state_03);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        state_04_button = obj_introduce.transform.GetChild(6).GetComponent<Button>();
        state_04_button.onClick.AddListener(() =>
        {
            coalMineStateChange(state_04_button.gameObject, CoalMineExploitStats.state_04);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        state_05_button = obj_introduce.transform.GetChild(7).GetComponent<Button>();
        state_05_button.onClick.AddListener(() =>
        {
            coalMineStateChange(state_05_button.gameObject, CoalMineExploitStats.state_05);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        state_Tip = obj_introduce.transform.GetChild(8).gameObject;

        risk_exploit_Text = obj_introduce.transform.GetChild(9).GetChild(0).GetComponent<Text>();

        close_state_IntroduceObj = obj_introduce.transform.GetChild(10).gameObject;
        //默认是标准状态的
        coalMineStateChange(state_03_button.gameObject, CoalMineExploitStats.state_03);
    }

    /// <summary>
    /// 购买煤矿
    /// </summary>
    private void BuyCoalMineEvent()
    {
        //先关闭其他煤矿介绍
        m_controller.CloseAllIntroduce(this);
        GameSoundController._instance.PlayOnClickButtonSound();
        if (obj_introduce != null)
        {
            obj_introduce.SetActive(true);
            obj_introduce_bg.SetActive(true);
        }

        // The purchase itself is left to the controller; ownership changes only when BuySuccess is
        // called.
        m_controller.BuyCoalMineEvent(this);
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    public void BuySuccess()
    {
        // Both flags are set: ifhasBuy for current ownership and ifHadBuy for having owned it at
        // all.
        ifHadBuy = true;
        ifhasBuy = true;
        UpdateUI();
    }

    /// <summary>
    /// 出售煤矿
    /// </summary>
    private void SaleCoalMinEvent()
    {
        m_controller.CloseAllIntroduce(this);
        GameSoundController._instance.PlayOnClickButtonSound();
        if (obj_introduce != null)
        {
            obj_introduce.SetActive(true);
            obj_introduce_bg.SetActive(true);
        }
        m_controller.SaleCoalMineEvent(this);
    }

    /// <summary>
    /// 出售成功
    /// </summary>
    public void SaleSuccess()
    {
        // ifHadBuy is left true, so the mine still counts as once bought.
        ifhasBuy = false;
        UpdateUI();
    }

    /// <summary>
    /// 下一年的数据计算
    /// </summary>
    /// <param name="m_Player"></param>
    public void NextYear(Player m_Player, int new_price)
    {
        // Data advances at the new price before the redraw, so the card shows the new year's
        // figures.
        m_CoalMineData.NextYear(new_price);
        UpdateUI();
    }

    /// <summary>
    /// 煤矿事件，收益
    /// </summary>
    /// <param name="m_player"></param>
    public long Income(Player m_player, int price)
    {
        //计算风险，如果有风险事件，就会返回true
        if (m_CoalMineData.RiskEvent(m_controller.GetCoalMineCoalRisk()))
        {
            // A risk year pays nothing even with no event object attached; the event text,
            // formatted with the mine's name, is shown only when one exists.
            if (m_CoalMineData.m_CoalMine_Event != null)
            {
                string description = string.Format(m_CoalMineData.m_CoalMine_Event.event_description, m_CoalMineData.name);
                // A mine closed by this event is also reported to the controller through
                // FirstCoalCloseRecord and gets the close-style hint.
                if (m_CoalMineData.m_state == CoalMineStats.close)
                {
                    m_controller.FirstCoalCloseRecord(this);
                    GameHintController._instance.ShowBBCIncome(description, BBCHint.BBC_CoalMineClose, false);
                }
                else
                {
                    GameHintController._instance.ShowBBCIncome(description, BBCHint.BBC_Normal, false);
                }
            }
            return 0;
        }
        else//如果没有风险事件，就进行收益操作
        {
            // Income is computed at the given price and added straight to the player's money.
            long income = m_CoalMineData.Income(price);
            m_player.money += income;

            // The streak check runs only on paid years, so a risk-event year neither extends nor
            // resets the state_05 run.
            HightExploitAchievement();


            ExploitOverAchievement();
            return income;
        }
    }

    /// <summary>
    /// 切换介绍的显示状态
    /// </summary>
    public void SwitchShowState()
    {
        m_controller.CloseAllIntroduce(this);
        GameSoundController._instance.PlayOnClickButtonSound();
        if (obj_introduce != null)
        {
            // Panel and backdrop flip together, based on the panel's own visibility after the
            // controller's CloseAllIntroduce call.
            if (obj_introduce.activeSelf)
            {
                obj_introduce.SetActive(false);
                obj_introduce_bg.SetActive(false);
            }
            else
            {
                obj_introduce.SetActive(true);
                obj_introduce_bg.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 关闭自己的描述
    /// </summary>
    public void CloseMyIntroduce()
    {
        if (obj_introduce != null)
        {
            obj_introduce.SetActive(false);
            obj_introduce_bg.SetActive(false);
        }
    }

    /// <summary>
    /// 煤矿开采模式改变
    /// </summary>
    /// <param name="parent_obj"></param>
    /// <param name="state"></param>
    public void coalMineStateChange(GameObject parent_obj, CoalMineExploitStats state)
    {
        m_CoalMineData.ChangeState(state);
        // SetParent keeps the world transform, so local position and scale are reset to put the
        // marker at the same offset (125, 10) on whichever button was picked.
        state_Tip.transform.SetParent(parent_obj.transform);
        state_Tip.transform.localPosition = new Vector3(125, 10, 0);
        state_Tip.transform.localScale = new Vector3(1, 1, 1);
        // Redrawn because the total risk includes the new mode's risk_K.
        UpdateUI();
    }

    public CoalMineData GetData()
    {
        return m_CoalMineData;
    }

    public bool GetIfhasBuy()
    {
        return ifhasBuy;
    }

    private string GetRiskDescribe(int risk)
    {
        // Bands of six: 0–5 level 1, 6–11 level 2, 12–17 level 3, 18–23 level 4, 24 and above
        // level 5; e.g. risk 13 gives tx_code_Risk_03. Negative risk keeps the level 1 default.
        string risk_Str= LanguageController.GetText("tx_code_Risk_01");

        if (risk >= 0 && risk < 6)
        {
            risk_Str = LanguageController.GetText("tx_code_Risk_01");
        }
        else if (risk >= 6 && risk < 12)
        {
            risk_Str = LanguageController.GetText("tx_code_Risk_02");
        }
        else if (risk >= 12 && risk < 18)
        {
            risk_Str = LanguageController.GetText("tx_code_Risk_03");
        }
        else if (risk >= 18 && risk < 24)
        {
            risk_Str = LanguageController.GetText("tx_code_Risk_04");
        }
        else if (risk >= 24)
        {
            risk_Str = LanguageController.GetText("tx_code_Risk_05");
        }

        return risk_Str;
    }

    private string GetTotalRiskDescribe(int risk)
    {
        // The bands below cover every integer, so this default is always replaced: totals of 0 or
        // less show as 0, then 1–15, 16–30, 31–44 and 45 and above; e.g. 20 uses
        // tx_code_TotalRisk_03 with 20 filled in.
        string risk_Str = string.Format(LanguageController.GetText("tx_code_TotalRisk_01"), risk);

        if (risk <= 0 )
        {
            risk_Str = string.Format(LanguageController.GetText("tx_code_TotalRisk_01"),0);
        }
        else if (risk >= 1 && risk <= 15)
        {
            risk_Str = string.Format(LanguageController.GetText("tx_code_TotalRisk_02"), risk);
        }
        else if (risk >= 16 && risk <= 30)
        {
            risk_Str = string.Format(LanguageController.GetText("tx_code_TotalRisk_03"), risk);
        }
        else if (risk >= 31 && risk < 45)
        {
            risk_Str = string.Format(LanguageController.GetText("tx_code_TotalRisk_04"), risk);
        }
        else if (risk >= 45)
        {
            risk_Str = string.Format(LanguageController.GetText("tx_code_TotalRisk_05"), risk);
        }

        return risk_Str;
    }

    /// <summary>
    /// 合理开采成就
    /// </summary>
    public void ExploitOverAchievement()
    {
        if (m_CoalMineData.m_state == CoalMineStats.normal)
        {
            // Granted on every paid year while the mine is in normal state, whatever the exploit
            // mode.
            AchievementController.Instance.goodManage(true);
        }
    }

    /// <summary>
    /// 超强度开采成就
    /// </summary>
    public void HightExploitAchievement()
    {
        if (m_CoalMineData.m_state == CoalMineStats.normal)
        {
            // Only paid normal-state years in state_05 count; the first sets the flag with a count
            // of 0 and each following one adds 1, so RiskDanger first fires in the sixth unbroken
            // year (count 5) and again each year after.
            if (m_CoalMineData.m_CoalMineExploitStats == CoalMineExploitStats.state_05)
            {
                //如果已经是了，就累加
                if (ifHightRiskExploit)
                {
                    ifHightRiskExploit = true;
                    hightRiskExploitYear++;
                    if (hightRiskExploitYear >= 5)
                    {
                        AchievementController.Instance.RiskDanger(true);
                    }
                }
                else
                {
                    ifHightRiskExploit = true;
                    hightRiskExploitYear = 0;
                }
            }
            else//其他都是无效的，归零
            {
                ifHightRiskExploit = false;
                hightRiskExploitYear = 0;
            }
        }
        else//其他都是无效的，归零
        {
            ifHightRiskExploit = false;
            hightRiskExploitYear = 0;
        }

    }

    private string ConvertMoney(long money, long unit)
    {
        float money_float = 0;
        money_float = (float)money / unit;
        // Truncates to two decimals rather than rounding: 12.3456789 × 100 = 1234.56…, cast to
        // 1234, divided back to 12.34.
        money_float = (int)(money_float * 100) / 100.00f;

        string unit_Str = string.Empty;
        // The suffix follows the unit, not the amount; a unit under 10,000 adds none.
        if (unit >= 100000000)
        {
            unit_Str = LanguageController.GetText("tx_code_unitE");
        }
        else if (unit >= 10000000)
        {
            unit_Str = LanguageController.GetText("tx_code_unitT");
        }
        else if (unit >= 1000000)
        {
            unit_Str = LanguageController.GetText("tx_code_unitM");
        }
        else if (unit >= 10000)
        {
            unit_Str = LanguageController.GetText("tx_code_unitW");
        }
        return money_float + unit_Str;
    }

    public bool GetIfHadBuy()
    {
        return ifHadBuy;
    }

    private void BannerState(bool isBanner)
    {
        // Child 1 of each mode button is the overlay shown while the mine is banned.
        state_01_button.transform.GetChild(1).gameObject.SetActive(isBanner);
        state_02_button.transform.GetChild(1).gameObject.SetActive(isBanner);
        state_03_button.transform.GetChild(1).gameObject.SetActive(isBanner);
        state_04_button.transform.GetChild(1).gameObject.SetActive(isBanner);
        state_05_button.transform.GetChild(1).gameObject.SetActive(isBanner);
    }

    private void Closetate(bool isClose)
    {
        // The card's overlay and the detail panel's overlay are always switched together.
        close_state_Obj.SetActive(isClose);
        close_state_IntroduceObj.SetActive(isClose);
    }
}
