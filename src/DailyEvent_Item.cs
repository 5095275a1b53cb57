/*
 * Holds one daily event entry: its section, weight and cumulative roll start, plus the choices it
 * offers. Init forwards the player, special-event handler and controller to each choice, and each
 * choice passes them on to its results.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DailyEvent_Item {
    public int ID;
    public string eventName;
    public int propertySection;
    public int rollWeight;
    public int rollRate;
    public string yes_Content;
    public string no_Content;
    public Button btnYes;
    public Button btnNo;
    public List<DailyEvent_Choice> listDailyEvent_Choice = new List<DailyEvent_Choice>();
    public DailyEvent_SpecialEvent dailyEvent_SpecialEvent;
    public void Init(Player player, DailyEvent_SpecialEvent dailyEvent_SpecialEvent, DailyEventController dailyEventController)
    {
        this.dailyEvent_SpecialEvent = dailyEvent_SpecialEvent;
        foreach (var item in listDailyEvent_Choice)
        {
            item.Init(player, dailyEvent_SpecialEvent, dailyEventController);
        }
    }

    public void ShowResult()
    {
    }
}
