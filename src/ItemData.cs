using UnityEngine;

/// <summary>
/// 物品数据. One market good, read from item_data. Each year the shop rolls its market price with
/// CalculateCurrentPrice; GetCurrentPrice is that price, while Item_Shop.price is what the shop
/// asks this year (the market price, or a multiple of it after a daily event).
/// </summary>
public class ItemData
{
    public int ID;
    public string name = string.Empty;
    public ItemName m_ItemName;

    public int price_max;//价格上限
    public int price_min;//价格下限

    // Weights of the three price outcomes and the price multiplier of each.
    public int p_Normal;//正常概率
    public float x_Normal;//正常倍数
    public int p_Low;//暴跌概率
    public float x_Low;//暴跌倍数
    public int p_Height;//暴涨概率
    public float x_Height;//暴涨倍数

    public string low_Text = string.Empty;//暴跌消息
    public string height_Text = string.Empty;//暴涨消息
    public string iconName = string.Empty;
    public string txIntroduce = string.Empty;

    public bool tag_default = true;//默认上架
    public bool tag_sell = true;//上架
    public bool tag_unlock = true;//解锁

    private int currentPrice;//当前市场价（0 = 还没有定价）

    /// <summary>
    /// Rolls this year's market price: a price between price_min and price_max (both included),
    /// times x_Low, x_Height or x_Normal, chosen by the weights p_Low, p_Height and p_Normal. A
    /// fall or a rise puts low_Text or height_Text into the year's goods news.
    /// </summary>
    public void CalculateCurrentPrice()
    {
        int basePrice = Random.Range(price_min, price_max + 1);
        float multiple = x_Normal;
        int roll = Random.Range(0, p_Low + p_Height + p_Normal);
        if (roll < p_Low)
        {
            multiple = x_Low;
            GameHintController._instance.ShowItemEventHint(low_Text, false);
        }
        else if (roll < p_Low + p_Height)
        {
            multiple = x_Height;
            GameHintController._instance.ShowItemEventHint(height_Text, true);
        }
        currentPrice = (int)(basePrice * multiple);
    }

    /// <summary>
    /// This year's market price; before the first roll, the middle of the price range.
    /// </summary>
    public int GetCurrentPrice()
    {
        if (currentPrice == 0)
        {
            return (price_min + price_max) / 2;
        }
        return currentPrice;
    }
}
