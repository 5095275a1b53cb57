/*
 * Manages one actor slot in the filming screen, built on BBC_Filmer's id, player, tip, deal popup
 * and operating fields. A locked slot shows only its add button and is opened by CreateNewActor.
 * An open slot draws random actors by rolling a luck number and choosing an id range by quality
 * thresholds. The actor is picked from the shared pool returned by
 * operating.GetTempActorsDataBase, whose ifUsed flags keep two slots from holding the same actor.
 * Each paid draw doubles the next cost, and reset hands the slot's actors back to the pool.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_FilmActor : BBC_Filmer
{
    public Text tx_ActorName;
    public Button randomActorNameBtn;
    public Button AddActorNameBtn;
    public ActorState state;

    /// <summary>
    /// Actor currently held by the slot; its pool entry is flagged ifUsed while it is held.
    /// </summary>
    private ActorData actorData;
    /// <summary>
    /// Holds the previous actor only during a redraw, so that its pool flag can be cleared after a
    /// new actor is found.
    /// </summary>
    private ActorData LastActorData;
    private long RandomActorCost;
    /// <summary>
    /// Number of paid draws since Init; CalcRandomActorCost uses it as the exponent of the cost
    /// doubling.
    /// </summary>
    private int randomActorTimes;

    public int testID = 1001;

    /// <summary>
    /// Resets the draw state and binds the shared popups. Only NotOpen and Open set id, player and
    /// state; NotOpen shows only the add button, Open shows the name and the draw button. Listeners
    /// are removed before they are added, so repeated Init calls do not stack handlers.
    /// </summary>
    public void Init(int id, Player Player, BBC_FilmingTip tip, BBC_FilmingDeal deal, BBC_FilmingOperating operating, ActorState state = ActorState.NotOpen)
    {
        actorData = null;
        LastActorData = null;
        randomActorTimes = 0;
        RandomActorCost = GameDataController.m_filmingConfigData.randomActorCost;
        this.operating = operating;
        tipObj = tip;
        dealObj = deal;

        if (state == ActorState.NotOpen)
        {
            this.id = id;
            m_Player = Player;
            this.state = state;

            tx_ActorName.gameObject.SetActive(false);
            randomActorNameBtn.gameObject.SetActive(false);
            AddActorNameBtn.gameObject.SetActive(true);
            tx_ActorName.text = string.Empty;
        }
        else if (state == ActorState.Open)
        {
            this.id = id;
            m_Player = Player;
            this.state = state;

            tx_ActorName.gameObject.SetActive(true);
            randomActorNameBtn.gameObject.SetActive(true);
            AddActorNameBtn.gameObject.SetActive(false);
            tx_ActorName.text = string.Empty;
        }

        //创建演员按钮
        AddActorNameBtn.onClick.RemoveAllListeners();
        AddActorNameBtn.onClick.AddListener(() => { AddBtnListener(ActorOperating.Create); });
        //随机演员按钮
        randomActorNameBtn.onClick.RemoveAllListeners();
        randomActorNameBtn.onClick.AddListener(() => { AddBtnListener(ActorOperating.Random); });
    }

    /// <summary>
    /// 按钮监听
    /// </summary>
    /// <param name="operat"></param>
    private void AddBtnListener(ActorOperating operat)
    {
        //随机演员
        if (operat == ActorOperating.Random)
        {
            // This check uses the cost at the time of the click; RandomActor checks the money
            // again before it charges.
            if (m_Player.money >= CalcRandomActorCost())
            {
                // When the deal popup asks for confirmation, the draw happens in its OK handler;
                // otherwise the actor is drawn at once.
                if (dealObj.GetIfNeedTip())
                {
                    OpenDealPopup(ActorOperating.Random);
                    GameSoundController._instance.PlayOnClickButtonSound();
                }
                else
                {
                    NoTipsRandomActor();
                }
            }
            else
            {
                tipObj.gameObject.SetActive(true);
                tipObj.Init(TipType.NotEnoughMoneyToRandomActor);
                GameSoundController._instance.PlayOnClickButtonFailedSound();
            }
        }
        //创建演员
        else if (operat == ActorOperating.Create)
        {
            // Creation passes no cost to CreateNewActor, so this only requires a balance that is
            // not negative.
            if (m_Player.money >= 0)
            {
                OpenDealPopup(ActorOperating.Create);
                GameSoundController._instance.PlayOnClickButtonSound();
            }
            else
            {
                tipObj.gameObject.SetActive(true);
                tipObj.Init(TipType.NotEnoughMoneyToCreate);
                GameSoundController._instance.PlayOnClickButtonFailedSound();
            }
        }
    }

    /// <summary>
    /// 打开对话框
    /// </summary>
    /// <param name="operat"></param>
    private void OpenDealPopup(ActorOperating operat)
    {
        dealObj.Init(this, operat, true);

        if (operat == ActorOperating.Random)
        {
            // The luck number is rolled when the popup opens, not when OK is pressed, so reopening
            // the popup rolls again.
            LuckNumData luckNumData = GameDataController.m_LuckyNumDataDic[1002];
            //勾选演艺三线
            int chanceAdd = 0;
            if (GameDataController._instance.m_AppointmentController.IfUsedThreeLineIdol())
            {
                chanceAdd = 5;
            }
            else
            {
                chanceAdd = 0;
            }

            // Luck = a roll from 1 to 100 (Unity's integer Random.Range excludes its upper bound)
            // + the investment's luckyNum + reputation × renownNum truncated to int + the idol
            // bonus. Example: 60 + 10 + (int)(12 × 0.5) + 5 = 81.
            int luckyNum = Random.Range(1, 101) + operating.investData.luckyNum + (int)(m_Player.GetReputation() * GameDataController.m_filmingConfigData.renownNum) + chanceAdd;
            dealObj.OkButton.onClick.RemoveAllListeners();
            dealObj.OkButton.onClick.AddListener(() =>
            {
                // Thresholds are tested from highest to lowest, so the first bound the luck
                // reaches picks the id range. A luck below the white bound draws nothing, but the
                // popup still closes.
                if (luckyNum >= luckNumData.origin)
                {
                    RandomActor(1001, 1035);
                }
                else if (luckyNum >= luckNumData.purple)
                {
                    RandomActor(2001, 2034);
                }
                else if (luckyNum >= luckNumData.blue)
                {
                    RandomActor(3001, 3034);
                }
                else if (luckyNum >= luckNumData.green)
                {
                    RandomActor(4001, 4011);
                }
                else if (luckyNum >= luckNumData.white)
                {
                    RandomActor(5001, 5010);
                }
                dealObj.gameObject.SetActive(false);
            });
        }
        else if (operat == ActorOperating.Create)
        {
            dealObj.OkButton.onClick.RemoveAllListeners();
            dealObj.OkButton.onClick.AddListener(() =>
            {
                CreateNewActor(operating.actorDic);
                dealObj.gameObject.SetActive(false);
                GameSoundController._instance.PlayOnClickButtonSound();
            });
        }
    }

    /// <summary>
    /// 无弹窗下的直接随机演员
    /// </summary>
    private void NoTipsRandomActor()
    {
        // Same roll and threshold chain as the OK handler in OpenDealPopup, run without a popup.
        LuckNumData luckNumData = GameDataController.m_LuckyNumDataDic[1002];
        int chanceAdd = 0;
        if (GameDataController._instance.m_AppointmentController.IfUsedThreeLineIdol())
        {
            chanceAdd = 5;
        }
        else
        {
            chanceAdd = 0;
        }

        int luckyNum = Random.Range(1, 101) + operating.investData.luckyNum + (int)(m_Player.GetReputation() * GameDataController.m_filmingConfigData.renownNum) + chanceAdd;

        if (luckyNum >= luckNumData.origin)
        {
            RandomActor(1001, 1035);
        }
        else if (luckyNum >= luckNumData.purple)
        {
            RandomActor(2001, 2034);
        }
        else if (luckyNum >= luckNumData.blue)
        {
            RandomActor(3001, 3034);
        }
        else if (luckyNum >= luckNumData.green)
        {
            RandomActor(4001, 4011);
        }
        else if (luckyNum >= luckNumData.white)
        {
            RandomActor(5001, 5010);
        }
    }

    /// <summary>
    /// 计算抽卡需要的费用
    /// 费用公式 = 基础需求值 * (2 ^ 抽卡次数) 
    /// </summary>
    /// <returns></returns>
    public long CalcRandomActorCost()
    {
        // Cost = base × 2^draws. Example: a base of 1000 after three draws costs 8000. The power
        // is computed as a float before the cast to long.
        long ActorCost = RandomActorCost * (long)Mathf.Pow(2, randomActorTimes);
        return ActorCost;
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    private void UpdateUI()
    {
        // Requires actorData to have been set by RandomActor.
        tx_ActorName.text = actorData.name;
        tx_ActorName.color = QualityColor(actorData.quality);
    }

    /// <summary>
    /// 随机演员
    /// </summary>
    public void RandomActor(int min, int max)
    {
        if (m_Player.money >= CalcRandomActorCost())
        {
            if (actorData == null)
            {
                // Redraws until it finds an entry whose ifUsed flag is clear; if every id in the
                // range is in use, this loop does not end.
                actorData = operating.GetTempActorsDataBase()[Random.Range(min, max)];

                while (actorData.ifUsed)
                {
                    actorData = operating.GetTempActorsDataBase()[Random.Range(min, max)];
                }

                operating.GetTempActorsDataBase()[actorData.id].ifUsed = true;
            }
            else
            {
                LastActorData = actorData;

                // The held actor is still flagged as used, so the loop always draws at least once
                // and cannot keep the same actor. The old flag is cleared only after a new one is
                // found.
                while (actorData.ifUsed)
                {
                    actorData = operating.GetTempActorsDataBase()[Random.Range(min, max)];
                }//此时actorData一定不是被使用过的

                operating.GetTempActorsDataBase()[LastActorData.id].ifUsed = false;
                operating.GetTempActorsDataBase()[actorData.id].ifUsed = true;
                LastActorData = null;
            }

            UpdateUI();
            m_Player.money -= CalcRandomActorCost();
            GameSoundController._instance.PlayCostMoneySound();
            // Flags the operating object for a reset and records the current investment as the old
            // one.
            operating.IfNeedReset = true;
            operating.oldInvestData = operating.investData;
            randomActorTimes++;
        }
        else
        {
            tipObj.gameObject.SetActive(true);
            tipObj.Init(TipType.NotEnoughMoney);
            GameSoundController._instance.PlayOnClickButtonFailedSound();
        }
    }

    /// <summary>
    /// Opens the slot and registers it in dic under its id, once only. The money is checked first
    /// and charged only when it is above zero. Returns false and shows a tip when the player cannot
    /// pay.
    /// </summary>
    public bool CreateNewActor(Dictionary<int, BBC_FilmActor> dic, long money = 0)
    {
        if (m_Player.money >= money)
        {
            state = ActorState.Open;

            tx_ActorName.gameObject.SetActive(true);
            randomActorNameBtn.gameObject.SetActive(true);
            AddActorNameBtn.gameObject.SetActive(false);

            if (!dic.ContainsKey(id))
            {
                dic.Add(id, this);
            }

            if (money > 0)
            {
                m_Player.money -= money;
                GameSoundController._instance.PlayCostMoneySound();
            }

            return true;
        }
        else
        {
            tipObj.gameObject.SetActive(true);
            tipObj.Init(TipType.NotEnoughMoney);
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return false;
        }
    }

    /// <summary>
    /// Clears both pool flags this slot may hold, so other slots can draw those actors again.
    /// randomActorTimes is not changed here, so the draw cost is reset only by Init.
    /// </summary>
    public void reset()
    {
        if (LastActorData != null)
        {
            operating.GetTempActorsDataBase()[LastActorData.id].ifUsed = false;
        }
        if (actorData != null)
        {
            operating.GetTempActorsDataBase()[actorData.id].ifUsed = false;
        }
        tx_ActorName.text = string.Empty;
        actorData = null;
        LastActorData = null;
    }

    public ActorData GetData()
    {
        return actorData;
    }
}
