/*
 * Builds the list of team cards from GameDataController.Ball_Team_Data and acts as the go-between
 * for the cards and the shared deal and tip dialogs. Init clears old cards and starts a coroutine
 * that creates a card and a stats panel for each entry, one every 0.1 seconds. m_BallTeamList
 * holds every card, while m_BallTeam holds only owned ones; buying and selling keep the two in
 * step through BuySuccess and SaleSuccess. Trade and upgrade requests from a card are checked
 * against illness, ownership, the team limit and money before any callback into the card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BBC_BallTeamController : MonoBehaviour
{
    public Transform parent_Transform;
    public GameObject team_obj;                         //球队界面
    public GameObject introduce_obj;                     //介绍界面
    public GameObject upFail_obj;                       //升级失败obj
    public Transform upFail_obj_Tr;                     //升级失败位置  
    public GameObject deal_Obj;
    public GameObject tip_Obj;

    private BBC_BallTeamDeal m_BallTeamDeal;
    private BBC_BallTeamTip m_BBC_BallTeamTip;
    /// <summary>
    /// Only owned teams, in purchase order. Income, total worth, best rank and the team limit are
    /// all based on this list.
    /// </summary>
    private List<BBC_BallTeam> m_BallTeam = new List<BBC_BallTeam>();       //购买过的球队
    /// <summary>
    /// Every created card, owned or not. It fills one entry per coroutine step, so its count can
    /// lag behind the data during setup.
    /// </summary>
    private List<BBC_BallTeam> m_BallTeamList = new List<BBC_BallTeam>();   //球队, 呈现界面需要
    private Player m_Player;                                                //玩家
    private Coroutine initCoroutine;

    private bool isFirst = true;
    /// <summary>
    /// When true, an upgrade click opens a confirmation dialog. After each confirmed upgrade it
    /// takes the dialog's choice, and Init sets it back to true.
    /// </summary>
    public bool ifNeedTip_UP = true;                                         //是否提示花费
    public void Start()
    {
        // The deal and tip dialogs are found once here; the event methods below assume Start has
        // run.
        m_BallTeamDeal = deal_Obj.GetComponent<BBC_BallTeamDeal>();
        m_BBC_BallTeamTip = tip_Obj.GetComponent<BBC_BallTeamTip>();
    }
    /// <summary>
    /// 一系列初始化
    /// </summary>
    public void Init(Player m_Player)
    {
        this.m_Player = m_Player;
        isFirst = true;
        ifNeedTip_UP = true;
        // Destroys every card and panel under the parent and stops any unfinished setup before
        // starting again, so cards from an earlier session are not mixed with new ones.
        foreach (Transform tr in parent_Transform)
        {
            Destroy(tr.gameObject);
        }
        m_BallTeam.Clear();
        m_BallTeamList.Clear();
        if (initCoroutine != null) StopCoroutine(initCoroutine);
        initCoroutine = StartCoroutine(IEInit());
    }
    /// <summary>
    /// IE初始化数据,为了结算的时候出现动画
    /// </summary>
    private IEnumerator IEInit()
    {
        // Cards appear one at a time with a 0.1-second gap, so the list builds up as an animation.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < GameDataController.Ball_Team_Data.Count; i++)
        {
            GameObject team = Instantiate(team_obj, parent_Transform);
            GameObject introduce = Instantiate(introduce_obj, parent_Transform);
            introduce.SetActive(false);
            BBC_BallTeam tmp_BallTeam = team.GetComponent<BBC_BallTeam>();
            BallTeamData t_BallReamData = new BallTeamData(GameDataController.Ball_Team_Data[i], GameDataController.m_BallTeamConfigData);
            tmp_BallTeam.Init(this, introduce, t_BallReamData);
            m_BallTeamList.Add(tmp_BallTeam);
            yield return new WaitForSeconds(0.1f);
        }
    }
    public int GetBallTeamCount()
    {
        return m_BallTeamList.Count;
    }

    #region 玩家事件
    /// <summary>
    /// 购买时,事件
    /// </summary>
    public void BuyTeamEvent(BBC_BallTeam t_BallTeam)
    {
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        // When the number of owned teams equals the allowed count, a limit tip is shown instead of
        // the deal dialog.
        if (m_BallTeam.Count == GameDataController._instance.allowCreateBallTeamCount)
        {
            deal_Obj.SetActive(false);
            tip_Obj.SetActive(true);
            m_BBC_BallTeamTip.Init(TipType.OnlyOne);
        }
        else
        {
            deal_Obj.SetActive(true);
            tip_Obj.SetActive(false);
            m_BallTeamDeal.Init(t_BallTeam, DealType.buy);
            // Clears old listeners first so the shared buy button acts only on the team that
            // opened the dialog.
            m_BallTeamDeal.buyButton.onClick.RemoveAllListeners();
            m_BallTeamDeal.buyButton.onClick.AddListener(() =>
            {
                BuyBallTeam(t_BallTeam);
                GameSoundController._instance.PlayOnClickButtonSound();
            });
        }
    }
    /// <summary>
    /// 购买球队
    /// </summary>
    private void BuyBallTeam(BBC_BallTeam t_BallTeam)
    {
        BallTeamData t_BallTeamData = t_BallTeam.GetData();
        long costMoney = t_BallTeamData.buyMoney;
        if (t_BallTeam.GetIfHadBuy())
        {
            // A team owned before costs 1.5 times its current value; for example, 2,000,000
            // becomes 3,000,000.
            costMoney = System.Convert.ToInt64(costMoney * 1.5);
        }
        if (m_Player.money >= costMoney)
        {
            // On success the money is taken, the card is added to the owned list and redrawn, and
            // only the first purchase of the session writes a player record.
            m_Player.money -= costMoney;
            GameSoundController._instance.PlayCostMoneySound();
            //添加
            m_BallTeam.Add(t_BallTeam);
            t_BallTeam.BuySuccess();
            if (isFirst)
            {
                FirstBuyRecord(t_BallTeam);
                isFirst = false;
            }
            deal_Obj.SetActive(false);
        }
        else
        {
            deal_Obj.SetActive(false);
            tip_Obj.SetActive(true);
            m_BBC_BallTeamTip.Init(TipType.NotEnoughMoney);
        }
    }
    /// <summary>
    /// 出售事件
    /// </summary>
    public void SaleTeamEvent(BBC_BallTeam t_BallTeam)
    {
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        if (m_BallTeam.Contains(t_BallTeam))
        {
            deal_Obj.SetActive(true);
            tip_Obj.SetActive(false);
            m_BallTeamDeal.Init(t_BallTeam, DealType.sale);
            m_BallTeamDeal.saleButton.onClick.RemoveAllListeners();
            m_BallTeamDeal.saleButton.onClick.AddListener(() =>
            {
                SaleBallTeam(t_BallTeam);
                GameSoundController._instance.PlayOnClickButtonSound();
            });
        }
        else
        {
            deal_Obj.SetActive(false);
            tip_Obj.SetActive(true);
            m_BBC_BallTeamTip.Init(TipType.DontHave);
        }
    }
    /// <summary>
    /// 出售球队
    /// </summary>
    private void SaleBallTeam(BBC_BallTeam t_BallTeam)
    {
        BallTeamData t_BallTeamData = t_BallTeam.GetData();
        // The refund is the team's current buyMoney, so upgrades that raised its value are
        // returned on sale.
        m_Player.money += t_BallTeamData.buyMoney;
        GameSoundController._instance.PlayAddMoneySound();
        t_BallTeam.SaleSuccess();
        m_BallTeam.Remove(t_BallTeam);
        deal_Obj.SetActive(false);
    }
    /// <summary>
    /// 强化球队
    /// </summary>
    public void UpTeamStatsEvent(BBC_BallTeam t_BallTeam, TeamStats teamStats)
    {
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        if (m_BallTeam.Contains(t_BallTeam))
        {
            deal_Obj.SetActive(true);
            tip_Obj.SetActive(false);
            // With confirmation on, the upgrade runs only after the dialog's button is pressed.
            // With it off, the upgrade runs at once and UpTeamStats hides the dialog again.
            if (ifNeedTip_UP)
            {
                m_BallTeamDeal.Init(t_BallTeam, teamStats, ifNeedTip_UP);
                m_BallTeamDeal.upButton.onClick.RemoveAllListeners();
                m_BallTeamDeal.upButton.onClick.AddListener(() =>
                {
                    UpTeamStats(t_BallTeam, teamStats);
                    ifNeedTip_UP = m_BallTeamDeal.GetIfNeedTip();
                    GameSoundController._instance.PlayOnClickButtonSound();
                });
            }
            else
            {
                UpTeamStats(t_BallTeam, teamStats);
            }
        }
        else
        {
            deal_Obj.SetActive(false);
            tip_Obj.SetActive(true);
            m_BBC_BallTeamTip.Init(TipType.DontHave);
        }
    }
    /// <summary>
    /// 强化球队事件
    /// </summary>
    public void UpTeamStats(BBC_BallTeam t_BallTeam, TeamStats teamStats)
    {
        BallTeamData t_BallTeamData = t_BallTeam.GetData();
        // The cost is taken before the card makes its random roll, and the card reports the result
        // through UpResultTip.
        if (m_Player.money >= t_BallTeamData.upMoney)
        {
            m_Player.money -= t_BallTeamData.upMoney;
            GameSoundController._instance.PlayCostMoneySound();
            t_BallTeam.AddBallTeamStats(teamStats);
            deal_Obj.SetActive(false);
        }
        else
        {
            deal_Obj.SetActive(false);
            tip_Obj.SetActive(true);
            m_BBC_BallTeamTip.Init(TipType.NotEnoughMoney);
        }
    }
    /// <summary>
    /// 升级结果提示
    /// </summary>
    public void UpResultTip(bool result,float source_K=0, float current_K = 0, TeamStats stats= TeamStats.coach_data_01)
    {
        // Success replaces the deal dialog with a tip showing the stat's old and new values.
        // Failure leaves the dialogs as they are and creates a failure marker under upFail_obj_Tr.
        if (result)
        {
            deal_Obj.SetActive(false);
            tip_Obj.SetActive(true);
            m_BBC_BallTeamTip.Init(TipType.UpSucceed, stats, source_K, current_K);
            GameSoundController._instance.PlayBBCUpSuccessSound();
        }
        else
        {
            Instantiate(upFail_obj, upFail_obj_Tr);
        }
    }
    /// <summary>
    /// 得到当前球队价值之和
    /// </summary>
    public long GetTotalMoney()
    {
        // Adds the current buyMoney of owned teams only; with none owned the result is 0.
        long count = 0;
        if (m_BallTeam.Count != 0)
        {
            foreach (BBC_BallTeam tmp_BallTeam in m_BallTeam)
            {
                count += tmp_BallTeam.GetData().buyMoney;
            }
        }
        return count;
    }
    /// <summary>
    /// 进入下一年
    /// </summary>
    public void NextYear()
    {
        // Every team moves forward a year, owned or not, so unowned teams keep changing.
        for (int i = 0; i < m_BallTeamList.Count; i++)
        {
            m_BallTeamList[i].NextYear(m_Player);
        }
    }
    /// <summary>
    /// 得到此时总收入
    /// </summary>
    public void Income()
    {
        for (int i = 0; i < m_BallTeamList.Count; i++)
        {
            // Every team's rank is updated first, but only owned teams pay income.
            m_BallTeamList[i].UpdateNum();
        }
        if (m_BallTeam.Count != 0)
        {
            foreach (BBC_BallTeam tmp_BallTeam in m_BallTeam)
            {
                tmp_BallTeam.Income(m_Player);
            }
        }
    }
    /// <summary>
    /// 首次购买记录
    /// </summary>
    private void FirstBuyRecord(BBC_BallTeam t_BallTeam)
    {
        string record = string.Format(LanguageController.GetText("tx_code_BuyTeamRecord"), GameDataController.year, t_BallTeam.GetData().teamName);
        m_Player.addPlayerRecord(record);
    }
    /// <summary>
    /// 重置BallTeam
    /// </summary>
    public void ResetBallTeam()
    {
        // Stops setup first so no more cards are created while the radar maps and child objects
        // are being destroyed.
        if (initCoroutine != null) StopCoroutine(initCoroutine);
        for (int i = 0; i < m_BallTeamList.Count; i++)
        {
            m_BallTeamList[i].DoDestroy();
        }
        foreach (Transform tr in parent_Transform)
        {
            Destroy(tr.gameObject);
        }
        m_BallTeam.Clear();
        m_BallTeamList.Clear();
    }
    /// <summary>
    /// 关闭所有介绍界面
    /// </summary>
    public void CloseAllIntroduce(BBC_BallTeam t_BallTeam)
    {
        for (int i = 0; i < m_BallTeamList.Count; i++)
        {
            if (t_BallTeam != m_BallTeamList[i])
            {
                m_BallTeamList[i].CloseMyIntroduce();
            }
        }
    }
    /// <summary>
    /// 得到最好成绩的冠军数量
    /// </summary>
    public int GetBestChampionNum()
    {
        int bestChampion = 0;
        if (m_BallTeam.Count != 0)
        {
            // Lower champion_Num is better, with 1 meaning champion, so the search keeps the
            // minimum starting from a high value. With no owned teams the result is 0.
            bestChampion = 100;
            foreach (BBC_BallTeam tmp_BallTeam in m_BallTeam)
            {
                int num = tmp_BallTeam.GetChampion_Num();
                if (num <= bestChampion)
                {
                    bestChampion = num;
                }
            }
        }
        return bestChampion;
    }

    public void ShowObj(bool state)
    {
        if (state)
        {
            // Hides the screen by setting its x scale to 0 rather than deactivating it, so the
            // object stays active while it cannot be seen.
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(0f, 1f, 1f);
        }
    }
    #endregion



}
