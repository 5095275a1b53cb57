/*
 * Owns the trading areas: sets them up once, resets them, and runs each year's update in three
 * passes so every area finishes a step before any area starts the next; also shows or hides the
 * panel and totals the player's stake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_FTradeController : MonoBehaviour
{
    public bool tag_testFTrade;//测试用，开启后Debug不再影响
    [HideInInspector] public bool tag_unlock;//解锁状态 

    //地区列表和地区字典
    public List<BBC_FTradeArea> listAreas=new List<BBC_FTradeArea>();
    public Dictionary<AreaType, BBC_FTradeArea> dicAreas = new Dictionary<AreaType, BBC_FTradeArea>();

    //详情
    public BBC_FTradeMsg m_BBC_FTradeMsg;
    public ScrollRect sr;

    /// <summary>
    /// 初始化-只在游戏开始时用一次
    /// </summary>
    public void Init()
    {
        foreach (BBC_FTradeArea area in listAreas)
        {
            // Data must be matched before Init reads it; dicAreas.Add throws on a repeated area
            // type, so this method must run only once.
            area.MatchAreaOriData();
            area.Init();
            dicAreas.Add(area.areaType, area);
        }

        m_BBC_FTradeMsg.Init();
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public void ResetData()
    {
        tag_unlock = false;
        foreach (BBC_FTradeArea area in listAreas)
        {
            // Reuses the data matched in Init and keeps dicAreas as it was filled there.
            area.Init();
        }

        m_BBC_FTradeMsg.Init();
    }

    /// <summary>
    /// 年份重算
    /// </summary>
    public void NextYear()
    {
        //每一部分要所有地区都算完才能进行下一部分(资产流动要用到所有地区的涨幅差)
        foreach (BBC_FTradeArea area in listAreas)
        {
            area.NextYear_Part1();
        }
        foreach (BBC_FTradeArea area in listAreas)
        {
            area.NextYear_Part2();
        }
        foreach (BBC_FTradeArea area in listAreas)
        {
            area.NextYear_Part3();
        }

        // Refreshes the open detail panel so it shows the new year's figures.
        if (m_BBC_FTradeMsg.curArea != null)
        {
            m_BBC_FTradeMsg.ShowMsg(m_BBC_FTradeMsg.curArea);
        }
    }

    /// <summary>
    /// 材料艘显示/隐藏
    /// </summary>
    /// <param name="state"></param>
    public void ShowObj(bool state)
    {
        // Scaling x to 0 hides the panel while the object stays active; the ScrollRect is disabled
        // along with it.
        if(state)
        {
            //显示
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            sr.enabled = true;
        }
        else
        {
            //隐藏
            gameObject.transform.localScale = new Vector3(0, 1, 1);
            sr.enabled = false;
        }
    }

    /// <summary>
    /// 获取玩家在五个市场的总投入
    /// </summary>
    /// <returns></returns>
    public long GetTotalMoney()
    {
        long total = 0;

        foreach(BBC_FTradeArea area in listAreas)
        {
            // Sum over listAreas; an empty list gives 0.
            total += area.playerInvest;
        }

        return total;
    }
}
