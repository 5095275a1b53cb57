/*
 * Decision panel for a child at age 18, 22 or 25. SetMsg fills the labels and fixes the domestic
 * and foreign costs for that stage. The three Choose methods set the child's growUpMode, charge
 * the player, call ExecuteData and close the panel. A study choice the player cannot afford, or
 * that the child fails to qualify for, falls back to Work, and a successful one rechecks every
 * child's training cost.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class StudyOrWork : MonoBehaviour
{
    Player m_Player;


    public Text txTitle;
    public Text txDomestic;
    public Text txForeign;
    public Text txWork;

    Child curChild;

    /// <summary>
    /// Set only by SetMsg for ages 18, 22 and 25. At any other age the costs from the previous call
    /// stay in place.
    /// </summary>
    long cost_Domestic;
    long cost_Foreign;

    public void SetMsg(Child child, Player m_Player)
    {
        this.curChild = child;
        this.m_Player = m_Player;
        string tit = string.Empty;
        string dm = string.Empty;
        string fg = string.Empty;
        string wk = LanguageController.GetText("tx_code_childwork");
        // The number passed into the foreign label is the foreign cost in units of 10,000:
        // 2,000,000 shows as 200 and 1,500,000 as 150.
        if (child.age == 18)
        {
            tit = string.Format(LanguageController.GetText("tx_code_childChose_1"), child.name);
            dm = LanguageController.GetText("tx_code_chilStudy_1");
            fg = string.Format(LanguageController.GetText("tx_code_childForeginStudy"), 200);
            cost_Domestic = 40000;
            cost_Foreign = 2000000;
        }
        else if (child.age == 22)
        {
            tit = string.Format(LanguageController.GetText("tx_code_childChose_2"), child.name);
            dm = LanguageController.GetText("tx_code_chilStudy_2");
            fg = string.Format(LanguageController.GetText("tx_code_childForeginStudy"), 150);
            cost_Domestic = 30000;
            cost_Foreign = 1500000;
        }
        else if (child.age == 25)
        {
            tit = string.Format(LanguageController.GetText("tx_code_childChose_3"), child.name);
            dm = LanguageController.GetText("tx_code_chilStudy_3");
            fg = string.Format(LanguageController.GetText("tx_code_childForeginStudy"), 200);
            cost_Domestic = 40000;
            cost_Foreign = 2000000;
        }
        txTitle.text = tit;
        txDomestic.text = dm;
        txForeign.text = fg;
        txWork.text = wk;
    }

    /// <summary>
    /// Affordability is checked against GetTotalMoney, while the fee is taken from m_Player.money.
    /// Lack of money and a failed CheckGoToDomestcUniversity both end in Work mode; a failed check
    /// also sets tag_goToUniversityFail.
    /// </summary>
    public void ChooseDomestic()
    {
        if (m_Player.GetTotalMoney() < cost_Domestic)
        {
            GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), false, true, false, HintType_Other.Common);
            curChild.growUpMode = ChildGrowUpMode.Work;
        }
        else
        {
            if (curChild.CheckGoToDomestcUniversity())
            {
                m_Player.money -= cost_Domestic;
                curChild.growUpMode = ChildGrowUpMode.Domestic;
                curChild.tag_newUniversity = true;
            }
            else
            {
                curChild.tag_goToUniversityFail = true;
                curChild.growUpMode = ChildGrowUpMode.Work;
            }
        }
        if (curChild.growUpMode == ChildGrowUpMode.Work)
        {
            curChild.ExecuteData();
            gameObject.SetActive(false);
            GameHintController._instance.ShowHintText();
        }
        else
        {
            // After the first ExecuteData, if the combined training costs no longer fit the
            // player's money, ChildController drops every child to the cheapest training and shows
            // a message. ExecuteData then runs a second time.
            curChild.ExecuteData();
            if (!m_Player.m_ChildController.CanGrowUpAllChildren())
            {
                string str = LanguageController.GetText("tx_code_child_NotMoneyStudy");
                m_Player.m_ChildController.BecomePoorestGrowUp(str);
            }
            curChild.ExecuteData();
            gameObject.SetActive(false);
            GameHintController._instance.ShowHintText();
        }
    }


    /// <summary>
    /// Same flow as ChooseDomestic, using the foreign cost and CheckGoToForeignUniversity.
    /// </summary>
    public void ChooseForeign()
    {
        if (m_Player.GetTotalMoney() < cost_Foreign)
        {
            GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_NotEnoughMoney_tip"), false, true, false, HintType_Other.Common);
            curChild.growUpMode = ChildGrowUpMode.Work;
        }
        else
        {
            if (curChild.CheckGoToForeignUniversity())
            {
                m_Player.money -= cost_Foreign;
                curChild.growUpMode = ChildGrowUpMode.Foreign;
                curChild.tag_newUniversity = true;
            }
            else
            {
                curChild.tag_goToUniversityFail = true;
                curChild.growUpMode = ChildGrowUpMode.Work;
            }
        }
        if (curChild.growUpMode == ChildGrowUpMode.Work)
        {
            curChild.ExecuteData();
            gameObject.SetActive(false);
            GameHintController._instance.ShowHintText();
        }
        else
        {
            curChild.ExecuteData();
            if (!m_Player.m_ChildController.CanGrowUpAllChildren())
            {
                string str = LanguageController.GetText("tx_code_child_NotMoneyStudy");
                m_Player.m_ChildController.BecomePoorestGrowUp(str);
            }
            curChild.ExecuteData();
            gameObject.SetActive(false);
            GameHintController._instance.ShowHintText();
        }
    }

    /// <summary>
    /// Work needs no money and no qualification check.
    /// </summary>
    public void ChooseWork()
    {
        curChild.growUpMode = ChildGrowUpMode.Work;
        curChild.ExecuteData();
        gameObject.SetActive(false);
        GameHintController._instance.ShowHintText();
    }
}
