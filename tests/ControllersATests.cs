/*
 * Tests that each build a fresh scene through NewScene, then drive the loading screen, the yearly
 * shop price roll, the daily-event price multiplier and the achievement counters. Objects are
 * added between Engine.BeginScene and Engine.EndScene. Fields that the components fill in, such as
 * objLoading or buy_UI, are only touched after EndScene. Static game data lives across tests, so
 * NewScene clears it every time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules carried by the loading screen, the market price roll, the shop slot and the achievements.
/// </summary>
public class ControllersATests
{
    /// <summary>
    /// Must run first in every test. A new GUID gives each test its own temp folder for the engine,
    /// so files saved by one test are never read back by another.
    /// </summary>
    static void NewScene()
    {
        Engine.Reset(Path.Combine(Path.GetTempPath(), "gctrla-" + Guid.NewGuid().ToString("N")));
        PlayerPrfsTools.PlayData = new LocalSelfJsonData();
        GameProcessData.Instance.ResetAllData();
        GameDataController.Achievement_Item_Datas.Clear();
        GameDataController.isill = false;
        Engine.BeginScene();
    }

    /// <summary>The player and what the hint queue looks up.</summary>
    static Player AddPlayer()
    {
        // The UIController object gets only a tag and no component. The sound and hint controllers
        // get real components.
        GameObject playerObj = new GameObject("Player");
        playerObj.tag = "Player";
        Player player = playerObj.AddComponent<Player>();
        new GameObject("UIController").tag = "UIController";
        new GameObject("GameSoundController").AddComponent<GameSoundController>();
        new GameObject("GameHintController").AddComponent<GameHintController>();
        return player;
    }

    [Fact]
    public void LoadingScreenShowsUntilTheDataIsLoadedThenTheMenu()
    {
        NewScene();
        GameDataController data = new GameObject("GameDataController").AddComponent<GameDataController>();
        GameObject menu = new GameObject("Menu");
        GameObject start = new GameObject("GameStrartController");
        start.transform.SetParent(menu.transform);
        data.m_GameStrartController = start.AddComponent<GameStrartController>();
        // The menu, parent of the start controller, starts hidden so the test can see EnterGame
        // turn it on.
        menu.SetActive(false);
        GameLoadingController loading = new GameObject("GameLoadingController").AddComponent<GameLoadingController>();
        Engine.EndScene();
        // Hidden here so that the next assertion proves DoStart itself shows the loading screen.
        loading.objLoading.SetActive(false);

        loading.DoStart(); // the splash ends while FileController still loads
        Assert.True(loading.objLoading.activeSelf);
        Assert.False(menu.activeSelf);
        // Once loading is done, EnterGame swaps the screens: loading hidden, menu shown.
        loading.EnterGame();
        Assert.False(loading.objLoading.activeSelf);
        Assert.True(menu.activeSelf);
    }

    /// <summary>The player, what the hint queue looks up, and the shop with its one slot prefab.</summary>
    static ShopController NewShop()
    {
        NewScene();
        new GameObject("GameDataController").AddComponent<GameDataController>();
        AddPlayer();
        ShopController shop = new GameObject("Shop").AddComponent<ShopController>();
        GameObject slotPrefab = new GameObject("Item_Shop");
        slotPrefab.AddComponent<Item_Shop>();
        Engine.EndScene();
        // A single prefab, so GetMShopItems()[0] below is the one BTC slot.
        shop.item_Shop = new[] { slotPrefab };
        shop.buy_UI.transform.SetParent(null); // the buy panel is not one of the shop's slots
        return shop;
    }

    [Fact]
    public void ShopPriceIsRolledWithinTheTableRangeAndAFallMakesTheYearsNews()
    {
        ShopController shop = NewShop();
        // The weights make the low branch the only possible roll. Its multiplier of 0.5 on the
        // 100..200 range gives a price of 50..100.
        ItemData item = new ItemData { m_ItemName = ItemName.BTC, price_min = 100, price_max = 200,
            p_Normal = 0, x_Normal = 1, p_Low = 1, x_Low = 0.5f, p_Height = 0, x_Height = 3,
            low_Text = "BTC falls", height_Text = "BTC soars" };
        GameDataController._instance.currentItems = new List<ItemData> { item };

        shop.UpdateShop(); // a year in which only the fall can happen
        // The flag makes ShowHintText put the year's goods message into txGoodsMsg.
        Scene.Get<Player>().tag_ShowGoodsMsgYear = true;
        GameHintController._instance.ShowHintText();
        Assert.Equal("BTC falls", GameHintController._instance.txGoodsMsg.text);
        Assert.InRange(shop.GetMShopItems()[0].price, 50, 100);

        // Weights are now 2:1:1 for normal, low and high. The bands are low 50..100, normal
        // 100..200 and high 300..600.
        item.p_Normal = 2;
        item.p_Height = 1;
        HashSet<float> multiples = new HashSet<float>();
        for (int year = 0; year < 60; year++)
        {
            shop.UpdateShop();
            int price = shop.GetMShopItems()[0].price;
            // The slot's price must equal the price stored on the item for this year.
            Assert.Equal(item.GetCurrentPrice(), price);
            // A price of exactly 100 could come from the low or the normal band. Classing it as
            // normal still passes the range check.
            float multiple = price < 100 ? 0.5f : price <= 200 ? 1f : 3f;
            Assert.InRange(price, (int)(100 * multiple), (int)(200 * multiple));
            multiples.Add(multiple);
        }
        Assert.Equal(3, multiples.Count);
    }

    [Fact]
    public void DailyEventMultipliesTheMarketPriceWithoutCompounding()
    {
        ShopController shop = NewShop();
        // With min and max both 100 and x_Normal 1, the roll is exactly 100.
        ItemData btc = new ItemData { m_ItemName = ItemName.BTC, price_min = 100, price_max = 100, p_Normal = 1, x_Normal = 1 };
        GameDataController.itemDatas = new List<ItemData> { btc };
        // Both lists hold the same ItemData instance.
        GameDataController._instance.currentItems = new List<ItemData> { btc };

        shop.UpdateShop();
        Item_Shop slot = shop.GetMShopItems()[0];
        Assert.Equal(100, slot.price);
        // Calling it twice with 2 gives 200, not 400. The factor applies to the market price, not
        // to the slot's already multiplied price.
        shop.ChangeAllShopItemPrice(2);
        shop.ChangeAllShopItemPrice(2);
        Assert.Equal(200, slot.price);
        Assert.Equal("200", slot.price_UI.text);

        Item_Shop gift = new Item_Shop(); // an event's free goods are valued at the market price
        gift.SetData(ItemName.BTC);
        // The gift is still 100 after the event doubled the slot, so the multiplier reaches the
        // shop slots only.
        Assert.Equal(100, gift.price);
    }

    [Fact]
    public void AnAchievementCountsOncePerRunIsSavedAndLightsItsIcon()
    {
        NewScene();
        AchievementController achievement = new GameObject("AchievementController").AddComponent<AchievementController>();
        Engine.EndScene();

        // 2999 does not count. 3000 counts once, and 5000 in the same run adds nothing.
        AchievementController.Instance.Renowned(2999);
        AchievementController.Instance.Renowned(3000);
        AchievementController.Instance.Renowned(5000);
        AchievementController.Instance.Disloyal(10);
        Assert.Equal(1, PlayerPrfsTools.PlayData.renowned);
        GameProcessData.Instance.ResetAllData(); // the next run
        // After the reset, each achievement counts once more, giving 2.
        AchievementController.Instance.Renowned(3000);
        AchievementController.Instance.Disloyal(10);
        Assert.Equal(2, PlayerPrfsTools.PlayData.disloyal);
        // An empty PlayData reloaded with GetUserData shows the count of 2 was saved, not just
        // held in memory.
        PlayerPrfsTools.PlayData = new LocalSelfJsonData();
        PlayerPrfsTools.Instance.GetUserData();
        Assert.Equal(2, PlayerPrfsTools.PlayData.renowned);

        GameDataController.Achievement_Item_Datas[1005] = new Achievement_Item { ID = 1005, name = "Renowned",
            strNormalSpritePath = "a/renowned", strHighlightSpritePath = "a/renowned_high" };
        GameDataController.Achievement_Item_Datas[1006] = new Achievement_Item { ID = 1006, name = "Infamy",
            strNormalSpritePath = "a/infamy", strHighlightSpritePath = "a/infamy_high" };
        // Toggling the object off and on rebuilds the icon list with one entry per table row.
        achievement.gameObject.SetActive(false);
        achievement.gameObject.SetActive(true); // GameStrartController.ShowAchievement
        Assert.Equal(2, achievement.tfContent.childCount);
        // The sprite name matches the path it was loaded from. The earned achievement uses its
        // highlight path, and the one never earned keeps its normal path.
        Assert.Equal("a/renowned_high", GameDataController.Achievement_Item_Datas[1005].imgIcon.sprite.name);
        Assert.Equal("a/infamy", GameDataController.Achievement_Item_Datas[1006].imgIcon.sprite.name);
    }
}
