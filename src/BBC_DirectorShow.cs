/*
 * Drives the director panel of a filming screen through Unity UI Text, Button and GameObject
 * references set in the inspector. Init puts the panel in its empty state: the name panel and
 * every stat row are hidden, the tips object is shown and the draw cost is displayed.
 * UpdateDirectorName then reveals the name panel, hides the tips and tints the name by quality
 * through QualityColor. UpdateDirectorValues fills the stat rows from a director's per-genre
 * values, using FormatType for the localized genre labels.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BBC_DirectorShow : MonoBehaviour
{
    /// <summary>
    /// The two Text arrays are matched by index: row i uses tx_Director_ValuesName[i] for the label
    /// and tx_Director_Values[i] for the number, and hiding the label's parent hides the whole row.
    /// </summary>
    public Button randombtn;
    public Text tx_Director;
    public Text[] tx_Director_ValuesName;
    public Text[] tx_Director_Values;
    public Text tx_randomCost;
    public GameObject tips;

    public BBC_DirectorShow()
    { }

    /// <summary>
    /// Resets the panel before a director is drawn; num is shown with the "N0" format, so it gets
    /// group separators and no decimals (12345 becomes "12,345" under an English culture).
    /// </summary>
    public void Init(long num)
    {
        tx_Director.text = string.Empty;
        tx_Director.transform.parent.gameObject.SetActive(false);

        for (int i = 0; i < tx_Director_Values.Length; i++)
        {
            tx_Director_Values[i].text = string.Empty;
        }
        tx_randomCost.text = num.ToString("N0");

        for (int i = 0; i < tx_Director_ValuesName.Length; i++)
        {
            tx_Director_ValuesName[i].transform.parent.gameObject.SetActive(false);
        }
        tips.gameObject.SetActive(true);
    }


    public void UpdateRandomCost(long cost)
    {
        tx_randomCost.text = cost.ToString("N0");
    }

    /// <summary>
    /// On the first call after Init, the name panel is still inactive, so it is switched on and the
    /// tips object is switched off; later calls only change the text and color.
    /// </summary>
    public void UpdateDirectorName(string name, string quality)
    {
        if (!tx_Director.transform.parent.gameObject.activeSelf)
        {
            tx_Director.transform.parent.gameObject.SetActive(true);
            tips.gameObject.SetActive(false);
        }

        tx_Director.text = name;
        tx_Director.color = QualityColor(quality);
    }

    /// <summary>
    /// Shows each director value that reaches a minimum set by the quality string. A quality not
    /// listed in the switch leaves the minimum at 0.
    /// </summary>
    public void UpdateDirectorValues(DirectorData directorData)
    {
        int minShownValue = 0;

        switch (directorData.quality)
        {
            case "橙":
                minShownValue = 75;
                break;
            case "紫":
                minShownValue = 75;
                break;
            case "蓝":
                minShownValue = 60;
                break;
            case "绿":
                minShownValue = 50;
                break;
            case "白":
                minShownValue = 40;
                break;
        }

        // Replaces the director's dictionary with a copy sorted by value, highest first, so the
        // strongest genres fill the top rows; the caller's DirectorData object is changed.
        directorData.DirectorData_Dic = directorData.DirectorData_Dic.OrderByDescending(objDic => objDic.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

        // The key list follows the order of the sorted dictionary, so types[0] is the highest
        // value.
        List<FilmingType> types = new List<FilmingType>(directorData.DirectorData_Dic.Keys);

        // Needs at least as many dictionary entries as value rows, because types[i] is read for
        // every row. Example: with a minimum of 60 and sorted values 80, 65, 55, rows 0 and 1 show
        // 80 and 65 and row 2 is hidden. Rows that are hidden keep their old value text.
        for (int i = 0; i < tx_Director_Values.Length; i++)
        {
            if (directorData.DirectorData_Dic[types[i]] >= minShownValue)
            {
                tx_Director_ValuesName[i].transform.parent.gameObject.SetActive(true);
                tx_Director_ValuesName[i].text = FormatType(types[i]);
                tx_Director_Values[i].text = directorData.DirectorData_Dic[types[i]].ToString();
            }else
            {
                tx_Director_ValuesName[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps a genre to its localized label through LanguageController; a type with no case returns
    /// an empty string.
    /// </summary>
    private string FormatType(FilmingType type)
    {
        string valueName = string.Empty;
        switch (type)
        {
            case FilmingType.Action:
                valueName = LanguageController.GetText("tx_code_Action");
                break;
            case FilmingType.Comedy:
                valueName = LanguageController.GetText("tx_code_Comedy");
                break;
            case FilmingType.Erotic:
                valueName = LanguageController.GetText("tx_code_Adventure");
                break;
            case FilmingType.Plot:
                valueName = LanguageController.GetText("tx_code_Crime");
                break;
            case FilmingType.Fantasy:
                valueName = LanguageController.GetText("tx_code_Fantasy");
                break;
            case FilmingType.History:
                valueName = LanguageController.GetText("tx_code_History");
                break;
            case FilmingType.MartialArts:
                valueName = LanguageController.GetText("tx_code_MartialArts");
                break;
            case FilmingType.Romance:
                valueName = LanguageController.GetText("tx_code_Romance");
                break;
            case FilmingType.Science:
                valueName = LanguageController.GetText("tx_code_Science");
                break;
            case FilmingType.Terror:
                valueName = LanguageController.GetText("tx_code_SongAndDance");
                break;
            case FilmingType.Suspense:
                valueName = LanguageController.GetText("tx_code_Suspense");
                break;
            case FilmingType.War:
                valueName = LanguageController.GetText("tx_code_War");
                break;
            default:
                break;
        }

        return valueName;
    }

    /// <summary>
    /// Returns the display color for a quality string; an unmatched string falls through to new
    /// Color(), whose components are all zero, so the text becomes fully transparent.
    /// </summary>
    public Color QualityColor(string quality)
    {
        switch (quality)
        {
            case "橙":
                return new Color32(244, 101, 0, 255);
            case "紫":
                return new Color32(116, 49, 141, 255);
            case "蓝":
                return new Color32(52, 112, 181, 255);
            case "绿":
                return new Color32(50, 147, 78, 255);
            case "白":
                return new Color32(54, 46, 43, 255);
        }
        return new Color();
    }
}
