/*
 * One shop cell. It finds a good's ItemData and sets its asking price from the market price,
 * either as it is or times a daily-event multiple. Clicks go to ShopController unless the player
 * is sick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店里的一个物品格子（也可以用new创建，只当物品数据用）
/// </summary>
public class Item_Shop : MonoBehaviour
{
    public Image itemNameImage_UI;//物品名字图片
    public Text price_UI;//当前价格

    //当前售价
    public int price;

    private ItemData data;
    private ShopController myShopController;
    private Player m_Player;

    public ItemData GetData()
    {
        return data;
    }

    /// <summary>
    /// 按物品名找到物品数据，按当前市场价定价
    /// </summary>
    public void SetData(ItemName t_ItemName)
    {
        // With no matching name nothing is set, and price keeps its old value.
        foreach (ItemData item in GameDataController.itemDatas)
        {
            if (item.m_ItemName == t_ItemName)
            {
                SetData(item);
                ResetPrice();
                return;
            }
        }
    }

    public void SetData(ItemData t_Data)
    {
        data = t_Data;
    }

    //恢复为当前市场价
    public void ResetPrice()
    {
        SetPrice(data.GetCurrentPrice());
    }

    //日常事件：当前市场价乘以倍数
    public void ResetShopItemPriceForDailyEvent(double multiple)
    {
        // Convert.ToInt32 rounds halves to even: a market price of 150 times 1.5 gives 225, while
        // 5 times 0.5 gives 2.5, which becomes 2.
        SetPrice(Convert.ToInt32(data.GetCurrentPrice() * multiple));
    }

    private void SetPrice(int t_Price)
    {
        price = t_Price;
        // The text is optional, so a cell used only as data can still be priced.
        if (price_UI != null)
        {
            price_UI.text = price.ToString("N0");
        }
    }

    public void SetMyShopController(ShopController t_ShopController)
    {
        myShopController = t_ShopController;
    }

    public void SetPlayer(Player t_Player)
    {
        m_Player = t_Player;
    }

    /// <summary>
    /// 点击物品，打开购买界面；生病时不能买
    /// </summary>
    public void OnClickItem()
    {
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        GameSoundController._instance.PlayOnClickButtonSound();
        myShopController.OnClickItem(this);
    }
}
