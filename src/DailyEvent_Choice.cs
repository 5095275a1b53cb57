/*
 * Models a player choice in a daily event along with its possible outcomes. The controller calls
 * RollResult or TestRollResult when it shows the event, storing the picked DailyEvent_Result and
 * its ResultEvent. A later button click runs ChoicEvent, which applies the choice's own stat
 * changes and, if that succeeds, its special event and the stored result. The shared base class
 * holds the stat deltas and the special-event delegate for both choices and results.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class DailyEvent_Choice :DailyEvent_ChoiceAndResult_Base {   
    public bool tag_HaveResult=false;
    public List<DailyEvent_Result> listDailyEvent_Result = new List<DailyEvent_Result>();
        
    public DailyEvent_Result curResult;   
    delegate void delResultWillDo();
    /// <summary>
    /// Set by RollResult or TestRollResult. When it is null, ChoicEvent shows the hint text instead
    /// of running a result.
    /// </summary>
    delResultWillDo resultWillDo;

    public void ChoicEvent()
    {
        if (DefaultAction() == true)
        {
            if (delSpecialEvent != null)
            {
                delSpecialEvent();
            }            
            if (resultWillDo == null)
            {
                GameHintController._instance.ShowHintText();
            }
            else if (resultWillDo != null)
            {
                resultWillDo();
            }
            if(tag_HaveResult)
            {
                GameSoundController._instance.PlayEventGoodSound();
            }
        }
        else
        {
            // Failure path: the money check comes first, so a player who is both short of money
            // and ill sees only the money hint. The controller's object is hidden and the panels
            // reset to the choose table.
            if (m_Player.money + this.money < 0)
            {
                GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), false, true, false, HintType_Other.Common);
            }
            else if (GameDataController.isill)
            {
                GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_illDonothing"), false, true, false, HintType_Other.Common);
            }
            GameHintController._instance.ShowHintText();
            dailyEventController.gameObject.SetActive(false);
            dailyEventController.objChooseTable.SetActive(true);
            dailyEventController.objResultTable.SetActive(false);            
        }
        // Runs on both the success and the failure path.
        m_Player.RecordByTotalMoney();
    }

    public void RollResult()
    {
        resultWillDo = null;
        curResult = null;
        // Two-way split on a 0 to 99 roll: result 0 wins when the roll is below its rollRate. With
        // rollRate 70, rolls 0 to 69 give result 0 and 70 to 99 give result 1. The list needs at
        // least two results.
        int rollResult = UnityEngine.Random.Range(0, 100);
        if (rollResult < listDailyEvent_Result[0].rollRate)
        {
            resultWillDo = listDailyEvent_Result[0].ResultEvent;
            curResult = listDailyEvent_Result[0];
        }
        else
        {
            resultWillDo = listDailyEvent_Result[1].ResultEvent;
            curResult = listDailyEvent_Result[1];
        }
    }

    public void TestRollResult(int ResultNum)
    {
        resultWillDo = null;
        curResult = null;
        resultWillDo = listDailyEvent_Result[ResultNum].ResultEvent;
        curResult = listDailyEvent_Result[ResultNum];
    }

    public bool DefaultAction()
    {
        if(GameDataController.isill)
        {
            return false;
        }
        // Changes nothing and returns false when the player is ill or when this choice's money
        // would take the balance below zero, for example a balance of 500 with money -800.
        if (m_Player.money + this.money < 0 || GameDataController.isill)
        {
            return false;
        }        
        m_Player.money += money;
        m_Player.SetYearCount();
        m_Player.ChangeHealth(health);
        m_Player.ChangeReputation(reputation);
        m_Player.UpdateHealthIcon();
        return true;
    }

    /// <summary>
    /// A specialEventID of -1 means no special event. Results are initialised here so they share
    /// the same player and handler.
    /// </summary>
    public override void SetSpecialEvent()
    {
        if (specialEventID != -1)
        {
            dailyEvent_SpecialEvent.GetSpecialEvent(this);
        }
        foreach (var item in listDailyEvent_Result)
        {
            item.Init(m_Player, dailyEvent_SpecialEvent, dailyEventController);
        }
    }

}

public abstract class DailyEvent_ChoiceAndResult_Base
{    
    public Player m_Player;
    public string name;
    public string txWords;
    public long money;
    public int health;
    public int reputation;
    public int specialEventID;
    public string specialEventWords;
    public delegate void delSpecial();
    public delSpecial delSpecialEvent;
    
    public DailyEvent_SpecialEvent dailyEvent_SpecialEvent;
    public DailyEventController dailyEventController;
    public abstract void SetSpecialEvent();
        
    /// <summary>
    /// The player and handler must be set before SetSpecialEvent, which passes this object to
    /// dailyEvent_SpecialEvent.GetSpecialEvent.
    /// </summary>
    public void Init(Player player, DailyEvent_SpecialEvent dailyEvent_SpecialEvent,DailyEventController dailyEventController)
    {
        this.m_Player = player;
        this.dailyEvent_SpecialEvent = dailyEvent_SpecialEvent;
        SetSpecialEvent();
        this.dailyEventController= dailyEventController;
    }    
}

public class DailyEvent_DefalutDataForChoiceAndResult
{    
    public string name = string.Empty;
    public string txWords = string.Empty;
    public long money = 0;
    public int health = 0;
    public int reputation = 0;
    /// <summary>
    /// -1 is the no-special-event value that SetSpecialEvent checks for.
    /// </summary>
    public int specialEventID = -1;
    public string specialEventWords = string.Empty;
    public int rollRate = 0;    
}
