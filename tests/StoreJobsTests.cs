/*
 * Drives the game's store, purchases, ads, sharing and talent rewards through the buttons and
 * calls the player would use, on a fresh scene from Scene.Load for each test. The helpers set up
 * the starting point: OpenMenu gives a named save at the menu, and RetireAndShowPoints ends a run
 * so that its talent points wait in their hint. WatchVideo feeds the ad callbacks in the order a
 * real ad arrives. Each test checks the shown texts and the save, often reloading with keepSave to
 * prove that a change was written to disk and not only held in memory.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Scene;

/// <summary>
/// The store, the purchases, the ads, sharing and analytics, reached from the scene the start builds.
/// </summary>
public class StoreJobsTests
{
    /// <summary>
    /// This is read on every use rather than stored, because each Scene.Load sets the game's
    /// statics back, so a kept reference could still point at the save of an earlier load.
    /// </summary>
    static LocalSelfJsonData Save => PlayerPrfsTools.PlayData;

    /// <summary>The menu, with a name given (the store and the talent ad ask for one first).</summary>
    static StoreCtrl OpenMenu()
    {
        // Every test that opens the menu starts from an empty save folder, so its diamonds, points
        // and flags begin at the game's defaults.
        Scene.Load();
        Save.name = "jstore";
        return GameDataController._instance.m_StoreCtrl;
    }

    /// <summary>A run ended at once by retiring: the talent points it earned wait in their hint.</summary>
    static HintForScienceTreePoint RetireAndShowPoints()
    {
        Scene.Load();
        Scene.StartRun();
        // Retiring straight after the start ends the run without playing any years; the second of
        // frames that follows lets the end-of-run hints be queued.
        Scene.Get<UIController>().AheadRetired();
        Engine.Run(1f);
        HintForScienceTreePoint hint = Scene.Get<HintForScienceTreePoint>();
        // Each call moves the hint queue on by one, and the points hint may sit behind other
        // hints. The loop has no bound, so it relies on that hint coming up at some point.
        while (!hint.gameObject.activeSelf)
            GameHintController._instance.ShowHintText();
        return hint;
    }

    /// <summary>What the ad SDK (Java) would send: a video is ready, then it has been watched.</summary>
    static void WatchVideo(Action showButton)
    {
        // Ready must come before the button so that the button finds an ad to show; the reward
        // message is sent after it, as it would be once the video has been watched.
        SDkManager.Instance.doCallBack("{\"msg\":\"VideoOnAdReady\"}");
        showButton();
        SDkManager.Instance.doCallBack("{\"msg\":\"VideoOnAdReward\"}");
    }

    static T[] Goods<T>(Transform content) where T : Component
    {
        // This returns one component per child of the content, in child order, so an index matches
        // the row's place in the table; a child without a T gives a null entry.
        return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<T>()).ToArray();
    }

    [Fact]
    public void TheStoreShowsItsTabsAndTheDiamondAndTalentGoodsOfTheTables()
    {
        StoreCtrl store = OpenMenu();
        store.ShowStore();
        Engine.Frame();
        // The store opens on its first tab. Diamonds are hidden on that page, while heirlooms can
        // be reached from it.
        Assert.True(store.m_TabCtrl_OutLine.btns[0].objRelationCont.activeInHierarchy);    // the remove-ads card
        Assert.False(store.btn_diamond.activeSelf);
        Assert.True(store.btn_heirloom.activeSelf);

        store.ShowStoreDiamond();
        StoreGoodsDiamond[] diamonds = Goods<StoreGoodsDiamond>(store.m_StoreDiamond.tfContent);
        // These amounts come from the diamond table in row order; the later checks look at the
        // third box, index 2.
        Assert.Equal(new[] { "50", "300", "680", "1280", "2580", "6480" }, diamonds.Select(g => g.txGet.text));
        Assert.Equal("+90", diamonds[1].txExGet.text);
        Assert.Equal("¥68", diamonds[2].txCost.text);
        Assert.Equal("diamond_3", diamonds[2].imgIcon.sprite.name);
        Assert.True(diamonds[2].imgCornerMark.gameObject.activeSelf);

        store.ShowStoreTalent();
        StoreGoodsTalent[] talents = Goods<StoreGoodsTalent>(store.m_StoreTalent.tfContent);
        Assert.Equal(new[] { "100", "500" }, talents.Select(g => g.txGet.text));
        Assert.Equal("200", talents[1].txCost.text);
        Assert.True(store.m_StoreTalent.gameObject.activeInHierarchy);
        Assert.False(store.m_StoreDiamond.gameObject.activeInHierarchy);
        NoFaults();
    }

    [Fact]
    public void DiamondsAreGrantedAndSavedOnlyWhenTheBillingTakesPayment()
    {
        StoreCtrl store = OpenMenu();
        store.ShowStoreDiamond();
        StoreGoodsDiamond box = Goods<StoreGoodsDiamond>(store.m_StoreDiamond.tfContent)[2];

        // While the billing refuses, the click leaves diamonds at 0 and must not leave the loading
        // cover up.
        box.btn.onClick.Invoke();
        Assert.Equal(0, Save.diamond);
        Assert.False(store.objLoading.activeSelf);

        UnityPurchasing.paid = true;
        try
        {
            box.btn.onClick.Invoke();
        }
        finally
        {
            // The flag is cleared in finally so that a failed assertion cannot leave later
            // purchases in this process being paid.
            UnityPurchasing.paid = false;
        }
        Assert.Equal("1000", Scene.Get<GameStrartController>().txDiamond.text);
        Assert.Equal("1000", Scene.Get<Pay>().txDiamondCount.text);
        Assert.False(store.objLoading.activeSelf);
        // The reload reads the save back from the same folder, so 1000 here shows the grant was
        // written to disk.
        Scene.Load(keepSave: true);
        Assert.Equal(1000, Save.diamond);
        NoFaults();
    }

    [Fact]
    public void DiamondsBuyTalentPointsAndAShortBalanceIsRefused()
    {
        StoreCtrl store = OpenMenu();
        store.ShowStoreTalent();
        StoreDiamondExchangeTalent exchange = store.m_StoreDiamondExchangeTalent;
        StoreGoodsTalent handful = Goods<StoreGoodsTalent>(store.m_StoreTalent.tfContent)[0];
        int points = Save.sciencePoint;

        // The first talent row offers 100 points for 50 diamonds, and the fresh save has too few
        // diamonds to pay for it.
        handful.btn.onClick.Invoke();
        Assert.Equal("100", exchange.txGet.text);
        Assert.Equal("50", exchange.txCost.text);
        exchange.ExChange();
        ScienceTreeController tree = GameDataController._instance.m_ScienceTreeController;
        Assert.Equal(LanguageController.GetText("tx_code_heirloomNotEnoughDiamond"), tree.txHint.text);
        Assert.Equal(points, Save.sciencePoint);

        // 60 diamonds covers the cost of 50, which leaves 60 − 50 = 10 on the menu.
        Save.diamond = 60;
        handful.btn.onClick.Invoke();
        exchange.ExChange();
        GameStrartController menu = Scene.Get<GameStrartController>();
        Assert.Equal("10", menu.txDiamond.text);
        Assert.Equal(points + 100, Save.sciencePoint);
        Assert.False(exchange.gameObject.activeSelf);
        NoFaults();
    }

    [Fact]
    public void AnHeirloomIsBoughtWithTalentPointsAndTooFewAreRefused()
    {
        OpenMenu();
        Save.tag_unlockHeirloom = true;     // family level 16 reached
        HeirloomCtrl heirlooms = GameDataController._instance.m_HeirloomCtrl;
        StoreHeirloom page = Scene.Get<StoreHeirloom>();
        Assert.False(page.gameObject.activeInHierarchy);
        // This button opens the heirloom store page, which starts hidden.
        heirlooms.objAddTreasure.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        StoreGoodsHeirloom[] offered = Goods<StoreGoodsHeirloom>(page.tfContent);
        Assert.Equal(new[] { "祖传怀表", "月老红线", "幸运玉佩" }, offered.Select(g => g.txName.text));
        Assert.Equal("100", offered[0].txCost.text);
        Assert.Equal("heirloom_watch", offered[0].imgIcon.sprite.name);

        Assert.False(heirlooms.gameObject.activeInHierarchy);
        offered[0].btn.onClick.Invoke();     // 180 points
        Assert.True(heirlooms.gameObject.activeInHierarchy);
        Assert.False(page.gameObject.activeInHierarchy);
        Assert.Equal("祖传怀表", heirlooms.tfContent.GetChild(0).GetComponent<HeirloomShowItem>().txName.text);
        // The purchase costs 100 points, so 180 − 100 = 80 points remain.
        Assert.Equal("80", Scene.Get<GameStrartController>().txPoint.text);

        // After the reload the bought heirloom is no longer offered, so the rows shift by one and
        // index 1 is now the third heirloom.
        Scene.Load(keepSave: true);
        GameDataController._instance.m_StoreCtrl.ShowStoreHeirloom();
        offered = Goods<StoreGoodsHeirloom>(Scene.Get<StoreHeirloom>().tfContent);
        Assert.Equal(new[] { "月老红线", "幸运玉佩" }, offered.Select(g => g.txName.text));
        offered[1].btn.onClick.Invoke();     // 80 points for 100: refused
        Assert.Equal(LanguageController.GetText("tx_code_SciencePointNotHint"), Scene.Get<ScienceTreeController>().txHint.text);
        Assert.Equal(80, Save.sciencePoint);
        Assert.Equal("祖传怀表", GameDataController.m_curHeirloomTreasureData.Single().name);
        NoFaults();
    }

    [Fact]
    public void WithoutTheAdBridgeEveryAdButtonSaysNoAdIsReadyAndGrantsNothing()
    {
        Scene.Load();
        Scene.StartRun();
        SDkManager sdk = SDkManager.Instance;
        Player player = Scene.Get<Player>();
        long money = player.money;
        int points = Save.sciencePoint, yearMax = player.year_Max;
        string noAd = LanguageController.GetText("tx_code_NoadForShow");
        string noFilm = LanguageController.GetText("tx_code_hasntCinemaTip");
        // An empty text would let every equality check below pass for no reason.
        Assert.NotEqual("", noAd);

        sdk.ShowAdOnScienceTree();
        Assert.Equal(noAd, ADManager.Instance.txOutsideHit.text);
        Payment_Recreation_Cinema cinema = Scene.Get<Payment_Recreation_Cinema>();
        // The cinema table is hidden first, so the check that follows shows that ShowCinema itself
        // opened it again.
        cinema.objCinemaTable.SetActive(false);
        cinema.ShowCinema(); // showings remain: the cinema opens, its ad button then finds no ad
        Assert.True(cinema.objCinemaTable.activeSelf);
        foreach ((Action button, string text) in new (Action, string)[] { (sdk.ShowRetireADAtOnce, noFilm),
            (sdk.ShowAdOnPaymentCinema, noFilm), (sdk.ShowAdOnDoubleScienceTree, noAd), (sdk.ShowAdStartGame, noAd),
            (sdk.ShowAdOutHospital, noAd) })
        {
            // The hint is cleared before each button, so a text left by the previous button cannot
            // pass the check.
            GameHintController._instance.hint_Text.text = "";
            button();
            // Half a second of frames lets the hint queue put its text on screen.
            Engine.Run(0.5f);
            Assert.Equal(text.Replace('，', ','), GameHintController._instance.hint_Text.text.Replace('，', ','));    // the queue writes a plain comma
        }
        ADManager.Instance.SetBannerVisibility(false);
        // The retirement ad is checked by its effects instead: money, talent points and the year
        // limit must all stay the same.
        sdk.ShowAdRetire();
        Engine.Run(0.5f);
        Assert.Equal(money, player.money);
        Assert.Equal(points, Save.sciencePoint);
        Assert.Equal(yearMax, player.year_Max);
        NoFaults();
    }

    [Fact]
    public void SharingAtGameOverWritesThePictureHandsItOnAndDoublesThePointsOnce()
    {
        HintForScienceTreePoint hint = RetireAndShowPoints();
        int earned = Convert.ToInt32(hint.curPoint), points = Save.sciencePoint;
        Assert.True(earned > 0);
        // The share list is cleared so that Assert.Single sees only the share made by this test.
        NativeShare.Shared.Clear();

        Scene.Get<ShareController>().Share_DoubleReward();
        // These frames give the share time to write its picture file before the path is checked.
        Engine.Run(1.5f);
        Assert.True(File.Exists(Assert.Single(NativeShare.Shared)));
        Assert.Equal(points + earned, Save.sciencePoint);
        // The hint now shows the doubled amount while the save gains earned points once more, so
        // for example 40 earned shows +80 with 40 added.
        Assert.Equal("+" + 2 * earned, hint.txPoint.text);
        Assert.False(hint.objBtnDoubleShare.activeSelf);
        Assert.Equal(1, Save.doublePointTimes);
        NoFaults();
    }

    [Fact]
    public void RemoveAdsIsGrantedOnlyWhenPaidAndTurnsTheRetirementAdIntoAFreeDelay()
    {
        StoreCtrl store = OpenMenu();
        store.ShowStore();
        StoreCardRoll card = Scene.Get<Pay>().m_StoreCardRoll;
        // Product 0 is the remove-ads card; bought without payment, it must leave the flag off.
        Scene.Get<Pay>().Buy(0);
        Assert.False(Save.tag_deleteAD);

        UnityPurchasing.paid = true;
        try
        {
            Scene.Get<Pay>().Buy(0);
        }
        finally
        {
            UnityPurchasing.paid = false;
        }
        // Once remove-ads is paid for, the card swaps its buy part for the restore part.
        Assert.False(card.objRemoveAD.activeSelf);
        Assert.True(card.objRecover.activeSelf);
        // The loading cover is shown first, so the check below proves that RestorePurchases hides
        // it again.
        store.ShowLoading();
        Scene.Get<Pay>().RestorePurchases();     // Android restores by itself: nothing to do
        Assert.True(card.objRecover.activeSelf);
        Assert.False(store.objLoading.activeSelf);

        Scene.Load(keepSave: true);
        Assert.True(Save.tag_deleteAD);
        Scene.StartRun();
        UIController ui = Scene.Get<UIController>();
        // Setting the year to the player's year limit makes the next-year click reach the point
        // where retirement is offered.
        GameDataController.year = Scene.Get<Player>().year_Max;
        ui.OnClickNextYear();
        Assert.True(ui.btn_DelayRetired.gameObject.activeSelf);
        Assert.False(ui.btn_RetiredAD.gameObject.activeSelf);
        NoFaults();
    }

    [Fact]
    public void TheTalentAdPays300TwiceThen120AndStopsAtEightADay()
    {
        OpenMenu();
        int points = Save.sciencePoint;
        SDkManager sdk = SDkManager.Instance;
        WatchVideo(sdk.ShowAdOnScienceTree);
        WatchVideo(sdk.ShowAdOnScienceTree);
        // After two watches, which each pay 300, the label already offers the lower reward of 120.
        Assert.Equal("+120", ADManager.Instance.txWatchADGetSciencePoint.text);
        WatchVideo(sdk.ShowAdOnScienceTree);
        // The total is 300 + 300 + 120 = 720.
        Assert.Equal(points + 720, Save.sciencePoint);
        Assert.Equal("120", ADManager.Instance.txScienceHit.text);

        // Eight is the daily limit, so the fourth watch must be refused even though an ad is
        // ready.
        Save.scienceTreeAdTime = 8;
        WatchVideo(sdk.ShowAdOnScienceTree);
        Assert.Equal(points + 720, Save.sciencePoint);
        Assert.Equal(LanguageController.GetText("tx_code_maxCinemaScienceTip"), ADManager.Instance.txOutsideHit.text);

        // The share date is moved back a day and saved before the reload, so the loading treats it
        // as a new day and resets the ad count.
        Save.shareFormerTime = DateTime.Now.AddDays(-1).ToShortDateString();
        PlayerPrfsTools.Instance.SaveUserData(Save);
        Scene.Load(keepSave: true);     // the next day
        Assert.Equal(0, Save.scienceTreeAdTime);
        Assert.Equal("+300", Scene.Get<GameStrartController>().txWatchADGetSciencePoint.text);
        NoFaults();
    }

    [Fact]
    public void AWatchedVideoDoublesTheRunsPointsOnceAndPaysNoOtherReward()
    {
        HintForScienceTreePoint hint = RetireAndShowPoints();
        int earned = Convert.ToInt32(hint.curPoint), points = Save.sciencePoint;
        long money = Scene.Get<Player>().money;

        WatchVideo(SDkManager.Instance.ShowAdOnDoubleScienceTree);
        // A second reward message for the same video checks that the doubling is paid only once:
        // the points rise by earned and not by twice that.
        SDkManager.Instance.doCallBack("{\"msg\":\"VideoOnAdReward\"}");
        Assert.Equal(points + earned, Save.sciencePoint);
        Assert.Equal("+" + 2 * earned, hint.txPoint.text);
        Assert.Equal(1, Save.doublePointTimes_AD);
        Assert.Equal(money, Scene.Get<Player>().money);
        NoFaults();
    }
}
