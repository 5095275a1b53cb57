/*
 * Runs the reputation-based daily event: it decides whether an event fires, picks one by a
 * weighted roll, fills the Yes/No dialog and later shows the outcome that was rolled. Init runs
 * once. It wires every content item's choices and results to the player and the special-event
 * handler, then stores each item's cumulative rollRate within its reputation section.
 * TriggerDailyEvent uses the player's reputation to choose a trigger tier and rolls that tier's
 * percentage. On success it draws an item from the matching section by weight. ShowContent rebinds
 * both buttons and rolls each choice's result in advance, so ShowResult only reads the stored
 * outcome.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using LuaInterface;

public class DailyEventController : MonoBehaviour
{
    [HideInInspector]
    public Player m_Player;
    [HideInInspector]
    public DailyEvent_SpecialEvent dailyEvent_SpecialEvent;
    /// <summary>
    /// Keeps Init to a single run. Choices and results add their special-event handlers with +=, so
    /// a second Init would subscribe them again and they would fire more than once per click.
    /// </summary>
    private bool tag_InitFinished;
    /****************日常事件UI*********************/
    public Button btnYes;
    public Button btnNo;
    public Text txEventContent;
    public Text txYes;
    public Text txNo;
    public Text txResultTitle;
    public Text txResultContent;
    public Text txResultContent_property;
    public Text txResultRate;
    public GameObject objChooseTable;
    public GameObject objResultTable;
    public GameObject objDailyEvent;
    public Text txYesProperty;
    public Text txNoProperty;
    public Text txYesPropertyWords;
    public Text txNoPropertyWords;
    private bool bl = true;

    public void Init()
    {
        if(tag_InitFinished)
        {
            return;
        }
        tag_InitFinished = true;
        foreach (var item in GameDataController.DailyEvent_Reputation_Content_Datas)
        {
            item.Init(m_Player, dailyEvent_SpecialEvent,this);
        }
        // The cumulative rollRate values are computed only here. RollResult depends on them and on
        // the content list keeping the same order afterwards.
        SetItemRollRate("reputation");
        
    }

    public void TriggerDailyEvent()
    {            
        TriggerDailyReputationEvent();
    }

    private void TriggerDailyReputationEvent()
    {
        // Walks the tiers from the last entry back and stops at the first whose threshold the
        // reputation reaches. If thresholds are listed in ascending order, the highest qualifying
        // tier wins: with thresholds 0, 100 and 500, a reputation of 250 selects the 100 tier.
        for (int i = GameDataController.DailyEvent_Reputation_TriggerRate_Datas.Count-1; i >= 0; i--)
        {
            if (m_Player.GetReputation() >= GameDataController.DailyEvent_Reputation_TriggerRate_Datas[i].propertyValues)
            {
                // Random.Range with int bounds excludes the maximum, so the roll is 0 to 99 and
                // rate works as a percentage: a rate of 30 fires on rolls 0 to 29.
                int rollResult = UnityEngine.Random.Range(0, 100);
                if (rollResult < GameDataController.DailyEvent_Reputation_TriggerRate_Datas[i].rate)
                {
                    GameHintController._instance.ShowDailyEventHint();
                    // The tier's threshold doubles as the section key that content items carry in
                    // propertySection.
                    ExecuteDailyEvent("reputation", GameDataController.DailyEvent_Reputation_TriggerRate_Datas[i].propertyValues);
                }
                // Breaks whether or not the roll succeeded, so a failed roll never falls back to a
                // lower tier. If no threshold is reached, no event happens.
                break;
            }
        }
    }

    private void ExecuteDailyEvent(string TargetPart,int curSection)
    {
        RollResult( TargetPart, curSection);        
    }

    /// <summary>
    /// Weighted pick within one section: each item owns the range from its rollRate up to rollRate
    /// plus rollWeight. The filtered list is built in the same order as in SetItemRollRate, which
    /// is what makes the stored rollRate values line up with this list.
    /// </summary>
    private void RollResult(string TargetPart,int curSection)
    {
        List<DailyEvent_Item> itemListTemp = new List<DailyEvent_Item>();
        int allWeight = 0;
        List<DailyEvent_Item> contentListTemp = GetContentData(TargetPart);
        foreach (var item in contentListTemp)
        {
            if (item.propertySection == curSection)
            {
                itemListTemp.Add(item);
                allWeight += item.rollWeight;
            }        
        }

        // Example: weights 30, 50 and 20 give rollRates 0, 30 and 80, with allWeight 100. A roll
        // of 45 lands on the second item and a roll of 85 on the last.
        int rollResult = UnityEngine.Random.Range(0, allWeight);

        // Scanning from the end, the last item takes any roll at or above its start. Every other
        // item also needs the roll to be below the next item's start. If the section has no items,
        // the loop does not run and nothing is shown.
        for (int i = itemListTemp.Count - 1; i >= 0; i--)
        {
            if (rollResult >= itemListTemp[i].rollRate && i == (itemListTemp.Count - 1))
            {
                ShowContent(itemListTemp[i]);
                break;
            }
            else if (rollResult >= itemListTemp[i].rollRate && rollResult < itemListTemp[i + 1].rollRate)
            {
                ShowContent(itemListTemp[i]);
                break;
            }
        }
    }

    /// <summary>
    /// Maps a part name to its trigger-tier table; any name other than "reputation" yields null.
    /// </summary>
    private List<DailyEvent_TriggerRate> GetTriggerData(string TargetPart)
    {
        switch (TargetPart)
        {
            case "reputation":
                return GameDataController.DailyEvent_Reputation_TriggerRate_Datas;                
            default:
                return null;                
        }
    }
    /// <summary>
    /// Maps a part name to its content items in the same way, returning null for unknown names.
    /// </summary>
    private List<DailyEvent_Item> GetContentData(string TargetPart)
    {
        switch (TargetPart)
        {
            case "reputation":
                return GameDataController.DailyEvent_Reputation_Content_Datas;                
            default:
                return null;                
        }
    }
    /// <summary>
    /// Gives each item a rollRate equal to the sum of the weights of the items before it in the
    /// same section. Each section is numbered from 0 on its own.
    /// </summary>
    private void SetItemRollRate(string TargetPart)
    {
        List<DailyEvent_Item> itemListTemp=new List<DailyEvent_Item>();

        List<DailyEvent_TriggerRate> triggerDatasTemp = GetTriggerData(TargetPart);
        List<DailyEvent_Item> contentDatasTemp = GetContentData(TargetPart);

        for (int i = 0; i < triggerDatasTemp.Count; i++)
        {
            itemListTemp.Clear();
            foreach (var item in contentDatasTemp)
            {
                if (item.propertySection == triggerDatasTemp[i].propertyValues)
                {
                    itemListTemp.Add(item);
                    // Runs after every addition and recomputes the prefix sums over the partial
                    // list. The values left after a section's last item are the complete ones.
                    SetItemRollRateFurther<DailyEvent_Item>(itemListTemp);
                }
            }
        }
    }

    /// <summary>
    /// Prefix sum: the first item starts at 0 and each later item starts where the previous one's
    /// weight ends, so weights 30, 50 and 20 give 0, 30 and 80.
    /// </summary>
    private void SetItemRollRateFurther<T>(List <T>list) where T:DailyEvent_Item
    {        
        for (int i = 0; i < list.Count; i++)
        {
            if (i == 0)
            {
                list[i].rollRate = 0;
            }
            else
            {
                list[i].rollRate = list[i - 1].rollRate + list[i-1].rollWeight;
            }           
        }
    }

    /// <summary>
    /// Listeners are cleared first so handlers from a previous event do not also run. Choice index
    /// 0 fills the Yes side and index 1 the No side, so every item needs at least two choices.
    /// </summary>
    private void ShowContent(DailyEvent_Item item)
    {
        txEventContent.text = item.eventName;
        btnYes.onClick.RemoveAllListeners();
        btnNo.onClick.RemoveAllListeners();

        // Choices named "Yes" bind to btnYes and any other name binds to btnNo. A choice with
        // results rolls its outcome now, at display time, so the result ShowResult reads later is
        // already fixed. A choice without results only closes the dialog.
        foreach (var choice in item.listDailyEvent_Choice)
        {
            if (choice.name == "Yes")
            {
                if (choice.tag_HaveResult == true)
                {
                    DailyEvent_Choice choice_Temp = choice;
                    choice_Temp.RollResult();
                    btnYes.onClick.AddListener(() => ShowResult(choice_Temp));
                    btnYes.onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);
                }
                else
                {
                    btnYes.onClick.AddListener(CloseDailyEventTable);
                }
            }
            else
            {
                if (choice.tag_HaveResult == true)
                {
                    DailyEvent_Choice choice_Temp = choice;
                    choice_Temp.RollResult();
                    btnNo.onClick.AddListener(() => ShowResult(choice_Temp));
                    btnNo.onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);
                }
                else
                {
                    btnNo.onClick.AddListener(CloseDailyEventTable);
                }
            }
        }
        // UnityEvent calls runtime listeners in the order they were added. On a click, the result
        // panel and sound (or the close) therefore run before ChoicEvent applies the choice's
        // effects.
        btnYes.onClick.AddListener(item.listDailyEvent_Choice[0].ChoicEvent);
        btnNo.onClick.AddListener(item.listDailyEvent_Choice[1].ChoicEvent);
        txYes.text = item.listDailyEvent_Choice[0].txWords;
        txNo.text = item.listDailyEvent_Choice[1].txWords;

        // The property and words texts get the same summary. Only the property text gets the
        // trailing spaces below, and only when the choice changes money, reputation or health.
        ShowDefaultPropertyForChoice(item.listDailyEvent_Choice[0], txYesProperty);
        ShowDefaultPropertyForChoice(item.listDailyEvent_Choice[0], txYesPropertyWords);
        ShowDefaultPropertyForChoice(item.listDailyEvent_Choice[1], txNoProperty);
        ShowDefaultPropertyForChoice(item.listDailyEvent_Choice[1], txNoPropertyWords);

            if (CheckIfHasDefaultProperty(item.listDailyEvent_Choice[0]))
            {
                txYesProperty.text += "    ";
            }
            if (CheckIfHasDefaultProperty(item.listDailyEvent_Choice[1]))
            {
                txNoProperty.text += "    ";
            }
    }
    private void CloseDailyEventTable()
    {        
        objDailyEvent.SetActive(false);
        GameSoundController._instance.PlayOnClickButtonCloseSound();
    }

    /// <summary>
    /// Swaps the choose panel for the result panel and fills it from the result chosen in
    /// ShowContent or forced by TestResult.
    /// </summary>
    private void ShowResult(DailyEvent_Choice temp)
    {        
        txResultContent.text = string.Empty;
        objChooseTable.SetActive(false);
        // Result names must contain ')'. The title is the text after the first one, so "(A)Lucky"
        // shows "Lucky".
        txResultTitle.text = temp.curResult.name.Split(')')[1];
        // Shows the result's own rollRate through the localised format string.
        txResultRate.text = string.Format(LanguageController.GetText("tx_code_ResultRateDaily"), temp.curResult.rollRate);
        txResultContent.text = temp.curResult.txWords;
        txResultContent_property.text = string.Empty;
        ShowDefaultProperty(temp.curResult, txResultContent_property);
        // Special-event words go on their own line inside a colour tag, and only when the string
        // is not empty.
        if (temp.curResult.specialEventWords != string.Empty)
        {
            txResultContent_property.text += "\n<color=#EE6D3AFF>" + temp.curResult.specialEventWords+"</color>";
        }
        objResultTable.SetActive(true);        
    }

    /// <summary>
    /// Appends one line per nonzero stat, in the order money, reputation, health. Positive values
    /// get a "+" prefix; negative values already carry a minus sign. Returns false and appends
    /// nothing when all three are zero. It does not clear tx, so the caller empties it first.
    /// </summary>
    private bool ShowDefaultProperty(DailyEvent_ChoiceAndResult_Base target, Text tx)
    {
        if (target.money == 0 && target.reputation == 0 && target.health == 0)
        {
            return false;
        }
        if (target.money < 0)
        {
            // N0 formats with group separators and no decimals, so 12000 becomes "12,000" in a
            // culture that uses commas, or "+12,000" on the positive branch.
            tx.text += string.Format(LanguageController.GetText("tx_code_MoneyDaily"), target.money.ToString("N0"));
        }
        else if (target.money > 0)
        {
            tx.text += string.Format(LanguageController.GetText("tx_code_MoneyDaily"), "+" + target.money.ToString("N0"));
        }

        if (target.reputation < 0)
        {
            // A newline is added only when tx already has text, so the first line never starts
            // blank.
            if (tx.text != string.Empty)
            {
                tx.text += "\n";
            }
            tx.text += string.Format(LanguageController.GetText("tx_code_ReputarionDaily"), target.reputation);
        }
        else if (target.reputation > 0)
        {
            if (tx.text != string.Empty)
            {
                tx.text += "\n";
            }
            tx.text += string.Format(LanguageController.GetText("tx_code_ReputarionDaily"), "+" + target.reputation);
        }

        if (target.health < 0)
        {
            if (tx.text != string.Empty)
            {
                tx.text += "\n";
            }
            tx.text += string.Format(LanguageController.GetText("tx_code_HealthDaily"), target.health);
        }
        else if (target.health > 0)
        {
            if (tx.text != string.Empty)
            {
                tx.text += "\n";
            }
            tx.text += string.Format(LanguageController.GetText("tx_code_HealthDaily"), "+" + target.health);
        }
        return true;
    }

    /// <summary>
    /// Same stat summary as ShowDefaultProperty, but for the choice buttons. It clears tx first,
    /// uses the "_default" text keys and joins entries with two spaces instead of newlines. If all
    /// three stats are zero, tx stays empty.
    /// </summary>
    private void ShowDefaultPropertyForChoice(DailyEvent_ChoiceAndResult_Base target, Text tx)
    {
        tx.text = string.Empty;       
        if (target.money < 0)
        {
            tx.text += string.Format(LanguageController.GetText("tx_code_MoneyDaily_default"), target.money.ToString("N0"));
        }
        else if (target.money > 0)
        {
            tx.text += string.Format(LanguageController.GetText("tx_code_MoneyDaily_default"), "+" + target.money.ToString("N0"));
        }

        if (target.reputation < 0)
        {
            if (tx.text != string.Empty)
            {
                tx.text += "  ";
            }
            tx.text += string.Format(LanguageController.GetText("tx_code_ReputarionDaily_default"), target.reputation);
        }
        else if (target.reputation > 0)
        {
            if (tx.text != string.Empty)
            {
                tx.text += "  ";
            }
            tx.text += string.Format(LanguageController.GetText("tx_code_ReputarionDaily_default"), "+" + target.reputation);
        }

        if (target.health < 0)
        {
            if (tx.text != string.Empty)
            {
                tx.text += "  ";
            }
            tx.text += string.Format(LanguageController.GetText("tx_code_HealthDaily_default"), target.health);
        }
        else if (target.health > 0)
        {
            if (tx.text != string.Empty)
            {
                tx.text += "  ";
            }
            tx.text += string.Format(LanguageController.GetText("tx_code_HealthDaily_default"), "+" + target.health);
        }
    }

    /// <summary>
    /// True when any one of money, reputation or health is nonzero.
    /// </summary>
    private bool CheckIfHasDefaultProperty(DailyEvent_ChoiceAndResult_Base target)
    {
        if (target.money == 0 && target.reputation == 0 && target.health == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows one chosen item with forced outcomes, for checking content. ItemID selects the item
    /// (the last match if IDs repeat). YesResultNum and NoResultNum pick result index 0 or 1
    /// through TestRollResult instead of rolling. Unknown part names or IDs only log and return,
    /// after the daily event hint has already been shown.
    /// </summary>
    private void TestResult(string TargetPart,int ItemID,int YesResultNum=0,int NoResultNum=0)
    {
        GameHintController._instance.ShowDailyEventHint();
        List<DailyEvent_Item> contentDatasTemp=null;
        switch (TargetPart)
        {
            case "reputation":
                contentDatasTemp = GameDataController.DailyEvent_Reputation_Content_Datas;
                break;
           
            default:
                contentDatasTemp = null;
                break;
        }
        if (contentDatasTemp == null)
        {
            Debug.Log("所测试方向的内容表为空，请检查方向名是否填错");
            return;
        }
        DailyEvent_Item dailyEvent_Item = null;
        foreach (var item in contentDatasTemp)
        {
            if (item.ID == ItemID)
            {
                dailyEvent_Item = item;
            }
        }
        if(dailyEvent_Item==null)
        {
            Debug.Log("所测试的日常事件ID不存在，请检查ID是否填错");
            return;
        }
        // A YesResultNum other than 0 or 1 skips the whole setup and leaves the panel as it was.
        if (YesResultNum ==0|| YesResultNum == 1)
        {
            txEventContent.text = dailyEvent_Item.eventName;
            btnYes.onClick.RemoveAllListeners();
            btnNo.onClick.RemoveAllListeners();
            foreach (var choice in dailyEvent_Item.listDailyEvent_Choice)
            {
                if (choice.name == "Yes")
                {
                    if ((YesResultNum == 0 || YesResultNum == 1))
                    {
                        DailyEvent_Choice choice_Temp = choice;
                        if (choice.tag_HaveResult == true)
                        {
                            choice.TestRollResult(YesResultNum);
                            btnYes.onClick.AddListener(() => ShowResult(choice_Temp));
                            btnYes.onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);
                        }
                        else
                        {
                            btnYes.onClick.AddListener(CloseDailyEventTable);
                        }
                    }
                    else
                    {
                        Debug.Log("所测试的日常事件对应Yes的结果索引请填写0或者1，请检查索引是否填错");
                        return;
                    }                         
                }
                else
                {
                    // An invalid NoResultNum logs and returns before the labels and the shared
                    // ChoicEvent listeners below are set.
                    if ((NoResultNum == 0 || NoResultNum == 1))
                    {
                        if (choice.tag_HaveResult == true)
                        {
                            choice.TestRollResult(NoResultNum);
                            DailyEvent_Choice choice_Temp = choice;
                            btnNo.onClick.AddListener(() => ShowResult(choice_Temp));
                            btnNo.onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);
                        }
                        else
                        {
                            btnNo.onClick.AddListener(CloseDailyEventTable);
                        }
                    }
                    else
                    {
                        Debug.Log("所测试的日常事件对应No的结果索引请填写0或者1，请检查索引是否填错");
                        return;
                    }                                
                }
            }
            btnYes.onClick.AddListener(dailyEvent_Item.listDailyEvent_Choice[0].ChoicEvent);
            btnNo.onClick.AddListener(dailyEvent_Item.listDailyEvent_Choice[1].ChoicEvent);
            txYes.text = dailyEvent_Item.listDailyEvent_Choice[0].txWords;
            txNo.text = dailyEvent_Item.listDailyEvent_Choice[1].txWords;

            ShowDefaultPropertyForChoice(dailyEvent_Item.listDailyEvent_Choice[0], txYesProperty);
            ShowDefaultPropertyForChoice(dailyEvent_Item.listDailyEvent_Choice[0], txYesPropertyWords);
            ShowDefaultPropertyForChoice(dailyEvent_Item.listDailyEvent_Choice[1], txNoProperty);
            ShowDefaultPropertyForChoice(dailyEvent_Item.listDailyEvent_Choice[1], txNoPropertyWords);

            if (CheckIfHasDefaultProperty(dailyEvent_Item.listDailyEvent_Choice[0]))
            {
                txYesProperty.text += "    ";
            }
            if (CheckIfHasDefaultProperty(dailyEvent_Item.listDailyEvent_Choice[1]))
            {
                txNoProperty.text += "    ";
            }
        }      
    }
}
