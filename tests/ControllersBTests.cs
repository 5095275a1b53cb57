using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The ranked rivals (QualifyingMsgController) and the BBC hub's total, in a small scene with table
/// rows set here. The tables touched are emptied again afterwards, as the loaders expect them empty.
/// </summary>
public class ControllersBTests : IDisposable
{
    GameDataController gdc;
    Player player;
    QualifyingMsgController msg;
    BBCController bbc;
    QualifyingSmallLevel lv;

    public ControllersBTests()
    {
        ClearTables();
        Engine.Reset(Path.Combine(Path.GetTempPath(), "gctrlb-" + Guid.NewGuid().ToString("N")));
        Engine.BeginScene();
        gdc = new GameObject("GameDataController").AddComponent<GameDataController>();
        new GameObject("GameSoundController").AddComponent<GameSoundController>();
        player = new GameObject("Player").AddComponent<Player>();
        msg = new GameObject("QualifyingMsg").AddComponent<QualifyingMsgController>();
        bbc = new GameObject("BBC").AddComponent<BBCController>();
        Engine.EndScene();

        GameDataController.year = 20;
        lv = new QualifyingSmallLevel { smallLevel = Qualifying_SmallLevel.Level3, fatherLevel = new QualifyingBigLevel { bigLevel = Qualifying_BigLevel.Baiyin } };
        // A row for another level that must not be used, then the player's level: 5..9 x 10000,
        // never rushing, +10 % a year, retiring at 23.
        AddRival(1, Qualifying_BigLevel.Qingtong, 900, 900, 99);
        AddRival(2, Qualifying_BigLevel.Baiyin, 5, 9, 23);
        GameDataController.dicQualifyingRivalIncomeRateData.Add(1, new QualifyingRivalIncomeRate { ID = 1, rate1 = 100, incomeRateMin_rate1 = 10, incomeRateMax_rate1 = 10 });
        GameDataController.QualifyingPersonLastName_Data.Add("Zhao");
        GameDataController.QualifyingPersonFirstName_Data.Add("Yi");
        GameDataController.QualifyingProvinceName_Data.Add("Hebei");
    }

    public void Dispose()
    {
        ClearTables();
    }

    static void ClearTables()
    {
        GameDataController.dicRivalCharacter.Clear();
        GameDataController.dicQualifyingRivalIncomeRateData.Clear();
        GameDataController.QualifyingPersonLastName_Data.Clear();
        GameDataController.QualifyingPersonFirstName_Data.Clear();
        GameDataController.QualifyingProvinceName_Data.Clear();
        GameDataController.BBC_FTradeAreaData_data.Clear();
        GameDataController.BBC_FTradeAssetStreamData_data.Clear();
    }

    static void AddRival(int id, Qualifying_BigLevel big, int min, int max, int retired)
    {
        GameDataController.dicRivalCharacter.Add(id, new QualifyingRivalCharacter
        {
            ID = id, bigLv = big, smallLv = Qualifying_SmallLevel.Level3, initMoneyCoefficient = 10000,
            initMoneyMin = min, initMoneyMax = max, rushIncomeID = 1, keepIncomeID = 1, retiredMin = retired, retiredMax = retired
        });
    }

    [Fact]
    public void RivalsComeFromThePlayersLevelRowAndAreRankedWithThePlayer()
    {
        player.money = 70000;
        msg.Init(lv);
        msg.OrderAndShow();

        List<QualifyingMsgPerson> persons = msg.GetMsgPersons();
        Assert.Equal(8, persons.Count);
        Assert.Equal(Enumerable.Range(1, 8), persons.Select(p => p.rankNum));
        Assert.Equal(persons.Select(p => p.asset).OrderByDescending(a => a), persons.Select(p => p.asset));
        Assert.All(persons.Where(p => !p.tag_isPlayer), p =>
        {
            Assert.InRange(p.asset, 50000, 90000);
            Assert.Equal(0, p.asset % 10000);
            Assert.Equal("ZhaoYi", p.name);
        });
        Assert.Equal(70000, msg.GetPlayerPerson().asset);
        Assert.Same(msg.GetPlayerPerson(), persons.Single(p => p.tag_isPlayer));
    }

    [Fact]
    public void APlayerWhoRetiresEarlyIsListedLastAsRunAway()
    {
        player.money = 100000000;
        msg.Init(lv);
        msg.OrderAndShowNoFullGame();

        List<QualifyingMsgPerson> persons = msg.GetMsgPersons();
        Assert.True(persons.Last().tag_isPlayer);
        Assert.Equal(9, persons.Last().rankNum);
        Assert.Equal(Enumerable.Range(1, 7), persons.Take(7).Select(p => p.rankNum));
    }

    [Fact]
    public void RivalsGrowUntilTheirRetirementAndTheGameWaitsForTheLast()
    {
        msg.Init(lv);
        long start = msg.GetMsgPersons().First(p => !p.tag_isPlayer).asset;
        QualifyingMsgPerson rival = msg.GetMsgPersons().First(p => !p.tag_isPlayer);

        msg.NextYear();                         // 21
        Assert.Equal(start + start / 10, rival.asset);
        Assert.False(msg.CheckAllRetireAge());  // steps to 22
        Assert.True(msg.CheckAllRetireAge());   // steps to 23, all retired
        long retired = rival.asset;
        Assert.True(msg.CheckAllRetireAge());
        msg.NextYear();
        Assert.Equal(retired, rival.asset);
    }

    [Fact]
    public void MoneyInvestedAbroadStaysInTheTotalAndGrowsWithTheMarket()
    {
        BBC_FTradeController trade = bbc.m_FTradeController;
        Assert.Same(gdc.m_BBC_FTradeController, trade);
        AreaType[] types = { AreaType.Asia, AreaType.European };
        foreach (AreaType type in types)
        {
            GameDataController.BBC_FTradeAreaData_data.Add(type, new BBC_FTradeAreaData { areaType = type, upRate_default = 50, marketShare_default = 1000, marketShare_coefficient = 100000000 });
            BBC_FTradeArea area = new GameObject(type.ToString()).AddComponent<BBC_FTradeArea>();
            area.areaType = type;
            trade.listAreas.Add(area);
        }
        GameDataController.BBC_FTradeAssetStreamData_data.Add(new BBC_FTradeAssetStreamData { upRateDifference = 0, assetOutRate = 0 });
        trade.Init();

        player.money = 30000000000;
        long total = player.GetTotalMoney();
        BBC_FTradeArea asia = trade.dicAreas[AreaType.Asia];
        trade.m_BBC_FTradeMsg.ShowMsg(asia);
        trade.m_BBC_FTradeMsg.sd_invest.maxValue = 30000000000;
        trade.m_BBC_FTradeMsg.sd_invest.value = 20000000000;
        trade.m_BBC_FTradeMsg.OK_Invest();

        Assert.Equal(10000000000, player.money);
        Assert.Equal(20000000000, bbc.GetTotalMoney());
        Assert.Equal(total, player.GetTotalMoney());

        trade.NextYear();
        // Both markets grow by their 50 % rate; the player's stake grows with Asia and its share there.
        Assert.Equal(180000000000, asia.curMarketShare);
        Assert.Equal(150000000000, trade.dicAreas[AreaType.European].curMarketShare);
        Assert.Equal(asia.playerInvest, bbc.GetTotalMoney());
        Assert.True(asia.playerInvest > 20000000000);
    }
}
