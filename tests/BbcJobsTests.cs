/*
 * Drives the BBC businesses through the game's own controls: each test starts a run from the menu
 * with StartRichRun, sets the player's money, presses buttons by invoking their onClick, advances
 * engine time with Engine.Run or Scene's FrameUntil, and checks money, shown texts and business
 * data. StartRichRun fills the shared static player, ui and bbc fields, which every test reads
 * afterwards. Years pass through NextYear, and popups are drawn out by calling ShowHintText until
 * the expected one shows. The two research tests first start a GameServerStandIn, point
 * Program.Port at it and load the scene themselves, and OtherResearches plays a second player on
 * its own connection. Every test ends with Scene's NoFaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

/// <summary>
/// The BBC businesses (films, coal mines, ball teams, foreign trade, research), reached from a run
/// started at the menu, through the buttons a player presses.
/// </summary>
public class BbcJobsTests
{
    /// <summary>
    /// Set by StartRichRun, so each test calls it before touching them; they hold whatever the most
    /// recent StartRichRun found.
    /// </summary>
    static Player player;
    static UIController ui;
    static BBCController bbc;

    /// <summary>A run started from the menu, the player given the money the test needs.</summary>
    static void StartRichRun(long money = 2000000000, bool keepScene = false)
    {
        // With keepScene the caller has already loaded the scene, as the research tests do after
        // pointing Program.Port at their server.
        if (!keepScene)
            Scene.Load();
        Scene.StartRun();
        Engine.Run(2f);     // the BBC lays out its mines and teams one by one
        player = Scene.Get<Player>();
        ui = Scene.Get<UIController>();
        bbc = ui.BBC_Controller;
        // The money is set only after the run has started and the two seconds have passed, so it
        // replaces whatever amount the run began with.
        player.money = money;
    }

    static void NextYear()
    {
        // The button starts the year's end, and the one second of engine time lets the
        // frame-driven work it triggers finish before the caller asserts.
        ui.OnClickNextYear();
        Engine.Run(1f);
    }

    /// <summary>
    /// Picks the last component of type T that Engine.All lists as a direct child of parent; tests
    /// call it right after a click has added a row under that parent.
    /// </summary>
    static T Made<T>(Transform parent) where T : Component =>
        Engine.All<T>().Last(c => c.transform.parent == parent);

    [Fact]
    public void FilmIsShotAndEarnsItsBoxOffice()
    {
        StartRichRun();
        BBC_FilmingController films = bbc.m_FilmingController;
        Transform list = films.parent_Transform;
        // Pressing the button in the film list's last child adds a film to the list, and the two
        // Made calls below pick up its new BBC_Filming and BBC_FilmingOperating.
        list.GetChild(list.childCount - 1).GetComponentInChildren<Button>().onClick.Invoke();
        BBC_Filming film = Made<BBC_Filming>(list);
        BBC_FilmingOperating operating = Made<BBC_FilmingOperating>(list);
        BBC_FilmingDeal deal = films.m_FilmingDeal;
        deal.InVestSlider.value = 0.3f;                     // second tier: 30 M
        long before = player.money;
        // The slider at 0.3 picks the 30 M tier, so the investment takes exactly 30,000,000, as
        // the next line checks.
        deal.InvestBtn.onClick.Invoke();
        Assert.Equal(before - 30000000, player.money);
        films.toggleController.transform.GetChild(0).GetComponent<ToggleBase>().toggle.isOn = true;
        films.toggleController.transform.GetChild(1).GetComponent<ToggleBase>().toggle.isOn = true;
        films.toggleController.Ok_Btn.onClick.Invoke();
        Assert.Equal(LanguageController.GetText("tx_code_Comedy"), operating.selectType[1].tx_TypeName.text);
        operating.director.randomDirectorNameBtn.onClick.Invoke();
        films.directorShow.randombtn.onClick.Invoke();
        Assert.NotNull(operating.director.GetData());
        operating.actorDic[0].randomActorNameBtn.onClick.Invoke();
        deal.OkButton.onClick.Invoke();
        Assert.Equal(operating.actorDic[0].GetData().name, operating.actorDic[0].tx_ActorName.text);
        operating.randomFilmNameBtn.onClick.Invoke();
        string name = operating.s_FilmName.inputField.text;
        Assert.NotEqual("", name);
        operating.StartFilming.onClick.Invoke();
        // The deal's OK button confirms the start of filming, after which IfStartFilming reports
        // true.
        deal.OkButton.onClick.Invoke();
        Assert.True(film.IfStartFilming());
        NextYear();
        NoFaults();
        Assert.Equal(name, film.tx_FilmName_Final.text);
        // The rating is random, so any of the five fixed values is accepted.
        Assert.Contains(film.tx_rating.text, new[] { "3.5", "5.5", "6.8", "8.0", "9.2" });
        Assert.True(film.m_finishFilmData.boxOffice > 0);
        GameHintController hints = GameHintController._instance;
        // ShowHintText is called up to 30 times until the BBC hint text names the film, since
        // other hints from the year may be shown first.
        for (int i = 0; i < 30 && !hints.BBCHintMsg.text.Contains(name); i++)
            hints.ShowHintText();
        Assert.Contains(name, hints.BBCHintMsg.text);         // the box-office income popup
        // The next film may not take a finished film's name.
        list.GetChild(list.childCount - 1).GetComponentInChildren<Button>().onClick.Invoke();
        deal.InvestBtn.onClick.Invoke();
        operating = Made<BBC_FilmingOperating>(list);
        operating.s_FilmName.inputField.text = name;
        operating.StartFilming.onClick.Invoke();
        Assert.Equal(LanguageController.GetText("tx_code_SameFilmName"), films.m_FilmingTip.HintText.text);
    }

    [Fact]
    public void BbcButtonShowsAtTenMillionAndThePanelOpensAtAHundredMillion()
    {
        // 50,000,000 lies between the ten million that shows the BBC button and the hundred
        // million the panel needs to open.
        StartRichRun(50000000);
        NextYear();
        GameHintController hints = GameHintController._instance;
        for (int i = 0; i < 30 && !ui.BBC_Button_Animation.activeSelf; i++)
            hints.ShowHintText();
        // The hint shows an ASCII comma where the text table has a full-width one, so the expected
        // text is converted the same way.
        Assert.Equal(LanguageController.GetText("tx_code_hearBBCTip").Replace('，', ','), hints.hint_Text.text);
        // Three seconds let the button's animation end, after which the plain button is on and the
        // animation object off.
        Engine.Run(3f);
        Assert.True(ui.BBC_Button.activeSelf);
        Assert.False(ui.BBC_Button_Animation.activeSelf);
        Button button = ui.BBC_Button.GetComponent<Button>();
        button.onClick.Invoke();
        // The panel's open state is read from its scale: 0 closed, 1 open.
        Assert.Equal(0f, bbc.transform.localScale.x);
        Assert.Equal(LanguageController.GetText("tx_code_cantEnterBBCTip"), hints.hint_Text.text);
        player.money = 200000000;
        button.onClick.Invoke();
        Assert.Equal(1f, bbc.transform.localScale.x);
        NoFaults();
    }

    [Fact]
    public void CoalMineIsBoughtWorkedAndSold()
    {
        StartRichRun();
        BBC_CoalMineController mines = bbc.m_CoalMineController;
        // Mine rows alternate with their introduction panels: child 0 is the first mine, child 1
        // its panel, child 2 the next mine.
        BBC_CoalMine mine = mines.parent_Transform.GetChild(0).GetComponent<BBC_CoalMine>();
        Transform introduce = mines.parent_Transform.GetChild(1);
        BBC_CoalMineDeal deal = mines.deal_Obj.GetComponent<BBC_CoalMineDeal>();
        long price = mine.GetData().coalMine_value;
        mine.buy_Button.onClick.Invoke();
        // The price is shown with "{0:0,0}" grouping, 12345678 for example as 12,345,678 under an
        // English culture.
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_FirstbuyMine"), mine.GetData().name, string.Format("{0:0,0}", price)), deal.HintText.text);
        long before = player.money;
        deal.buyButton.onClick.Invoke();
        Assert.Equal(before - price, player.money);
        Assert.True(mine.sale_Button.gameObject.activeSelf);
        introduce.GetChild(7).GetComponent<Button>().onClick.Invoke();    // the hardest exploit state
        Assert.Equal(CoalMineExploitStats.state_05, mine.GetData().m_CoalMineExploitStats);
        long reserves = mine.GetData().reserves_real;
        BBC_CoalMine second = mines.parent_Transform.GetChild(2).GetComponent<BBC_CoalMine>();    // a second mine, in the same run
        second.buy_Button.onClick.Invoke();
        deal.buyButton.onClick.Invoke();
        long secondReserves = second.GetData().reserves_real;
        // The coal price is read before the year ends and used as the price the year's income is
        // paid at.
        int coalPrice = mines.GetCoalMinePrice();
        NextYear();
        // A year of work digs coal out of both mines and pays it at the year's coal price.
        GameHintController hints = GameHintController._instance;
        for (int i = 0; i < 30 && hints.BBCHintMsg.text == string.Empty; i++)
            hints.ShowHintText();
        // Coal dug is the fall in reserves of both mines; falls of 100 and 80 at a coal price of 5
        // would give 900 in the income text.
        long dug = reserves - mine.GetData().reserves_real + secondReserves - second.GetData().reserves_real;
        Assert.True(mine.GetData().reserves_real < reserves && second.GetData().reserves_real < secondReserves);
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_MineIncomTip"), dug * coalPrice), hints.BBCHintMsg.text);
        mine.sale_Button.onClick.Invoke();
        // The sale pays the mine's value as read once the sale button has opened the deal.
        long value = mine.GetData().coalMine_value;
        before = player.money;
        deal.saleButton.onClick.Invoke();
        Assert.Equal(before + value, player.money);
        Assert.True(mine.buy_Button.gameObject.activeSelf);
        NoFaults();
    }

    [Fact]
    public void BallTeamIsBoughtImprovedAndPlaysTheLeague()
    {
        StartRichRun();
        BBC_BallTeamController teams = bbc.m_BallTeamController;
        BBC_BallTeam team = teams.parent_Transform.GetChild(0).GetComponent<BBC_BallTeam>();
        Transform introduce = teams.parent_Transform.GetChild(1);
        BBC_BallTeamDeal deal = teams.deal_Obj.GetComponent<BBC_BallTeamDeal>();
        long price = team.GetData().buyMoney;
        team.buy_Button.onClick.Invoke();
        long before = player.money;
        deal.buyButton.onClick.Invoke();
        Assert.Equal(before - price, player.money);
        float coach = team.GetData().coach_data_01;
        before = player.money;
        // tries counts the paid attempts; with 3 tries and an upMoney of 1,000,000 the money falls
        // by 3,000,000, and 20 attempts bound the loop if the roll keeps failing.
        int tries = 0;
        // Each try is paid; a failed roll leaves the coach as he was.
        for (; tries < 20 && team.GetData().coach_data_01 == coach; tries++)
        {
            // The first child of the introduction panel's second child is the coach's upgrade
            // button.
            introduce.GetChild(1).GetChild(1).GetComponent<Button>().onClick.Invoke();
            deal.upButton.onClick.Invoke();
        }
        Assert.Equal(before - tries * team.GetData().upMoney, player.money);
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_UpSucceed"), LanguageController.GetText("tx_code_coach"), coach, coach + 1),
            teams.tip_Obj.GetComponent<BBC_BallTeamTip>().HintText.text);
        NextYear();
        Assert.Equal("<color=#FFCE87FF>" + team.GetData().champion_Num + "</color>", team.num_Text.text);
        team.sale_Button.onClick.Invoke();
        long value = team.GetData().buyMoney;
        before = player.money;
        deal.saleButton.onClick.Invoke();
        Assert.Equal(before + value, player.money);
        NoFaults();
    }

    [Fact]
    public void ForeignTradeInvestsInARegionAndItsShareMoves()
    {
        StartRichRun(30000000000);
        BBC_FTradeController trade = bbc.m_FTradeController;
        BBC_FTradeMsg detail = trade.m_BBC_FTradeMsg;
        BBC_FTradeArea asia = trade.listAreas[5];
        asia.ShowMsg();
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_FTradePlace"), "亚洲"), detail.txArea.text);
        detail.ShowInvestTable();
        detail.sd_invest.value = 20000000000;
        // The title shows the amount in hundreds of millions: 20,000,000,000 / 100,000,000 = 200.
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_FTradeInvestTitile"), "亚洲", 200), detail.txTitle_invest.text);
        long before = player.money, total = player.GetTotalMoney();
        detail.OK_Invest();
        Assert.Equal(before - 20000000000, player.money);
        Assert.Equal(20000000000, asia.playerInvest);
        // The investment moves from cash into the BBC total, so the player's total money is
        // unchanged.
        Assert.Equal(20000000000, bbc.GetTotalMoney()); // the investment stays in the player's total
        Assert.Equal(total, player.GetTotalMoney());
        NextYear();
        Assert.NotEqual(20000000000, asia.playerInvest);     // the share moves with the region's market
        Assert.NotEqual("", detail.txRemark.text);
        detail.ShowSellTable();
        // The sell slider is set to the whole current stake, so the sale pays it all and leaves
        // the stake at 0.
        detail.sd_sell.value = asia.playerInvest;
        before = player.money;
        long invest = asia.playerInvest;
        detail.OK_Sell();
        Assert.Equal(before + invest, player.money);
        Assert.Equal(0, asia.playerInvest);
        NoFaults();
    }

    /// <summary>Another player researches the project, the given number of times, on a connection of its own.</summary>
    static void OtherResearches(GameServerStandIn server, int projectId, int times)
    {
        // One JSON array per line is written as openid other, a different player from the game's
        // own, and one reply line is read before the next request, so the requests never overlap.
        using (TcpClient other = new TcpClient("127.0.0.1", server.Port))
        {
            StreamWriter writer = new StreamWriter(other.GetStream()) { AutoFlush = true };
            StreamReader reader = new StreamReader(other.GetStream());
            for (int i = 0; i < times; i++)
            {
                writer.Write("[\"research_project\",{\"openid\":\"other\",\"projectId\":" + projectId + "}]\n");
                reader.ReadLine();
            }
        }
    }

    [Fact]
    public void ResearchPaysAndMovesTheProgressAndACompletedProjectTakesNothing()
    {
        // With a ResearchStep of 50 each research moves the progress by half, so two researches
        // complete the project.
        using (GameServerStandIn server = new GameServerStandIn(0) { ResearchStep = 50 })
        {
            server.Start();
            // The game's client is pointed at the server before the scene loads.
            Program.Port = server.Port;
            Scene.Load();
            StartRichRun(keepScene: true);
            BBC_Research project = bbc.m_ResearchController.parent_Transform.GetChild(0).GetComponent<BBC_Research>();
            Assert.Equal(GameDataController.ResearchData_List[0].name, project.name_Text.text);
            Assert.Equal("0 %", project.txProgress.text);
            long before = player.money;
            project.DoResearch();
            // The progress text changes only once the server's reply arrives, so frames are run
            // until it does.
            FrameUntil(() => project.txProgress.text == "50 %");
            Assert.Equal(before - project.GetData().money, player.money);
            Assert.Equal(1, project.GetData().researchCount);
            // another player completes the project; this player's research then finds it complete
            OtherResearches(server, project.GetData().serverID, 1);
            project.DoResearch();
            FrameUntil(() => project.txProgress.text == "100 %");
            // The money still shows only the first research's cost: finding the project complete,
            // the second charges nothing, though researchCount counts it.
            Assert.Equal(before - project.GetData().money, player.money);
            Assert.Equal(2, project.GetData().researchCount);
            NoFaults();
        }
    }

    [Fact]
    public void ResearchPageListsTheProjectPaysForAResearchAndTellsTheTopContributor()
    {
        // With a ResearchStep of 10 the project needs ten researches: one by this player below and
        // nine by the other.
        using (GameServerStandIn server = new GameServerStandIn(0) { ResearchStep = 10 })
        {
            server.Start();
            Program.Port = server.Port;
            Scene.Load();
            StartRichRun(keepScene: true);
            Payment_EasterEgg page = ui.payment_EasterEgg;
            Assert.False(page.gameObject.activeSelf);
            // The page starts hidden; activating it loads the list, and the loading object stays
            // on until the list arrives.
            page.gameObject.SetActive(true);    // the research tab
            FrameUntil(() => !page.objLoading.activeSelf);
            Research_Data data = GameDataController.ResearchData_List[0];
            // Children of each project button: 0 the name, 1 the progress image, 2 the percent
            // text, 3 the top-contributor button.
            Transform button = page.objEasterEgg_parent.GetChild(0);
            Assert.Equal(data.name, button.GetChild(0).GetComponent<Text>().text);
            Assert.Equal("0 %", button.GetChild(2).GetComponent<Text>().text);

            long before = player.money;
            button.GetComponent<Button>().onClick.Invoke();
            Assert.Equal("您要研究“" + data.name + "”吗？", page.txItem.text);
            page.Pay();
            FrameUntil(() => page.txFeedback.text == "研究成功");
            Assert.Equal("研究成功", page.txFeedback.text);
            Assert.Equal("10 %", button.GetChild(2).GetComponent<Text>().text);
            // 10 % shows as a fill of 0.1, compared to three decimal places.
            Assert.Equal(0.1f, button.GetChild(1).GetComponent<Image>().fillAmount, 3);
            Assert.Equal(before - data.money, player.money);

            player.money = 1000;
            // The not-enough object is turned off first, so the assert below sees it turned on by
            // this attempt.
            page.objNotEnough.SetActive(false);
            button.GetComponent<Button>().onClick.Invoke();
            page.Pay();
            Assert.True(page.objNotEnough.activeSelf);
            Assert.Equal(1000, player.money);

            button.GetChild(3).GetComponent<Button>().onClick.Invoke();
            FrameUntil(() => page.txFeedback.text.StartsWith("当前"));
            // The amount uses the current culture's N0 format, 1000000 as 1,000,000 under an
            // English culture.
            Assert.Equal("当前" + GameDataController._instance.GetGuestId() + "贡献率最高\n贡献了" + data.money.ToString("N0"), page.txFeedback.text);
            // others complete the project; this player's research then finds it complete and pays nothing
            OtherResearches(server, data.serverID, 9);
            // The money is restored so the player could pay; the unchanged amount afterwards shows
            // that nothing was charged.
            player.money = before;
            button.GetComponent<Button>().onClick.Invoke();
            page.Pay();
            FrameUntil(() => page.txFeedback.text == "该研究已完成");
            Assert.Equal(before, player.money);
            NoFaults();
        }
    }

    [Fact]
    public void FilmHeatRanksAllTwelveTypesEveryYear()
    {
        StartRichRun();
        Transform rows = bbc.m_FilmingController.FilmingHeatController.parent_trans;
        // Over three years every heat table has 12 rows ranked 1 to 12, and after the last year
        // the 12 rows name 12 different types.
        for (int year = 0; year < 3; year++)
        {
            NextYear();
            Assert.Equal(12, rows.childCount);
            for (int i = 0; i < 12; i++)
                Assert.Equal((i + 1).ToString(), rows.GetChild(i).GetComponent<BBC_FilmHeat>().tx_filmTypeNum.text);
        }
        Assert.Equal(12, rows.Cast<Transform>().Select(r => r.GetComponent<BBC_FilmHeat>().tx_filmType.text).Distinct().Count());
        NoFaults();
    }

    [Fact]
    public void FilmIsRefusedWithoutMoneyNameOrTypes()
    {
        // 5,000,000 is below the lowest 10 M tier, so the first investment is refused and adds no
        // row.
        StartRichRun(5000000);
        BBC_FilmingController films = bbc.m_FilmingController;
        Transform list = films.parent_Transform;
        Button invest = list.GetChild(list.childCount - 1).GetComponentInChildren<Button>();
        invest.onClick.Invoke();                                    // the lowest tier is 10 M
        Assert.Equal(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), films.m_FilmingTip.HintText.text);
        Assert.Equal(1, list.childCount);
        player.money = 2000000000;
        invest.onClick.Invoke();
        BBC_FilmingOperating operating = Made<BBC_FilmingOperating>(list);
        films.m_FilmingDeal.InvestBtn.onClick.Invoke();
        operating.StartFilming.onClick.Invoke();
        Assert.Equal(LanguageController.GetText("tx_code_EnterFilmName"), films.m_FilmingTip.HintText.text);
        operating.s_FilmName.inputField.text = "Night";
        operating.StartFilming.onClick.Invoke();
        Assert.Equal(LanguageController.GetText("tx_code_NotSelect_tip"), films.m_FilmingTip.HintText.text);
        // The fourth toggle is refused with the only-three hint, and the selected dictionary keeps
        // three.
        for (int i = 0; i < 4; i++)
            films.toggleController.transform.GetChild(i).GetComponent<ToggleBase>().toggle.isOn = true;
        Assert.Equal(LanguageController.GetText("tx_code_OnlyThree_tip"), films.m_FilmingTip.HintText.text);
        Assert.Equal(3, films.toggleController.m_SelectedTogglesDic.Count);
        operating.StartFilming.onClick.Invoke();
        Assert.Equal(LanguageController.GetText("tx_code_NeedDirector"), films.m_FilmingTip.HintText.text);
        NoFaults();
    }

    [Fact]
    public void MineAndTeamPurchasesKeepTheirLimits()
    {
        // 1000 pays for no mine, so the buy is refused and the money stays as it was.
        StartRichRun(1000);
        BBC_CoalMineController mines = bbc.m_CoalMineController;
        BBC_CoalMine mine = mines.parent_Transform.GetChild(0).GetComponent<BBC_CoalMine>();
        mine.buy_Button.onClick.Invoke();
        mines.deal_Obj.GetComponent<BBC_CoalMineDeal>().buyButton.onClick.Invoke();
        Assert.Equal(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), mines.tip_Obj.GetComponent<BBC_CoalMineTip>().HintText.text);
        Assert.Equal(1000, player.money);
        // Bought back after a sale, a mine costs half as much again.
        player.money = 2000000000;
        BBC_CoalMineDeal mineDeal = mines.deal_Obj.GetComponent<BBC_CoalMineDeal>();
        mine.buy_Button.onClick.Invoke();
        mineDeal.buyButton.onClick.Invoke();
        mine.sale_Button.onClick.Invoke();
        mineDeal.saleButton.onClick.Invoke();
        long before = player.money;
        mine.buy_Button.onClick.Invoke();
        mineDeal.buyButton.onClick.Invoke();
        // Convert.ToInt64 rounds halves to even: a value of 10,000,001 gives 15,000,001.5, charged
        // as 15,000,002.
        Assert.Equal(before - Convert.ToInt64(mine.GetData().coalMine_value * 1.5), player.money);
        // One team at a time.
        BBC_BallTeamController teams = bbc.m_BallTeamController;
        BBC_BallTeamDeal teamDeal = teams.deal_Obj.GetComponent<BBC_BallTeamDeal>();
        BBC_BallTeam first = teams.parent_Transform.GetChild(0).GetComponent<BBC_BallTeam>();
        // Teams alternate with introduction panels like the mines, so child 2 is the second team.
        BBC_BallTeam second = teams.parent_Transform.GetChild(2).GetComponent<BBC_BallTeam>();
        first.buy_Button.onClick.Invoke();
        teamDeal.buyButton.onClick.Invoke();
        before = player.money;
        second.buy_Button.onClick.Invoke();
        Assert.False(teams.deal_Obj.activeSelf);
        Assert.Equal(LanguageController.GetText("tx_code_OnlyOne_tip"), teams.tip_Obj.GetComponent<BBC_BallTeamTip>().HintText.text);
        // The second team's buy opens no deal and takes no money while the first is owned.
        Assert.Equal(before, player.money);
        // Ill, the player can't deal.
        GameDataController.isill = true;
        second.sale_Button.onClick.Invoke();
        Assert.False(teams.deal_Obj.activeSelf);
        NoFaults();
    }

    [Fact]
    public void ForeignTradeFirstInvestmentNeedsTenBillion()
    {
        // 5,000,000,000 is half the ten billion that the default title of 100 hundred-millions
        // asks for.
        StartRichRun(5000000000);
        BBC_FTradeMsg detail = bbc.m_FTradeController.m_BBC_FTradeMsg;
        bbc.m_FTradeController.listAreas[0].ShowMsg();
        detail.ShowInvestTable();
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_FTradeInvestTitile"), "北美", 100), detail.txTitle_invest.text);
        detail.OK_Invest();
        Assert.Equal(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), GameHintController._instance.hint_Text.text);
        Assert.Equal(5000000000, player.money);
        Assert.Equal(0, bbc.m_FTradeController.GetTotalMoney());
        NoFaults();
    }

    [Fact]
    public void ForeignTradeStakeKeptThirtyYearsLetsEveryYearRun()
    {
        StartRichRun(100000000000);
        BBC_FTradeMsg detail = bbc.m_FTradeController.m_BBC_FTradeMsg;
        BBC_FTradeArea australia = bbc.m_FTradeController.listAreas[7];
        australia.ShowMsg();
        detail.ShowInvestTable();
        detail.sd_invest.value = 100000000000;
        detail.OK_Invest();
        for (int year = 0; year < 30; year++)
            NextYear();
        // Thirty presses end at year 50, so the run begins at year 20 and no year stopped early.
        Assert.Equal("50", ui.yera_UI.text);     // every year ran to its end
        Assert.True(australia.playerInvest > 0);
        NoFaults();
    }

    [Fact]
    public void GameOverClearsTheBusinessesAndTheNextRunStartsAfresh()
    {
        // 30,000,000,000 pays for a mine and a first foreign-trade investment at the slider's
        // default.
        StartRichRun(30000000000);
        BBC_CoalMine mine = bbc.m_CoalMineController.parent_Transform.GetChild(0).GetComponent<BBC_CoalMine>();
        mine.buy_Button.onClick.Invoke();
        bbc.m_CoalMineController.deal_Obj.GetComponent<BBC_CoalMineDeal>().buyButton.onClick.Invoke();
        BBC_FTradeArea area = bbc.m_FTradeController.listAreas[0];
        area.ShowMsg();
        bbc.m_FTradeController.m_BBC_FTradeMsg.ShowInvestTable();
        bbc.m_FTradeController.m_BBC_FTradeMsg.OK_Invest();
        // Opening the BBC panel gives the reset an open panel to close, which the scale check
        // below then sees at 0.
        ui.BBC_Button.GetComponent<Button>().onClick.Invoke();
        Assert.True(bbc.GetTotalMoney() > 10000000000);
        // Retiring early ends the run, and ResetData on the game-over screen clears the businesses
        // before the next run.
        ui.AheadRetired();
        Engine.Run(1f);
        Scene.Get<GameOverUIController>().ResetData();
        Engine.Run(1f);
        Assert.Equal(0f, bbc.transform.localScale.x);
        Assert.Equal(0, bbc.GetTotalMoney());
        Assert.Equal(0, bbc.m_CoalMineController.parent_Transform.childCount);
        Scene.StartRun();
        Engine.Run(3f);
        // The new run lays the mine list out again, two children for each mine: the mine row and
        // its introduction panel.
        Assert.Equal(2 * GameDataController.m_CoalMineData_list.Count, bbc.m_CoalMineController.parent_Transform.childCount);
        Assert.Equal(0, bbc.GetTotalMoney());
        NoFaults();
    }
}
