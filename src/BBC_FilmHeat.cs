/*
 * Displays one film type's heat entry: a number, the localized type name and an indicator image
 * picked by index from sprites. BBC_FilmHeatPfUpdate fills all three and keeps the index as
 * filmHeatState, while FormatType supplies the name.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class BBC_FilmHeat : MonoBehaviour
{
    public Text tx_filmTypeNum;
    public Text tx_filmType;
    public Image img_filmHeatFloat;
    public FilmHeatState filmHeatState;
    public Sprite[] sprites;

    /// <summary>
    /// floatNum indexes sprites and is also cast to FilmHeatState, so it has to be a valid index
    /// for both; 0 hides the image even though sprites[0] is still assigned.
    /// </summary>
    public void BBC_FilmHeatPfUpdate(int num, FilmingType type, int floatNum, bool firstOpen)
    {
        tx_filmTypeNum.text = num.ToString();
        tx_filmType.text = FormatType(type);
        img_filmHeatFloat.sprite = sprites[floatNum];
        if (floatNum == 0)
        {
            img_filmHeatFloat.gameObject.SetActive(false);
        }
        else
        {
            img_filmHeatFloat.gameObject.SetActive(true);
        }
            filmHeatState = (FilmHeatState)floatNum;
        
    }


    /// <summary>
    /// Returns the localized label for a type, or an empty string for a type without a case. The
    /// Erotic, Plot and Terror cases read keys whose names differ from the enum member, so the
    /// label shown comes from those keys.
    /// </summary>
    private string FormatType(FilmingType type)
    {
        string strType = string.Empty;
        switch (type)
        {
            case FilmingType.Action:
                strType = LanguageController.GetText("tx_code_Action");
                break;
            case FilmingType.Comedy:
                strType = LanguageController.GetText("tx_code_Comedy");
                break;
            case FilmingType.Erotic:
                strType = LanguageController.GetText("tx_code_Adventure");
                break;
            case FilmingType.Plot:
                strType = LanguageController.GetText("tx_code_Crime");
                break;
            case FilmingType.Fantasy:
                strType = LanguageController.GetText("tx_code_Fantasy");
                break;
            case FilmingType.History:
                strType = LanguageController.GetText("tx_code_History");
                break;
            case FilmingType.MartialArts:
                strType = LanguageController.GetText("tx_code_MartialArts");
                break;
            case FilmingType.Romance:
                strType = LanguageController.GetText("tx_code_Romance");
                break;
            case FilmingType.Science:
                strType = LanguageController.GetText("tx_code_Science");
                break;
            case FilmingType.Terror:
                strType = LanguageController.GetText("tx_code_SongAndDance");
                break;
            case FilmingType.Suspense:
                strType = LanguageController.GetText("tx_code_Suspense");
                break;
            case FilmingType.War:
                strType = LanguageController.GetText("tx_code_War");
                break;
        }
        return strType;
        
    }



    
}
