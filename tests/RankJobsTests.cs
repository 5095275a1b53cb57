/*
 * Plays ranked mode and the leaderboards through the same scene helpers. A GameServerStandIn
 * listens on a local port when a test needs the game server, and a free port where nothing answers
 * is used when a test needs the connection to fail. Every test begins with Load, which points
 * Program.Port at the chosen port only while the scene starts, waits for NetManager when there is
 * a server, names the player "jrank" and seeds ranked points. Load also sets the static fields ui
 * and ranked, which the later helpers use. StartRanked and PlayToTheEnd stop after 100 frames or
 * clicks so a stuck state cannot loop forever, and Report sends scores over raw TCP the way
 * another client would.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

/// <summary>
/// Ranked mode, its settlement, the leaderboards, the score report and the last season, played
/// through the scene the start builds, against the game-server stand-in on 127.0.0.1.
/// </summary>
public class RankJobsTests
{
    /// <summary>
    /// Set by Load and read by the helpers, so they hold the controllers of the latest load.
    /// </summary>
    static UIController ui;
    static QualifyingController ranked;

    /// <summary>The scene, its client pointed at the server (as the start points it at its stand-in; with
    /// none, at a port where nothing answers), the connection the game screen opens, and a named
    /// player with the given ranked points.</summary>
    static void Load(GameServerStandIn server, int integral = 0)
    {
        int startPort = Program.Port;
        // The port swap lasts only for Scene.Load; the finally restores it even if the load
        // throws.
        Program.Port = server != null ? server.Port : FreePort();
        try
        {
            Scene.Load();
        }
        finally
        {
            Program.Port = startPort;
        }
        if (server != null)
            FrameUntil(() => NetManager.instance.ifIsInit());
        GameStrartController menu = Scene.Get<GameStrartController>();
        menu.infSetName.text = "jrank";
        menu.InputFieldEnterEvent();
        ui = Scene.Get<UIController>();
        ranked = GameDataController._instance.m_QualifyingController;
        // Seeds the ranked points before any run; 0 by default.
        ui.Test_AddQualifyingIntegral(integral);
    }

    static void StartRanked()
    {
        Scene.Get<GameStrartController>().StartQualifying();
        // At most 100 frames waiting for the run to start, then one second for it to settle.
        for (int i = 0; i < 100 && !GameDataController.isGameStart; i++)
            Engine.Frame();
        Engine.Run(1f);
    }

    /// <summary>Next year until the settlement shows (retirement, then the rivals' retirement).</summary>
    static void PlayToTheEnd()
    {
        // At most 100 next-year clicks until the settlement panel is active, then one frame so it
        // is drawn.
        for (int i = 0; i < 100 && !ranked.m_QualifyingSettlementController.gameObject.activeSelf; i++)
            ui.OnClickNextYear();
        Engine.Frame();
    }

    static GameServerStandIn Server()
    {
        // Port 0 is passed here; tests read the actual port from server.Port.
        GameServerStandIn server = new GameServerStandIn(0);
        server.Start();
        return server;
    }

    static string Cell(Transform row, int i)
    {
        return row.GetChild(i).GetComponent<Text>().text;
    }

    static QualifyingSettlementPerson PlayerRow()
    {
        // Single throws unless exactly one settlement row carries the player's name.
        return ranked.m_QualifyingSettlementController.tfContent.Cast<Transform>()
            .Select(t => t.GetComponent<QualifyingSettlementPerson>()).Single(p => p.txName.text == "jrank");
    }

    [Fact]
    public void RankedRunTakesTheEntryFeeRacesSevenRivalsAndEndsInTheSettlement()
    {
        Load(null, 40); // silver

        StartRanked();
        Assert.Equal(39, PlayerPrfsTools.PlayData.m_CurQualifyingMsg.curIntegral); // -3 for last place, 2 of it protected
        Assert.Equal("100,000", ui.money_UI.text); // silver starts rich
        Transform rivals = ranked.m_QualifyingMsgController.tfContent;
        // The rival list has eight rows, and one of them is the player.
        Assert.Equal(8, rivals.childCount);
        Assert.Contains(rivals.Cast<Transform>(), row => Cell(row, 1) == "jrank");
        // The rivals start with the assets of the silver row of the rivals table: 5 to 10 x 10,000.
        Assert.All(rivals.Cast<Transform>().Where(row => Cell(row, 1) != "jrank"), row => Assert.InRange(long.Parse(Cell(row, 3).Replace(",", "")), 50000, 100000));

        PlayToTheEnd();

        Assert.False(GameDataController.isGameStart);
        Assert.Equal(8, ranked.m_QualifyingSettlementController.tfContent.childCount);
        // After the settlement, the first column of the rows reads 1 to 8 in order.
        Assert.Equal(Enumerable.Range(1, 8).Select(n => n.ToString()), rivals.Cast<Transform>().Select(row => Cell(row, 0)));
        Assert.True(Scene.Get<GameOverUIController>().objBackToQualifying.activeSelf);
    }

    [Fact]
    public void EarlyRetirementSettlesAsARunawayAndSharingDoublesTheTalentPoints()
    {
        Load(null, 40);
        StartRanked();
        ui.TestAddMoney(100000000); // enough assets that the early end earns talent points

        ui.AheadRetired();
        QualifyingSettlementController settlement = ranked.m_QualifyingSettlementController;
        QualifyingSettlementPerson me = PlayerRow();
        // An early retirement is shown as running away, with -3 points in white.
        Assert.Equal(LanguageController.GetText("tx_code_unlockQualifyingRunAway"), me.txRank.text);
        Assert.Equal("<color=#FFFFFFFF>" + LanguageController.GetText("tx_code_QualifyingIntegral") + "-3</color>", me.txIntegral.text);
        Assert.Equal(37, PlayerPrfsTools.PlayData.m_CurQualifyingMsg.curIntegral); // -5, 2 of it protected

        settlement.ShowLevelMsg();
        QualifyingSettlementLevelMsg level = settlement.m_QualifyingSettlementLevelMsg;
        Assert.Equal("临阵脱逃", level.txTitle.text);
        Assert.Equal("段位积分-3" + LanguageController.GetText("tx_code_QualifyingGradeProtect"), level.txWord.text);

        // Points are read after the settlement has already added them to the save.
        int points = int.Parse(settlement.txTalentPoint.text);
        int saved = PlayerPrfsTools.PlayData.sciencePoint;
        Assert.True(points > 0);
        // The ad path does not double anything; sharing does, after 1.5 seconds, and the save
        // gains points once more on top of saved.
        Scene.Get<SDkManager>().ShowAdOnDoubleScienceTree_Qualifying(); // no ad here: nothing doubles
        Assert.Equal(points.ToString(), settlement.txTalentPoint.text);
        Scene.Get<AndroidNativeShare>().Share_Reward_QualifyingDoubleTalentPoint();
        Engine.Run(1.5f);
        Assert.Equal((points * 2).ToString(), settlement.txTalentPoint.text);
        Assert.Equal(saved + points, PlayerPrfsTools.PlayData.sciencePoint);
    }

    [Fact]
    public void LeaderboardsShowTheLocalListAndTheServersWorldList()
    {
        using (GameServerStandIn server = Server())
        {
            // The rival's score is reported before Load, so the server already holds it.
            Report(server.Port, "other-player-01", "Rival", 5000000L);
            Load(server);
            StartRanked();

            TopController top = ui.topController;
            top.gameObject.SetActive(true); // the rank button
            // In the local list the player is at index 6, shown as "7." with the name in the
            // highlight colour.
            Assert.Equal("7.", top.arrObjTopItem[6].transform.Find("No").GetComponent<Text>().text);
            Assert.Equal("<color=#FE5918FF>jrank</color>", top.arrObjTopItem[6].transform.Find("name").GetComponent<Text>().text);
            Assert.False(top.objWorldTop.activeSelf);
            top.m_ScienceTreeTabBtnController.ShowCurTab(top.m_ScienceTreeTabBtnController.btns[1]); // the world tab
            top.GetMsgFromServer();
            // The player's own rank text is filled once the server's answer arrives; with no score
            // reported, it reads "not in top".
            FrameUntil(() => top.txSelfNo.text != string.Empty);
            Assert.True(top.objWorldTop.activeSelf);
            Assert.Equal(LanguageController.GetText("tx_code_notInTop"), top.txSelfNo.text);
            // Row 0 shows the reported rival, with the money formatted as 5,000,000.
            Assert.Equal(new[] { "1.", "Zhejiang", "Rival", "5,000,000" }, Enumerable.Range(0, 4).Select(i => Cell(top.tfWorldTop.GetChild(0), i)));

            GameStrartController menu = Scene.Get<GameStrartController>();
            // The menu's world list reads the same server data and sets tag_MenuTopLoadFinished.
            menu.ShowMenuTop();
            TopControllerForMenu menuTop = Scene.Get<TopControllerForMenu>();
            FrameUntil(() => menuTop.txSelfNo.text != string.Empty);
            Assert.Equal("Rival", Cell(menuTop.tfWorldTop.GetChild(0), 2));
            Assert.True(GameDataController.tag_MenuTopLoadFinished);
        }
    }

    /// <summary>A score as another player's game reports it.</summary>
    static void Report(int port, string openid, string name, long money)
    {
        // The writer is disposed before the client, which flushes the single JSON line.
        using (TcpClient client = new TcpClient("127.0.0.1", port))
        using (StreamWriter writer = new StreamWriter(client.GetStream()))
            writer.Write("[\"report_user_data_qualifying_plat\",{\"openid\":\"" + openid + "\",\"name\":\"" + name + "\",\"age\":60,\"money\":" + money + ",\"curIntegral\":0,\"province\":\"Zhejiang\",\"plat\":\"android\"}]\n");
        // The pause gives the server time to store the score before anything reads it.
        Thread.Sleep(100);
    }

    [Fact]
    public void WithoutServerTheGamesWorldListShowsBadNetAfterTenSecondsAndReconnectTriesAgain()
    {
        Load(null);
        Scene.Get<GameStrartController>().ShowMenuTop(); // the menu's world list, which connects and asks for the list
        TopControllerForMenu menuTop = Scene.Get<TopControllerForMenu>();
        Assert.False(menuTop.txGetWorldDataFail.gameObject.activeSelf);
        Thread.Sleep(200); // the refused connect ends in real time
        // Eleven seconds of game time pass the panel's ten-second limit, so it shows the
        // bad-network text and the reconnect button.
        Engine.Run(11f); // the panel gives up after ten seconds
        Assert.True(menuTop.txGetWorldDataFail.gameObject.activeSelf);
        Assert.Equal(LanguageController.GetText("tx_code_BadNet"), menuTop.txGetWorldDataFail.text);
        Assert.True(menuTop.btnWorldReconnect.gameObject.activeSelf);

        StartRanked();
        TopController top = ui.topController;
        top.gameObject.SetActive(true);
        top.GetMsgFromServer();

        // After 9 seconds nothing has failed yet; after 10.5 seconds the failure shows and the
        // loading marker is hidden.
        Engine.Run(9f);
        Assert.False(top.txGetDataFail.gameObject.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal(LanguageController.GetText("tx_code_BadNet"), top.txGetDataFail.text);
        Assert.True(top.btnReconnect.gameObject.activeSelf);
        Assert.False(top.objLoading.activeSelf);

        // The server starts on NetManager's own port, so the retry reaches it.
        using (GameServerStandIn server = new GameServerStandIn(NetManager.instance.port)) // the server comes up
        {
            server.Start();
            top.GetMsgFromServer(); // the reconnect button
            FrameUntil(() => top.txSelfNo.text != string.Empty);
            Assert.Equal(LanguageController.GetText("tx_code_notInTop"), top.txSelfNo.text);
            Assert.False(top.txGetDataFail.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ScoresGoOutWithTheProvinceTheLookupFindsAndShowInTheWorldLists()
    {
        using (GameServerStandIn server = Server())
        {
            Load(server);
            // The run waits until the location lookup has filled in the province, because the
            // score is sent with it.
            FrameUntil(() => LocationByIP.currentLocation != string.Empty); // the scene's lookup asks the location stand-in
            Scene.StartRun();
            ui.TestAddMoney(1000000);
            ui.AheadRetired();
            Engine.Run(30f); // the record types out, then the score goes out
            // The normal run's final money, formatted the way the list shows it.
            string normal = Scene.Get<Player>().gameOverMoney.ToString("N0");
            Scene.Get<GameOverUIController>().ResetData();
            Scene.Get<GameStrartController>().ShowMenuTop();
            TopControllerForMenu menuTop = Scene.Get<TopControllerForMenu>();
            FrameUntil(() => menuTop.txSelfNo.text != string.Empty);
            Assert.Equal("1", menuTop.txSelfNo.text);
            // The player is first in the menu's world list, with the province from the lookup and
            // the normal run's money.
            Assert.Equal(new[] { "1.", "浙江", "<color=#FE5918FF>jrank</color>", normal }, Enumerable.Range(0, 4).Select(i => Cell(menuTop.tfWorldTop.GetChild(0), i)));

            StartRanked();
            Transform me = ranked.m_QualifyingMsgController.tfContent.Cast<Transform>().Single(row => Cell(row, 1) == "jrank");
            // The rival list shows the player's province too.
            Assert.Equal("浙江", Cell(me, 2)); // the rival list
            ui.TestAddMoney(123456789);
            ui.AheadRetired();
            Engine.Run(2.5f); // the settlement's report waits two seconds
            TopController top = ui.topController;
            top.gameObject.SetActive(true);
            top.GetMsgFromServer();
            FrameUntil(() => top.txSelfNo.text != string.Empty);

            // After the ranked end, the player is still first, now with that run's final money.
            Assert.Equal("1", top.txSelfNo.text);
            Assert.Equal(new[] { "1.", "浙江", "<color=#FE5918FF>jrank</color>", Scene.Get<Player>().gameOverMoney.ToString("N0") },
                Enumerable.Range(0, 4).Select(i => Cell(top.tfWorldTop.GetChild(0), i)));
        }
    }

    [Fact]
    public void MenuLastSeasonListShowsTheScoresOfTheClosedPeriod()
    {
        using (GameServerStandIn server = Server())
        {
            // A half-second season, so the sleep below closes it.
            server.SeasonLength = TimeSpan.FromSeconds(0.5);
            Load(server);
            // Reported under the player's own guest id, so the last-season list marks this row as
            // the player's.
            Report(server.Port, GameDataController._instance.GetGuestId(), "jrank", 7000000L);
            Report(server.Port, "other-player-01", "Rival", 5000000L);
            Thread.Sleep(500); // the period closes

            Scene.Get<GameStrartController>().ShowMenuTop();
            TopControllerForMenu menuTop = Scene.Get<TopControllerForMenu>();
            menuTop.ShowFormerData();
            ReceiveFormerRankData former = Scene.Get<ReceiveFormerRankData>();
            former.GetFormerMsgFromServer();
            FrameUntil(() => former.txSelfNo.text != string.Empty);
            Assert.Equal("1", former.txSelfNo.text);
            // The last-season list ranks the player first at 7,000,000 and the rival second.
            Assert.Equal(new[] { "1.", "Zhejiang", "<color=#FE5918FF>jrank</color>", "7,000,000" }, Enumerable.Range(0, 4).Select(i => Cell(former.tfFormerTop.GetChild(0), i)));
            Assert.Equal("Rival", Cell(former.tfFormerTop.GetChild(1), 2));
        }
    }

    [Fact]
    public void ResearchScreenWithoutServerTellsOfTheUnstableNetwork()
    {
        Load(null);
        StartRanked();
        Payment_EasterEgg research = ui.payment_EasterEgg;

        research.gameObject.SetActive(true);
        // With no server, 1.5 seconds are enough for the loading marker to give way to the failure
        // feedback.
        Engine.Run(1.5f);

        Assert.False(research.objLoading.activeSelf);
        Assert.True(research.objFeedback.activeSelf);
        Assert.Equal("网络不稳定,获取科研进度失败", research.txFeedback.text);
    }

    [Fact]
    public void FailedLocationLookupLeavesTheProvinceEmptyAndHoldsBackTheScore()
    {
        using (GameServerStandIn server = Server())
        {
            int lookup = Program.LocationPort;
            // The location port is swapped only for the load and restored afterwards, so the
            // original port is still known for the URL below.
            Program.LocationPort = FreePort(); // the address service does not answer: no address
            try
            {
                Load(server);
            }
            finally
            {
                Program.LocationPort = lookup;
            }
            StartRanked();
            Thread.Sleep(200); // the lookup's refused requests end in real time
            Engine.Run(1f);
            // With no address, the province stays empty.
            Assert.Equal(string.Empty, LocationByIP.currentLocation);

            // The location service answers this time: the missing address is outside its table, a failing status.
            Scene.Get<LocationByIP>().localUrl_01 = "http://127.0.0.1:" + lookup + "/location/ip?ip=";
            ui.AheadRetired(); // asks for the location again, which fails again
            Thread.Sleep(200);
            Engine.Run(2.5f);
            TopController top = ui.topController;
            top.gameObject.SetActive(true);
            top.GetMsgFromServer();
            FrameUntil(() => top.txSelfNo.text != string.Empty);

            Assert.Equal(LanguageController.GetText("tx_code_notInTop"), top.txSelfNo.text);
            // The score was held back: the player is not in the top list and the list is empty,
            // and LocationByIP raised no exception.
            Assert.Equal(0, top.tfWorldTop.childCount);
            Assert.DoesNotContain(Engine.Exceptions, e => e.ToString().Contains("LocationByIP"));
        }
    }

    [Fact]
    public void EntryFeeStopsAtTheTiersLowestPointAndTheTierSetsTheStartingCash()
    {
        // At 61 points, an entry fee that would take the player below gold stops at gold's floor
        // of 60.
        Load(null, 61); // gold starts at 60

        StartRanked();

        Assert.Equal(60, PlayerPrfsTools.PlayData.m_CurQualifyingMsg.curIntegral);
        // A gold run starts with 10,000.
        Assert.Equal("10,000", ui.money_UI.text);
    }

    [Fact]
    public void RunawayAtTheTiersLowestPointKeepsTheTier()
    {
        Load(null, 30); // silver's lowest
        StartRanked();

        ui.AheadRetired();

        CurQualifyingMsg saved = PlayerPrfsTools.PlayData.m_CurQualifyingMsg;
        // Running away at silver's floor of 30 keeps both the points and the tier.
        Assert.Equal(30, saved.curIntegral);
        Assert.Equal(Qualifying_BigLevel.Baiyin, saved.bigLv);
    }

    [Fact]
    public void FirstPlaceFarAheadEarnsTheBonusAndMovesUpATier()
    {
        Load(null, 55); // silver, 5 short of gold
        StartRanked();
        // A large cash boost makes the player first and far ahead of the second place.
        ui.TestAddMoney(2000000000);

        PlayToTheEnd();

        Assert.Equal("1", PlayerRow().txRank.text);
        CurQualifyingMsg saved = PlayerPrfsTools.PlayData.m_CurQualifyingMsg;
        Assert.Equal(65, saved.curIntegral); // +5 for first, +5 for ten times the second's assets
        Assert.Equal(Qualifying_BigLevel.Huangjin, saved.bigLv);
        QualifyingSettlementController settlement = ranked.m_QualifyingSettlementController;
        Assert.True(settlement.tag_nextLv);

        settlement.ShowLevelMsg();
        Engine.Run(4f); // the old tier's bar fills, the tier-up clip plays, the new tier's bar fills
        QualifyingSettlementLevelMsg level = settlement.m_QualifyingSettlementLevelMsg;
        // After the animation the new tier's icon shows, with 5 of 40 points: 65 - 60 = 5 into
        // gold.
        Assert.Equal("qf_big_3", level.iconBigLv.sprite.name);
        Assert.Equal("5", level.txCurStatePoint.text);
        Assert.Equal("40", level.txCurStateMaxPoint.text);
    }
}
