using UnityEngine;

/// <summary>
/// 玩家持有的一种产业. total_Money is what the shares held cost (the basis of the yearly income and
/// of the gain shown on a sale), perPrice the average cost of one share, and currentFreezeTime the
/// years left before a newly created industry pays income.
/// </summary>
public class IndustryBuyData
{
    public IndustryData m_Data;
    public long total_Count;//持有股数
    public long total_Money;//买入总价
    public float perPrice;//买入均价
    public int currentFreezeTime;//剩余冻结年数

    /// <summary>
    /// 记录买入: count shares at price each.
    /// </summary>
    public void RecoedBuyData(long count, double price)
    {
        total_Count += count;
        total_Money += (long)(count * price);
        perPrice = (float)total_Money / total_Count;
    }

    /// <summary>
    /// 第一次创建: no income for the industry's freezeTime years.
    /// </summary>
    public void ResetFreezeTime()
    {
        currentFreezeTime = m_Data.freezeTime;
    }

    /// <summary>
    /// 下一年: one frozen year less, and the industry's price moves.
    /// </summary>
    public void UpdateIndustryData()
    {
        if (currentFreezeTime > 0)
        {
            currentFreezeTime--;
        }
        m_Data.UpdatePrice();
    }

    /// <summary>
    /// This year's income: nothing while frozen, else total_Money x the yearly rate in percent
    /// (the industry's income plus the player's bonus, and the financial giant's if married to
    /// him), the same rate the buy panel shows.
    /// </summary>
    public long CalculateIncome()
    {
        if (total_Count <= 0 || currentFreezeTime > 0)
        {
            return 0;
        }
        Player player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        double rate = m_Data.income + player.industryRateOfReturn;
        if (player.fere != null && player.fere.ID == 2008)
        {
            rate += (player.fere as Appointment_Ps_FinancialGiant).IndustryIncomeAdding;
        }
        return (long)(total_Money * rate / 100d);
    }

    /// <summary>
    /// 卖出 count shares: their cost leaves total_Money at the average price.
    /// </summary>
    public void SaleIndustry(long count)
    {
        if (count >= total_Count)
        {
            Clear();
            return;
        }
        total_Count -= count;
        total_Money -= (long)(count * perPrice);
    }

    /// <summary>
    /// 停业: every share goes at the current price x sale_K; returns that money.
    /// </summary>
    public long CloseIndustry()
    {
        long money = (long)(total_Count * m_Data.price * m_Data.sale_K);
        Clear();
        return money;
    }

    /// <summary>
    /// 账面价值: the shares held at the current price.
    /// </summary>
    public long GetTotalIndustryMoney()
    {
        return (long)(total_Count * m_Data.price);
    }

    private void Clear()
    {
        total_Count = 0;
        total_Money = 0;
        perPrice = 0;
        currentFreezeTime = 0;
    }
}
