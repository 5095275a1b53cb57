/*
 * One backpack cell holding a good's count and its total purchase money. The average price is
 * derived from these on demand, and clicks go to PackControl unless the player is sick.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背包里的一个物品格子（也可以用new创建，只当物品数据用）
/// </summary>
public class Item_Pack : MonoBehaviour
{
    public Image itemNameImage_UI;//物品名字图片
    public Text count_UI;//数量
    public Text perPrice_UI;//买入均价

    /// <summary>
    /// count and totalMoney are set from outside; UpdatePerPrice must run after they change and
    /// before UpdateUIData, which shows the stored average.
    /// </summary>
    [HideInInspector]
    public long count;//数量
    [HideInInspector]
    public long totalMoney;//买入总价

    private long perPrice;//买入均价
    private ItemData data;
    private PackControl myPackControl;
    private Player m_Player;

    public ItemData GetData()
    {
        return data;
    }

    public void SetData(ItemData t_Data)
    {
        data = t_Data;
    }

    public long GetPerPrice()
    {
        return perPrice;
    }

    //按总价和数量重算均价
    public void UpdatePerPrice()
    {
        // Whole-number division, e.g. totalMoney 1000 over count 3 gives 333; a count of 0 gives 0
        // instead of dividing by zero.
        perPrice = count > 0 ? totalMoney / count : 0;
    }

    public void UpdateUIData()
    {
        count_UI.text = count.ToString("N0");
        perPrice_UI.text = perPrice.ToString("N0");
    }

    public void SetPlayer(Player t_Player)
    {
        m_Player = t_Player;
    }

    public void SetMyPackControl(PackControl t_PackControl)
    {
        myPackControl = t_PackControl;
    }

    /// <summary>
    /// 点击物品，打开变卖界面；生病时不能卖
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
        myPackControl.OnClickItem(this);
    }
}
