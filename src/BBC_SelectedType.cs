/*
 * Shows one chosen genre: Init stores the FilmingType and writes its localized name into
 * tx_TypeName, and Clear empties the label. BBC_FilmingOperating fills up to three of these and
 * hides the ones it clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class BBC_SelectedType : MonoBehaviour
{
    public Text tx_TypeName;
    public FilmingType type;

    public void Init(FilmingType type)
    {
        this.type = type;
        this.tx_TypeName.text = FormatType(type);
    }

    /// <summary>
    /// Clear sets type back to Action, so a cleared label and a label showing Action differ only in
    /// the empty text.
    /// </summary>
    public void Clear()
    {
        this.type = FilmingType.Action;
        this.tx_TypeName.text = string.Empty;
    }

    /// <summary>
    /// Uses the same mapping as the setup panel's own FormatType: Erotic shows the Adventure text,
    /// Plot the Crime text and Terror the SongAndDance text. A value not listed gives an empty
    /// string.
    /// </summary>
    public string FormatType(FilmingType type)
    {
        string str = string.Empty;
        switch (type)
        {
            case FilmingType.Action:
                str = LanguageController.GetText("tx_code_Action");
                break;
            case FilmingType.Comedy:
                str = LanguageController.GetText("tx_code_Comedy");
                break;
            case FilmingType.Erotic:
                str = LanguageController.GetText("tx_code_Adventure");
                break;
            case FilmingType.Plot:
                str = LanguageController.GetText("tx_code_Crime");
                break;
            case FilmingType.Fantasy:
                str = LanguageController.GetText("tx_code_Fantasy");
                break;
            case FilmingType.History:
                str = LanguageController.GetText("tx_code_History");
                break;
            case FilmingType.MartialArts:
                str = LanguageController.GetText("tx_code_MartialArts");
                break;
            case FilmingType.Romance:
                str = LanguageController.GetText("tx_code_Romance");
                break;
            case FilmingType.Science:
                str = LanguageController.GetText("tx_code_Science");
                break;
            case FilmingType.Terror:
                str = LanguageController.GetText("tx_code_SongAndDance");
                break;
            case FilmingType.Suspense:
                str = LanguageController.GetText("tx_code_Suspense");
                break;
            case FilmingType.War:
                str = LanguageController.GetText("tx_code_War");
                break;
        }
        return str;
    }
}
