/*
 * Drives the detail panel for the selected area and the invest and sell dialogs. ShowMsg selects
 * an area, highlights its button and fills the labels; the invest and sell tables set slider
 * limits, the slider handlers clamp the picked amount and preview the proportion change, and
 * OK_Invest and OK_Sell move money between the player and the area in steps of granularity, then
 * refresh the labels and the area's flag. Amounts are shown in units of 100,000,000.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BBC_FTradeMsg : MonoBehaviour
{
    //详情文字
    public Text txArea;
    public Text txMarketShare;
    public Text txInvestValue;
    public Text txUpRate;
    public Text txCompetition;
    public Text txRemark;
    public Text txProportion;

    //投资和出售按钮
    public GameObject objBtns;
    //文段底色
    public Image imgRemark;
    [Header("开启投资最低标准")]
    public long investLowestMoney = 10000000000;
    [Header("投资价格粒度")]
    public long granularity = 100000000;
    /// <summary>
    /// Set in Start; Init and GetRemark's fallback read it.
    /// </summary>
    private Color remarkColor_default;
    /// <summary>
    /// Remark colors by remark-table index 0 to 5, as mapped in GetRemark.
    /// </summary>
    private Color remarkColor_fengKuangLiuChu = new Color(0.29777777f, 0.51111114f, 0.6f, 1.1333333f);
    private Color remarkColor_jianShao =new Color(0.32f, 0.71555555f, 0.9022222f, 1.1333333f);
    private Color remarkColor_lueWeiJianShao =new Color(0.21333334f, 0.8933333f, 0.6533333f, 1.1333333f);
    private Color remarkColor_lueWeiZengJia =new Color(0.62666667f, 0.8888889f, 0.21333334f, 1.1333333f);
    private Color remarkColor_zengJia =new Color(1.0888889f, 0.74666667f, 0.16f, 1.1333333f);
    private Color remarkColor_fengKuangYongRu =new Color(1.1288888f, 0.46666667f, 0.008888889f, 1.1333333f);
    //投资模块
    public GameObject objInvest;
    public Text txTitle_invest;
    public Text txPreview_invest;
    public Text txTips_invest;
    public Slider sd_invest;
    [HideInInspector] public long sdCount_invest;
    //出售模块
    public GameObject objSell;
    public Text txTitle_sell;
    public Text txPreview_sell;
    public Text txTips_sell;
    public Slider sd_sell;
    [HideInInspector] public long sdCount_sell;
    //当前区域
    [HideInInspector] public BBC_FTradeArea curArea;

    private void Start()
    {
        ColorUtility.TryParseHtmlString("#EFE1CEFF", out remarkColor_default);
    }

    /// <summary>
    /// 初始化-用于重置数据，重置后应该和初始化一样
    /// </summary>
    public void Init()
    {
        // Unhighlights the last selected area and fills each label's template with an empty value,
        // leaving no area selected.
        if(curArea!=null)
        {
            curArea.HideBtnImg();
        }
        curArea = null;
        imgRemark.color = remarkColor_default;

        string str_area = string.Format(LanguageController.GetText("tx_code_FTradePlace"), string.Empty);
        string str_marketShare = string.Format(LanguageController.GetText("tx_code_FTradeMarketShare"), string.Empty);
        string str_investValue = string.Format(LanguageController.GetText("tx_code_FTradePlayerInvest"), string.Empty);
        string str_upRate = string.Format(LanguageController.GetText("tx_code_FTradeUpRate"), string.Empty);
        string str_competition = string.Format(LanguageController.GetText("tx_code_FTradeCompetition"), string.Empty);
        string str_proportion = string.Format(LanguageController.GetText("tx_code_FTradeProportion"), string.Empty);
        txArea.text = str_area;
        txMarketShare.text = str_marketShare;
        txInvestValue.text = str_investValue;
        txUpRate.text = str_upRate;
        txCompetition.text = str_competition; 
        txRemark.text = string.Empty ;
        txProportion.text =  str_proportion;
    }
    
    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="area"></param>
    public void ShowMsg(BBC_FTradeArea area)
    {
        // Only one area button is highlighted at a time: the previous one is cleared before the
        // new one is marked.
        if(curArea!=null)
        {
            curArea.HideBtnImg();
        }
        curArea=area;
        curArea.ShowBtnImg();

        string unitE = LanguageController.GetText("tx_code_unitE");
        string str_area = string.Format(LanguageController.GetText("tx_code_FTradePlace"), curArea.name);
        string str_marketShare = string.Format(LanguageController.GetText("tx_code_FTradeMarketShare"), GetShortInvestMoney(curArea.curMarketShare)+ unitE);
        string str_investValue = string.Format(LanguageController.GetText("tx_code_FTradePlayerInvest"), GetShortInvestMoney(curArea.playerInvest)+ unitE);
        string str_upRate = string.Format(LanguageController.GetText("tx_code_FTradeUpRate"), curArea.curUpRate+"%");
        string str_competition = string.Format(LanguageController.GetText("tx_code_FTradeCompetition"), curArea.curCompetition);
        // Floors to one decimal: 12.37 becomes 123.7, floors to 123 and shows as 12.3.
        string str_proportion = string.Format(LanguageController.GetText("tx_code_FTradeProportion"), Mathf.FloorToInt(curArea.proportion*10)/ 10f + "%");
        txArea.text = str_area;
        txMarketShare.text = str_marketShare;
        txInvestValue.text = str_investValue;
        txUpRate.text = str_upRate;
        txCompetition.text = str_competition;
        txProportion.text = str_proportion;
        txRemark.text = GetRemark(curArea.marketShareChange);
    }

    /// <summary>
    /// 适配评价
    /// </summary>
    /// <param name="assetChange"></param>
    /// <returns></returns>
    private string GetRemark(long assetChange)
    {
        string str = string.Empty;
        // Scans from the last row backward and takes the first whose money the change reaches;
        // e.g. thresholds -100, 0, 100 and a change of 50 pick index 1.
        for(int i=GameDataController.BBC_FTradeRemarkData_data.Count-1;i>=0;i--)
        {
            if(assetChange>= GameDataController.BBC_FTradeRemarkData_data[i].money)
            {
                str= GameDataController.BBC_FTradeRemarkData_data[i].remark;
                Color color = new Color();
                // The row index picks the color, so the color order follows the remark table's
                // order; rows past index 5 use the default color.
                switch (i)
                {
                    case 0:
                        color = remarkColor_fengKuangLiuChu;
                        break;
                    case 1:
                        color = remarkColor_jianShao;
                        break;
                    case 2:
                        color = remarkColor_lueWeiJianShao;
                        break;
                    case 3:
                        color = remarkColor_lueWeiZengJia;
                        break;
                    case 4:
                        color = remarkColor_zengJia;
                        break;
                    case 5:
                        color = remarkColor_fengKuangYongRu;
                        break;
                    default:
                        color = remarkColor_default;
                        break;
                }
                imgRemark.color =color;

                break;
            }
        }

        // With no matching row the remark is empty and the background color is left as it was.
        return str;
    }

    /// <summary>
    /// 投资界面
    /// </summary>
    public void ShowInvestTable()
    {
        //The slider's top: the player's money rounded up to the granularity (OK_Invest invests all the
        //money when the pick is above it), and at least the lowest first investment
        long money = GameDataController._instance.m_Player.money;
        // Example: money 250,000,000 rounds up to 300,000,000, and Max then lifts it to an
        // investLowestMoney of 10,000,000,000.
        sdCount_invest = Math.Max(investLowestMoney, (money + granularity - 1) / granularity * granularity);
        sd_invest.maxValue = sdCount_invest;
        sd_invest.value = 0;
        // Value 0 goes through the handler, which raises it to the minimum allowed amount.
        SliderValueChangeEvent_Invest();
        objInvest.SetActive(true);
    }

    /// <summary>
    /// 出售界面
    /// </summary>
    public void ShowSellTable()
    {
        //The slider's top: what the player has invested in this area
        sdCount_sell = curArea.playerInvest;
        sd_sell.maxValue = sdCount_sell;
        sd_sell.value = 0;
        // The handler lifts 0 to granularity, then caps it at the stake.
        SliderValueChangeEvent_Sell();
        objSell.SetActive(true);
    }

    /// <summary>
    /// 确认投资
    /// </summary>
    public void OK_Invest()
    {
        double t_money_d = sd_invest.value;
        long t_money = Convert.ToInt64(t_money_d);
        // A pick of at least investLowestMoney that exceeds the player's money becomes all of
        // their money, provided they hold at least investLowestMoney; e.g. money 10,250,000,000
        // and pick 10,300,000,000 give 10,250,000,000.
        if (t_money >= investLowestMoney && GameDataController._instance.m_Player.money >= investLowestMoney && t_money > GameDataController._instance.m_Player.money)
        {
            t_money = GameDataController._instance.m_Player.money;
        }

        // Any other pick above the player's money is refused, and the dialog closes without
        // changes.
        if(GameDataController._instance.m_Player.money<t_money)
        {
            //钱不够
            GameHintController._instance.ShowNotEnough();

            objInvest.SetActive(false);
            return;
        }

        // Floors to granularity, so in the example above 10,200,000,000 is invested and 50,000,000
        // stays with the player.
        long realMoney = t_money / granularity * granularity;
        GameDataController._instance.m_Player.money -= realMoney;
        curArea.playerInvest += realMoney;
        // The stake is part of the area's share, so both rise by the same amount before the
        // proportion is recomputed.
        curArea.curMarketShare += realMoney;
        curArea.CalProportion();

        string unitE = LanguageController.GetText("tx_code_unitE");
        string s1 = string.Format(LanguageController.GetText("tx_code_FTradeMarketShare"), GetShortInvestMoney(curArea.curMarketShare) + unitE);
        string s2 = string.Format(LanguageController.GetText("tx_code_FTradePlayerInvest"), GetShortInvestMoney(curArea.playerInvest) + unitE);
        string s3 = string.Format(LanguageController.GetText("tx_code_FTradeProportion"), Mathf.FloorToInt(curArea.proportion*10)/10f + "%");
        txMarketShare.text = s1;
        txInvestValue.text = s2;
        txProportion.text = s3;

        objInvest.SetActive(false);
        // Sets tag_invested, which switches the next minimum to granularity.
        curArea.CheckFlagShowing();

        GameSoundController._instance.PlayCostMoneySound();
    }

    public void OK_Sell()
    {
        bool tag = false;
        double t_money_d = sd_sell.value;
        long t_money = Convert.ToInt64(t_money_d);
        // A pick in the same granularity step as the whole stake sells all of it, remainder
        // included: stake 350,000,000 and pick 300,000,000 both give 3, so 350,000,000 is sold.
        if (t_money/ granularity == curArea.playerInvest/ granularity)
        {
            t_money = curArea.playerInvest;
            tag = true;
        }
        long realMoney = 0;
        if (!tag)
        {
            // Otherwise the pick is floored to a step: a pick of 250,000,000 sells 200,000,000.
            realMoney = t_money / granularity * granularity;
        }
        else
        {
            realMoney = t_money;
        }
        
        GameDataController._instance.m_Player.money += realMoney;
        curArea.playerInvest -= realMoney;
        // Share and stake fall together; a stake that reaches 0 hides the flag below.
        curArea.curMarketShare -= realMoney;
        curArea.CalProportion();

        string unitE = LanguageController.GetText("tx_code_unitE");
        string s1 = string.Format(LanguageController.GetText("tx_code_FTradeMarketShare"), GetShortInvestMoney(curArea.curMarketShare) + unitE);
        string s2 = string.Format(LanguageController.GetText("tx_code_FTradePlayerInvest"), GetShortInvestMoney(curArea.playerInvest) + unitE);
        string s3 = string.Format(LanguageController.GetText("tx_code_FTradeProportion"), Mathf.FloorToInt(curArea.proportion*10)/10f + "%");
        txMarketShare.text = s1;
        txInvestValue.text = s2;
        txProportion.text = s3;

        objSell.SetActive(false);
        curArea.CheckFlagShowing();

        GameSoundController._instance.PlayAddMoneySound();
    }

    /// <summary>
    /// 获取预期字句
    /// </summary>
    /// <param name="investOrSell">0投资，1出售</param>
    private void GetPreviewWord(int investOrSell)
    {
        string key=string.Empty;
        Slider sd=null;
        Text tx=null;

        long tp_marketShare = curArea.curMarketShare;
        long tp_playerInvest = curArea.playerInvest;
        // Callers pass 0 for invest or 1 for sell, which picks the preview key, slider and label.
        switch (investOrSell)
        {
            case 0:
                key = "tx_code_FTradePreviewAddProportion";
                sd = sd_invest;
                tx = txPreview_invest;
                break;
            case 1:
                key = "tx_code_FTradePreviewSubProportion";
                sd = sd_sell;
                tx = txPreview_sell;
                break;
            default:
                break;
        }

        // Uses the raw slider value, not the amount floored to granularity, so the preview can
        // differ slightly from the executed trade.
        double t_money_d = sd.value;
        long t_money = Convert.ToInt64(t_money_d);
        if (investOrSell == 0)
        {
            tp_marketShare += t_money;
            tp_playerInvest += t_money;
        }
        else if (investOrSell == 1)
        {
            tp_marketShare -= t_money;
            tp_playerInvest -= t_money;
        }

        float tp_proportion = Convert.ToSingle(tp_playerInvest*1.0/ tp_marketShare*100.0);
        // Absolute change in proportion, floored to one decimal: going from 10.0 to 12.37 previews
        // 2.3.
        float pro = Mathf.FloorToInt(Mathf.Abs(tp_proportion - curArea.proportion)*10)/10f;

        string word = string.Format(LanguageController.GetText(key), pro + "%");
        tx.text = word;
    }
    
    /// <summary>
    /// 投资滑杆变化事件
    /// </summary>
    public void SliderValueChangeEvent_Invest()
    {
        long t_money = Convert.ToInt64(sd_invest.value);
        // A first investment needs investLowestMoney, later ones granularity; the cap comes
        // afterwards, and ShowInvestTable sets sdCount_invest to at least investLowestMoney, so
        // the cap does not pull a first investment below it.
        if(curArea.tag_invested)
        {
            if (t_money <= granularity)
            {
                t_money = granularity;
            }
        }
        else
        {
            if (t_money <= investLowestMoney)
            {
                t_money = investLowestMoney;
            }
        }
        if(t_money>sdCount_invest)
        {
            t_money = sdCount_invest;
        }
        // Writing the clamped amount back snaps the slider to it.
        sd_invest.value = t_money;
        string str_title = string.Format(LanguageController.GetText("tx_code_FTradeInvestTitile"), curArea.name, GetShortInvestMoney(t_money));
        txTitle_invest.text = str_title;
        GetPreviewWord(0);
    }

    /// <summary>
    /// 出售滑杆变化事件
    /// </summary>
    public void SliderValueChangeEvent_Sell()
    {
        long t_money = Convert.ToInt64(sd_sell.value);
        // The minimum is applied before the cap: with granularity 100,000,000, a stake of
        // 50,000,000 is lifted to 100,000,000 and then capped back to 50,000,000.
        if (t_money <= granularity)
        {
            t_money = granularity;
        }
        if (t_money > curArea.playerInvest)
        {
            t_money = curArea.playerInvest;
        }
        sd_sell.value = t_money;
        string str_title = string.Format(LanguageController.GetText("tx_code_FTradeSellTitile"), curArea.name, GetShortInvestMoney(t_money));
        txTitle_sell.text = str_title;
        GetPreviewWord(1);
    }
    

    /// <summary>
    /// 将金额转换为最简
    /// </summary>
    /// <param name="money"></param>
    /// <returns></returns>
    public long GetShortInvestMoney(long money)
    {
        // Integer division truncates: 350,000,000 shows as 3, and amounts below 100,000,000 show
        // as 0.
        long new_money = money / 100000000;
        return new_money;
    }
}
