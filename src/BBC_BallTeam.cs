/*
 * Drives one team card and its stats panel in a team-ownership screen: it shows the team's league,
 * name, champion rank and value, and handles buy, sell and stat-upgrade clicks. Init receives the
 * controller, a separate panel object and a BallTeamData, then finds the panel's five stat rows
 * and value label, sets up their upgrade buttons and draws the card. Each click goes to
 * BBC_BallTeamController, which checks illness, ownership and money, then calls back BuySuccess,
 * SaleSuccess or AddBallTeamStats to change local state and redraw. Yearly flow runs through
 * NextYear, UpdateNum and Income, which update the shared BallTeamData and pay the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_BallTeam : MonoBehaviour
{
    public Text leagueName_Text;
    public Text name_Text;
    public Text numTip_Text;
    public Text num_Text;
    public GameObject champion_Obj;
    public Text champion_Text;
    public Button buy_Button;
    public Button sale_Button;
    public Image bg_Image;
    public List<Sprite> bg_Image_sprite = new List<Sprite>();
    /// <summary>
    /// The five stat labels, value_Text and the upgrade buttons are not assigned in the inspector;
    /// InitDataUI finds them inside the panel passed to Init.
    /// </summary>
    private Text coach_data_01_Text;
    private Text attack_data_02_Text;
    private Text midfield_data_03_Text;
    private Text defense_data_04_Text;
    private Text environment_data_05_Text;
    private Text value_Text;

    /// <summary>
    /// Holds the upgrade buttons in stat order (coach, attack, midfield, defense, environment), so
    /// indexes 0 to 4 here match the Num argument of RefresAddBtnState.
    /// </summary>
    private List<Button> add_Btn_List = new List<Button>();

    private BBC_BallTeamController m_controller;

    private GameObject obj_introduce;                   //描述界面。
    public GameObject obj_introduce_bg;                 //描述界面。
    private RadarMapExample m_RadarMapExample;         //五项指标的显示控制

    /// <summary>
    /// Five radar points, one per stat, each scaled to 0..1 by RefreshData.
    /// </summary>
    IList<RMExampleData> radarfour = new List<RMExampleData>();
    BallTeamData m_BallTeamData = new BallTeamData();       //承载Team信息的类
    /// <summary>
    /// Means the team is owned right now; SaleSuccess clears it. ifHadBuy stays true after a sale,
    /// and the controller uses it to charge 1.5 times the price on a repurchase.
    /// </summary>
    private bool ifhasBuy;                                  //判定是否购买
    private bool ifHadBuy;                                  //判定是否购买过
    /// <summary>
    /// Makes the champion record and achievement in NextYear fire at most once per Init, even if
    /// the team wins again in later years.
    /// </summary>
    bool isFirstChampion = true;                            //判断是不是第一次冠军

    /// <summary>
    /// Stats run from 1 to this cap. The radar divides by 10, so reaching the cap fills an axis.
    /// </summary>
    private int MaxValue = 10;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(BBC_BallTeamController m_controller, GameObject introduce, BallTeamData t_BallTeamData)
    {
        // Order matters: the radar component and the panel must be set before InitDataUI, and
        // InitDataUI must fill the label fields and button list before UpdateUI and RefreshData
        // write to them.
        isFirstChampion = true;
        this.m_controller = m_controller;
        m_BallTeamData = t_BallTeamData;
        obj_introduce = introduce;
        m_RadarMapExample = obj_introduce.GetComponent<RadarMapExample>();
        m_RadarMapExample.RadarMap1.gameObject.SetActive(true);
        add_Btn_List.Clear();
        InitDataUI();
        UpdateUI();
        RefreshData();
        buy_Button.onClick.AddListener(BuyTeamEvent);
        sale_Button.onClick.AddListener(SaleTeamEvent);
    }

    /// <summary>
    /// 切换介绍界面
    /// </summary>
    public void SwitchShowState()
    {
        // Closes every other team's panel first, so at most one panel is left open after the
        // toggle.
        m_controller.CloseAllIntroduce(this);
        GameSoundController._instance.PlayOnClickButtonSound();
        if (obj_introduce != null)
        {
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
    /// 关闭自己界面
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
    /// 更新数值
    /// </summary>
    public void RefreshData()
    {
        // Writes the stats as plain numbers, then rebuilds the radar with each stat divided by 10;
        // an attack of 7 becomes 0.7.
        coach_data_01_Text.text = m_BallTeamData.coach_data_01.ToString();
        attack_data_02_Text.text = m_BallTeamData.attack_data_02.ToString();
        midfield_data_03_Text.text = m_BallTeamData.midfield_data_03.ToString();
        defense_data_04_Text.text = m_BallTeamData.defense_data_04.ToString();
        environment_data_05_Text.text = m_BallTeamData.environment_data_05.ToString();
        radarfour = new List<RMExampleData>()
        {
             new RMExampleData (m_BallTeamData.coach_data_01/10f),
             new RMExampleData (m_BallTeamData.attack_data_02/10f),
             new RMExampleData (m_BallTeamData.midfield_data_03/10f),
             new RMExampleData (m_BallTeamData.defense_data_04/10f),
             new RMExampleData (m_BallTeamData.environment_data_05/10f),

        };
        m_RadarMapExample.Init(radarfour);

    }

    /// <summary>
    /// 得到冠军数
    /// </summary>
    public int GetChampion_Num()
    {
        return m_BallTeamData.champion_Num;
    }

    #region 更新图标
    /// <summary>
    /// 冠军还是赛季
    /// </summary>
    public void UpdateUI()
    {
        // The "0,0" custom format adds thousands separators, so 1234567 shows as "1,234,567".
        value_Text.text = string.Format("{0:0,0}", m_BallTeamData.buyMoney);

        // The owned state uses sprite index 1, a warm text colour, the sale button and the upgrade
        // buttons. The unowned state uses sprite index 0, a pale colour and the buy button.
        // bg_Image_sprite therefore needs at least two entries.
        if (ifhasBuy)
        {
            //修改为可以展示文字状态
            bg_Image.sprite = bg_Image_sprite[1];
            leagueName_Text.text = string.Format("<color=#FFCE87FF>{0}</color>", m_BallTeamData.league_Name);
            name_Text.text = string.Format("<color=#FFCE87FF>{0}</color>", m_BallTeamData.teamName);
            num_Text.text = string.Format("<color=#FFCE87FF>{0}</color>", m_BallTeamData.champion_Num.ToString());
            numTip_Text.text = LanguageController.GetText("tx_code_numTip_Buy");
            buy_Button.gameObject.SetActive(false);
            sale_Button.gameObject.SetActive(true);
            SwitchAddBtnState(true);
            // A champion_Num of 1 means the team won its league. The league name and the number
            // row are hidden and the champion banner shows instead, drawn at full white here and
            // with a grey tint in the unowned branch.
            if (m_BallTeamData.champion_Num == 1)
            {
                leagueName_Text.gameObject.SetActive(false);
                num_Text.transform.parent.gameObject.SetActive(false);
                champion_Obj.SetActive(true);
                champion_Obj.GetComponent<Image>().color = new Color(1, 1f, 1f, 1);
                champion_Text.text = string.Format(LanguageController.GetText("tx_code_champion_Buy"), m_BallTeamData.league_Name);
            }
            else
            {
                leagueName_Text.gameObject.SetActive(true);
                num_Text.transform.parent.gameObject.SetActive(true);
                champion_Obj.SetActive(false);
            }
        }
        else
        {
            //修改为无法展示文字状态
            bg_Image.sprite = bg_Image_sprite[0];

            leagueName_Text.text = string.Format("<color=#FFF4D6FF>{0}</color>", m_BallTeamData.league_Name);
            name_Text.text = string.Format("<color=#FFF4D6FF>{0}</color>", m_BallTeamData.teamName);
            num_Text.text = string.Format("<color=#FFF4D6FF>{0}</color>", m_BallTeamData.champion_Num.ToString());
            numTip_Text.text = LanguageController.GetText("tx_code_numTip_NotBuy");
            buy_Button.gameObject.SetActive(true);
            sale_Button.gameObject.SetActive(false);
            SwitchAddBtnState(false);
            if (m_BallTeamData.champion_Num == 1)
            {
                leagueName_Text.gameObject.SetActive(false);
                num_Text.transform.parent.gameObject.SetActive(false);
                champion_Obj.SetActive(true);
                champion_Obj.GetComponent<Image>().color = new Color(0.64f, 0.5647059f, 0.5647059f, 1);
                champion_Text.text = string.Format(LanguageController.GetText("tx_code_champion_NotBuy"), m_BallTeamData.league_Name);
            }
            else
            {
                leagueName_Text.gameObject.SetActive(true);
                num_Text.transform.parent.gameObject.SetActive(true);
                champion_Obj.SetActive(false);
            }
        }
    }
    #endregion
    #region 出售购入
    /// <summary>
    /// 计算球队估值
    /// </summary>
    public void UpdateTeamValue()
    {
        // Has the data object recompute buyMoney after a stat change and shows the new value. The
        // controller later reads that same field for sale price and total worth.
        m_BallTeamData.UpdateTeamValue();
        value_Text.text = string.Format("{0:0,0}", m_BallTeamData.buyMoney);
    }
    /// <summary>
    /// 购买事件
    /// </summary>
    private void BuyTeamEvent()
    {
        m_controller.CloseAllIntroduce(this);
        GameSoundController._instance.PlayOnClickButtonSound();
        if (obj_introduce != null)
        {
            // Opens this team's panel so the trade dialog appears alongside its stats; the
            // controller then picks the deal or tip dialog.
            obj_introduce.SetActive(true);
            obj_introduce_bg.SetActive(true);
        }
        m_controller.BuyTeamEvent(this);
    }
    /// <summary>
    /// 点击购买球队后BBC执行代码
    /// </summary>
    public void BuySuccess()
    {
        // Marks the team as owned now and as ever owned, then redraws it as owned.
        ifHadBuy = true;
        ifhasBuy = true;
        UpdateUI();
    }
    /// <summary>
    /// 出售事件
    /// </summary>
    private void SaleTeamEvent()
    {
        m_controller.CloseAllIntroduce(this);
        GameSoundController._instance.PlayOnClickButtonSound();
        if (obj_introduce != null)
        {
            obj_introduce.SetActive(true);
            obj_introduce_bg.SetActive(true);
        }
        m_controller.SaleTeamEvent(this);

    }
    /// <summary>
    /// 点击出售球队后BBC执行代码
    /// </summary>
    public void SaleSuccess()
    {
        // Only the current-ownership flag is cleared. ifHadBuy stays set, so buying this team
        // again costs more.
        ifhasBuy = false;
        UpdateUI();
    }
    private string GetStringMoney(long money)
    {
        string Text_Num = string.Empty;
        string Text_Num_dw = string.Empty;
        // Picks the largest unit the amount reaches and truncates by integer division. For
        // example, 350,000,000 gives "3" with the unit for 100,000,000, and 35,000,000 gives "3"
        // with the unit for 10,000,000. Amounts under 10,000 return no digits and no unit.
        if (money >= 100000000)
        {
            Text_Num = ((int)(money / 100000000)).ToString() + "";
            Text_Num_dw = LanguageController.GetText("tx_code_unitE");
        }
        else if (money >= 10000000)
        {
            Text_Num = ((int)(money / 10000000)).ToString() + "";
            Text_Num_dw = LanguageController.GetText("tx_code_unitT");
        }
        else if (money >= 1000000)
        {
            Text_Num = ((int)(money / 1000000)).ToString() + "";
            Text_Num_dw = LanguageController.GetText("tx_code_unitM");
        }
        else if (money >= 10000)
        {
            Text_Num = ((int)(money / 10000)).ToString() + "";
            Text_Num_dw = LanguageController.GetText("tx_code_unitW");
        }
        return Text_Num + Text_Num_dw;
    }

    #endregion
    #region 强化球队
    /// <summary>
    /// 得到数据
    /// </summary>
    private void InitDataUI()
    {
        // Depends on the panel prefab's layout: children 1 to 5 each hold a stat Text at child 0
        // and an upgrade Button at child 1, and child 6 holds the value Text at child 0.
        coach_data_01_Text = obj_introduce.transform.GetChild(1).GetChild(0).GetComponent<Text>();
        var add_Btn_01 = obj_introduce.transform.GetChild(1).GetChild(1).GetComponent<Button>();
        // Each upgrade button gets two paths. A long press goes through LongPressEventTrigger with
        // this team and stat, and a click goes through AddBallTeamStatsEvent and then the
        // controller's confirmation flow.
        add_Btn_01.GetComponent<LongPressEventTrigger>().Init(this, TeamStats.coach_data_01);
        add_Btn_01.onClick.AddListener(() =>
        {
            AddBallTeamStatsEvent(TeamStats.coach_data_01);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        add_Btn_List.Add(add_Btn_01);
        attack_data_02_Text = obj_introduce.transform.GetChild(2).GetChild(0).GetComponent<Text>();
        var add_Btn_02 = obj_introduce.transform.GetChild(2).GetChild(1).GetComponent<Button>();
        add_Btn_02.GetComponent<LongPressEventTrigger>().Init(this, TeamStats.attack_data_02);
        add_Btn_02.onClick.AddListener(() =>
        {
            AddBallTeamStatsEvent(TeamStats.attack_data_02);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        add_Btn_List.Add(add_Btn_02);
        midfield_data_03_Text = obj_introduce.transform.GetChild(3).GetChild(0).GetComponent<Text>();
        var add_Btn_03 = obj_introduce.transform.GetChild(3).GetChild(1).GetComponent<Button>();
        add_Btn_03.GetComponent<LongPressEventTrigger>().Init(this, TeamStats.midfield_data_03);
        add_Btn_03.onClick.AddListener(() =>
        {
            AddBallTeamStatsEvent(TeamStats.midfield_data_03);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        add_Btn_List.Add(add_Btn_03);
        defense_data_04_Text = obj_introduce.transform.GetChild(4).GetChild(0).GetComponent<Text>();
        var add_Btn_04 = obj_introduce.transform.GetChild(4).GetChild(1).GetComponent<Button>();
        add_Btn_04.GetComponent<LongPressEventTrigger>().Init(this, TeamStats.defense_data_04);
        add_Btn_04.onClick.AddListener(() =>
        {
            AddBallTeamStatsEvent(TeamStats.defense_data_04);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        add_Btn_List.Add(add_Btn_04);
        environment_data_05_Text = obj_introduce.transform.GetChild(5).GetChild(0).GetComponent<Text>();
        var add_Btn_05 = obj_introduce.transform.GetChild(5).GetChild(1).GetComponent<Button>();
        add_Btn_05.GetComponent<LongPressEventTrigger>().Init(this, TeamStats.environment_data_05);
        add_Btn_05.onClick.AddListener(() =>
        {
            AddBallTeamStatsEvent(TeamStats.environment_data_05);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        add_Btn_List.Add(add_Btn_05);
        value_Text = obj_introduce.transform.GetChild(6).GetChild(0).GetComponent<Text>();
    }
    /// <summary>
    /// 强化球队事件
    /// </summary>
    public void AddBallTeamStatsEvent(TeamStats teamStats)
    {
        // Sends the click to the controller, which checks illness and ownership and may show a
        // cost confirmation before charging and calling AddBallTeamStats.
        m_controller.UpTeamStatsEvent(this, teamStats);
    }

    /// <summary>
    /// 强化球队长按事件
    /// </summary>
    public void LongPressAddBallTeamStatsEvent(TeamStats teamStats)
    {
        // A long press upgrades directly only when the cost confirmation is turned off. Otherwise
        // it does nothing, so repeated presses never skip the dialog.
        if (!m_controller.ifNeedTip_UP)
        {
            m_controller.UpTeamStats(this, teamStats);
        }
    }
    /// <summary>
    /// 增加球队数值
    /// 根据球常比较增加
    /// </summary>
    public void AddBallTeamStats(TeamStats teamStats)
    {
        // Called after the controller has taken the upgrade cost, so a failed roll still costs
        // money. On success the old value is kept for the result tip, the stat rises by 1, its
        // button hides if the cap is reached, and the team value is recomputed.
        float sourceNum = 0;
        switch (teamStats)
        {
            case TeamStats.coach_data_01:
                if (WhetherUp(m_BallTeamData.coach_data_01))
                {
                    sourceNum = m_BallTeamData.coach_data_01;
                    m_BallTeamData.coach_data_01 = TeamStatsUp(m_BallTeamData.coach_data_01);
                    RefresAddBtnState(0, m_BallTeamData.coach_data_01);
                    UpdateTeamValue();
                    m_controller.UpResultTip(true, sourceNum, m_BallTeamData.coach_data_01, TeamStats.coach_data_01);
                }
                else
                {
                    m_controller.UpResultTip(false);
                }
                break;
            case TeamStats.attack_data_02:
                if (WhetherUp(m_BallTeamData.attack_data_02))
                {
                    sourceNum = m_BallTeamData.attack_data_02;
                    m_BallTeamData.attack_data_02 = TeamStatsUp(m_BallTeamData.attack_data_02);
                    RefresAddBtnState(1, m_BallTeamData.attack_data_02);
                    UpdateTeamValue();
                    m_controller.UpResultTip(true, sourceNum, m_BallTeamData.attack_data_02, TeamStats.attack_data_02);
                }
                else
                {
                    m_controller.UpResultTip(false);
                }
                break;
            case TeamStats.midfield_data_03:
                if (WhetherUp(m_BallTeamData.midfield_data_03))
                {
                    sourceNum = m_BallTeamData.midfield_data_03;
                    m_BallTeamData.midfield_data_03 = TeamStatsUp(m_BallTeamData.midfield_data_03);
                    RefresAddBtnState(2, m_BallTeamData.midfield_data_03);
                    UpdateTeamValue();
                    m_controller.UpResultTip(true, sourceNum, m_BallTeamData.midfield_data_03, TeamStats.midfield_data_03);
                }
                else
                {
                    m_controller.UpResultTip(false);
                }
                break;
            case TeamStats.defense_data_04:
                if (WhetherUp(m_BallTeamData.defense_data_04))
                {
                    sourceNum = m_BallTeamData.defense_data_04;
                    m_BallTeamData.defense_data_04 = TeamStatsUp(m_BallTeamData.defense_data_04);
                    RefresAddBtnState(3, m_BallTeamData.defense_data_04);
                    UpdateTeamValue();
                    m_controller.UpResultTip(true, sourceNum, m_BallTeamData.defense_data_04, TeamStats.defense_data_04);
                }
                else
                {
                    m_controller.UpResultTip(false);
                }
                break;
            case TeamStats.environment_data_05:
                if (WhetherUp(m_BallTeamData.environment_data_05))
                {
                    sourceNum = m_BallTeamData.environment_data_05;
                    m_BallTeamData.environment_data_05 = TeamStatsUp(m_BallTeamData.environment_data_05);
                    RefresAddBtnState(4, m_BallTeamData.environment_data_05);
                    UpdateTeamValue();
                    m_controller.UpResultTip(true, sourceNum, m_BallTeamData.environment_data_05, TeamStats.environment_data_05);
                }
                else
                {
                    m_controller.UpResultTip(false);
                }
                break;
            default:
                break;
        }
        // Redraws the stat labels and radar after every attempt, whether it succeeded or failed.
        RefreshData();
    }
    /// <summary>
    /// 是否可以提升
    /// </summary>
    private bool WhetherUp(float soureStats)
    {
        bool ifup = false;
        // Stats at 0 or below, or at MaxValue or above, never pass. In range, the stat is used as
        // a 1-based index into upRateList, and the entry is a percent chance compared with a roll
        // from 0 to 99. For example, a stat of 3 reads upRateList[2]; if that is 70, rolls 0 to 69
        // succeed.
        if (soureStats < MaxValue && soureStats > 0)
        {
            int UpRate = m_BallTeamData.upRateList[(int)soureStats - 1];
            int m_num = Random.Range(0, 100);
            if (m_num < UpRate)
            {
                ifup = true;
            }
            else
            {
                ifup = false;
            }
        }
        return ifup;
    }
    private float TeamStatsUp(float soureStats)
    {
        float currentStats = soureStats;
        // Uses the same range check as WhetherUp, so a value outside 0 to MaxValue comes back
        // unchanged and a stat never goes past the cap.
        if (soureStats < MaxValue && soureStats > 0)
        {
            currentStats = soureStats + 1;
        }
        return currentStats;
    }
    /// <summary>
    /// 切换按钮
    /// </summary>
    private void SwitchAddBtnState(bool state)
    {
        for (int i = 0; i < add_Btn_List.Count; i++)
        {
            add_Btn_List[i].gameObject.SetActive(state);
        }
        // When the buttons are switched on, each one is checked again, so stats already at the cap
        // stay hidden.
        if (state)
        {
            RefresAllAddBtnState();
        }
    }
    /// <summary>
    /// 刷新按钮状态
    /// </summary>
    private void RefresAddBtnState(int Num,float value)
    {
        // Only an exact match with MaxValue hides the button. Since stats rise in steps of 1 from
        // whole numbers, the cap is reached exactly.
        if (value == MaxValue)
        {
            add_Btn_List[Num].gameObject.SetActive(false);
        }
        else
        {
            add_Btn_List[Num].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新按钮状态
    /// </summary>
    private void RefresAllAddBtnState()
    {
        RefresAddBtnState(0, m_BallTeamData.coach_data_01);
        RefresAddBtnState(1, m_BallTeamData.attack_data_02);
        RefresAddBtnState(2, m_BallTeamData.midfield_data_03);
        RefresAddBtnState(3, m_BallTeamData.defense_data_04);
        RefresAddBtnState(4, m_BallTeamData.environment_data_05);
    }

    #endregion
    #region 玩家操作
    /// <summary>
    /// 进入下一年
    /// </summary>
    public void NextYear(Player m_Player)
    {
        // The data object moves to the next year first, so the champion check below uses the new
        // result.
        m_BallTeamData.UpdateNextYear();
        // Only an owned team winning for the first time since Init writes a player record with the
        // current year, shows the hint and gives the league achievement.
        if (ifhasBuy && m_BallTeamData.champion_Num == 1 && isFirstChampion)
        {
            isFirstChampion = false;
            string record = string.Format(LanguageController.GetText("tx_code_ChampionRecord"), GameDataController.year, m_BallTeamData.teamName, m_BallTeamData.league_Name);
            m_Player.addPlayerRecord(record);
            GameHintController._instance.ShowHintText();
            ChampionAchievement(m_BallTeamData.league_Name, m_BallTeamData.league_Type);
        }
        UpdateUI();
    }
    /// <summary>
    /// 获得收入
    /// </summary>
    public void Income(Player m_player)
    {
        // Both income amounts come from the data object and are shown in the tip before they are
        // added to the player's money.
        long getADIncome = m_BallTeamData.GetADIncome();
        long getTicketsIncome = m_BallTeamData.GetTicketsIncome();
        string tip = string.Format(LanguageController.GetText("tx_code_TeamIncomTip"), m_BallTeamData.teamName, m_BallTeamData.league_Name, m_BallTeamData.champion_Num, getADIncome, getTicketsIncome);
        string tip_1 = string.Empty;
        if (m_player.ifHasIndustryForAppointment())
        {
            // champion_Num is used as a 1-based rank into result_valuation_list, so a champion
            // reads element 0. The sign of that entry picks an extra up or down note, added only
            // when the player holds an industry appointment.
            if (m_BallTeamData.result_valuation_list[m_BallTeamData.champion_Num - 1] > 0)
            {
                tip_1 = LanguageController.GetText("tx_code_resultByChampionUp");
            }
            else if (m_BallTeamData.result_valuation_list[m_BallTeamData.champion_Num - 1] < 0)
            {
                tip_1 = LanguageController.GetText("tx_code_resultByChampionDown");
            }
        }
        // The valuation change for this rank goes to the player's industry index whether or not
        // the note above was added.
        m_player.RefreshIndustryVix(m_BallTeamData.result_valuation_list[m_BallTeamData.champion_Num-1]);
        m_player.money += getADIncome;
        m_player.money += getTicketsIncome;
        GameHintController._instance.ShowBBCIncome(tip+ tip_1, BBCHint.BBC_Normal, true);
    }
    /// <summary>
    /// 自动更新球队数值
    /// </summary>
    public void UpdateNum()
    {
        // Called by the controller on every team, owned or not, before income is paid, so income
        // and valuation use the updated rank.
        m_BallTeamData.UpdateChampionNum();
    }
    /// <summary>
    /// 得到存档数据
    /// </summary>
    public BallTeamData GetData()
    {
        // Returns the same BallTeamData instance this card changes, not a copy, so the controller
        // and save code see every change made here.
        return m_BallTeamData;
    }
    /// <summary>
    /// 注销所有生成的RadarMap
    /// </summary>
    public void DoDestroy()
    {
        m_RadarMapExample.DoOnDestroy();
    }
    public bool GetIfHadBuy()
    {
        return ifHadBuy;
    }
    /// <summary>
    /// 处理奖杯
    /// </summary>
    public void ChampionAchievement(string leagueName, LeagueType league_Type)
    {
        AchievementController.Instance.LeagueChampion(true, leagueName, league_Type);
    }
    #endregion
}
