/*
 * Holds per-run achievement counters and one-shot flags in a single lazily created instance that
 * every caller reaches through Instance. Counters start at 0 and every bl flag starts true.
 * ResetAllData, called from the game-over ResetData, puts them back to those values so the next
 * run can count again and show achievement popups once more.
 */
using UnityEngine;

/// <summary>
/// 局内成就数据
/// </summary>
public class GameProcessData
{
    //单例实例
    private static GameProcessData instance;
    //创建业务的次数
    public int createIndustryTimes = 0;
    //去医院的次数
    public int goToHospitalTimes = 0;
    //企业破产的次数
    public int industyBankruptTimes = 0;

    //为真时允许成就弹框
    public bool blcreateIndustryTimes = true;
    public bool blgoToHospitalTimes = true;
    public bool blindustyBankruptTimes = true;

    public bool blOneMillion = true;
    public bool blRenowned = true;
    public bool blinfamy = true;
    public bool blredWhirlwind = true;
    public bool blyoungAndPromising = true;
    public bool blbeFamousLateInLife = true;
    public bool blcoalBoss = true;
    public bool bldisloyal = true;
    //开局使用默认选项造成的
    public bool blstarWithNothing = true;
    public bool blriskDanger = true;
    public bool blgoodManage = true;

    public bool blChinaChampion = true;     //中超
    public bool blPremierChampion = true;   //英超
    public bool blSerieAChampion = true;    //意甲
    public bool blBundesligaChampion = true;    //德甲
    public bool blLaLigaChampion = true;    //西甲
    public bool blFrenchChampion = true;    //法甲

    public bool blGoodStudentParents = true;    //孩子考上清北
    public bool blSonAndDaughter = true;        //孩子一儿一女
    public bool blGodFavoredOne = true;     //年生育超过四个孩子以上
    public bool blTimesFigures = true;      //一夫多妻
    public bool blBoxofficeChampion = true;     //电影票房 32亿
    public bool blKingofrottentablets = true;       //电影票房 0.48亿
    public bool blArtist = true;        //电影得到3座以上奖杯

    /// <summary>
    /// 构造方法
    /// </summary>
    private GameProcessData()
    {

    }

    /// <summary>
    /// Created on first access. The same object is returned afterwards, so all callers read and
    /// write one shared set of values across runs.
    /// </summary>
    public static GameProcessData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameProcessData();
            }
            return instance;
        }
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public void ResetAllData()
    {
        // The counters return to zero so each run counts businesses, hospital visits and
        // bankruptcies from scratch.
        createIndustryTimes = 0;
        goToHospitalTimes = 0;
        industyBankruptTimes = 0;

        // The flags go back to true so each popup these values control can appear again in the
        // next run.
        blcreateIndustryTimes = true;
        blgoToHospitalTimes = true;
        blindustyBankruptTimes = true;

        blOneMillion = true;
        blRenowned = true;
        blinfamy = true;
        blredWhirlwind = true;
        blyoungAndPromising = true;
        blbeFamousLateInLife = true;
        blcoalBoss = true;
        bldisloyal = true;
        blstarWithNothing = true;

        blriskDanger = true;
        blgoodManage = true;

        blChinaChampion = true;     //中超
        blPremierChampion = true;   //英超
        blSerieAChampion = true;    //意甲
        blBundesligaChampion = true;    //德甲
        blFrenchChampion = true;    //法甲
        blLaLigaChampion = true;    //西甲

        blGoodStudentParents = true;    //孩子考上清北
        blSonAndDaughter = true;        //孩子一儿一女
        blGodFavoredOne = true;     //年生育超过四个孩子以上
        blTimesFigures = true;      //一夫多妻
        blBoxofficeChampion = true;     //电影票房 32亿
        blKingofrottentablets = true;       //电影票房 0.48亿
        blArtist = true;        //电影得到3座以上奖杯
    }
}
