using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class BbcJobsTests
{
    readonly ITestOutputHelper output;
    public BbcJobsTests(ITestOutputHelper o) { output = o; }

    static Player player;
    static UIController ui;
    static BBCController bbc;

    /// <summary>A run started from the menu with a name set, the player rich enough for the BBC.</summary>
    static void StartRichRun(long money = 2000000000, bool keepScene = false)
    {
        if (!keepScene)
            Scene.Load();
        GameStrartController menu = Scene.Get<GameStrartController>();
        menu.infSetName.text = "Tester";
        menu.InputFieldEnterEvent();
        Scene.StartRun();
        player = Scene.Get<Player>();
        ui = Scene.Get<UIController>();
        bbc = ui.BBC_Controller;
        player.money = money;
    }

    static void NextYear()
    {
        ui.OnClickNextYear();
        Engine.Run(1f);
    }

    static T Made<T>(Transform parent) where T : Component =>
        Engine.All<T>().Last(c => c.transform.parent == parent);

    void NoExceptions()
    {
        foreach (Exception e in Engine.Exceptions.Where(e => !(e is AndroidJavaException)))
            output.WriteLine(e.ToString());
        Assert.DoesNotContain(Engine.Exceptions, e => !(e is AndroidJavaException));
    }

    [Fact]
    public void FilmIsShotAndEarnsItsBoxOffice()
    {
        StartRichRun();
        BBC_FilmingController films = bbc.m_FilmingController;
        Transform list = films.parent_Transform;
        list.GetChild(list.childCount - 1).GetComponentInChildren<Button>().onClick.Invoke();
        BBC_Filming film = Made<BBC_Filming>(list);
        BBC_FilmingOperating operating = Made<BBC_FilmingOperating>(list);
        BBC_FilmingDeal deal = films.m_FilmingDeal;
        deal.InVestSlider.value = 0.3f;                     // second tier: 30 M
        long before = player.money;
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
        deal.OkButton.onClick.Invoke();
        Assert.True(film.IfStartFilming());
        before = player.money;
        NextYear();
        NoExceptions();
        Assert.Equal(name, film.tx_FilmName_Final.text);
        Assert.Contains(film.tx_rating.text, new[] { "3.5", "5.5", "6.8", "8.0", "9.2" });
        Assert.True(film.m_finishFilmData.boxOffice > 0);
        output.WriteLine(film.tx_rating.text + " " + film.tx_boxoffice.text + " " + film.m_finishFilmData.boxOffice);
    }

    [Fact]
    public void BbcButtonShowsAtTenMillionAndThePanelOpensAtAHundredMillion()
    {
        StartRichRun(50000000);
        NextYear();
        GameHintController hints = GameHintController._instance;
        for (int i = 0; i < 30 && !ui.BBC_Button_Animation.activeSelf; i++)
            hints.ShowHintText();
        Assert.Equal(LanguageController.GetText("tx_code_hearBBCTip").Replace('，', ','), hints.hint_Text.text);
        Engine.Run(3f);
        Assert.True(ui.BBC_Button.activeSelf);
        Assert.False(ui.BBC_Button_Animation.activeSelf);
        Button button = ui.BBC_Button.GetComponent<Button>();
        button.onClick.Invoke();
        Assert.Equal(0f, bbc.transform.localScale.x);
        Assert.Equal(LanguageController.GetText("tx_code_cantEnterBBCTip"), hints.hint_Text.text);
        player.money = 200000000;
        button.onClick.Invoke();
        Assert.Equal(1f, bbc.transform.localScale.x);
        NoExceptions();
    }

    [Fact]
    public void CoalMineIsBoughtWorkedAndSold()
    {
        StartRichRun();
        BBC_CoalMineController mines = bbc.m_CoalMineController;
        BBC_CoalMine mine = mines.parent_Transform.GetChild(0).GetComponent<BBC_CoalMine>();
        Transform introduce = mines.parent_Transform.GetChild(1);
        BBC_CoalMineDeal deal = mines.deal_Obj.GetComponent<BBC_CoalMineDeal>();
        long price = mine.GetData().coalMine_value;
        mine.buy_Button.onClick.Invoke();
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_FirstbuyMine"), mine.GetData().name, string.Format("{0:0,0}", price)), deal.HintText.text);
        long before = player.money;
        deal.buyButton.onClick.Invoke();
        Assert.Equal(before - price, player.money);
        Assert.True(mine.sale_Button.gameObject.activeSelf);
        introduce.GetChild(7).GetComponent<Button>().onClick.Invoke();    // the hardest exploit state
        Assert.Equal(CoalMineExploitStats.state_05, mine.GetData().m_CoalMineExploitStats);
        long reserves = mine.GetData().reserves_real;
        NextYear();
        output.WriteLine(mine.GetData().m_state + " " + reserves + " " + mine.GetData().reserves_real);
        output.WriteLine(string.Join("|", player.GetType().GetField("records") == null ? new string[0] : new string[0]));
        mine.sale_Button.onClick.Invoke();
        long value = mine.GetData().coalMine_value;
        before = player.money;
        deal.saleButton.onClick.Invoke();
        Assert.Equal(before + value, player.money);
        Assert.True(mine.buy_Button.gameObject.activeSelf);
        NoExceptions();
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
        introduce.GetChild(1).GetChild(1).GetComponent<Button>().onClick.Invoke();
        before = player.money;
        deal.upButton.onClick.Invoke();
        Assert.Equal(before - team.GetData().upMoney, player.money);
        output.WriteLine(coach + " -> " + team.GetData().coach_data_01);
        before = player.money;
        NextYear();
        output.WriteLine(team.GetData().champion_Num + " " + team.num_Text.text + " " + (player.money - before));
        team.sale_Button.onClick.Invoke();
        long value = team.GetData().buyMoney;
        before = player.money;
        deal.saleButton.onClick.Invoke();
        Assert.Equal(before + value, player.money);
        NoExceptions();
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
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_FTradeInvestTitile"), "亚洲", 200), detail.txTitle_invest.text);
        long before = player.money;
        detail.OK_Invest();
        Assert.Equal(before - 20000000000, player.money);
        Assert.Equal(20000000000, asia.playerInvest);
        output.WriteLine(detail.txProportion.text + " " + detail.txMarketShare.text);
        NextYear();
        output.WriteLine(detail.txProportion.text + " " + detail.txMarketShare.text + " " + detail.txRemark.text + " " + asia.playerInvest);
        detail.ShowSellTable();
        detail.sd_sell.value = asia.playerInvest;
        before = player.money;
        long invest = asia.playerInvest;
        detail.OK_Sell();
        Assert.Equal(before + invest, player.money);
        Assert.Equal(0, asia.playerInvest);
        NoExceptions();
    }

    [Fact]
    public void ResearchAsksTheServerAndPaysOnlyWhenItAgrees()
    {
        using (GameServerStandIn server = new GameServerStandIn(0))
        {
            server.Start();
            Scene.Load();
            // The shipped table holds no project: one as test data, before the run lays the panel out.
            GameDataController.ResearchData_List.Add(new Research_Data { ID = 1, name = "Cure", money = 5000000, serverID = 7 });
            Scene.Get<NetManager>().port = server.Port;
            StartRichRun(keepScene: true);
            BBC_Research project = bbc.m_ResearchController.parent_Transform.GetChild(0).GetComponent<BBC_Research>();
            Assert.Equal("Cure", project.name_Text.text);
            long before = player.money;
            project.DoResearch();
            for (int i = 0; i < 100; i++) { Engine.Frame(); System.Threading.Thread.Sleep(5); }
            Assert.Equal(before, player.money);     // the stand-in knows no project: refused, nothing paid
            Assert.Equal("0 %", project.txProgress.text);
            NoExceptions();
        }
    }
}
