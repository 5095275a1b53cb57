/*
 * One industry cell. It holds its position number and IndustryData, works out a close, freeze or
 * open state from the Player's holdings and freeze years, and draws the price, the count and the
 * state markers. IndustryController sets the data, the player and itself on each cell before the
 * first UpdateIndustryCountUI. Buy and sale clicks reach IndustryController only after the
 * sickness and state checks here.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 实业面板里的一个产业格子。状态：close 还没有创建（或已停业，可以重新创建），
/// freeze 刚创建、还在没有收益的年份里，open 正常经营
/// </summary>
public class Industry_Type : MonoBehaviour
{
    public Image industryImage_UI;//产业图片
    public Text price_UI;//当前股价
    public Text count_UI;//持有股数
    public Text change_UI;//事件带来的涨跌幅
    public GameObject freeze_Obj;//冻结中
    public GameObject close_Obj;//未创建

    private int industryNo;//在IndustryDatas和玩家产业列表里的位置
    private IndustryData data;
    private IndustryState currentState = IndustryState.close;
    private Player m_Player;
    private IndustryController myIndustryController;

    public void SetData(int t_No, IndustryData t_Data)
    {
        industryNo = t_No;
        data = t_Data;
    }

    public int GetIndustryNo()
    {
        return industryNo;
    }

    public IndustryData GetData()
    {
        return data;
    }

    public IndustryState GetCurrentState()
    {
        return currentState;
    }

    //当前股价
    public float GetPrice()
    {
        return data.price;
    }

    public void SetPlayer(Player t_Player)
    {
        m_Player = t_Player;
    }

    public void SetMyIndustryController(IndustryController t_IndustryController)
    {
        myIndustryController = t_IndustryController;
    }

    /// <summary>
    /// 买卖之后：按玩家的持有和冻结年数定出状态，刷新显示
    /// </summary>
    public void UpdateIndustryCountUI()
    {
        long t_Count = m_Player.GetIndustryTotalCountByNo(industryNo);
        // Holdings are checked first: with no shares the cell is close even if freeze years
        // remain, and only held shares can be freeze or open.
        if (t_Count <= 0)
        {
            currentState = IndustryState.close;
        }
        else if (m_Player.GetIndustryCurrentFreezeTime(industryNo) > 0)
        {
            currentState = IndustryState.freeze;
        }
        else
        {
            currentState = IndustryState.open;
        }
        count_UI.text = t_Count.ToString("N0");
        price_UI.text = data.price.ToString("N2");
        freeze_Obj.SetActive(currentState == IndustryState.freeze);
        close_Obj.SetActive(currentState == IndustryState.close);
    }

    /// <summary>
    /// 每年：股价跌破 初始股价×停业系数 时停业，持有的股份按 股价×变卖系数 卖掉
    /// </summary>
    public void UpdateIndustryUI()
    {
        // Closes only when shares are held; e.g. basePrice 100 and stop_K 0.3 close the industry
        // once price drops below 30.
        if (m_Player.GetIndustryTotalCountByNo(industryNo) > 0 && data.price < data.basePrice * data.stop_K)
        {
            // The value IndustryClose returns is shown in the hint together with sale_K.
            long saleMoney = m_Player.IndustryClose(industryNo);
            GameHintController._instance.ShowIndusCloseHint(data.name, data.sale_K, saleMoney);
            m_Player.RecordCloseCompany(data.name);
            GameProcessData.Instance.industyBankruptTimes++;
        }
        // The event rate shown by UpdatePriceText lasts until this yearly refresh clears it.
        change_UI.text = string.Empty;
        // Recomputes the state and texts from the player's holdings after any close above.
        UpdateIndustryCountUI();
    }

    //事件改变股价后刷新价格，显示涨跌幅（0.2 = +20%）
    public void UpdatePriceText(float rate)
    {
        price_UI.text = data.price.ToString("N2");
        // E.g. 0.2 shows "+20%", -0.05 shows "-5%" and 0.125 shows "+12.5%"; a negative rate gets
        // its minus sign from the number itself.
        change_UI.text = (rate >= 0 ? "+" : string.Empty) + (rate * 100).ToString("0.#") + "%";
    }

    /// <summary>
    /// 点击买入：未创建时是创建，经营中是加仓；冻结中和生病时不能买
    /// </summary>
    public void OnClickBuy()
    {
        if (CheckIll())
        {
            return;
        }
        // An industry in its freeze years can't be bought, but OnClickSale has no such check.
        if (currentState == IndustryState.freeze)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        GameSoundController._instance.PlayOnClickButtonSound();
        myIndustryController.OnClickBuy(this);
    }

    //点击卖出
    public void OnClickSale()
    {
        if (CheckIll())
        {
            return;
        }
        GameSoundController._instance.PlayOnClickButtonSound();
        myIndustryController.OnClickSale(this);
    }

    /// <summary>
    /// Plays the sickness hint and the failure sound when the player is sick; callers stop when
    /// this returns true.
    /// </summary>
    private bool CheckIll()
    {
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
        }
        return GameDataController.isill;
    }
}
