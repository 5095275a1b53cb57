/*
 * Builds and refreshes the industry panel. UpdateIndustryPanel makes one Industry_Type cell for
 * each shown entry of GameDataController.IndustryDatas and keeps the cells in a list, which the
 * yearly and event refreshes walk. Cells call back into OnClickBuy and OnClickSale, which load the
 * chosen cell into the buy or sale panel before showing it. Start must run before
 * UpdateIndustryPanel, since Start finds the Player and initialises both panels.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 实业面板：开局按解锁的产业生成产业格子，每年刷新各产业的状态，打开产业的买入、卖出界面
/// </summary>
public class IndustryController : MonoBehaviour
{
    [Header("按产业顺序放预制体：游戏、房地产、电力、酒水、互联网、制药场、新片厂、人工智能")]
    public GameObject[] industry_Pre;
    public Transform tfContent;//产业格子的父物体
    public GameObject buyIndustry_UI;
    public GameObject saleIndustry_UI;

    private BuyIndustryController m_BuyIndustryController;
    private SaleIndustryController m_SaleIndustryController;
    private Player m_Player;
    /// <summary>
    /// Holds the cells made by the last UpdateIndustryPanel; the per-year and per-event refreshes
    /// reach only these.
    /// </summary>
    private List<Industry_Type> m_IndustryTypes = new List<Industry_Type>();

    void Start()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        buyIndustry_UI.SetActive(false);
        saleIndustry_UI.SetActive(false);
        m_BuyIndustryController = buyIndustry_UI.GetComponent<BuyIndustryController>();
        m_BuyIndustryController.Init();
        m_SaleIndustryController = saleIndustry_UI.GetComponent<SaleIndustryController>();
        m_SaleIndustryController.Init();
    }

    /// <summary>
    /// 开局：为每个已解锁的产业生成一个格子，格子的编号就是它在IndustryDatas里的位置
    /// </summary>
    public void UpdateIndustryPanel()
    {
        foreach (Transform child in tfContent)
        {
            Destroy(child.gameObject);
        }
        // Cleared together with the destroyed children, so refreshes never reach a cell from an
        // earlier panel.
        m_IndustryTypes.Clear();
        for (int i = 0; i < GameDataController.IndustryDatas.Count; i++)
        {
            IndustryData t_Data = GameDataController.IndustryDatas[i];
            if (!t_Data.tag_show)
            {
                continue;
            }
            GameObject obj = Instantiate(RecognizeIndustry(t_Data.m_IndustryName), tfContent);
            Industry_Type t_Industry = obj.GetComponent<Industry_Type>();
            // The index i counts hidden entries too, so a cell's number stays its position in
            // IndustryDatas even when earlier industries are locked.
            t_Industry.SetData(i, t_Data);
            t_Industry.SetPlayer(m_Player);
            t_Industry.SetMyIndustryController(this);
            // Needs the data and player set just above, because it reads the player's holdings for
            // this cell's number.
            t_Industry.UpdateIndustryCountUI();
            m_IndustryTypes.Add(t_Industry);
        }
    }

    /// <summary>
    /// 每年：价格跌破停业线的产业停业，刷新所有格子
    /// </summary>
    public void UpdateIndustryUI()
    {
        foreach (Industry_Type item in m_IndustryTypes)
        {
            item.UpdateIndustryUI();
        }
    }

    /// <summary>
    /// 事件改变了某产业的股价：只刷新该产业的价格文字，并显示涨跌幅
    /// </summary>
    public void UpdateIndustryUIOnlyText(IndustryName t_IndustryName, float rate)
    {
        foreach (Industry_Type item in m_IndustryTypes)
        {
            if (item.GetData().m_IndustryName == t_IndustryName)
            {
                item.UpdatePriceText(rate);
            }
        }
    }

    public void OnClickBuy(Industry_Type t_Industry)
    {
        m_BuyIndustryController.SetData(t_Industry);
        buyIndustry_UI.SetActive(true);
    }

    public void OnClickSale(Industry_Type t_Industry)
    {
        m_SaleIndustryController.SetData(t_Industry);
        saleIndustry_UI.SetActive(true);
    }

    private GameObject RecognizeIndustry(IndustryName t_IndustryName)
    {
        return industry_Pre[(int)t_IndustryName - 1];
    }
}
