/*
 * Shows a hint text for a TipType: Init looks up the localized text for that type and writes it
 * into HintText. Callers in the setup panel call Init and then activate this object, so the text
 * is in place before it appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class BBC_FilmingTip : MonoBehaviour {

    public Text HintText;
    private string hint_Str =string.Empty;

    /// <summary>
    /// Each listed type has its own key, and its text is written at once. For any other type the
    /// switch does nothing, so HintText and hint_Str keep the previous message.
    /// </summary>
    public void Init(TipType type)
    {
        switch (type)
        {
            case TipType.OnlyThree:
                hint_Str = LanguageController.GetText("tx_code_OnlyThree_tip");
                this.HintText.text = hint_Str;
                break;
            case TipType.NotSelect:
                hint_Str = LanguageController.GetText("tx_code_NotSelect_tip");
                this.HintText.text = hint_Str;
                break;
            case TipType.NotEnoughMoney:
                hint_Str = LanguageController.GetText("tx_code_NotEnoughMoney_tip");
                this.HintText.text = hint_Str;
                break;
            // This case and the cases after it use keys without the _tip suffix that the first
            // three cases use.
            case TipType.NotEnoughMoneyToCreate:
                hint_Str = LanguageController.GetText("tx_code_NotEnoughMoneyToCreate");
                this.HintText.text = hint_Str;
                break;
            case TipType.NotEnoughMoneyToRandomActor:
                hint_Str = LanguageController.GetText("tx_code_NotEnoughMoneyToRandomActor");
                this.HintText.text = hint_Str;
                break;
            case TipType.NotEnoughMoneyToRandomDirector:
                hint_Str = LanguageController.GetText("tx_code_NotEnoughMoneyToRandomDirector");
                this.HintText.text = hint_Str;
                break;
            case TipType.NeedActor:
                hint_Str = LanguageController.GetText("tx_code_NeedActor");
                this.HintText.text = hint_Str;
                break;
            case TipType.NeedDirector:
                hint_Str = LanguageController.GetText("tx_code_NeedDirector");
                this.HintText.text = hint_Str;
                break;
            case TipType.EnterFilmName:
                hint_Str = LanguageController.GetText("tx_code_EnterFilmName");
                this.HintText.text = hint_Str;
                break;
            case TipType.SameFilmName:
                hint_Str = LanguageController.GetText("tx_code_SameFilmName");
                this.HintText.text = hint_Str;
                break;
            default:
                break;
        }
    }
}
