/*
 * Simulates one trading area's yearly economy: growth rate, market share, competition and the
 * player's stake. MatchAreaOriData must run before Init. Each year the controller runs Part1 for
 * all areas (move the growth rate, snapshot the share), then Part2 (send money to faster-growing
 * areas), then Part3 (measure the net flow, adjust the player's proportion, grow the share).
 * playerInvest is then rebuilt as share times proportion.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_FTradeArea : MonoBehaviour
{
    [HideInInspector] public string name = string.Empty;//地区名
    public AreaType areaType;//地区类型
    private BBC_FTradeController m_BBC_FTradeController;//控制器
    private BBC_FTradeAreaData areaData_origin;//原始数据
    [HideInInspector] public float curUpRate;//上涨率，年度重算
    [HideInInspector] public long curMarketShare;//当前资产
    /// <summary>
    /// Market share at the start of the yearly update; outflows are computed from it, so their
    /// amounts do not depend on the order in which areas are processed.
    /// </summary>
    private long formerMarketShare;//年初资产
    [HideInInspector] public long curCompetition;//当前竞争度，年度重算
    [HideInInspector] public long playerInvest;//玩家投资金额
    [HideInInspector] public float proportion;//投资比例
    [HideInInspector] public long marketShareChange;//资本变化，年度重算
    [HideInInspector] public long competitionCoefficient;//竟合系数
    /// <summary>
    /// Non-negative growth-rate gap from each other area to this one, rewritten for all other areas
    /// by each CompareUpRate call.
    /// </summary>
    private Dictionary<AreaType, float> dicUpRateDifference = new Dictionary<AreaType, float>();//GDP差

    //unity组件
    public Image imgBtn;
    public Sprite spBtnNormal;
    public Sprite spBtnHigh;
    public Text txName;
    public Text txUpRate;
    public Image imgFlag;
    //投资状态
    public bool tag_invested;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Needs MatchAreaOriData first for areaData_origin; starts with no stake, so
        // CheckFlagShowing below hides the flag.
        playerInvest = 0;
        proportion = 0;
        marketShareChange = 0;
        curUpRate = areaData_origin.upRate_default;
        // Example: default 5 and coefficient 1,000,000 give a share of 5,000,000.
        curMarketShare = areaData_origin.marketShare_default*areaData_origin.marketShare_coefficient;
        formerMarketShare = curMarketShare;
        curCompetition = areaData_origin.competition_default;

        txName.text = name;
        txUpRate.text = curUpRate + "%";

        CheckFlagShowing();
    }

    /// <summary>
    /// 年度重算1
    /// </summary>
    public void NextYear_Part1()
    {
        UpdateUpRate();
        formerMarketShare = curMarketShare;
    }

    /// <summary>
    /// 年度重算2
    /// </summary>
    public void NextYear_Part2()
    {
        CompareUpRate();
        AssetFlow();
    }

    /// <summary>
    /// 年度重算3
    /// </summary>
    public void NextYear_Part3()
    {
        // Net result of this year's flows, because the snapshot was taken in Part1 and all areas
        // finish Part2 before any Part3 runs.
        marketShareChange = curMarketShare - formerMarketShare;
        CalProportion();
        Annexation();
        NaturalGrow();

        txUpRate.text = curUpRate + "%";
    }

    /// <summary>
    /// 涨幅
    /// </summary>
    public void UpdateUpRate()
    {
        // The integer Range excludes upRate_max, so bounds 1 and 4 add 1, 2 or 3; the rate
        // accumulates from year to year rather than resetting.
        int upRate_rn = UnityEngine.Random.Range(areaData_origin.upRate_min, areaData_origin.upRate_max);
        curUpRate += upRate_rn;
    }

    /// <summary>
    /// 比较涨幅
    /// </summary>
    private void CompareUpRate()
    {
        foreach(BBC_FTradeArea area in m_BBC_FTradeController.listAreas)
        {
            if (area.areaType == areaType) continue;

            float dif =  area.curUpRate-curUpRate;
            if (dif < 0) dif = 0;
            if(!dicUpRateDifference.ContainsKey(area.areaType))
            {
                dicUpRateDifference.Add(area.areaType, dif);
            }
            else
            {
                dicUpRateDifference[area.areaType] = dif;
            }
        }
    }

    /// <summary>
    /// 资产流动
    /// </summary>
    private void AssetFlow()
    {
        foreach (BBC_FTradeArea area in m_BBC_FTradeController.listAreas)
        {
            if (area.areaType == areaType) continue;

            float dif = dicUpRateDifference[area.areaType];
            double rate = 0;
            for(int i=0;i< GameDataController.BBC_FTradeAssetStreamData_data.Count;i++)
            {
                // The first row in table order whose threshold the gap reaches sets the rate; with
                // no match the rate stays 0 and nothing moves.
                if(dif >= GameDataController.BBC_FTradeAssetStreamData_data[i].upRateDifference)
                {
                    rate = GameDataController.BBC_FTradeAssetStreamData_data[i].assetOutRate;
                    break;
                }
            }

            // Example: a snapshot of 1,000,000 at rate 0.05 sends 50,000 to the faster area;
            // Convert.ToInt64 rounds to the nearest whole amount.
            long flowMoney = Convert.ToInt64(formerMarketShare * rate);
            curMarketShare -= flowMoney;
            m_BBC_FTradeController.dicAreas[area.areaType].curMarketShare += flowMoney;
        }
    }

    /// <summary>
    /// 吞并
    /// </summary>
    private void Annexation()
    {
        // Integer arithmetic truncates: coefficient 100, change 50,000 and share 1,000,000 add 5.
        curCompetition = curCompetition + competitionCoefficient * marketShareChange / curMarketShare;
        int num1 = UnityEngine.Random.Range(0, 51);
        float num2 = UnityEngine.Random.Range(1f, proportion/2);
        float num3 = Convert.ToSingle(num1);
        float num4 = Convert.ToSingle(curCompetition);
        // Random gains minus competition, in thousandths: num1 20, num2 3 and competition 13 give
        // rate 1.01, turning proportion 10 into 10.1.
        float rate = 1 + (num3 + num2 - num4) / 1000;
        proportion = proportion * rate;
    }

    /// <summary>
    /// 自然增长
    /// </summary>
    private void NaturalGrow()
    {
        // Example: share 1,000,000 at rate 5 becomes 1,050,000, and proportion 10.1 then makes
        // playerInvest 106,050.
        double rate1 = Convert.ToDouble((1d + curUpRate / 100));
        curMarketShare = Convert.ToInt64(curMarketShare * rate1);
        double rate2 = Convert.ToDouble(proportion / 100);
        playerInvest = Convert.ToInt64(curMarketShare * rate2);
    }

    /// <summary>
    /// 应用地区原始数据
    /// </summary>
    public void MatchAreaOriData()
    {
        m_BBC_FTradeController = GameDataController._instance.m_BBC_FTradeController;
        areaData_origin = GameDataController.BBC_FTradeAreaData_data[areaType];
        name = areaData_origin.name;
        competitionCoefficient = GameDataController._instance.FTradeCompetitionCoefficient;
    }

    /// <summary>
    /// 检查飘旗
    /// </summary>
    public void CheckFlagShowing()
    {
        // tag_invested decides whether the invest slider's minimum is granularity or
        // investLowestMoney.
        if(playerInvest==0)
        {
            imgFlag.gameObject.SetActive(false);
            tag_invested = false;
        }
        else
        {
            imgFlag.gameObject.SetActive(true);
            tag_invested = true;
        }
    }

    /// <summary>
    /// 计算投资比例
    /// </summary>
    public void CalProportion()
    {
        // Percentage of the share owned by the player; the 1.0 forces floating division, so
        // 106,050 of 1,050,000 gives 10.1.
        proportion = Convert.ToSingle(playerInvest * 1.0 / curMarketShare * 100.0);
    }

    /// <summary>
    /// 显示详情
    /// </summary>
    public void ShowMsg()
    {
        m_BBC_FTradeController.m_BBC_FTradeMsg.ShowMsg(this);
    }

    /// <summary>
    /// 按钮图片显示 
    /// </summary>
    public void ShowBtnImg()
    {
        imgBtn.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// 按钮图片隐藏
    /// </summary>
    public void HideBtnImg()
    {
        imgBtn.color = new Color(1, 1, 1, 0);
    }
}
