/*
 * Shows the confirmation panel for buying, selling or upgrading a ball team: each Init overload
 * picks which of the three action buttons is visible and fills HintText from a localized template.
 * The buy price rises by half when the team was bought before, and upgrade costs are shortened
 * into a unit form by GetStringMoney. A toggle lets the player turn off the upgrade prompt; its
 * state is kept inverted in ifNeedTip and read back through GetIfNeedTip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Used to show player buy or sale ballTeam;
/// </summary>
public class BBC_BallTeamDeal : MonoBehaviour
{
    public Text HintText;

    public Button buyButton;

    public Button saleButton;

    public Button upButton;

    public Toggle needTipToggle;

    /// <summary>
    /// Holds the opposite of needTipToggle, so a checked toggle means no tip is needed; it starts
    /// true until the toggle first changes.
    /// </summary>
    bool ifNeedTip=true;

    string hint_Str = string.Empty;

    private void Awake()
    {
        // Registered in Awake so the flag follows every toggle change, including the one the
        // upgrade Init can cause by setting isOn.
        needTipToggle.onValueChanged.AddListener(ChangeNeedTip);
    }

    /// <summary>
    /// init with buy or sale button; 
    /// </summary>
    /// <param name="t_BallTeam"></param>
    /// <param name="type"></param>
    public void Init(BBC_BallTeam t_BallTeam, DealType type)
    {
        string buyMoney_Str = string.Empty;
        string t_BallTeam_Name = string.Empty;
        switch (type)
        {
            case DealType.buy:
                buyButton.gameObject.SetActive(true);
                saleButton.gameObject.SetActive(false);
                upButton.gameObject.SetActive(false);
                t_BallTeam_Name = t_BallTeam.GetData().teamName;
                // A team bought before costs 1.5 times buyMoney again; e.g. 2,000,000 becomes
                // 3,000,000 and the 0,0 format shows it as "3,000,000".
                if (t_BallTeam.GetIfHadBuy())
                {
                    buyMoney_Str = string.Format("{0:0,0}", t_BallTeam.GetData().buyMoney * 1.5f);
                    hint_Str = string.Format(LanguageController.GetText("tx_code_hasbuyTeam"), t_BallTeam_Name, buyMoney_Str);
                }
                else
                {
                    buyMoney_Str = string.Format("{0:0,0}", t_BallTeam.GetData().buyMoney);
                    hint_Str = string.Format(LanguageController.GetText("tx_code_FirstbuyTeam"), t_BallTeam_Name, buyMoney_Str);
                }
                HintText.text = hint_Str;
                break;
            case DealType.sale:
                buyButton.gameObject.SetActive(false);
                saleButton.gameObject.SetActive(true);
                upButton.gameObject.SetActive(false);
                buyMoney_Str = string.Format("{0:0,0}", t_BallTeam.GetData().buyMoney);
                t_BallTeam_Name = t_BallTeam.GetData().teamName;
                // The sale template takes the price first and the team name second, the reverse of
                // the buy templates.
                hint_Str = string.Format(LanguageController.GetText("tx_code_saleTeam"), buyMoney_Str, t_BallTeam_Name);
                HintText.text = hint_Str;
                break;
        }
    }

    /// <summary>
    /// init with TeamStats
    /// </summary>
    /// <param name="t_BallTeam"></param>
    /// <param name="teamStats"></param>
    public void Init(BBC_BallTeam t_BallTeam, TeamStats teamStats, bool needTip)
    {
        buyButton.gameObject.SetActive(false);
        saleButton.gameObject.SetActive(false);
        upButton.gameObject.SetActive(true);
        string needMoney_Str = GetStringMoney(t_BallTeam.GetData().upMoney);
        string teamStats_Str = string.Empty;

        // When a tip is requested the toggle is forced unchecked; if it was checked,
        // onValueChanged fires and ChangeNeedTip sets ifNeedTip back to true. With needTip false
        // the toggle keeps its current value.
        if (needTip)
        {
            needTipToggle.isOn = !needTip;
        }

        // A TeamStats value not listed here leaves the stat name empty in the hint.
        switch (teamStats)
        {
            case TeamStats.coach_data_01:
                teamStats_Str = LanguageController.GetText("tx_code_coach");
                break;
            case TeamStats.attack_data_02:
                teamStats_Str = LanguageController.GetText("tx_code_attack");
                break;
            case TeamStats.midfield_data_03:
                teamStats_Str = LanguageController.GetText("tx_code_midfield");
                break;
            case TeamStats.defense_data_04:
                teamStats_Str = LanguageController.GetText("tx_code_defense");
                break;
            case TeamStats.environment_data_05:
                teamStats_Str = LanguageController.GetText("tx_code_environment");
                break;
        }

        hint_Str = string.Format(LanguageController.GetText("tx_code_upTeam"), needMoney_Str, teamStats_Str);
        HintText.text = hint_Str;
    }

    /// <summary>
    /// Convert Big Money
    /// </summary>
    /// <returns></returns>
    private string GetStringMoney(long money)
    {
        string money_Str = string.Empty;
        string money_UnitStr = string.Empty;

        // Picks the largest unit the amount reaches and keeps only the whole count, dropping the
        // remainder: 35,000,000 becomes 3 with tx_code_unitT, and 25,000 becomes 2 with
        // tx_code_unitW. Amounts under 10,000 are printed in full with no unit.
        if (money >= 100000000)
        {
            money_Str = ((int)(money / 100000000)) + string.Empty;
            money_UnitStr = LanguageController.GetText("tx_code_unitE");
        }
        else if (money >= 10000000)
        {
            money_Str = ((int)(money / 10000000)) + string.Empty;
            money_UnitStr = LanguageController.GetText("tx_code_unitT");
        }
        else if (money >= 1000000)
        {
            money_Str = ((int)(money / 1000000)) + string.Empty;
            money_UnitStr = LanguageController.GetText("tx_code_unitM");
        }
        else if (money >= 10000)
        {
            money_Str = ((int)(money / 10000)) + string.Empty;
            money_UnitStr = LanguageController.GetText("tx_code_unitW");
        }
        else
        {
            money_Str = money + string.Empty;
        }
        return money_Str + money_UnitStr;
    }

    private void ChangeNeedTip(bool value)
    {
        // Stores the opposite of the toggle, so GetIfNeedTip returns false while the toggle is
        // checked.
        ifNeedTip = !value;
    }

    public bool GetIfNeedTip()
    {
        return ifNeedTip;
    }
}
