using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the game's scene (not part of the first commit): creates its root objects, the
/// game's top-level controllers with the tags the scripts look up, and loads it. Everything else of
/// the scene's layout is filled in blank by the engine stand-in. No game logic here.
/// </summary>
public static class SceneBuilder
{
    static GameObject prefabHolder;

    public static void Build()
    {
        Engine.BeginScene();
        prefabHolder = Panel("Prefabs");
        Root<VerifySolvizoGame>();
        // The game's client points at the game-server stand-in that the start runs.
        Root<NetManager>().port = Program.Port;
        Root<GameDataController>();
        Root<FileController>();
        Root<GameSoundController>();
        Root<SplashScreenManager>();
        Root<GameLoadingController>();
        // The menu panel: the loading screen shows it by activating the menu controller's parent.
        GameStrartController menu = Root<GameStrartController>();
        menu.transform.SetParent(new GameObject("Menu").transform);
        menu.objAchievement = Panel<AchievementController>("objAchievement");
        // The menu's cover animation (on the menu's own object): its clip ends with the event that
        // starts the run's entry (test), one second after the start button.
        menu.ani = menu.gameObject.AddComponent<Animator>();
        menu.ani.events["cover"] = new List<KeyValuePair<float, string>> { new(1f, "test") };
        // The menu's panels that hold a component: the career summary, the talent panel, the
        // gift-code dialog (a menu button opens it); and the exit dialog's manager.
        menu.objSummary = Panel<SelfSummaryController>("objSummary");
        TalentPanel(menu);
        Panel<ExchangeManager>("objExchange");
        Root<ExitGameManager>();
        // The game's screen: its panels are opened by the code; the game-over panel and the
        // appointment panel (looked up by name under ui_obj) are the scene's one instance of each.
        UIController ui = Root<UIController>("UIController");
        ui.ui_obj = Panel("ui_obj");
        // ui_obj sits under the UIController's root (AppointmentController looks it up by transform.root).
        ui.ui_obj.transform.SetParent(ui.transform);
        Panel<AppointmentController>("Appointment").transform.SetParent(ui.ui_obj.transform);
        ui.gameOver_UI = Panel<GameOverUIController>("gameOver_UI");
        // The identity panel's pictures, one an identity (difficult, normal, simple): blank art.
        Root<IdentityController>().listIdentitySprite.AddRange(Sprites("Identity", 3));
        Player player = Root<Player>("Player");
        // The daily-event panel's player and special-event handler are hidden fields the scene sets.
        DailyEventController dailyEvents = Panel<DailyEventController>("DailyEvent").GetComponent<DailyEventController>();
        dailyEvents.m_Player = player;
        dailyEvents.dailyEvent_SpecialEvent = Root<DailyEvent_SpecialEvent>();
        // The panel closes itself: the hint queue opens the controller's object and its choices close it.
        dailyEvents.objDailyEvent = dailyEvents.gameObject;
        // The goods and industry slots are prefabs, one a kind (11 goods, 8 industries); the buy and
        // sell dialogs are closed panels beside the slot lists.
        ShopController shop = Root<ShopController>("shop");
        shop.item_Shop = Prefabs("Item_Shop", 11);
        NamePictures<Item_Shop>(shop.item_Shop, (slot, picture) => slot.itemNameImage_UI = picture);
        shop.buy_UI = Panel<BuyController>("buy_UI");
        // The player buys goods for the partners' and events' gifts through the same buy dialog.
        player.buy_UI = shop.buy_UI;
        IndustryController industries = Root<IndustryController>("IndustryPanel");
        industries.industry_Pre = Prefabs("Industry_Type", 8);
        NamePictures<Industry_Type>(industries.industry_Pre, (slot, picture) => slot.industryImage_UI = picture);
        industries.buyIndustry_UI = Panel<BuyIndustryController>("buyIndustry_UI");
        industries.saleIndustry_UI = Panel<SaleIndustryController>("saleIndustry_UI");
        PackControl pack = Root<PackControl>("pack");
        pack.item_P = Prefabs("Item_Pack", 11);
        NamePictures<Item_Pack>(pack.item_P, (slot, picture) => slot.itemNameImage_UI = picture);
        pack.seal_UI = Panel<SealController>("seal_UI");
        pack.buyPackRoom_UI = Panel<BuyPackRoom>("buyPackRoom_UI");
        // The possessions bag: a tab a kind (houses, cars), each opening its own list.
        KnapsackController bag = Panel<KnapsackController>("Knapsack").GetComponent<KnapsackController>();
        bag.listKnapsackShow = new List<KnapsackShow>();
        foreach (Knapsack_Payment kind in new[] { Knapsack_Payment.DwellingHouse, Knapsack_Payment.Car })
        {
            KnapsackShow list = Panel<KnapsackShow>("Knapsack" + kind).GetComponent<KnapsackShow>();
            list.kp = kind;
            list.transform.SetParent(bag.transform);
            bag.listKnapsackShow.Add(list);
            bag.listObj.Add(list.gameObject);
            KnapsackItemBtn tab = new GameObject("Tab" + kind).AddComponent<KnapsackItemBtn>();
            tab.transform.SetParent(bag.transform);
            tab.objContent = list.gameObject;
        }
        // The bag's heirloom page and its tab: the chosen treasure with its own introduction.
        KnapsackShowHeirloom heirloomPage = Panel<KnapsackShowHeirloom>("KnapsackHeirloom").GetComponent<KnapsackShowHeirloom>();
        heirloomPage.transform.SetParent(bag.transform);
        heirloomPage.m_HeirloomTreasureIntroduction = Child<HeirloomTreasureIntroduction>(heirloomPage);
        bag.listObj.Add(heirloomPage.gameObject);
        KnapsackItemBtn heirloomTab = new GameObject("TabHeirloom").AddComponent<KnapsackItemBtn>();
        heirloomTab.transform.SetParent(bag.transform);
        heirloomTab.objContent = heirloomPage.gameObject;
        // The cinema page of the recreation panel (no code refers to it; its buttons are the scene's).
        Panel<Payment_Recreation_Cinema>("Cinema");
        Root<GuidController>("guidController");
        // The hint queue opens the naming panel by its object: the panel that holds SetChildName.
        Root<GameHintController>().objSetChildName = Panel<SetChildName>("SetChildName");
        Root<ButtonController>();
        Root<MainHintController>();
        Root<SDkManager>();
        Root<ADManager>();
        Root<AndroidNativeShare>();
        // The share buttons' owner (game over, qualifying): nothing in the code refers to it.
        Root<ShareController>();
        // The ranked mode's art (blank): tier icons, title and corner pictures, and the share
        // pictures, under the names the QualifyingGrade table gives.
        IconGatherController icons = Root<IconGatherController>();
        icons.listIcon_Qualifying.AddRange(Named("qf_big_1", "qf_big_2", "qf_big_3", "qf_big_4", "qf_big_5", "qf_big_6", "qf_big_7",
            "qf_small_0", "qf_small_1", "qf_small_2", "qf_small_3", "qf_title_1", "qf_title_2", "qf_title_3", "qf_title_4",
            "qf_title_5", "qf_title_6", "qf_title_7", "qf_corner_LU", "qf_corner_LD", "qf_corner_RU", "qf_corner_RD"));
        for (int i = 1; i <= 7; i++)
            icons.listShare_Qualifying.Add(Resources.Load<Texture2D>("qf_share_" + i));
        // The location lookup asks the location stand-in that the start runs, instead of the
        // addresses the code names.
        LocationByIP location = Root<LocationByIP>();
        location.url = "http://127.0.0.1:" + Program.LocationPort + "/dyndns/getip";
        location.localUrl_01 = "http://127.0.0.1:" + Program.LocationPort + "/location/ip?ip=";
        // The ranked settlement's level message: its animator's level-change clips swap the tier icon
        // half-way and end with the event that lets the message go on.
        QualifyingSettlementLevelMsg levelMsg = Panel<QualifyingSettlementLevelMsg>("LevelMsg").GetComponent<QualifyingSettlementLevelMsg>();
        levelMsg.animator = Child<Animator>(levelMsg);
        levelMsg.animator.gameObject.AddComponent<QualifyingAniOver>();
        foreach (string clip in new[] { "BigLvUp", "SmallLvUp", "LvDown" })
            levelMsg.animator.events[clip] = new List<KeyValuePair<float, string>> { new(0.5f, "SetLvIcon"), new(1f, "PlayAniOver") };
        StorePanel();
        BbcPanel(ui);
        RankPanels(menu, ui);
        ReunionPanel();
        Engine.EndScene();
    }

    /// <summary>The classmates reunion panel (closed). Its background (a phone screen, 1080 x 1920)
    /// holds at its centre the run area: the circle's centre point and the runner (a 20 x 20 dot). The
    /// circle (516 wide, its trigger event's initWidth; the run sizes it on opening) is at the centre
    /// point with the circle collider the run shrinks, and the point marking its edge (anchored there:
    /// 333 right once the run sizes it 666 wide); the target the runner runs to is under the centre
    /// point. The runner's collider (its size) touching the circle's makes it shrink.</summary>
    static void ReunionPanel()
    {
        ClassmatesReunionController reunion = Panel<ClassmatesReunionController>("ClassmatesReunion").GetComponent<ClassmatesReunionController>();
        reunion.imgRunBg = Child<Image>(reunion);
        RectTransform bg = (RectTransform)reunion.imgRunBg.transform;
        bg.sizeDelta = new Vector2(1080, 1920);
        Transform run = reunion.tfRun = new GameObject("Run").transform;
        run.SetParent(bg);
        Transform center = reunion.tfCircle = new GameObject("CircleCenter").transform;
        center.SetParent(run);
        ClassmatesReunionTriggerEvent circle = Child<ClassmatesReunionTriggerEvent>(center);
        circle.tfTarget = (RectTransform)circle.transform;
        circle.tfTarget.sizeDelta = new Vector2(circle.initWidth, circle.initWidth);
        circle.cc = circle.gameObject.AddComponent<CircleCollider2D>();
        circle.cc.radius = circle.initWidth / 2;
        ClassmatesReunionPointRun runner = Child<ClassmatesReunionPointRun>(run);
        reunion.tfRunPoint = runner.transform;
        runner.rtRunPoint = (RectTransform)runner.transform;
        runner.rtRunPoint.sizeDelta = new Vector2(20, 20);
        runner.gameObject.AddComponent<CircleCollider2D>().radius = 10;
        runner.rtBg = circle.rtBg = bg;
        runner.tfCircleCenterPoint = center;
        circle.objGoal = center.gameObject;
        circle.objRunPoint = runner.gameObject;
        runner.rfCircle = circle.tfTarget;
        runner.cc = circle.cc;
        runner.radiusPos = new GameObject("radiusPos").transform;
        runner.radiusPos.SetParent(circle.transform);
        runner.radiusPos.localPosition = new Vector3(runner.initRadius / 2, 0, 0);
        runner.objRunTarget = new GameObject("RunTarget");
        runner.objRunTarget.transform.SetParent(center);
        runner.btnClose = circle.btnClose = Child<Button>(reunion);
        runner.txContourLine = circle.txContourLine = Child<Text>(reunion);
    }

    /// <summary>The rank panels (closed). The menu's: the world list, and the last season's list on
    /// its own page, which receives it. The game's: its own tab bar (local list, world list) and the
    /// local list's seven rows (six fixed rivals and the player).</summary>
    static void RankPanels(GameStrartController menu, UIController ui)
    {
        TopControllerForMenu menuTop = Panel<TopControllerForMenu>("objMenuTop").GetComponent<TopControllerForMenu>();
        menu.objMenuTop = menuTop.gameObject;
        ReceiveFormerRankData former = Child<ReceiveFormerRankData>(menuTop);
        menuTop.objFormerTop = former.objFormerTop = former.gameObject;
        former.gameObject.SetActive(false);
        TopController top = ui.topController = Panel<TopController>("topController").GetComponent<TopController>();
        ScienceTreeTabBtnController tabs = top.m_ScienceTreeTabBtnController = Child<ScienceTreeTabBtnController>(top);
        Tab<Tab_LocalTop>(tabs, top.objLocalTop = new GameObject("objLocalTop")).m_TopController = top;
        Tab<Tab_WorldTop>(tabs, top.objWorldTop = new GameObject("objWorldTop")).m_TopController = top;
        top.arrObjTopItem = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            top.arrObjTopItem[i] = new GameObject("TopItem" + i);
            top.arrObjTopItem[i].transform.SetParent(top.objLocalTop.transform);
        }
        foreach (ScienceTreeTabButtonBase tab in tabs.btns)
            tab.m_TabBtnAndContentController = tabs;
    }

    /// <summary>The BBC panel: active and hidden by scale (its businesses run coroutines while hidden),
    /// one child panel a business; the art arrays hold as many blank sprites as the code indexes.</summary>
    static void BbcPanel(UIController ui)
    {
        // The BBC button is hidden until its animation (10 M in assets) shows it by an animation event.
        ui.BBC_Button = Panel("BBC_Button");
        ui.BBC_Button.AddComponent<Button>();
        ui.BBC_Button.transform.SetParent(ui.transform);
        ui.BBC_Button_Animation = Panel<BBC_AnimationEvent>("BBC_Button_Animation");
        ui.BBC_Button_Animation.transform.SetParent(ui.transform);
        ui.BBC_Button_Animation.GetComponent<BBC_AnimationEvent>().BBC_button = ui.BBC_Button;
        ui.BBC_Button_Animation.AddComponent<Animator>().events["BBC_Button"] = new List<KeyValuePair<float, string>> { new(1f, "ShowButton"), new(2f, "AnimationOver") };
        BBCController bbc = Root<BBCController>();
        bbc.m_FilmingController = Child<BBC_FilmingController>(bbc);
        bbc.m_CoalMineController = Child<BBC_CoalMineController>(bbc);
        bbc.m_BallTeamController = Child<BBC_BallTeamController>(bbc);
        bbc.m_FTradeController = Child<BBC_FTradeController>(bbc);
        bbc.m_ResearchController = Child<BBC_ResearchController>(bbc);
        // Total box office: same, up, down.
        bbc.m_FilmingController.TotalBoxOfficeSprites = Sprites("TotalBoxOffice", 3);
        // A film type's heat row: same, up, down.
        BBC_FilmHeat heat = Prefabs("BBC_FilmHeat", 1)[0].AddComponent<BBC_FilmHeat>();
        heat.sprites = Sprites("FilmHeat", 3);
        bbc.m_FilmingController.FilmingHeatController = Child<BBC_FilmingHeatController>(bbc.m_FilmingController);
        bbc.m_FilmingController.FilmingHeatController.filmHeatPf = heat;
        // A film's button (background closed, open) and its operating panel, which holds its own
        // director, name field, three chosen-type slots and the add-type button's art (1 to 3 types).
        BBC_Filming film = Prefabs("BBC_Filming", 1)[0].AddComponent<BBC_Filming>();
        film.btnbg = Sprites("FilmBtnBg", 2);
        bbc.m_FilmingController.filmBtnPf = film.gameObject;
        BBC_FilmingOperating operating = Prefabs("BBC_FilmingOperating", 1)[0].AddComponent<BBC_FilmingOperating>();
        operating.addTypesBtnSprites = Sprites("AddTypesBtn", 3);
        operating.director = Child<BBC_FilmDirector>(operating);
        operating.s_FilmName = Child<BBC_FilmName>(operating);
        operating.selectType = new[] { Child<BBC_SelectedType>(operating), Child<BBC_SelectedType>(operating), Child<BBC_SelectedType>(operating) };
        bbc.m_FilmingController.filmingPf = operating.gameObject;
        // The film-type picker (scaled open by the add-type button, two levels up): a toggle a type, IDs 1 to 12.
        Transform typePicker = new GameObject("FilmTypes").transform;
        typePicker.SetParent(bbc.m_FilmingController.transform);
        Transform typeList = new GameObject("List").transform;
        typeList.SetParent(typePicker);
        ToggleController toggles = Child<ToggleController>(typeList);
        bbc.m_FilmingController.toggleController = toggles;
        for (int i = 0; i < 12; i++)
        {
            ToggleBase toggle = Child<ToggleBase>(toggles);
            toggle.ID = i + 1;
            toggle.toggleController = toggles;
        }
        // A mine's and a team's row: background not owned, owned.
        BBC_CoalMine mine = Prefabs("BBC_CoalMine", 1)[0].AddComponent<BBC_CoalMine>();
        mine.bg_Image_sprite.AddRange(Sprites("CoalMineBg", 2));
        bbc.m_CoalMineController.coalMine_obj = mine.gameObject;
        BBC_BallTeam team = Prefabs("BBC_BallTeam", 1)[0].AddComponent<BBC_BallTeam>();
        team.bg_Image_sprite.AddRange(Sprites("BallTeamBg", 2));
        bbc.m_BallTeamController.team_obj = team.gameObject;
        // Foreign trade: a button a region (the eight of AreaType after None); the detail's sliders
        // call its slider events.
        for (int i = 1; i <= 8; i++)
        {
            BBC_FTradeArea area = Child<BBC_FTradeArea>(bbc.m_FTradeController);
            area.areaType = (AreaType)i;
            bbc.m_FTradeController.listAreas.Add(area);
        }
        BBC_FTradeMsg detail = Child<BBC_FTradeMsg>(bbc.m_FTradeController);
        bbc.m_FTradeController.m_BBC_FTradeMsg = detail;
        detail.sd_invest = Child<Slider>(detail);
        detail.sd_invest.onValueChanged.AddListener(value => detail.SliderValueChangeEvent_Invest());
        detail.sd_sell = Child<Slider>(detail);
        detail.sd_sell.onValueChanged.AddListener(value => detail.SliderValueChangeEvent_Sell());
    }

    /// <summary>The store panel: its tab bar holds the four tabs in TabType_OutLine's order (the
    /// store's btn_* objects), each opening its page, each tab's label carrying two outlines; the goods
    /// icons are blank sprites under the names the store tables give; the billing's wait cover is the
    /// store's loading cover.</summary>
    static void StorePanel()
    {
        StoreCtrl store = Panel<StoreCtrl>("StoreCtrl").GetComponent<StoreCtrl>();
        TabCtrl_OutLine tabs = store.m_TabCtrl_OutLine = Child<TabCtrl_OutLine_Store>(store);
        StoreDiamond diamonds = Child<StoreDiamond>(store);
        diamonds.listIcon.AddRange(Named("diamond_1", "diamond_2", "diamond_3", "diamond_4", "diamond_5", "diamond_6"));
        StoreTalent talents = Child<StoreTalent>(store);
        talents.listIcon.AddRange(Named("talent_1", "talent_2"));
        GameObject[] pages = { Child<StoreCardRoll>(store).gameObject, diamonds.gameObject, talents.gameObject, Child<StoreHeirloom>(store).gameObject };
        GameObject[] buttons = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            TabBase_OutLine tab = i == 3 ? Child<TabBase_OutLine_StoreHeirloom>(tabs) : Child<TabBase_OutLine>(tabs);
            tab.type = (TabType_OutLine)(i + 1);
            tab.objRelationCont = pages[i];
            pages[i].transform.SetParent(store.transform);
            pages[i].SetActive(false);
            GameObject label = new GameObject("label");
            label.transform.SetParent(tab.transform);
            label.AddComponent<Outline>();
            label.AddComponent<Outline>();
            tabs.btns.Add(tab);
            buttons[i] = tab.gameObject;
        }
        store.btn_cardRoll = buttons[0];
        store.btn_diamond = buttons[1];
        store.btn_talent = buttons[2];
        store.btn_heirloom = buttons[3];
        store.objLoading = Panel("objLoading");
        store.objLoading.transform.SetParent(store.transform);
        Root<Pay>().waitGameObject = store.objLoading;
        Child<StoreDiamondExchangeTalent>(store).gameObject.SetActive(false);
    }

    static T Child<T>(Component parent) where T : Component
    {
        T child = new GameObject(typeof(T).Name).AddComponent<T>();
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>The talent panel: its tab bar switches between the tree, family influence, the goods
    /// choice and the heirlooms (each tab's label carries two outlines); the icon lists are blank
    /// sprites under the names the tables give.</summary>
    static void TalentPanel(GameStrartController menu)
    {
        ScienceTreeController tree = Panel<ScienceTreeController>("objScienceTree").GetComponent<ScienceTreeController>();
        menu.objScienceTree = tree.gameObject;
        ScienceTreeTabBtnController tabs = Child<ScienceTreeTabBtnController>(tree);
        FamilyInfluenceController influence = Child<FamilyInfluenceController>(tree);
        influence.iconSprites = Named("fi_goods", "fi_industry", "fi_car", "fi_house", "fi_fere", "fi_company", "fi_team");
        GoodsSelect goods = Child<GoodsSelect>(tree);
        goods.iconSprites = Named("item_btc_1", "item_phone_1", "item_gold_1", "item_car_1", "item_liquor_1", "item_seeds_1",
            "item_domain_1", "item_jade_1", "item_dogfood_1", "item_bag_1", "item_toy_1");
        HeirloomCtrl heirlooms = Child<HeirloomCtrl>(tree);
        heirlooms.listIcon = new List<Sprite>(Named("heirloom_watch", "heirloom_watch_max",
            "heirloom_thread", "heirloom_thread_max", "heirloom_jade", "heirloom_jade_max"));
        // Its own introduction (the bag's heirloom page has another); the "add" slot after the owned
        // treasures opens the store's heirloom page.
        heirlooms.m_HeirloomTreasureIntroduction = Child<HeirloomTreasureIntroduction>(heirlooms);
        Button add = Child<Button>(heirlooms);
        heirlooms.objAddTreasure = add.gameObject;
        add.onClick.AddListener(() => GameDataController._instance.m_StoreCtrl.ShowStoreHeirloom());
        Tab_ScienceTree treeTab = Tab<Tab_ScienceTree>(tabs, new GameObject("treeView"));
        treeTab.InfluenceTab = Tab<Tab_Influence>(tabs, influence.gameObject);
        treeTab.InfluenceMarkTab = Tab<Tab_GoodsSelect>(tabs, goods.gameObject);
        treeTab.HeirloomTab = tree.m_ScienceTreeTabButtonBase_heirloom = Tab<Tab_Heirloom>(tabs, heirlooms.gameObject);
        foreach (Component content in new Component[] { influence, goods, heirlooms })
            content.gameObject.SetActive(false);
    }

    static T Tab<T>(ScienceTreeTabBtnController tabs, GameObject content) where T : ScienceTreeTabButtonBase
    {
        T tab = Child<T>(tabs);
        tab.objRelationCont = content;
        content.transform.SetParent(tabs.transform.parent);
        GameObject label = new GameObject("label");
        label.transform.SetParent(tab.transform);
        label.AddComponent<Outline>();
        label.AddComponent<Outline>();
        tabs.btns.Add(tab);
        return tab;
    }

    static Sprite[] Named(params string[] names)
    {
        return Array.ConvertAll(names, name => Resources.Load<Sprite>(name));
    }

    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = Resources.Load<Sprite>(name + i);
        return sprites;
    }

    /// <summary>Prefabs are assets, not in the scene: kept under an inactive holder.</summary>
    static GameObject[] Prefabs(string name, int count)
    {
        GameObject[] prefabs = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            prefabs[i] = new GameObject(name + i);
            prefabs[i].transform.SetParent(prefabHolder.transform);
        }
        return prefabs;
    }

    /// <summary>Each slot prefab shows its goods' or industry's name as a picture (blank art), which
    /// the buy and sell dialogs copy and size themselves by.</summary>
    static void NamePictures<T>(GameObject[] prefabs, Action<T, Image> set) where T : MonoBehaviour
    {
        foreach (GameObject prefab in prefabs)
        {
            Image picture = new GameObject("name").AddComponent<Image>();
            picture.transform.SetParent(prefab.transform);
            picture.sprite = Resources.Load<Sprite>(prefab.name);
            set(prefab.AddComponent<T>(), picture);
        }
    }

    /// <summary>A panel that the game opens itself: closed at load.</summary>
    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static GameObject Panel<T>(string name) where T : MonoBehaviour
    {
        GameObject panel = Panel(name);
        panel.AddComponent<T>();
        return panel;
    }

    static T Root<T>(string tag = null) where T : MonoBehaviour
    {
        GameObject obj = new GameObject(typeof(T).Name);
        if (tag != null)
            obj.tag = tag;
        return obj.AddComponent<T>();
    }
}
