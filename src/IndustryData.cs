using UnityEngine;

/// <summary>
/// 产业数据. One industry, read from industry_data; the same object serves every game, and Init
/// resets its price at the start of each. price is the current price of one share: it starts at
/// basePrice and changes each year by the rate F_value, which is rolled between F_Min and F_Max,
/// and it never falls below basePrice x price_Min_K.
/// </summary>
public class IndustryData
{
    public int ID;
    public string name = string.Empty;
    public IndustryName m_IndustryName;

    public float income;//年收益率（百分比）
    public int freezeTime;//创建后几年没有收益
    public float basePrice;//初始股价
    public float stop_K;//停业系数
    public float sale_K;//停业时变卖系数
    public float start_K;//开业系数
    public int createCount;//创建时需买入的股数
    public float F_Min;//每年涨跌幅下限
    public float F_Max;//每年涨跌幅上限
    public float price_Min_K;//最低股价系数
    public bool tag_show = true;//是否解锁

    public float price;//当前股价
    public float F_value;//今年的涨跌幅

    /// <summary>
    /// 开局: the price goes back to basePrice and the first year's rate is rolled.
    /// </summary>
    public void Init()
    {
        price = basePrice;
        F_value = Random.Range(F_Min, F_Max);
    }

    /// <summary>
    /// 下一年: the price moves by this year's rate, then next year's rate is rolled.
    /// </summary>
    public void UpdatePrice()
    {
        price = Mathf.Max(price * (1 + F_value), basePrice * price_Min_K);
        F_value = Random.Range(F_Min, F_Max);
    }

    /// <summary>
    /// A partner's effect on this industry: the yearly rate range moves by addMin and addMax from
    /// the next roll on; the partner's leaving passes the opposite amounts. The current state is
    /// the state of the current year, so year is not needed.
    /// </summary>
    public void LoadPriceDataByAppointment(int year, float addMin, float addMax)
    {
        F_Min += addMin;
        F_Max += addMax;
    }

    /// <summary>
    /// An event raises (or lowers) the current price of this industry by the rate incresePrice
    /// (0.2 = +20%). Returns the rate applied, which the industry panel shows; 0 if the name is not
    /// this industry's.
    /// </summary>
    public float RecalculatePriceData(IndustryName industryName, float incresePrice)
    {
        if (industryName != m_IndustryName)
        {
            return 0;
        }
        price = Mathf.Max(price * (1 + incresePrice), basePrice * price_Min_K);
        return incresePrice;
    }

    /// <summary>
    /// The ball team's season result (a rate, e.g. 0.1 or -0.05) adds to this year's rate.
    /// </summary>
    public void Refresh_Fvalue(float priceVix)
    {
        F_value += priceVix;
    }
}
