using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

/// <summary>
/// A run, year by year, and the market (areas D, E, F of the job list): each job from the scene the
/// start builds, through the method its button calls, reading what the player sees.
/// </summary>
public class RunJobsTests
{
    /// <summary>A player who has finished the first run's guide starts a new run.</summary>
    static Player Begin(long money = 0)
    {
        Scene.Load();
        PlayerPrefs.SetInt("IsFirst_Record", 1);
        Scene.StartRun();
        // The run's rolls (each health change rolls 5% for the hospital) seeded apart from the start's
        // draws (each coal mine draws its own), so a table row more moves none of them.
        UnityEngine.Random.InitState(2);
        Player player = Scene.Get<Player>();
        if (money > 0)
            player.money = money;
        Engine.Frame();
        return player;
    }

    static UIController Ui => Scene.Get<UIController>();
    static GameHintController Hint => GameHintController._instance;

    static void NextYear()
    {
        Ui.OnClickNextYear();
        Engine.Run(0.5f);
    }

    // The first run starts rich, with the HUD, the name, the shop and the industries shown.
    [Fact]
    public void BeginRunShowsTheStartOnTheHud()
    {
        Scene.Load();
        Scene.StartRun();
        Engine.Frame();

        Assert.True(GameDataController.isGameStart);
        GameStrartController menu = Scene.Get<GameStrartController>();
        Assert.False(menu.transform.parent.gameObject.activeSelf);
        Assert.Equal(LanguageController.GetText("tx_ui_earlyOver"), menu.txAheadRetired.text);
        Assert.Equal("100,000", Ui.money_UI.text);
        Assert.Equal("100,000", Ui.totalMoney_UI.text);
        Assert.Equal("100", Ui.health_UI.text);
        Assert.Equal("20", Ui.yera_UI.text);
        Assert.Equal("70", Ui.maxYera_UI.text);
        Assert.Equal("Player", Scene.Get<IdentityController>().txName.text);
        Assert.Equal(LanguageController.GetText("tx_code_indentityTip_03"), Hint.hint_Text.text);
        Item_Shop phone = Scene.Get<ShopController>().GetMShopItems().Single();
        Assert.Equal(phone.price.ToString("N0"), phone.price_UI.text);
        Assert.Equal(5, Scene.Get<IndustryController>().tfContent.childCount);
        NoFaults();
    }

    // Several years in a row: the year, the market and the pack's value move on.
    [Fact]
    public void NextYearsMoveTheMarketAndThePack()
    {
        Player player = Begin();
        Item_Shop goods = Scene.Get<ShopController>().GetMShopItems()[0];
        goods.OnClickItem();
        BuyController buy = Scene.Get<BuyController>();
        buy.input_UI.text = "10";
        buy.OnClickBuyItem();
        int bought = goods.price;

        for (int i = 0; i < 3; i++)
            NextYear();

        Assert.Equal(23, GameDataController.year);
        Assert.Equal("23", Ui.yera_UI.text);
        Assert.Equal(player.GetTotalMoney().ToString("N0"), Ui.totalMoney_UI.text);
        Assert.Equal(10L * goods.GetData().GetCurrentPrice(), player.GetPackTotalMoney());
        Assert.NotEqual(bought, goods.GetData().GetCurrentPrice());
        Assert.Equal(player.money + player.GetPackTotalMoney(), player.GetTotalMoney());
        Assert.Equal(5, Scene.Get<ShopController>().GetMShopItems().Count);
        NoFaults();
    }

    // The first run's popups come one a press, then the guide's steps; its end marks the
    // guide as seen.
    [Fact]
    public void HintQueueThenGuideToItsEnd()
    {
        Scene.Load();
        Scene.StartRun();
        GuidController guide = Scene.Get<GuidController>();
        Assert.True(Hint.hint_UI.activeSelf);

        Hint.ShowHintText();
        Assert.True(Hint.objGoodsMsg.activeSelf);
        Assert.Equal(LanguageController.GetText("tx_code_NoMaskEvent"), Hint.txGoodsMsg.text);
        Hint.ShowHintText();
        Assert.False(Hint.hint_UI.activeSelf);
        Assert.True(guide.guid_01.activeSelf);

        guide.Click_Event();
        Assert.True(guide.guid_02.activeSelf);
        guide.Click_Event();
        guide.Click_Event();
        Assert.True(guide.guid_04.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("IsFirst_Record", 0));
        guide.Click_Event();
        Assert.False(guide.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFirst_Record", 0));
        NoFaults();
    }

    // At the last year the retirement panel opens; with ads removed, the delay adds five years.
    [Fact]
    public void RetirementDelayAddsFiveYears()
    {
        Scene.Load();
        PlayerPrefs.SetInt("IsFirst_Record", 1);
        PlayerPrfsTools.PlayData.tag_deleteAD = true;
        Scene.StartRun();
        GameDataController.year = 69;
        NextYear();

        Ui.OnClickNextYear();
        Assert.True(Ui.beforeGameOver_UI.activeSelf);
        Assert.True(Ui.btn_DelayRetired.gameObject.activeSelf);
        Assert.False(Ui.btn_RetiredAD.gameObject.activeSelf);
        Assert.Equal(70, GameDataController.year);

        Ui.DelayRetired();
        Engine.Frame();
        Assert.Equal("71", Ui.yera_UI.text);
        Assert.Equal("75", Ui.maxYera_UI.text);
        NoFaults();
    }

    // Without the ad-free voucher the delay is an ad; with no ad to show the player is told so,
    // and a second press on next year retires.
    [Fact]
    public void RetirementWithoutAnAdEndsTheRun()
    {
        Begin();
        GameDataController.year = 70;
        Ui.OnClickNextYear();
        Assert.True(Ui.btn_RetiredAD.gameObject.activeSelf);
        Assert.False(Ui.btn_DelayRetired.gameObject.activeSelf);

        Scene.Get<SDkManager>().ShowRetireADAtOnce();
        Assert.Equal(LanguageController.GetText("tx_code_hasntCinemaTip").Replace('，', ','), Hint.hint_Text.text);

        Ui.OnClickNextYear();
        Assert.Equal(70, GameDataController.year);
        Assert.False(GameDataController.isGameStart);
        Assert.True(Scene.Get<GameOverUIController>().gameObject.activeSelf);
    }

    // The memoir of a full run, the talent points and the local rank list; then the Ok
    // button back to the menu and a second run.
    [Fact]
    public void GameOverMemoirThenASecondRun()
    {
        Player player = Begin();
        int points = PlayerPrfsTools.PlayData.sciencePoint;
        int legends = PlayerPrfsTools.PlayData.LegendsTime;
        player.ChangeReputation(1000 - player.GetReputation());
        GameDataController.year = 70;
        Ui.OnClickNextYear();
        Ui.OnClickNextYear();
        GameOverUIController gameOver = Scene.Get<GameOverUIController>();
        Engine.Run(60f);

        string line = string.Format(LanguageController.GetText("tx_code_gameOverLine01"), 70, "100,000");
        Assert.Contains(line, gameOver.record_UI.text);
        Assert.NotEqual(string.Empty, gameOver.evaluation_UI.text);
        Assert.True(gameOver.Ok_Button.activeSelf);
        Assert.True(PlayerPrfsTools.PlayData.sciencePoint > points);
        Assert.Contains("\"name\":\"Player\",\"money\":100000", PlayerPrefs.GetString("RanklistData"));
        // A run ending with a fame of 1000 counts toward the gold plaque (legends), none of the lower ones.
        Assert.Equal(legends + 1, PlayerPrfsTools.PlayData.LegendsTime);
        Assert.Equal(0, PlayerPrfsTools.PlayData.unknownTime);

        // The Ok button: the data reset, the game-over panel closed and the menu shown.
        gameOver.ResetData();
        gameOver.gameObject.SetActive(false);
        GameStrartController menu = Scene.Get<GameStrartController>();
        menu.transform.parent.gameObject.SetActive(true);
        Scene.StartRun();
        Engine.Frame();
        Assert.True(GameDataController.isGameStart);
        Assert.Equal("20", Ui.yera_UI.text);
        Assert.Equal(Scene.Get<Player>().money.ToString("N0"), Ui.money_UI.text);
        NoFaults();
    }

    // The remark and the talent points follow the run: a run ending at 100,000 and one ending
    // at 50,000,000 get different remarks, and the richer end more points.
    [Fact]
    public void RunsEndingFarApartGetDifferentRemarksAndPoints()
    {
        long[] ends = { 100000, 50000000 };
        string[] remarks = new string[2];
        int[] points = new int[2];
        for (int i = 0; i < 2; i++)
        {
            Begin(ends[i]);
            int before = PlayerPrfsTools.PlayData.sciencePoint;
            GameDataController.year = 70;
            Ui.OnClickNextYear();
            Ui.OnClickNextYear();
            Engine.Run(60f);
            remarks[i] = Scene.Get<GameOverUIController>().evaluation_UI.text;
            points[i] = PlayerPrfsTools.PlayData.sciencePoint - before;
        }
        Assert.NotEqual(remarks[0], remarks[1]);
        Assert.True(points[1] > points[0]);
    }

    // The hospital chance follows health: over the same years a player kept near 0 health falls
    // ill more often than one kept at full health.
    [Fact]
    public void IllnessFollowsHealth()
    {
        int[] times = new int[2];
        int[] healths = { 100, 1 };
        for (int i = 0; i < 2; i++)
        {
            Player player = Begin();
            for (int year = 0; year < 40; year++)
            {
                if (!GameDataController.isill)
                    player.ChangeHealth(healths[i] - player.GetHealth());
                NextYear();
            }
            times[i] = GameProcessData.Instance.goToHospitalTimes;
        }
        Assert.True(times[1] > times[0]);
    }

    // The buy dialog offers what the money buys; buying fills the pack and costs 1 health.
    [Fact]
    public void BuyGoodsIntoThePack()
    {
        Begin();
        Item_Shop goods = Scene.Get<ShopController>().GetMShopItems()[0];
        goods.OnClickItem();
        BuyController buy = Scene.Get<BuyController>();
        long most = 100000 / goods.price;
        Assert.Equal(most.ToString(), buy.input_UI.text);
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_buyMaxItem_Tip"), most, goods.GetData().name), buy.hint_UI.text);

        buy.input_UI.text = "3";
        buy.OnClickBuyItem();
        Engine.Frame();
        Assert.False(buy.gameObject.activeSelf);
        Assert.Equal((100000 - 3 * goods.price).ToString("N0"), Ui.money_UI.text);
        Assert.Equal("99", Ui.health_UI.text);
        Assert.Equal("( 3/100 )", Scene.Get<PackControl>().showPackCount_UI.text);
        NoFaults();
    }

    // Short of money the dialog offers none, a typed count is cut to what the money buys, and
    // buying none buys nothing.
    [Fact]
    public void BuyGoodsIsRefusedWhenMoneyIsShort()
    {
        Player player = Begin();
        Item_Shop goods = Scene.Get<ShopController>().GetMShopItems()[0];
        player.money = goods.price - 1;
        goods.OnClickItem();
        BuyController buy = Scene.Get<BuyController>();
        Assert.Equal("0", buy.input_UI.text);

        buy.input_UI.text = "5";
        buy.OnEndEdit();
        Assert.Equal("0", buy.input_UI.text);
        buy.input_UI.text = "5";
        buy.OnClickBuyItem();
        Assert.False(buy.gameObject.activeSelf);
        Assert.Equal(goods.price - 1, player.money);
        Assert.Equal(0, player.GetItemCurrentCount());
    }

    // Selling goods back at the market price; buying pack room at 10,000 a place.
    [Fact]
    public void SellGoodsAndExpandThePack()
    {
        Player player = Begin();
        Item_Shop goods = Scene.Get<ShopController>().GetMShopItems()[0];
        goods.OnClickItem();
        BuyController buy = Scene.Get<BuyController>();
        buy.input_UI.text = "4";
        buy.OnClickBuyItem();
        PackControl pack = Scene.Get<PackControl>();

        pack.transform.GetChild(0).GetComponent<Item_Pack>().OnClickItem();
        SealController sell = Scene.Get<SealController>();
        Assert.Equal("4", sell.input_UI.text);
        sell.input_UI.text = "1";
        sell.OnEndEdit();    // a typed count shows the total that the sale pays
        sell.OnClickSealItem();
        Assert.Equal(100000 - 3 * goods.price, player.money);
        Assert.Equal(LanguageController.GetText("tx_code_saleGet") + goods.price.ToString("N0"), sell.hintTotal_UI.text);
        Assert.Equal("( 3/100 )", pack.showPackCount_UI.text);

        pack.OnClickBuyPackRoom();
        BuyPackRoom room = Scene.Get<BuyPackRoom>();
        room.m_Input_UI.text = "2";
        room.OnEndEdit();
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_costBuyPack"), 2), room.m_Hint_UI.text);
        room.OnClickBuy();
        Assert.Equal(100000 - 3 * goods.price - 20000, player.money);
        Assert.Equal("( 3/102 )", pack.showPackCount_UI.text);

        // Where the game allows it, goods the market no longer sells go at half price. Their market
        // price has since risen fourfold, so half of it still profits: the total shown is what the sale pays.
        GameDataController.allowGoodsSealByHalfPrice = true;
        ItemData data = goods.GetData();
        data.price_min = data.price_max = 4 * goods.price;
        data.p_Low = data.p_Height = 0;
        data.CalculateCurrentPrice();
        GameDataController._instance.currentItems.Remove(data);
        Scene.Get<ShopController>().UpdateShop();
        long money = player.money;
        pack.transform.GetChild(0).GetComponent<Item_Pack>().OnClickItem();
        sell.input_UI.text = "1";
        sell.OnEndEdit();
        Assert.Equal(LanguageController.GetText("tx_code_saleGet") + (2 * goods.price).ToString("N0"), sell.hintTotal_UI.text);
        sell.OnClickSealItem();
        Assert.Equal(money + 2 * goods.price, player.money);
        NoFaults();
    }

    // Creating a company, its frozen years, the one-company limit, its income, and selling it.
    [Fact]
    public void IndustryCreateFreezeIncomeAndSale()
    {
        Player player = Begin(2000000);
        IndustryController panel = Scene.Get<IndustryController>();
        Industry_Type company = panel.tfContent.GetChild(0).GetComponent<Industry_Type>();
        company.OnClickBuy();
        BuyIndustryController buy = Scene.Get<BuyIndustryController>();
        Assert.Equal(LanguageController.GetText("tx_code_firstCreateIndustry") + "1,000,000", buy.hint_UI.text);
        buy.OnClickBuyIndustry();
        Assert.Equal(1000000, player.money);
        Assert.Equal(IndustryState.freeze, company.GetCurrentState());
        Assert.Equal("10,000", company.count_UI.text);
        Assert.Equal(90, player.GetHealth());

        company.OnClickBuy();
        Assert.False(buy.gameObject.activeSelf);
        panel.tfContent.GetChild(1).GetComponent<Industry_Type>().OnClickBuy();
        buy.OnClickBuyIndustry();
        Assert.Equal(LanguageController.GetText("tx_code_oneIndustry"), Hint.hint_Text.text);
        Assert.Equal(1000000, player.money);

        NextYear();
        NextYear();
        Assert.Equal(IndustryState.open, company.GetCurrentState());
        player.industryRateOfReturn = 5; // a talent: 5 % more a year on what the company cost
        NextYear();
        string income = company.GetData().name + LanguageController.GetText("tx_code_IndusGetIncome_Tip") + "150,000";
        bool shown = false;
        for (int i = 0; i < 10 && !shown; i++, Hint.ShowHintText())
            shown = Hint.hint_Text.text == income;
        Assert.True(shown);

        company.OnClickSale();
        SaleIndustryController sale = Scene.Get<SaleIndustryController>();
        Assert.Equal("100", sale.input_UI.text);
        long money = player.money;
        sale.OnClickSaleIndustry();
        Assert.Equal(money + (long)(10000 * company.GetPrice()), player.money);
        Assert.Equal(IndustryState.close, company.GetCurrentState());

        // Created again, then the price falls below the stop line (half the base price): the next
        // year closes the company.
        company.OnClickBuy();
        buy.OnClickBuyIndustry();
        Assert.Equal(IndustryState.freeze, company.GetCurrentState());
        company.GetData().price = 40;
        NextYear();
        Assert.Equal(IndustryState.close, company.GetCurrentState());
        Assert.Equal(1, GameProcessData.Instance.industyBankruptTimes);
        NoFaults();
    }

    static Button PaymentButton(MonoBehaviour payment, int index)
    {
        return payment.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(index).GetComponent<Button>();
    }

    // A car, a flat, a round of golf and a donation: money, standing and health move.
    [Fact]
    public void LifestyleSpendingMovesMoneyStandingAndHealth()
    {
        Player player = Begin(5000000);
        player.ChangeHealth(-10);
        Payment_Car car = Scene.Get<Payment_Car>();
        PaymentButton(car, 0).onClick.Invoke();
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_paymentBuyGoods"), "国产轿车"), car.txItem.text);
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_paymentBuyGoodsCost"), 100000), car.cost_UI.text);
        car.Pay();
        PaymentButton(Scene.Get<Payment_DwellingHouse>(), 0).onClick.Invoke();
        Scene.Get<Payment_DwellingHouse>().Pay();
        Payment_Recreation recreation = Scene.Get<Payment_Recreation>();
        recreation.Pay("", 1);
        recreation.Pay();
        PaymentButton(Scene.Get<Payment_Donation>(), 0).onClick.Invoke();
        Scene.Get<Payment_Donation>().Pay();
        Engine.Frame();

        Assert.Equal((5000000 - 100000 - 800000 - 50000 - 100000).ToString("N0"), Ui.money_UI.text);
        Assert.Equal("15", Ui.reputation_UI.text);
        Assert.Equal("96", Ui.health_UI.text);
        Assert.True(player.knapsackController.dic_Car.ContainsKey(1006));
        Assert.True(player.knapsackController.dic_DwellingHouse.ContainsKey(1007));
        NoFaults();
    }

    // A car the money can't pay is refused and nothing changes.
    [Fact]
    public void CarIsRefusedWhenMoneyIsShort()
    {
        Player player = Begin(99999);
        Payment_Car car = Scene.Get<Payment_Car>();
        PaymentButton(car, 0).onClick.Invoke();
        car.Pay();
        Assert.True(car.objNotEnough.activeSelf);
        Assert.False(car.ObjBG.activeSelf);
        Assert.Equal(99999, player.money);
        Assert.Empty(player.knapsackController.dic_Car);
    }

    // Each round at the casino and at the partner lottery costs more than the last; a stake
    // the money can't cover is refused.
    [Fact]
    public void GamblingAndPartnerLotteryStakesGrowEachRound()
    {
        Player player = Begin(1000000);
        GameDataController data = GameDataController._instance;
        Payment_Recreation_Gambling casino = Scene.Get<Payment_Recreation_Gambling>();
        casino.ShowGamblingMsg();
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_BetMoneyPay"), data.gamblingN), casino.txBetMoney.text);
        casino.Sure();
        casino.ShowGamblingMsg();
        long second = System.Convert.ToInt64(data.gamblingN * System.Convert.ToDouble(Mathf.Pow(data.gamblingP, 1)));
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_BetMoneyPay"), second), casino.txBetMoney.text);

        Payment_Recreation_RollFere lottery = Scene.Get<Payment_Recreation_RollFere>();
        long money = player.money;
        lottery.ShowRollFereMsg();
        lottery.Sure();
        Assert.Equal(money - data.appointN, player.money);
        lottery.ShowRollFereMsg();
        long next = System.Convert.ToInt64(data.appointN * System.Convert.ToDouble(Mathf.Pow(data.appointP, 1)));
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_RollMoneyPay"), next), lottery.txRollMoney.text);

        player.money = second - 1;
        casino.Sure();
        Assert.True(casino.objNotEnough.activeSelf);
        Assert.Equal(second - 1, player.money);
    }

    // The bag lists the car; selling it pays half its price back and takes its standing.
    [Fact]
    public void SellACarFromTheBag()
    {
        Player player = Begin(1000000);
        Payment_Car car = Scene.Get<Payment_Car>();
        PaymentButton(car, 0).onClick.Invoke();
        car.Pay();
        KnapsackController bag = player.knapsackController;
        bag.gameObject.SetActive(true);
        KnapsackItemBtn carTab = Engine.All<KnapsackItemBtn>().First(t => t.objContent.GetComponent<KnapsackShow>().kp == Knapsack_Payment.Car);
        carTab.ItemButtonEvent();
        Transform list = carTab.objContent.transform.GetChild(0).GetChild(0).GetChild(0);
        Assert.Equal("国产轿车", list.GetChild(0).GetChild(0).GetComponent<Text>().text);

        list.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_saleItemTip_Kna"), "国产轿车"), bag.txItenName.text);
        Assert.StartsWith(string.Format(LanguageController.GetText("tx_code_saleItem_Kna"), 50000), bag.txItemCost.text);
        bag.SaleSure();
        Engine.Frame();
        Assert.Equal("950,000", Ui.money_UI.text);
        Assert.Equal("0", Ui.reputation_UI.text);
        Assert.Empty(bag.dic_Car);
        NoFaults();
    }

    // The hospital prices a treatment by the year and restores health.
    [Fact]
    public void HospitalTreatmentRestoresHealth()
    {
        Player player = Begin();
        player.ChangeHealth(-30);
        Payment_Treatment hospital = Scene.Get<Payment_Treatment>();
        hospital.TreatForOutsideButton();
        long cost = (long)(1000 * Mathf.Pow(1.12f, 20 - 15));
        Assert.Equal(string.Format(LanguageController.GetText("tx_appointcost"), cost), hospital.txCost_UI_Outside.text);
        hospital.PayForOutside();
        Engine.Frame();
        Assert.Equal("100", Ui.health_UI.text);
        Assert.Equal((100000 - cost).ToString("N0"), Ui.money_UI.text);
        Assert.False(hospital.objHospital_Outside.activeSelf);
        NoFaults();
    }

    // No treatment when healthy, nor when the money is short.
    [Fact]
    public void HospitalRefusesTheHealthyAndThePoor()
    {
        Player player = Begin();
        Payment_Treatment hospital = Scene.Get<Payment_Treatment>();
        hospital.TreatForOutsideButton();
        Assert.Equal(LanguageController.GetText("tx_code_notNeedHospital"), hospital.txNotNeed_Outside.text);
        Assert.True(hospital.objNotNeed_Outside.activeSelf);
        hospital.CancelForOutside();

        player.ChangeHealth(-30);
        player.money = 100;
        hospital.TreatForOutsideButton();
        hospital.PayForOutside();
        Assert.True(hospital.objNotEnough_Outside.activeSelf);
        Assert.Equal(70, player.GetHealth());
        Assert.Equal(100, player.money);
    }

    // At no health the player falls ill: the market is closed to him until two years have
    // passed, and he comes out at full health.
    [Fact]
    public void IllnessFreezesTradingForTwoYears()
    {
        Player player = Begin();
        player.ChangeHealth(-100);
        player.UpdateillTime();
        Assert.True(GameDataController.isill);

        Scene.Get<ShopController>().GetMShopItems()[0].OnClickItem();
        Assert.False(Scene.Get<BuyController>().gameObject.activeSelf);
        for (int i = 0; i < 5 && Hint.needWait_Text.text == string.Empty; i++)
            Hint.ShowHintText();
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_isIllTip"), 2), Hint.needWait_Text.text);

        NextYear();
        Assert.True(GameDataController.isill);
        NextYear();
        Assert.False(GameDataController.isill);
        Assert.Equal(100, player.GetHealth());
    }

    // A later run rolls the family; a poor start may be offered 20,000 for an ad, which says so
    // when there is no ad, and closing the offer goes on with the popups.
    [Fact]
    public void PoorStartIsOfferedTheStartBonus()
    {
        Scene.Load();
        PlayerPrefs.SetInt("IsFirst_Record", 1);
        PlayerPrfsTools.PlayData.name = "Player";
        Scene.Get<Player>().difficult_P = 100;
        Scene.StartRun();
        Engine.Frame();
        Assert.Equal("5,000", Ui.money_UI.text);
        Assert.Equal(LanguageController.GetText("tx_code_indentityTip_01"), Hint.hint_Text.text);

        StartADManager offer = Scene.Get<StartADManager>();
        Hint.ShowHintText();
        Assert.True(offer.gameObject.activeSelf);
        Scene.Get<SDkManager>().ShowAdStartGame();
        Assert.Equal(LanguageController.GetText("tx_code_NoadForShow"), Hint.hint_Text.text);
        offer.OnClickClose();
        Assert.False(offer.gameObject.activeSelf);
        Assert.Equal(5000, Scene.Get<Player>().money);
    }

    // Early retirement ends the run at the present age, not counted as a full run.
    [Fact]
    public void EarlyRetirementEndsTheRunNow()
    {
        Begin();
        NextYear();
        Ui.AheadRetired();
        Engine.Run(60f);
        string line = string.Format(LanguageController.GetText("tx_code_gameOverLine01"), 21, Scene.Get<Player>().gameOverMoney.ToString("N0"));
        Assert.Contains(line, Scene.Get<GameOverUIController>().record_UI.text);
        Assert.False(GameDataController.isGameStart);
        Assert.False(GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.tag_PlayFullGame);
    }

    // With the talent that raises industry sale prices, a sale at a profit pays what the panel
    // shows.
    [Fact]
    public void IndustrySaleAtAProfitPaysTheRaisedPriceShown()
    {
        Player player = Begin(2000000);
        Industry_Type company = Scene.Get<IndustryController>().tfContent.GetChild(0).GetComponent<Industry_Type>();
        company.OnClickBuy();
        Scene.Get<BuyIndustryController>().OnClickBuyIndustry();
        NextYear();
        NextYear();
        company.GetData().price = 150;
        player.sealIndustryUpRate = 10;

        company.OnClickSale();
        SaleIndustryController sale = Scene.Get<SaleIndustryController>();
        Assert.Equal(LanguageController.GetText("tx_code_saleGet") + "1,650,000", sale.hintTotal_UI.text);
        long money = player.money;
        sale.OnClickSaleIndustry();
        Assert.Equal(money + 1650000, player.money);
    }
}
