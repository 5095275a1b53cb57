/*
 * Drives the main menu the way a player would, through the static Scene and Engine helpers. Each
 * test loads a scene, calls menu handlers or invokes button clicks, and then checks UI text,
 * active flags and the stored save. Scene.Load(keepSave: true) reloads from what PlayerPrefs
 * holds, which is how each test checks that something persists across a restart. Named and Restart
 * are the shared starting points: Named gives a fresh scene with a player name entered, and
 * Restart edits the live save, writes it and reloads. Every test begins with a Load, either
 * directly or through Named, because game data and PlayerPrefs are static and shared between
 * tests.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

/// <summary>The menu's jobs and what is kept between runs, reached as the player reaches them.</summary>
public class MenuJobsTests
{
    /// <summary>
    /// Re-evaluated on every access, so after any Scene.Load it returns the new scene's controller
    /// rather than one from an earlier load.
    /// </summary>
    static GameStrartController Menu => Scene.Get<GameStrartController>();
    /// <summary>
    /// Read afresh on each access, so after a keepSave reload it is whatever PlayData holds from
    /// that load.
    /// </summary>
    static LocalSelfJsonData Save => PlayerPrfsTools.PlayData;

    /// <summary>A fresh start, and the name typed into the name dialog.</summary>
    static void Named(string name = "Tester")
    {
        Scene.Load();
        // Typing the text and then firing the enter handler follows the same path as the name
        // dialog; an unnamed save cannot start a run (see RunDoesNotStartWithoutAName).
        Menu.infSetName.text = name;
        Menu.InputFieldEnterEvent();
    }

    /// <summary>The program restarted on a save as earlier play left it.</summary>
    static void Restart(Action<LocalSelfJsonData> earlierPlay)
    {
        // The edit goes onto the live save object and is written by SaveUserData before the
        // reload, because the keepSave reload starts from what is stored.
        earlierPlay(Save);
        PlayerPrfsTools.Instance.SaveUserData(Save);
        Scene.Load(keepSave: true);
    }

    [Fact]
    public void LoadingShowsTheMenuTheExitDialogClosesAndTheExitAndBackKeyQuit()
    {
        Scene.Load();
        Assert.True(Scene.MenuShown());
        // A loaded scene has all eight industries in the static game data.
        Assert.Equal(8, GameDataController.IndustryDatas.Count);
        Assert.False(Scene.Get<SplashScreenManager>().gameObject.activeSelf);
        // A fresh save starts with 180 points, the same figure that ADamagedSaveStartsAfresh
        // expects after a reset.
        Assert.Equal("180", Menu.txPoint.text);
        ExitGameManager exit = Scene.Get<ExitGameManager>();
        // The exit dialog is opened by hand so that Close has something to hide; closing must not
        // set the quit flag.
        exit.exitGame_Obj.SetActive(true);
        exit.OnClickClose();
        Assert.False(exit.exitGame_Obj.activeSelf);
        Assert.False(Engine.QuitRequested);
        exit.OnClickExit();
        Assert.True(Engine.QuitRequested);
        // The flag is cleared so the Escape check below cannot pass on the quit from OnClickExit.
        Engine.QuitRequested = false;
        Engine.PressKey(KeyCode.Escape);
        // The key press is only seen by an update, so one frame must run before the assertion.
        Engine.Frame();
        Assert.True(Engine.QuitRequested);
        NoFaults();
    }

    [Fact]
    public void MenuMakesTheDefaultSaveAndKeepsTheSwitches()
    {
        Scene.Load();
        // The first load of an empty store writes both the default save and the default
        // leaderboard into PlayerPrefs.
        Assert.True(PlayerPrefs.HasKey("LocalSelfData"));
        Assert.Contains("王校长", PlayerPrefs.GetString("RanklistData"));
        Assert.True(GameSoundController._instance.ifplaySound);
        // Starting from sound on, SetSound turns it off, and SetLanguage moves from "ch_sp" to
        // "ch_td", as the checks after the reload show.
        Menu.SetSound();
        Menu.SetLanguage();
        Assert.Same(Menu.sp_SoundOff, Menu.img_Sound.sprite);
        // Both switches must survive a reload: sound stays off with the off sprite, and the
        // language stays "ch_td".
        Scene.Load(keepSave: true);
        Assert.False(GameSoundController._instance.ifplaySound);
        Assert.Same(Menu.sp_SoundOff, Menu.img_Sound.sprite);
        Assert.Equal("ch_td", Save.language);
        // Wiping local data and reloading brings back the defaults: sound on and "ch_sp".
        Menu.ClearAllLocalData();
        Scene.Load(keepSave: true);
        Assert.True(GameSoundController._instance.ifplaySound);
        Assert.Equal("ch_sp", Save.language);
    }

    [Fact]
    public void ANewDayResetsTheShareAndAdCounters()
    {
        Scene.Load();
        Save.scienceTreeAdTime = 2;
        Save.shareTime = 3;
        // One frame lets the menu compare the stored date with today; on the same day an ad
        // counter of 2 shows "+120" and the share count of 3 is kept.
        Engine.Frame();
        Assert.Equal("+120", Menu.txWatchADGetSciencePoint.text); // same day: kept
        Assert.Equal(3, Save.shareTime);
        // Moving the stored date back one day, in the same short-date form, makes the next frame
        // treat it as a new day: both counters drop to 0 and the ad reward shows "+300" again.
        Save.shareFormerTime = DateTime.Now.AddDays(-1).ToShortDateString();
        Engine.Frame();
        Assert.Equal("+300", Menu.txWatchADGetSciencePoint.text);
        Assert.Equal(0, Save.shareTime);
        Assert.Equal(0, Save.scienceTreeAdTime);
    }

    [Fact]
    public void NameIsSetAndChanged()
    {
        Scene.Load();
        // With no name saved yet, asking for the summary opens the name dialog instead.
        Menu.ShowSummary();
        Assert.True(Menu.objSetName.activeSelf);
        Menu.infSetName.text = "Tester";
        Menu.InputFieldEnterEvent();
        Assert.True(Menu.objSetNameFinish.activeSelf);
        Assert.False(Menu.objSetName.activeSelf);
        // Once a name is set, the same call opens the career summary.
        Menu.ShowSummary(); // the rename is asked from the career summary
        SelfSummaryController summary = Scene.Get<SelfSummaryController>();
        Assert.Equal("Tester", summary.txName.text);
        // Leading and trailing spaces are trimmed: " Other " is stored and shown as "Other".
        Menu.infRewriteName.text = " Other ";
        Menu.RewriteName();
        // The summary label keeps the old name until ReshowName is called.
        summary.ReshowName();
        Assert.Equal("Other", summary.txName.text);
        Assert.True(Menu.objRewriteNameFinish.activeSelf);
        Scene.Load(keepSave: true);
        Assert.Equal("Other", Save.name);
    }

    [Fact]
    public void EmptyOrSensitiveNamesAreRefused()
    {
        Scene.Load();
        Menu.CheckName();
        Text placeholder = Menu.infSetName.placeholder.GetComponent<Text>();
        // Input made only of whitespace counts as empty, so the placeholder shows the "no name"
        // hint.
        Menu.infSetName.text = "   ";
        Menu.InputFieldEnterEvent();
        Assert.Equal(LanguageController.GetText("tx_code_nameNone"), placeholder.text);
        // This input is refused as a sensitive word even though it has a space in it; the field is
        // cleared and the dialog stays open.
        Menu.infSetName.text = "客 服";
        Menu.InputFieldEnterEvent();
        Assert.Equal(LanguageController.GetText("tx_code_nameSensitiveWord"), placeholder.text);
        Assert.Equal("", Menu.infSetName.text);
        Assert.True(Menu.objSetName.activeSelf);
        // The rename path also refuses the input, so the name stays empty and CheckName still
        // returns false.
        Menu.infRewriteName.text = "GM";
        Menu.RewriteName();
        Assert.Equal(string.Empty, Save.name);
        Assert.False(Menu.CheckName());
    }

    [Fact]
    public void RunDoesNotStartWithoutAName()
    {
        Scene.Load();
        // Starting without a name reopens the name dialog; three seconds give any delayed start
        // time to happen, and none does.
        Menu.StartNormalGame();
        Engine.Run(3f);
        Assert.True(Menu.objSetName.activeSelf);
        Assert.True(Menu.btnStart.gameObject.activeSelf);
        Assert.True(Scene.MenuShown());
        Assert.False(GameDataController.isGameStart);
        // Ranked start is refused in the same way, and the entry fee is not taken: the 40 points
        // seeded here stay at 40.
        Scene.Get<UIController>().Test_AddQualifyingIntegral(40);
        Menu.StartQualifying();
        Engine.Run(3f);
        Assert.Equal(40, PlayerPrfsTools.PlayData.m_CurQualifyingMsg.curIntegral);
        Assert.False(GameDataController.isGameStart);
    }

    [Fact]
    public void SummaryAndAchievementsShowTheSavedCareer()
    {
        Named();
        // A career of three rounds with a best of 2,500,000 and one renowned flag, written as if
        // earlier runs had saved it.
        Restart(save => { save.allRound = 3; save.historicHighMoney = 2500000; save.renowned = 1; });
        Menu.ShowSummary();
        Engine.Frame();
        // The round count appears as given, and the money is formatted with thousands separators.
        Assert.Contains(LanguageController.GetText("tx_code_totalNumber_summ") + "3\n" + LanguageController.GetText("tx_code_MaxMoney_summ") + "2,500,000\n",
            Scene.Get<SelfSummaryController>().tx.text);
        Menu.ShowAchievement();
        Engine.Frame();
        Achievement_Item renowned = GameDataController.Achievement_Item_Datas[1005];
        Achievement_Item infamy = GameDataController.Achievement_Item_Datas[1006];
        // Achievement 1005 is lit because renowned is 1; achievement 1006 stays on its normal
        // sprite.
        Assert.Same(renowned.HightlightSprite, renowned.imgIcon.sprite);
        Assert.Same(infamy.normalSprite, infamy.imgIcon.sprite);
        // Clicking an icon shows that achievement's name in the detail panel.
        renowned.objBtn.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(renowned.name, Scene.Get<AchievementController>().txName.text);
        NoFaults();
    }

    [Fact]
    public void GiftCodePaysOnce()
    {
        Named();
        ExchangeManager exchange = Scene.Get<ExchangeManager>();
        // The panel is enabled and given one frame so it can initialise before a code is entered.
        exchange.gameObject.SetActive(true);
        Engine.Frame();
        exchange.key_InputField.text = "我的超能力是有钱";
        exchange.keyExchange();
        // A valid code pays 1000 points: 180 + 1000 = 1180 on the menu.
        Assert.Equal("1000", exchange.txScienceHit.text);
        Assert.Equal("1180", Menu.txPoint.text);
        // Entering the same code a second time is refused with the already-claimed message.
        exchange.keyExchange();
        Assert.Equal("您已成功领取该礼包", exchange.txOutsideHit.text);
        // An unknown code and an empty field each get their own message.
        exchange.key_InputField.text = "我的超能力";
        exchange.keyExchange();
        Assert.Equal("无效的兑换码", exchange.txOutsideHit.text);
        exchange.key_InputField.text = "";
        exchange.keyExchange();
        Assert.Equal("请输入兑换码", exchange.txOutsideHit.text);
        Save.tag_hasExchangePoint = true; // points from this code already taken before codes were recorded
        exchange.key_InputField.text = "何以解忧唯有暴富";
        exchange.keyExchange();
        Assert.Equal("您已成功领取该礼包", exchange.txOutsideHit.text);
        // After the reload the save still holds 1180, so only one payout was kept.
        Scene.Load(keepSave: true);
        Assert.Equal(1180, Save.sciencePoint);
    }

    [Fact]
    public void FirstStartTypesTheIntroAndGuidesToTheStartButton()
    {
        Scene.Load();
        // On a fresh save the intro is showing, the guide points at Start, and only the Start
        // button is enabled.
        Assert.True(Menu.introduce_UI.activeSelf);
        Assert.True(Menu.guidTouch_Obj.activeSelf);
        Assert.True(Menu.btnStart.enabled);
        Assert.False(Menu.btnScienceTree.enabled);
        Scene.StartRun();
        // The typed text matches the whole intro string, so it finished typing during StartRun.
        Assert.Equal(LanguagePackage.introduce_text, Menu.introduce_UI.GetComponent<TextController>().text_Obj.text);
        Assert.StartsWith("二十岁那年", LanguagePackage.introduce_text); // the intro of the text table
        Assert.False(Menu.introduce_UI.activeSelf);
        GuidController guide = Scene.Get<GuidController>();
        for (int i = 0; i < 5; i++)
            guide.GuidNextEvent(); // the in-run guide to its end
        // After the guide ends and the game reloads, neither the intro nor the guide hand appears,
        // and the tree button is enabled.
        Scene.Load(keepSave: true);
        Assert.False(Menu.introduce_UI.activeSelf);
        Assert.False(Menu.guidTouch_Obj.activeSelf);
        Assert.True(Menu.btnScienceTree.enabled);
    }

    [Fact]
    public void ScienceTreeGuideLeadsToTheFirstNodeOnce()
    {
        Named();
        GameOverUIController gameOver = Scene.Get<GameOverUIController>();
        // This call enables the tree button and disables Start, so the only way on is into the
        // tree.
        gameOver.CheckScienceTreeGuid(); // on the way back from a run's end
        Assert.True(Menu.btnScienceTree.enabled);
        Assert.False(Menu.btnStart.enabled);
        Menu.ShowScienceTree();
        ScienceTreeController tree = Scene.Get<ScienceTreeController>();
        Assert.True(tree.objGuid.activeSelf);
        // The guide button selects the first node, re-enables Start and sets tag_scienceTreeGuid.
        tree.btnGuid.onClick.Invoke();
        Assert.Equal("开局资金", tree.txSkillName.text);
        Assert.True(Menu.btnStart.enabled);
        Assert.True(Save.tag_scienceTreeGuid);
        // With the tag set, a second check leaves the outer guide hidden and Start enabled, so the
        // guide happens only once.
        gameOver.objScienceTreeGuid_out.SetActive(false);
        gameOver.CheckScienceTreeGuid();
        Assert.False(gameOver.objScienceTreeGuid_out.activeSelf);
        Assert.True(Menu.btnStart.enabled);
    }

    /// <summary>
    /// Looks a node up again on each call, so after a reload it returns the new node object; First
    /// throws if no node has that markID.
    /// </summary>
    static ScienceTreeSonData Leaf(int markID) => GameDataController.ScienceTree_Datas.First(l => l.markID == markID);

    [Fact]
    public void ScienceTreeNodeIsBoughtKeptAndActsAtTheNextRun()
    {
        Named();
        Menu.ShowScienceTree();
        ScienceTreeController tree = Scene.Get<ScienceTreeController>();
        Leaf(1004).btn.onClick.Invoke(); // start money
        // At level 0 node 1004 costs 20, so paying takes the menu from 180 to 160.
        Assert.Equal("20", tree.txSkillCost.text);
        tree.Pay();
        Assert.Equal("160", Menu.txPoint.text);
        Assert.Equal("1", Leaf(1004).txLevel.text);
        Scene.Load(keepSave: true);
        Assert.Equal(1, Leaf(1004).curLevel);
        // Family level counts the tree levels bought: 1 here, and 12 after 10 + 2 levels in
        // TabsUnlockWithTheFamilyLevel.
        Assert.Equal(1, GameDataController.familyLevel);
        Scene.StartRun();
        // Starting cash goes from the plain 100,000 to 105,000 with one level of node 1004.
        Assert.Equal("105,000", Scene.Get<UIController>().money_UI.text);
    }

    [Fact]
    public void RunWithoutTheTreeGetsNoTreeEffects()
    {
        Named();
        Menu.ShowScienceTree();
        // One level is bought, the same level that gives 105,000 in the test above.
        BuyLevels(Scene.Get<ScienceTreeController>(), 1004, 1);
        Menu.ShowConfirmUseScienceTree();
        Assert.True(Menu.objConfirmUseScienceTree.activeSelf);
        // The dialog's "without" answer (a scene binding: nothing in src calls OnClickBeginGame(false)).
        Menu.BtnStartGame();
        Scene.Get<UIController>().OnClickBeginGame(false);
        // Twenty seconds let the start sequence finish, so the run is on and the menu root is
        // hidden.
        Engine.Run(20f);
        Assert.True(GameDataController.isGameStart);
        Assert.False(Menu.transform.parent.gameObject.activeSelf);
        // The plain 100,000, because this run was started without the tree.
        Assert.Equal("100,000", Scene.Get<UIController>().money_UI.text);
    }

    [Fact]
    public void ScienceTreeRefusesShortPointsAndLockedNodes()
    {
        Named();
        // 19 points is one short of node 1004's cost of 20.
        Restart(save => save.sciencePoint = 19);
        Menu.ShowScienceTree();
        ScienceTreeController tree = Scene.Get<ScienceTreeController>();
        Leaf(1001).btn.onClick.Invoke(); // the second node of the start-money branch: its first is not bought
        // A node whose earlier node is not bought opens only in view-only mode.
        Assert.True(tree.objCost_OnlyLook.activeSelf);
        tree.Cancel();
        Leaf(1004).btn.onClick.Invoke();
        tree.Pay();
        // Paying is refused: the shortage hint shows, the ad offer is "+300", the level stays 0
        // and the points stay at 19.
        Assert.Equal(LanguageController.GetText("tx_code_SciencePointNotHint"), tree.txHint.text);
        Assert.Equal("+300", tree.text_adPoint.text);
        Assert.Equal(0, Leaf(1004).curLevel);
        Assert.Equal("19", Menu.txPoint.text);
    }

    static FamilyInfluenceController OpenInfluence()
    {
        // The points and the unlock flag are set on the live save without a reload; this needs a
        // scene that is already loaded and named.
        Save.sciencePoint = 1000; // as earlier play left the save
        Save.tag_unlockFamilyInfluence = true;
        Menu.ShowScienceTree();
        ScienceTreeTabBtnController tabs = Scene.Get<ScienceTreeTabBtnController>();
        // Tab index 1 is family influence (see TabsUnlockWithTheFamilyLevel).
        tabs.ShowCurTab(tabs.btns[1]);
        return Scene.Get<FamilyInfluenceController>();
    }

    /// <summary>
    /// Looks an item up by ID on each call, so after a reload it returns the new item object.
    /// </summary>
    static FamilyInfluenceItem Influence(int id) => GameDataController.FamilyInfluenceItem_Data.First(i => i.ID == id);

    [Fact]
    public void FamilyInfluenceUnlocksAreBoughtAndKept()
    {
        Named();
        FamilyInfluenceController influence = OpenInfluence();
        Assert.True(influence.gameObject.activeInHierarchy);
        // The items are bought in ID order because each one needs the one before it (see the next
        // test).
        for (int id = 1001; id <= 1005; id++)
        {
            Influence(id).btn.onClick.Invoke();
            influence.Buy();
        }
        // 1000 - 250 = 750.
        Assert.Equal("750", Menu.txPoint.text); // 30+40+50+60+70
        Scene.Load(keepSave: true);
        Assert.Equal(1, Influence(1005).curLevel);
        // Dog food is unlocked as soon as the save loads; the other unlocks only appear once a run
        // starts.
        Assert.True(GameDataController.itemDatas.First(i => i.m_ItemName == ItemName.Gouliang).tag_unlock);
        Scene.StartRun(); // the other unlocks act at the run start
        Assert.True(GameDataController.IndustryDatas.First(i => i.m_IndustryName == IndustryName.ZhiYaoChang).tag_show);
        Assert.True(GameDataController.Payment_Car_Datas.First(c => c.ID == 1005).tag_show);
        Assert.True(GameDataController.Payment_DwellingHouse_Datas.First(h => h.ID == 1009).tag_show);
        // Person 3001 no longer counts as belonging to family influence once its unlock is bought.
        Assert.False(GameDataController.Appointment_Persons_Datas[3001].tag_BelongFamilyInfluence);
    }

    [Fact]
    public void FamilyInfluenceRefusesOutOfOrderAndShortPoints()
    {
        Named();
        FamilyInfluenceController influence = OpenInfluence();
        ScienceTreeController tree = Scene.Get<ScienceTreeController>();
        Influence(1002).btn.onClick.Invoke();
        // Picking 1002 before 1001 shows a hint filled with the action and the name of the item
        // that must come first.
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_canFamilyInfluenceHint"), "解锁", "制药厂"), tree.txHint.text);
        Save.sciencePoint = 30;
        Influence(1001).btn.onClick.Invoke();
        influence.Buy(); // exactly the cost
        Assert.Equal(1, Influence(1001).curLevel);
        Influence(1002).btn.onClick.Invoke();
        influence.Buy();
        // With 0 points left, 1002 is refused, its level stays 0 and the shortage hint shows.
        Assert.Equal(0, Influence(1002).curLevel);
        Assert.Equal(LanguageController.GetText("tx_code_SciencePointNotHint"), tree.txHint.text);
        Assert.Equal("0", Menu.txPoint.text);
    }

    /// <summary>The goods tab, with dog food unlocked by family influence; a goods' button by its place in the table.</summary>
    static GoodsSelect OpenGoods()
    {
        // Buying 1001 for 30 points unlocks dog food, so goods 1009 can be selected; tab index 2
        // is the goods list.
        FamilyInfluenceController influence = OpenInfluence();
        Influence(1001).btn.onClick.Invoke();
        influence.Buy();
        ScienceTreeTabBtnController tabs = Scene.Get<ScienceTreeTabBtnController>();
        tabs.ShowCurTab(tabs.btns[2]);
        return Scene.Get<GoodsSelect>();
    }

    static void ClickGoods(GoodsSelect goods, int id) =>
        goods.tfContent.GetChild(id - 1001).GetChild(1).GetComponent<Button>().onClick.Invoke();

    [Fact]
    public void GoodsForSaleAreChosenAndKept()
    {
        Named();
        GoodsSelect goods = OpenGoods();
        // Eight goods are selected by default; taking one off and adding one keeps the count at
        // eight.
        Assert.Equal("8", goods.txCount.text);
        ClickGoods(goods, 1001); // bitcoin off
        Assert.Equal("7", goods.txCount.text);
        ClickGoods(goods, 1009); // dog food on
        Assert.Equal("8", goods.txCount.text);
        // Closing is allowed here because exactly eight goods are selected.
        Scene.Get<ScienceTreeController>().CloseTalent();
        Assert.False(Menu.objScienceTree.activeSelf);
        Scene.Load(keepSave: true);
        Scene.StartRun();
        // The run uses the saved selection: 1009 is in and 1001 is out, still eight in total.
        Assert.Contains(1009, GameDataController.itemMidDatas.Keys);
        Assert.DoesNotContain(1001, GameDataController.itemMidDatas.Keys);
        Assert.Equal(8, GameDataController.itemMidDatas.Count);
    }

    [Fact]
    public void GoodsChoiceKeepsEightAndLockedGoodsOut()
    {
        Named();
        GoodsSelect goods = OpenGoods();
        ScienceTreeController tree = Scene.Get<ScienceTreeController>();
        ClickGoods(goods, 1009);
        // With eight already selected, adding a ninth is refused with the eight-items hint.
        Assert.Equal(LanguageController.GetText("tx_code_eightItemHint"), tree.txHint.text);
        ClickGoods(goods, 1010); // bag: locked
        Assert.Equal(LanguageController.GetText("tx_code_NeedUnlockHint"), goods.txGoodsIntroduce.text);
        ClickGoods(goods, 1002);
        // Taking off 1002 leaves seven; the select panel is hidden by hand so the check below
        // shows that closing reopens it.
        goods.objSelect.SetActive(false);
        tree.CloseTalent(); // seven: refused
        Assert.True(goods.objSelect.activeSelf);
        Assert.True(Menu.objScienceTree.activeSelf);
        // ResetGoods restores the default eight, after which closing succeeds.
        goods.ResetGoods();
        Assert.Equal("8", goods.txCount.text);
        tree.CloseTalent();
        Assert.False(Menu.objScienceTree.activeSelf);
    }

    /// <summary>A save that owns the pocket watch (heirlooms unlocked); the heirloom tab opened.</summary>
    static HeirloomCtrl OpenHeirlooms(Action<HeirloomTreasureData> owned)
    {
        // The JSON round trip makes a separate copy, so the owned callback changes this copy and
        // not the table entry.
        HeirloomTreasureData watch = JsonUtility.FromJson<HeirloomTreasureData>(JsonUtility.ToJson(GameDataController.m_HeirloomTreasureData[1001]));
        owned(watch);
        // The save gets the heirloom, the unlock flag and 30 points before the reload.
        Restart(save => { save.tag_unlockHeirloom = true; save.sciencePoint = 30; save.heirloomState.listTreasureState.Add(watch); });
        Menu.ShowScienceTree();
        ScienceTreeTabBtnController tabs = Scene.Get<ScienceTreeTabBtnController>();
        tabs.ShowCurTab(tabs.btns[3]);
        return Scene.Get<HeirloomCtrl>();
    }

    [Fact]
    public void HeirloomIsChosenAndStrengthened()
    {
        Named();
        HeirloomCtrl heirlooms = OpenHeirlooms(watch => { });
        Assert.True(heirlooms.gameObject.activeInHierarchy);
        // The first item in the list is the only heirloom owned; its button opens the
        // introduction.
        heirlooms.tfContent.GetChild(0).GetComponent<HeirloomShowItem>().btnShowMsg.onClick.Invoke();
        HeirloomTreasureIntroduction intro = heirlooms.m_HeirloomTreasureIntroduction;
        Assert.Equal("驻颜有术", intro.txSkillName.text);
        Assert.True(heirlooms.objTip.activeSelf);
        intro.btnStrengthen.onClick.Invoke();
        HeirloomStrengthen strengthen = intro.m_HeirloomStrengthen;
        // Strengthening costs 20, which leaves 30 - 20 = 10 points, and the next level costs 40.
        Assert.Equal("20", strengthen.txTalent.text);
        strengthen.btnTalent.onClick.Invoke();
        Assert.Equal("10", Menu.txPoint.text);
        Assert.Equal("40", strengthen.txTalent.text);
        // A property text now shows, and after the reload exactly one property is kept on it.
        Assert.NotEqual("", intro.txProperty.text);
        strengthen.btnTalent.onClick.Invoke(); // 10 points for 40: refused
        Assert.Equal(LanguageController.GetText("tx_code_SciencePointNotHint"), Scene.Get<ScienceTreeController>().txHint.text);
        Assert.False(strengthen.btnDiamond.gameObject.activeSelf); // no diamonds in this build
        // The diamond button is hidden, but calling its handler anyway shows the
        // not-enough-diamonds hint.
        strengthen.btnDiamond.onClick.Invoke();
        Assert.Equal(LanguageController.GetText("tx_code_heirloomNotEnoughDiamond"), Scene.Get<ScienceTreeController>().txHint.text);
        Scene.Load(keepSave: true);
        // Single throws unless exactly one heirloom is current; that heirloom is chosen and has
        // one property.
        HeirloomTreasureData kept = GameDataController.m_curHeirloomTreasureData.Single();
        Assert.True(kept.tag_chose);
        Assert.Single(kept.listProperty);
        Assert.Equal(10, Save.sciencePoint);
    }

    [Fact]
    public void ChosenHeirloomActsEveryYearOfTheRun()
    {
        Named();
        OpenHeirlooms(watch =>
        {
            watch.tag_chose = true;
            // Two properties: Room with 12 and GambleRate with 3.
            watch.listProperty.Add(new HeirloomCurProperty { type = HeirloomPropertyType.Room, value = 12 });
            watch.listProperty.Add(new HeirloomCurProperty { type = HeirloomPropertyType.GambleRate, value = 3 });
        });
        Scene.StartRun();
        Player player = Scene.Get<Player>();
        // GambleRate sets the player's gambling rate directly at the start of the run.
        Assert.Equal(3f, player.gamblingRate);
        long room = player.item_MaxCount;
        Scene.Get<UIController>().OnClickNextYear();
        // Room adds 12 to the item capacity each time a new year begins.
        Assert.Equal(room + 12, player.item_MaxCount);
    }

    /// <summary>
    /// Selects the node and pays, levels times over; a refused Pay is not detected here, so callers
    /// check the result themselves.
    /// </summary>
    static void BuyLevels(ScienceTreeController tree, int markID, int levels)
    {
        for (int i = 0; i < levels; i++)
        {
            Leaf(markID).btn.onClick.Invoke();
            tree.Pay();
        }
    }

    [Fact]
    public void TabsUnlockWithTheFamilyLevel()
    {
        Named();
        // 2000 points are enough for all the levels bought below.
        Restart(save => save.sciencePoint = 2000);
        Menu.ShowScienceTree();
        ScienceTreeController tree = Scene.Get<ScienceTreeController>();
        ScienceTreeTabBtnController tabs = Scene.Get<ScienceTreeTabBtnController>();
        TabBase_OutLine storeHeirloomTab = Scene.Get<StoreCtrl>().m_TabCtrl_OutLine.btns[3];
        // Below the required family level, the influence and heirloom tabs show unlock hints and
        // their panels stay hidden, and so does the store's heirloom content.
        tabs.ShowCurTab(tabs.btns[1]);
        Assert.Equal(LanguageController.GetText("tx_code_unlockScienceInfluence"), tree.txHint.text);
        Assert.False(Scene.Get<FamilyInfluenceController>().gameObject.activeSelf);
        tabs.ShowCurTab(tabs.btns[3]);
        Assert.Equal(LanguageController.GetText("tx_code_unlockHeirloom"), tree.txHint.text);
        Scene.Get<StoreCtrl>().ShowStoreHeirloom();
        Assert.False(storeHeirloomTab.objRelationCont.activeSelf);
        Assert.True(tree.objFamilyiInfluenceLock.activeSelf);

        BuyLevels(tree, 1004, 10);
        BuyLevels(tree, 1001, 2); // family level 12
        // At family level 12 the influence lock is lifted and its tab opens.
        Assert.Equal(LanguageController.GetText("tx_code_unlockFamilyInfluence"), tree.txHint.text);
        Assert.False(tree.objFamilyiInfluenceLock.activeSelf);
        tabs.ShowCurTab(tabs.btns[1]);
        Assert.True(Scene.Get<FamilyInfluenceController>().gameObject.activeSelf);
        // The second Outline on a tab's first child is enabled only on the selected tab.
        Assert.True(tabs.btns[1].transform.GetChild(0).GetComponents<Outline>()[1].enabled);
        Assert.False(tabs.btns[0].transform.GetChild(0).GetComponents<Outline>()[1].enabled);
        tabs.ShowCurTab(tabs.btns[0]);
        BuyLevels(tree, 1001, 4); // family level 16
        // At family level 16 heirlooms unlock, both in the tree and in the store.
        Assert.Equal(LanguageController.GetText("tx_code_unlockHeirloomUI"), tree.txHint.text);
        tabs.ShowCurTab(tabs.btns[3]);
        Assert.True(Scene.Get<HeirloomCtrl>().gameObject.activeSelf);
        Scene.Get<StoreCtrl>().ShowStoreHeirloom();
        Assert.True(storeHeirloomTab.objRelationCont.activeSelf);
        Scene.Load(keepSave: true);
        // Both unlock flags and the family level of 16 survive a reload.
        Assert.True(Save.tag_unlockFamilyInfluence && Save.tag_unlockHeirloom);
        Assert.Equal(16, GameDataController.familyLevel);
    }

    [Fact]
    public void ASaveFromAnOlderTreeGetsItsPointsBackOnce()
    {
        Named();
        FamilyInfluenceController influence = OpenInfluence();
        Influence(1001).btn.onClick.Invoke();
        influence.Buy();
        ScienceTreeTabBtnController tabs = Scene.Get<ScienceTreeTabBtnController>();
        tabs.ShowCurTab(tabs.btns[0]);
        BuyLevels(Scene.Get<ScienceTreeController>(), 1004, 2);
        Assert.Equal("920", Menu.txPoint.text); // 1000 - 30 - 20 - 30
        // Loading a save marked with the older tree version refunds everything: the hint shows,
        // points return to 1000 and every level returns to 0.
        Restart(save => save.scienceTreeVersion = "V2.2.0");
        Assert.Equal(LanguageController.GetText("tx_code_resetPointTip"), Menu.txHint.text);
        Assert.Equal("1000", Menu.txPoint.text);
        // Start is enabled after the refund.
        Assert.True(Menu.btnStart.enabled);
        Menu.ShowScienceTree();
        Assert.Equal(0, Leaf(1004).curLevel);
        Assert.Equal(0, Influence(1001).curLevel);
        // A second reload still shows 1000, so the refund is paid only once.
        Scene.Load(keepSave: true);
        Assert.Equal(1000, Save.sciencePoint);
    }

    [Fact]
    public void ADamagedSaveStartsAfresh()
    {
        Named();
        // A truncated JSON string under the save key stands for a damaged save.
        PlayerPrefs.SetString("LocalSelfData", "{\"name\":");
        PlayerPrefs.Save();
        // The load recovers with default values: the menu shows, there are 180 points and no name.
        Scene.Load(keepSave: true);
        Assert.True(Scene.MenuShown());
        Assert.Equal("180", Menu.txPoint.text);
        Assert.False(Menu.CheckName());
        NoFaults();
    }

    [Fact]
    public void ARunsEndIsKeptOverARestart()
    {
        Named("Keeper");
        Scene.StartRun();
        Scene.Get<UIController>().AheadRetired();
        // Thirty seconds let the end-of-run sequence finish and write the results.
        Engine.Run(30f);
        int points = Save.sciencePoint;
        Scene.Load(keepSave: true);
        Assert.Equal("Keeper", Save.name);
        Assert.Equal(1, Save.allRound);
        // With nothing earned, the best money equals the starting cash of 100,000.
        Assert.Equal(100000, Save.historicHighMoney);
        Assert.Equal(points.ToString(), Menu.txPoint.text);
        // The run's end added points on top of the starting 180, and the name reached the stored
        // leaderboard.
        Assert.True(points > 180);
        Assert.Contains("Keeper", PlayerPrefs.GetString("RanklistData"));
        NoFaults();
    }
}
