/*
 * Shows one localized message in HintText for the tip panel that the coal mine controller opens.
 * Init picks the text key from the TipType, and any other type leaves the current text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class BBC_CoalMineTip : MonoBehaviour
{
    public Text HintText;

    private string hint_Str = string.Empty;
    public void Init(TipType type)
    {

        switch (type)
        {
            case TipType.Cocal_HasBuy:
                hint_Str = LanguageController.GetText("tx_code_Cocal_HasBuy_tip");
                HintText.text = hint_Str;
                break;
            case TipType.NotEnoughMoney:
                hint_Str = LanguageController.GetText("tx_code_NotEnoughMoney_tip");
                HintText.text = hint_Str;
                break;
            case TipType.DontHave:
                hint_Str = LanguageController.GetText("tx_code_DontHaveMine_tip");
                HintText.text = hint_Str;
                break;
        }

    }
}
