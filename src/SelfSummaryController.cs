/*
 * Fills the player's summary panel each time it is enabled. The name and six lifetime statistics
 * come from PlayerPrfsTools.PlayData; each statistic is appended to a single Text as a localized
 * label followed by its number, formatted with N0 group separators. The qualifying rank badge is
 * shown only when tag_unlockQualifying is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelfSummaryController : MonoBehaviour
{
    /// <summary>
    /// 质押等级及图标
    /// </summary>
    public Image qualiyingLvBg;
    public Image qualifyingBigLvIcon;
    public Image qualifyingSmallLvIcon;
    public Text qualigyingLvTx;

    public Text tx;

    public Text txName;

    void OnEnable()
    {
        // The text must be cleared first, because TextAddContent only appends; without this, each
        // re-enable would duplicate the lines.
        tx.text = string.Empty;

        ShowSelfData();

        LocalSelfJsonData t_LocalSelfJsonData = PlayerPrfsTools.PlayData;

        if (!t_LocalSelfJsonData.tag_unlockQualifying)
        {
            qualiyingLvBg.gameObject.SetActive(false);
        }
        else { 

            qualiyingLvBg.gameObject.SetActive(true);

            // Both icons are looked up by icon name in dicIcon_Qualifying: the big icon from the
            // current small level's parent level, the small icon from the level itself. A missing
            // key throws.
            QualifyingSmallLevel t_QualifyingSmallLevel = GameDataController._instance.m_QualifyingController.curLv;

            qualifyingBigLvIcon.sprite = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[t_QualifyingSmallLevel.fatherLevel.iconName];

            qualifyingSmallLvIcon.sprite = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[t_QualifyingSmallLevel.iconName];

            qualigyingLvTx.text = t_QualifyingSmallLevel.Name;    

        }

    }

    void Start()
    {

    }


    private void Update()
    {


    }

    void ShowSelfData() {

        LocalSelfJsonData t_LocalSelfJsonData = PlayerPrfsTools.PlayData;

        txName.text = t_LocalSelfJsonData.name;

        TextAddContent(tx, LanguageController.GetText("tx_code_totalNumber_summ") + t_LocalSelfJsonData.allRound.ToString("N0"));

        TextAddContent(tx, LanguageController.GetText("tx_code_MaxMoney_summ") + t_LocalSelfJsonData.historicHighMoney.ToString("N0"));

        TextAddContent(tx, LanguageController.GetText("tx_code_AvgMoney_summ") + t_LocalSelfJsonData.retireMoneyAvg.ToString("N0"));

        TextAddContent(tx, LanguageController.GetText("tx_code_MCount_summ") + t_LocalSelfJsonData.millionaireTime.ToString("N0"));
		
        TextAddContent(tx, LanguageController.GetText("tx_code_BCount_summ") + t_LocalSelfJsonData.multimillionaireTime.ToString("N0"));
		
        TextAddContent(tx, LanguageController.GetText("tx_code_ECount_summ") + t_LocalSelfJsonData.oneHundredMillion.ToString("N0"));

    }



    void TextAddContent(Text tx, string str)
    {
        // Every append ends with a newline, so the text always ends with a trailing line break.
        tx.text = tx.text + str + "\n";
    }

    /// <summary>
    /// Refreshes only the name label from saved data and leaves the statistics untouched.
    /// </summary>
    public void ReshowName() {

        LocalSelfJsonData t_LocalSelfJsonData = PlayerPrfsTools.PlayData;

        txName.text = t_LocalSelfJsonData.name;

    }



}
