/*
 * Represents one possible outcome of a choice. ResultEvent applies its stat changes without the
 * money or illness checks a choice makes, then fires its special event if one was bound.
 */
using UnityEngine;

public class DailyEvent_Result : DailyEvent_ChoiceAndResult_Base {   
    public int rollRate;
    public void ResultEvent()
    {
        DefaultAction();
        if (delSpecialEvent != null)
        {
            delSpecialEvent();
        }
    }

    public void DefaultAction()
    {
        m_Player.money += money;
        m_Player.SetYearCount();        
        m_Player.ChangeHealth(health);
        m_Player.ChangeReputation(reputation);
        m_Player.UpdateHealthIcon();
    }

    public override void SetSpecialEvent()
    {
        if (specialEventID != -1)
        {
            dailyEvent_SpecialEvent.GetSpecialEvent(this);
        }
    }
}
