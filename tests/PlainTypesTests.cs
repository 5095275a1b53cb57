using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules carried by the game's plain types: the market price roll.
/// </summary>
public class PlainTypesTests
{
    static Player player;

    /// <summary>A scene holding the player, the objects the hint panel looks up, the sound and the shop.</summary>
    static ShopController BuildShop()
    {
        Engine.Reset(Path.Combine(Path.GetTempPath(), "gplain-" + Guid.NewGuid().ToString("N")));
        Engine.BeginScene();
        new GameObject("GameDataController").AddComponent<GameDataController>();
        GameObject playerObj = new GameObject("Player");
        playerObj.tag = "Player";
        player = playerObj.AddComponent<Player>();
        new GameObject("UIController").tag = "UIController";
        new GameObject("GameSoundController").AddComponent<GameSoundController>();
        new GameObject("GameHintController").AddComponent<GameHintController>();
        ShopController shop = new GameObject("Shop").AddComponent<ShopController>();
        GameObject slot = new GameObject("Item_Shop"); // the shop's item prefab
        slot.AddComponent<Item_Shop>();
        Engine.EndScene();
        shop.item_Shop = new[] { slot };
        return shop;
    }

    [Fact]
    public void ShopPriceIsRolledWithinTheTableRangeAndAFallMakesTheYearsNews()
    {
        ShopController shop = BuildShop();
        ItemData item = new ItemData { m_ItemName = ItemName.BTC, price_min = 100, price_max = 200,
            p_Normal = 0, x_Normal = 1, p_Low = 1, x_Low = 0.5f, p_Height = 0, x_Height = 3,
            low_Text = "BTC falls", height_Text = "BTC soars" };
        GameDataController._instance.currentItems = new List<ItemData> { item };

        shop.UpdateShop(); // a year in which only the fall can happen
        player.tag_ShowGoodsMsgYear = true;
        GameHintController._instance.ShowHintText();
        Assert.Equal("BTC falls", GameHintController._instance.txGoodsMsg.text);
        Assert.InRange(shop.GetMShopItems()[0].price, 50, 100);

        item.p_Normal = 2;
        item.p_Height = 1;
        HashSet<float> multiples = new HashSet<float>();
        for (int year = 0; year < 60; year++)
        {
            shop.UpdateShop();
            int price = shop.GetMShopItems()[0].price;
            Assert.Equal(item.GetCurrentPrice(), price);
            float multiple = price < 100 ? 0.5f : price <= 200 ? 1f : 3f;
            Assert.InRange(price, (int)(100 * multiple), (int)(200 * multiple));
            multiples.Add(multiple);
        }
        Assert.Equal(3, multiples.Count);
    }
}
