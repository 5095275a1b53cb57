/*
 * Tests of family life and the yearly events. Each starts a run the way a player does (Scene.Load
 * then Scene.StartRun), steps through years with NextYear and clears queued popups through
 * ShowHintText. The helpers build on one another: DateAndMarry raises favour and marries,
 * GiveBirth adds a house and a seeded try for a child, and HaveChild names the child.
 * Random.InitState is set just before a roll so the outcome is fixed. Table rows are picked by ID
 * or row index, and GameDataController.year or a field is set directly to reach age- or
 * money-gated branches without playing every year.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Dating, marriage, children and the yearly events, from a run started as the player does.</summary>
public class FamilyJobsTests
{
    static Player StartRun()
    {
        Scene.Load();
        Scene.StartRun();
        return Scene.Get<Player>();
    }

    /// <summary>
    /// One test year is the next-year button followed by one engine frame. Assertions come only
    /// after both.
    /// </summary>
    static void NextYear()
    {
        Scene.Get<UIController>().OnClickNextYear();
        Engine.Frame();
    }

    /// <summary>Closes the popups one by one, as the player does, until the panel shows.</summary>
    static void CloseHintsUntil(GameObject panel)
    {
        // The cap of 20 ends the loop if the panel never shows, so callers still assert on
        // activeSelf themselves.
        for (int i = 0; i < 20 && !panel.activeSelf; i++)
            GameHintController._instance.ShowHintText();
    }

    /// <summary>Closes every popup in turn and gives the texts that showed.</summary>
    static List<string> CloseHints()
    {
        GameHintController hints = GameHintController._instance;
        List<string> shown = new List<string>();
        for (int i = 0; i < 20; i++)
        {
            hints.ShowHintText();
            // Each call closes the current popup and shows the next one. A text is recorded only
            // while the hint panel is still showing after the call.
            if (hints.hint_UI.activeSelf)
                shown.Add(hints.hint_Text.text);
        }
        return shown;
    }

    /// <summary>Buys the house of the given row of the house table.</summary>
    static void BuyHouse(Player player, int row)
    {
        // The first dwelling payment is used. Pay("", row) chooses the row, and the following
        // Pay() buys it, so the order matters.
        Payment_DwellingHouse house = player.paymentController.listPayment.OfType<Payment_DwellingHouse>().First();
        house.Pay("", row);
        house.Pay();
    }

    static string Text(GameObject personButton, int child)
    {
        // Child 1 of the person's button holds the favour value, as the dating test checks.
        return personButton.transform.GetChild(child).GetComponent<Text>().text;
    }

    /// <summary>Dates a shown person whose marriage condition is met until the favour is full, then marries.</summary>
    static Appointment_Person DateAndMarry(Player player)
    {
        AppointmentController dating = Scene.Get<AppointmentController>();
        // Picks a person whose button is shown and whose marriage condition already holds.
        Appointment_Person person = GameDataController.Appointment_Persons_Datas.Values.First(p => p.objBtn != null && p.objBtn.activeSelf && p.MarryCondition());
        Button button = person.objBtn.GetComponent<Button>();
        // Each date is a click that opens the frame, then Sure, which pays the cost. At most 20
        // dates are tried.
        for (int i = 0; i < 20 && person.curGoodFeeling < 99; i++)
        {
            button.onClick.Invoke();
            dating.Sure();
        }
        // A further click reopens the frame for this person before Marry.
        button.onClick.Invoke();
        dating.Marry();
        return person;
    }

    /// <summary>A married player with a house tries for a child (seeded to succeed); a year later it is born.</summary>
    static SetChildName GiveBirth(Player player)
    {
        DateAndMarry(player);
        // Enough money to buy house row 0, since a try for a child needs a house.
        player.money = 2000000;
        BuyHouse(player, 0);
        KnapsackShowFere spousePanel = Scene.Get<KnapsackShowFere>();
        spousePanel.gameObject.SetActive(true);
        // Seeded right before MakeClose, so its roll is the first draw after seeding.
        Random.InitState(1);
        spousePanel.MakeClose();
        NextYear();
        SetChildName naming = Scene.Get<SetChildName>();
        // The naming panel appears behind the year's popups, so they are closed until it shows.
        CloseHintsUntil(naming.gameObject);
        return naming;
    }

    /// <summary>A married player with a house and a child just named.</summary>
    static Child HaveChild(Player player)
    {
        // Confirms the name already in the input field.
        GiveBirth(player).AffirmName();
        return player.m_ChildController.allChilds[0];
    }

    [Fact]
    public void DatingRaisesFavourUntilMarriageAndTheSpouseGivesEveryYear()
    {
        Player player = StartRun();
        AppointmentController dating = Scene.Get<AppointmentController>();
        Appointment_Person person = GameDataController.Appointment_Persons_Datas.Values.First(p => p.objBtn.activeSelf && p.MarryCondition());
        long money = player.money;

        person.objBtn.GetComponent<Button>().onClick.Invoke();
        // The cost text is the language text formatted with this person's AssociateCost.
        Assert.Equal(string.Format(LanguageController.GetText("tx_appointcost"), person.AssociateCost), dating.txCost.text);
        dating.Sure();
        Assert.Equal(money - person.AssociateCost, player.money);
        // A single date puts the favour between the person's goodFeeling_Min and goodFeeling_Max.
        Assert.InRange(person.curGoodFeeling, person.goodFeeling_Min, person.goodFeeling_Max);
        Assert.Equal(person.curGoodFeeling.ToString(), Text(person.objBtn, 1));

        DateAndMarry(player);
        Assert.Same(person, player.fere);
        // After marriage the button's favour text reads 100.
        Assert.Equal("100", Text(person.objBtn, 1));
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_merryRecord"), GameDataController.year, person.name), player.GetPlayerRecord().Last());

        money = player.money;
        int reputation = player.GetReputation();
        NextYear();
        // One year of marriage adds the spouse's afterMarriage_Money and afterMarriage_Reputation.
        Assert.Equal(money + person.afterMarriage_Money, player.money);
        Assert.Equal(reputation + person.afterMarriage_Reputation, player.GetReputation());
    }

    [Fact]
    public void DatingIsRefusedWithoutMoneyAndMarriageWithoutItsConditionOrWithASpouse()
    {
        Player player = StartRun();
        AppointmentController dating = Scene.Get<AppointmentController>();
        Appointment_Person person = GameDataController.Appointment_Persons_Datas.Values.First(p => p.objBtn.activeSelf);
        dating.Cancel();
        // One below the date cost: Sure shows objNotEnough, takes no money and leaves favour at 0.
        player.money = person.AssociateCost - 1;
        person.objBtn.GetComponent<Button>().onClick.Invoke();
        dating.Sure();
        Assert.True(dating.objNotEnough.activeSelf);
        Assert.Equal(person.AssociateCost - 1, player.money);
        Assert.Equal(0, person.curGoodFeeling);

        // The college senior (1001) marries only up to 25.
        Appointment_Person senior = GameDataController.Appointment_Persons_Datas[1001];
        // Favour is set straight to 99, so only the age condition can refuse. Year 26 is past that
        // limit.
        senior.curGoodFeeling = 99;
        GameDataController.year = 26;
        senior.SetMyself();
        dating.BtnShowAssociationFrame();
        // The rejection words are compared with full-width commas turned into ASCII commas.
        Assert.Equal(senior.rejectionWords.Replace('，', ','), dating.txRejectHint.text);
        Assert.Null(player.fere);

        player.money = 100000;
        GameDataController.year = 20;
        Appointment_Person spouse = DateAndMarry(player);
        // Person 1000 is left out of the pick.
        Appointment_Person other = GameDataController.Appointment_Persons_Datas.Values.First(p => p != spouse && p.ID != 1000);
        other.curGoodFeeling = 99;
        other.SetMyself();
        dating.BtnShowAssociationFrame();
        // With a spouse, anyone else at full favour is refused with tx_code_rejectMerry.
        Assert.Equal(LanguageController.GetText("tx_code_rejectMerry"), dating.txRejectHint.text);
    }

    [Fact]
    public void SpousePanelTriesForAChildInAHouseAndDivorces()
    {
        Player player = StartRun();
        Appointment_Person spouse = DateAndMarry(player);
        KnapsackShowFere panel = Scene.Get<KnapsackShowFere>();
        panel.gameObject.SetActive(true);
        Assert.Equal(spouse.name, panel.txFereName.text);

        panel.MakeClose();
        // Without a house the try is refused with tx_code_haveHouse and no pregnancy starts.
        Assert.Equal(LanguageController.GetText("tx_code_haveHouse"), panel.txHint.text);
        Assert.False(panel.tag_pregnancy);

        player.money = 2000000;
        BuyHouse(player, 0);
        Random.InitState(1);
        panel.MakeClose();
        Assert.True(panel.tag_pregnancy);
        Assert.Equal(LanguageController.GetText("tx_code_inPregancy"), panel.txMakeClose.text);
        panel.ShowSelectTable();
        // Divorce is blocked while the spouse is pregnant.
        Assert.Equal(LanguageController.GetText("tx_code_pregancyDontDivorce"), panel.txHint.text);

        // The year passes, the birth happens, and divorce is then allowed.
        NextYear();
        long money = player.money;
        panel.Divorce();
        Assert.Null(player.fere);
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_BreakUpRecord"), GameDataController.year, spouse.name), player.GetPlayerRecord().Last());
        NextYear();
        // Once divorced, the balance is unchanged a year later, so the spouse's yearly money has
        // stopped.
        Assert.Equal(money, player.money);
    }

    [Fact]
    public void TriesForAChildRunOutEachYearAndStopAtThreeChildren()
    {
        Player player = StartRun();
        DateAndMarry(player);
        player.money = 2000000;
        BuyHouse(player, 0);
        KnapsackShowFere panel = Scene.Get<KnapsackShowFere>();
        panel.gameObject.SetActive(true);
        for (int i = 0; i < 3; i++)
            player.m_ChildController.allChilds.Add(new Child());
        for (int i = 0; i < 3; i++)
        {
            panel.MakeClose();
            Assert.Equal(LanguageController.GetText("tx_code_childNumlimit"), panel.txHint.text);
        }
        // The three refused tries still used up the year's three tries, so a fourth gets
        // tx_code_makeCloseLimit.
        panel.MakeClose();
        Assert.Equal(LanguageController.GetText("tx_code_makeCloseLimit"), panel.txHint.text);
        Assert.False(panel.tag_pregnancy);
        NextYear();
        // The next year restores the button text to three tries.
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_makeClose"), 3), panel.txMakeClose.text);
    }

    [Fact]
    public void ABirthAsksForANameAndTheChildShowsInTheList()
    {
        Player player = StartRun();
        SetChildName naming = GiveBirth(player);
        Assert.True(naming.gameObject.activeSelf);
        Child child = player.m_ChildController.allChilds.Single();
        InputField input = naming.tfContent.GetChild(0).GetComponent<InputField>();
        // The input field is prefilled with the child's generated name.
        Assert.Equal(child.name, input.text);

        input.text = string.Empty;
        // An empty name is rejected with a hint, and the panel stays open.
        naming.AffirmName();
        Assert.Equal(LanguageController.GetText("tx_code_child_CallName"), GameHintController._instance.hint_Text.text);
        Assert.True(naming.gameObject.activeSelf);

        input.text = "小明";
        naming.AffirmName();
        Assert.False(naming.gameObject.activeSelf);
        Assert.Equal("小明", child.name);
        Assert.Equal("小明", child.m_ChildItem_Pre.name_text.text);
        // A newborn shows age 0 in the list item.
        Assert.Equal("0岁", child.m_ChildItem_Pre.age.text);
        Assert.Equal(child.sex, child.m_ChildItem_Pre.sex.text);
    }

    [Fact]
    public void AChildGoesToSchoolThenUniversityThenWork()
    {
        Player player = StartRun();
        Child child = HaveChild(player);
        for (int year = 0; year < 3; year++)
        {
            long money = player.money;
            NextYear();
            // For the first three years each year adds the spouse's money and takes the tier 0
            // upkeep.
            Assert.Equal(money + player.fere.afterMarriage_Money - GameDataController.GrowUp_Data[0].cost, player.money);
        }
        Assert.EndsWith("幼儿园", child.m_ChildMsgItem_Pre.summary.text);

        StudyOrWork choice = Scene.Get<StudyOrWork>();
        for (int year = 3; year < 18; year++)
        {
            NextYear();
            // The choice panel is hidden each year so it does not block the years before 18.
            choice.gameObject.SetActive(false);
        }
        CloseHintsUntil(choice.gameObject);
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_childChose_1"), child.name), choice.txTitle.text);
        long before = player.money;
        choice.ChooseDomestic();
        Assert.Equal(ChildGrowUpMode.Domestic, child.growUpMode);
        Assert.Contains(child.summary, GameDataController.DomesticUniversity_Data.Select(u => u.name));
        Assert.Equal(LanguageController.GetText("tx_code_childUndergraduate"), child.m_ChildMsgItem_Pre.txEduBg.text);
        // Choosing a domestic university itself takes 40,000 plus one tier 0 upkeep, measured from
        // just before the choice.
        Assert.Equal(before - 40000 - GameDataController.GrowUp_Data[0].cost, player.money);

        for (int year = 18; year < 22; year++)
            NextYear();
        CloseHintsUntil(choice.gameObject);
        choice.ChooseWork();
        Assert.Equal(ChildGrowUpMode.Work, child.growUpMode);
        Assert.Contains(child.summary, GameDataController.Job_Data.Select(j => j.name));
        long asset = child.asset;
        NextYear();
        // A working child's asset grows every year, and the list shows it with N0 grouping.
        Assert.True(child.asset > asset);
        Assert.Equal(LanguageController.GetText("tx_code_childtotalMoney") + child.asset.ToString("N0"), child.m_ChildMsgItem_Pre.asset.text);
    }

    [Fact]
    public void UpkeepTierFollowsTheSliderUntilTheAssetsFallShort()
    {
        Player player = StartRun();
        Child child = HaveChild(player);
        ChildMsgItem_Pre item = child.m_ChildMsgItem_Pre;
        player.money = 100000000;
        // A slider value of 0 selects the last, most expensive tier. That tier's cost is the one
        // taken from the player.
        item.scb.value = 0f;
        long money = player.money;
        NextYear();
        Assert.Equal(GameDataController.GrowUp_Data.Count - 1, child.growUpState);
        Assert.Equal(money + player.fere.afterMarriage_Money - GameDataController.GrowUp_Data[6].cost, player.money);

        // When the assets no longer cover the tier, every child drops to the cheapest, with a notice.
        player.money = 0;
        NextYear();
        Assert.Equal(0, child.growUpState);
        Assert.Contains(LanguageController.GetText("tx_code_NoMoneyForChild").Replace('，', ','), CloseHints());
    }

    [Fact]
    public void AUniversityAbroadNeedsTheFeeElseTheChildWorks()
    {
        Player player = StartRun();
        Child child = HaveChild(player);
        StudyOrWork choice = Scene.Get<StudyOrWork>();
        for (int year = 0; year < 18; year++)
        {
            NextYear();
            choice.gameObject.SetActive(false);
        }
        CloseHintsUntil(choice.gameObject);
        player.money = 1000000;
        choice.ChooseForeign();
        Assert.Equal(ChildGrowUpMode.Work, child.growUpMode);
        // The foreign fee is not taken: the child is set to work and the money stays at 1,000,000.
        Assert.Equal(1000000, player.money);
    }

    [Fact]
    public void FundingAChildsCompanyTakesAtLeastAMillionAndTheChildSendsARedPocket()
    {
        Player player = StartRun();
        Child child = HaveChild(player);
        SelectOpenCompany funding = Scene.Get<SelectOpenCompany>();
        player.money = 500000;
        child.btn_investment.onClick.Invoke();
        // The input is prefilled with the 1,000,000 minimum. With 500,000 the investment is
        // refused and the child's asset stays 0.
        Assert.Equal("1000000", funding.input_UI.text);
        funding.AffirmInvest();
        Assert.Equal(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), funding.hint_UI.text);
        Assert.Equal(0, child.asset);

        player.money = 3000000;
        child.btn_investment.onClick.Invoke();
        funding.input_UI.text = "500";
        // An amount below the minimum is raised to 1,000,000 when editing ends.
        funding.OnEndEdit();
        Assert.Equal("1000000", funding.input_UI.text);
        funding.input_UI.text = "1500000";
        funding.AffirmInvest();
        // 3,000,000 minus the 1,500,000 invested leaves 1,500,000. The child's asset is set to the
        // amount and the mode becomes Company.
        Assert.Equal(1500000, player.money);
        Assert.Equal(1500000, child.asset);
        Assert.Equal(ChildGrowUpMode.Company, child.growUpMode);
        Assert.Equal(child.summary, child.m_ChildMsgItem_Pre.summary.text);
        Assert.NotEqual(string.Empty, child.summary);

        ChildRedPocket pocket = Scene.Get<ChildRedPocket>();
        // The year is set so that the next year brings the red pocket.
        GameDataController.year = 29;
        NextYear();
        CloseHintsUntil(pocket.gameObject);
        Assert.True(pocket.gameObject.activeSelf);
        // The gift is 20% of the asset after that year, converted from the float product. For an
        // asset of 1,500,000 it would be 300,000.
        long gift = System.Convert.ToInt64(child.asset * 0.2f);
        long money = player.money;
        Assert.Contains(gift.ToString("N0"), pocket.txTitle.text);
        pocket.Accept();
        Assert.Equal(money + gift, player.money);
    }

    [Fact]
    public void ACompanyBelowEightHundredThousandGoesBrokeAndTheChildWorksAgain()
    {
        Player player = StartRun();
        Child child = HaveChild(player);
        player.money = 2000000;
        child.btn_investment.onClick.Invoke();
        // Invests the prefilled 1,000,000.
        Scene.Get<SelectOpenCompany>().AffirmInvest();
        string company = child.summary;
        // 100,000 is below the 800,000 needed, so the next year the company fails. The asset goes
        // to 0 and the summary gets the broke tip appended.
        child.asset = 100000;
        NextYear();
        Assert.Equal(ChildGrowUpMode.Work, child.growUpMode);
        Assert.Equal(0, child.asset);
        Assert.Equal(company + LanguageController.GetText("tx_code_childBrokeTip"), child.summary);
        Assert.Contains(string.Format(LanguageController.GetText("tx_code_childBroke"), child.GetSexName(), child.name, company), CloseHints());
        NextYear();
        // A year later the child has a job name again.
        Assert.Contains(child.summary, GameDataController.Job_Data.Select(j => j.name));
    }

    [Fact]
    public void ADailyEventAsksYesOrNoAndShowsTheResult()
    {
        Player player = StartRun();
        DailyEventController daily = Scene.Get<DailyEventController>();
        // Steps up to 20 years until a daily event shows.
        for (int year = 0; year < 20 && !daily.gameObject.activeSelf; year++)
        {
            NextYear();
            CloseHintsUntil(daily.gameObject);
        }
        // The shown event is found in the table by its text, and choice 0 is the yes choice.
        DailyEvent_Item item = GameDataController.DailyEvent_Reputation_Content_Datas.Single(e => e.eventName == daily.txEventContent.text);
        DailyEvent_Choice yes = item.listDailyEvent_Choice[0];
        Assert.Equal(yes.txWords, daily.txYes.text);
        long money = player.money;
        daily.btnYes.onClick.Invoke();
        if (yes.tag_HaveResult)
        {
            Assert.True(daily.objResultTable.activeSelf);
            Assert.Equal(yes.curResult.txWords, daily.txResultContent.text);
            // A yes choice with a result adds both its own money and the result's money. Otherwise
            // the panel closes and only the choice's money is added.
            Assert.Equal(money + yes.money + yes.curResult.money, player.money);
        }
        else
        {
            Assert.False(daily.gameObject.activeSelf);
            Assert.Equal(money + yes.money, player.money);
        }
    }

    [Fact]
    public void ADailyEventChoiceThatCostsTooMuchIsRefusedAndASpecialResultFillsThePack()
    {
        Player player = StartRun();
        DailyEventController daily = Scene.Get<DailyEventController>();
        // Event 1001: taking over a friend's stock costs 20,000; either result adds goods to the pack.
        DailyEvent_Choice takeOver = GameDataController.DailyEvent_Reputation_Content_Datas.Single(e => e.ID == 1001).listDailyEvent_Choice[0];
        daily.gameObject.SetActive(true);
        player.money = 10000;
        // 10,000 does not cover the 20,000 cost. Nothing is taken, the panel closes and the
        // not-enough hint shows.
        takeOver.ChoicEvent();
        Assert.Equal(10000, player.money);
        Assert.False(daily.gameObject.activeSelf);
        Assert.Equal(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), GameHintController._instance.hint_Text.text);
        // With no money at all, the same refusal.
        daily.gameObject.SetActive(true);
        player.money = 0;
        // The hint is cleared so the next assertion proves the refusal set it again.
        GameHintController._instance.hint_Text.text = string.Empty;
        takeOver.ChoicEvent();
        Assert.Equal(0, player.money);
        Assert.Equal(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), GameHintController._instance.hint_Text.text);

        player.money = 100000;
        // A result is rolled before the choice is made. 100,000 minus 20,000 leaves 80,000, and
        // the pack gains goods.
        takeOver.RollResult();
        takeOver.ChoicEvent();
        Assert.Equal(80000, player.money);
        Assert.True(player.GetItemCurrentCount() > 0);
    }

    [Fact]
    public void AChoiceWithoutAResultClosesTheDailyEventPanel()
    {
        Player player = StartRun();
        DailyEventController daily = Scene.Get<DailyEventController>();
        DailyEvent_Choice no = null;
        for (int year = 0; year < 40 && no == null; year++)
        {
            NextYear();
            CloseHintsUntil(daily.gameObject);
            if (daily.gameObject.activeSelf)
            {
                // Choice 1 is the no choice. Events whose no has a result are closed and skipped,
                // and up to 40 years are tried.
                DailyEvent_Choice shown = GameDataController.DailyEvent_Reputation_Content_Datas.Single(e => e.eventName == daily.txEventContent.text).listDailyEvent_Choice[1];
                if (shown.tag_HaveResult)
                    daily.gameObject.SetActive(false);
                else
                    no = shown;
            }
        }
        long money = player.money;
        daily.btnNo.onClick.Invoke();
        Assert.False(daily.gameObject.activeSelf);
        // A no without a result closes the panel and adds only its own money.
        Assert.Equal(money + no.money, player.money);
    }

    [Fact]
    public void APartnersYearlyGiftOfGoodsLandsInThePackUntilTheDivorce()
    {
        Player player = StartRun();
        // The bunny girl (2005) brings ten bitcoins a year once married.
        Appointment_Person bunny = GameDataController.Appointment_Persons_Datas[2005];
        player.money = 1000000;
        bunny.curGoodFeeling = 99;
        bunny.SetMyself();
        // Favour 99 and SetMyself let Marry go through without dating.
        Scene.Get<AppointmentController>().Marry();
        NextYear();
        Assert.Equal(10, player.GetItemCurrentCount());
        KnapsackShowFere panel = Scene.Get<KnapsackShowFere>();
        panel.gameObject.SetActive(true);
        panel.Divorce();
        NextYear();
        // After the divorce the pack still holds the first year's ten, and no more goods arrive.
        Assert.Equal(10, player.GetItemCurrentCount());
    }

    [Fact]
    public void AKnownNamePaysAReputationWindfall()
    {
        Player player = StartRun();
        player.ChangeReputation(10);
        // The expected windfall is the last table row whose reputation threshold is at most 10.
        ReputationEvent windfall = GameDataController.ReputationEvent_Datas.Last(e => e.reputation <= 10);
        long money = player.money;
        Random.InitState(3);
        List<string> shown = new List<string>();
        // Years pass until the money changes, at most 10, with seed 3. shown keeps the popups of
        // the last year stepped.
        for (int year = 0; year < 10 && player.money == money; year++)
        {
            NextYear();
            shown = CloseHints();
        }
        Assert.Equal(money + windfall.money, player.money);
        Assert.Contains(windfall.words.Replace('，', ','), shown);
    }

    [Fact]
    public void TheClassmatesReunionMeetsAtThirtyAndRanksThePlayer()
    {
        Player player = StartRun();
        ClassmatesReunionController reunion = Scene.Get<ClassmatesReunionController>();
        // Nine years pass without a reunion; the tenth brings it.
        for (int year = 21; year < 30; year++)
            NextYear();
        Assert.False(reunion.gameObject.activeSelf);
        NextYear();
        // The daily event panel is hidden so closing hints can reach the reunion panel.
        Scene.Get<DailyEventController>().gameObject.SetActive(false);
        CloseHintsUntil(reunion.gameObject);
        Assert.True(reunion.gameObject.activeSelf);
        Assert.Contains(reunion.curType, GameDataController.ClassmatesReunion_TypeRate_Data);
        Assert.InRange(reunion.curRanking, 1, 100);
    }

    [Fact]
    public void TheReunionRanksByTheBestHouseOwned()
    {
        Player player = StartRun();
        ClassmatesReunionController reunion = Scene.Get<ClassmatesReunionController>();
        reunion.curType = GameDataController.ClassmatesReunion_TypeRate_Data.Single(t => t.sort == ClassmatesReunionSort.House);
        GameDataController.year = 30;
        reunion.SetRanking();
        // With no house the place is 86..97 and no best house is named.
        Assert.InRange(reunion.curRanking, 86, 97);
        Assert.Equal(string.Empty, reunion.curBestHouseName);

        // The courtyard house (row 1) is of the second rank: places 46 to 65.
        player.money = 5000000;
        BuyHouse(player, 1);
        reunion.SetRanking();
        Assert.Equal(GameDataController.Payment_DwellingHouse_Datas[1].name, reunion.curBestHouseName);
        Assert.InRange(reunion.curRanking, 46, 65);
    }

    [Fact]
    public void AChallengeIsOpenedForAMillionThenWonOrLostAgainstOneTarget()
    {
        Player player = StartRun();
        ChallengeController challenge = Scene.Get<ChallengeController>();
        ChallengeResult result = Scene.Get<ChallengeResult>();
        ChallengeItem star = GameDataController.Challenge_Item_Datas.Single(c => c.sortEnum == ChallengeSort.Reputation);
        challenge.OpenChallengeSelect();
        star.btn.onClick.Invoke();
        // Clicking a challenge before opening the challenges is refused with
        // tx_code_openChallengeFirst.
        Assert.Equal(LanguageController.GetText("tx_code_openChallengeFirst"), challenge.txHint.text);

        player.money = 999999;
        // 999,999 is refused. From 3,000,000 opening leaves 2,000,000, so it costs 1,000,000.
        challenge.ShowOpenMsg();
        Assert.False(challenge.tag_openChallenge);
        Assert.Equal(999999, player.money);
        player.money = 3000000;
        challenge.ShowOpenMsg();
        Assert.Equal(2000000, player.money);

        player.ChangeReputation(10000);
        star.btn.onClick.Invoke();
        // Three seconds of engine time let the result play out before it is checked.
        Engine.Run(3f);
        Assert.True(result.objWin.activeSelf);
        Assert.Equal(player.GetReputation().ToString(), result.playerScrollbarContent.text);
        result.Close();
        Assert.Equal(LanguageController.GetText("tx_code_ChallengeWin"), challenge.txHint.text);
        star.btn.onClick.Invoke();
        // A won challenge cannot be taken again.
        Assert.Equal(LanguageController.GetText("tx_code_dontChallengeRepeat"), challenge.txHint.text);

        ChallengeItem richest = GameDataController.Challenge_Item_Datas.Single(c => c.sortEnum == ChallengeSort.TotalMoney);
        richest.btn.onClick.Invoke();
        Engine.Run(3f);
        Assert.True(result.objLose.activeSelf);
        result.Close();
        Assert.True(challenge.tag_fail);
        GameDataController.Challenge_Item_Datas.Single(c => c.sortEnum == ChallengeSort.Room).btn.onClick.Invoke();
        // After one loss every other challenge is refused with tx_code_ChallengeFail.
        Assert.Equal(LanguageController.GetText("tx_code_ChallengeFail"), challenge.txHint.text);
    }

    [Fact]
    public void TheReunionRunEndsWithTheRankAndPaysTheFirstPlace()
    {
        Player player = StartRun();
        ClassmatesReunionController reunion = Scene.Get<ClassmatesReunionController>();
        ClassmatesReunionPointRun run = Scene.Get<ClassmatesReunionPointRun>();
        for (int year = 21; year < 30; year++)
            NextYear();
        // The private island (row 4) is a house of the first rank.
        player.money = 60000000;
        BuyHouse(player, 4);
        NextYear();
        Scene.Get<DailyEventController>().gameObject.SetActive(false);
        int reputation = player.GetReputation();
        // Seed 4 makes the reunion rank by house, and the island puts the player first.
        Random.InitState(4);
        CloseHintsUntil(reunion.gameObject);
        Assert.Equal(ClassmatesReunionSort.House, reunion.curType.sort);
        Assert.Equal(1, reunion.curRanking);

        // The circle shrinks five times as the runner reaches it, then the runner reaches the last target.
        Engine.Run(25);
        Assert.Equal(5, run.m_ClassmatesReunionTriggerEvent.curDescaleTime);
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_resultNoClass"), 1), run.txContentResult.text);
        int reward = GameDataController._instance.classmatesReunionReward;
        Assert.Equal(string.Format(LanguageController.GetText("tx_code_resultClass_Tip_01"), reunion.curBestHouseName,
            LanguageController.GetText("tx_code_resultClass_07"), reward), run.txMidContent.text);
        Assert.True(run.objTxMidContent.activeSelf && run.btnClose.enabled);
        // First place adds the reward to reputation and counts one first-place finish.
        Assert.Equal(reputation + reward, player.GetReputation());
        Assert.Equal(1, player.reunionGetFirstCount);
    }
}
