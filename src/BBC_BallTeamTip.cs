/*
 * Fills a short tip panel with localized text: the one-argument Init shows a fixed message for
 * four tip kinds, and the longer overload reports a stat upgrade with the stat's name and its old
 * and new values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BBC_BallTeamTip : MonoBehaviour
{
    public Text HintText;

    /// <summary>
    /// Keeps the last text written to HintText.
    /// </summary>
    string hint_Str = string.Empty;


    public void Init(TipType type)
    {
        // Tip kinds outside these four cases leave HintText showing whatever it held before.
        switch (type)
        {
            case TipType.NotEnoughMoney:
                hint_Str = LanguageController.GetText("tx_code_NotEnoughMoney_tip");
                HintText.text = hint_Str;
                break;
            case TipType.OnlyOne:
                hint_Str = LanguageController.GetText("tx_code_OnlyOne_tip");
                HintText.text = hint_Str;
                break;
            case TipType.DontHave:
                hint_Str = LanguageController.GetText("tx_code_DontHave_tip");
                HintText.text = hint_Str;
                break;
            case TipType.UpSucceed:
                hint_Str = LanguageController.GetText("tx_code_UpSucceed_tip");
                HintText.text = hint_Str;
                break;
        }
    }

    public void Init(TipType type, TeamStats stats, float source_K = 0f, float current_K=0f)
    {
        string teamStats_Str = string.Empty;
        // An unlisted stat leaves its name empty; the template receives the name, source_K and
        // current_K in that order.
        switch (stats)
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
        hint_Str = string.Format(LanguageController.GetText("tx_code_UpSucceed"), teamStats_Str, source_K,current_K);
        HintText.text = hint_Str;
    }


}
