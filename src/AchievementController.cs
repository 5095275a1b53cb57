/*
 * Records achievements as counters on the save data and shows the achievement panel. The game
 * calls the condition methods. Most of them check a per-run flag on GameProcessData and clear it,
 * so a run counts once, then call Achieve. Achieve finds the save field with the achievement's
 * name by reflection, adds one, saves, and raises a hint when the count reaches the number needed.
 * An achievement's ID is its position in achievementFields plus 1001, and that ties the save
 * fields to the achievement table. Each time the panel is enabled it builds the icons from the
 * table, once per item, and refreshes them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 成就系统：达成条件时把次数记进存档（LocalSelfJsonData里同名的字段）并弹出成就提示；
/// 挂在开始菜单的成就面板上，面板打开时按成就表生成成就图标（达成的用高亮图）
/// </summary>
public class AchievementController : MonoBehaviour
{
    private static AchievementController instance;

    /// <summary>
    /// 成就面板平时是隐藏的，它的Awake可能还没执行过，所以从开始菜单的成就面板上取
    /// </summary>
    public static AchievementController Instance
    {
        get
        {
            if (instance == null)
            {
                // The component found here is cached, and a later Awake on the panel sets the same
                // field.
                instance = GameDataController._instance.m_GameStrartController.objAchievement.GetComponent<AchievementController>();
            }
            return instance;
        }
    }

    public Transform tfContent;
    public GameObject objAchievementItemPre;
    public Text txName;
    public Text txCondition;

    //成就对应的存档字段，顺序即成就表的ID顺序（从1001起）
    private static readonly string[] achievementFields =
    {
        "oneHundredMillion", "entrepreneur", "heartBoom", "dontFearFailure", "renowned", "infamy", "redWhirlwind",
        "youngAndPromising", "matureSlowly", "obsessedGambling", "playboy", "famousFamily", "coalBoss", "dieAlone",
        "singleNoble", "disloyal", "starWithNothing", "riskDanger", "goodManage", "ChinaChampion", "PremierChampion",
        "SerieAChampion", "BundesligaChampion", "FrenchChampion", "LaLigaChampion", "GetChildWhenOld",
        "GoodStudentParents", "SonAndDaughter", "PoorFamilyBestChild", "GodFavoredOne", "TimesFigures",
        "BoxofficeChampion", "Kingofrottentablets", "Artist", "Huangjin", "Bojin", "Zuanshi", "Xingyao", "Wangzhe"
    };
    /// <summary>
    /// ID = firstID + index in achievementFields: "oneHundredMillion" is 1001 and "Wangzhe", the
    /// 39th entry, is 1039. Inserting or reordering entries shifts every later ID.
    /// </summary>
    private const int firstID = 1001;

    //累计多次才达成的成就，其余的达成一次即可
    private static readonly Dictionary<string, int> dicNeedTimes = new Dictionary<string, int>
    {
        { "obsessedGambling", 10 }, { "playboy", 10 }
    };

    private const long tenMillion = 10000000;
    private const long hundredMillion = 100000000;

    void Awake()
    {
        // Once the panel has been enabled, this replaces the lookup through the start menu.
        instance = this;
    }

    void OnEnable()
    {
        // Runs on every opening, so the highlights show the current save.
        ShowAchievements();
    }

    #region 成就条件

    //创办产业；产业倒闭后再次创业
    public void CreateIndustry()
    {
        if (GameProcessData.Instance.blcreateIndustryTimes && GameProcessData.Instance.createIndustryTimes >= 1)
        {
            // Clearing the flag before Achieve keeps a repeat call in the same run from counting
            // again.
            GameProcessData.Instance.blcreateIndustryTimes = false;
            Achieve("entrepreneur");
        }
        if (GameProcessData.Instance.blindustyBankruptTimes && GameProcessData.Instance.industyBankruptTimes >= 1)
        {
            GameProcessData.Instance.blindustyBankruptTimes = false;
            Achieve("dontFearFailure");
        }
    }

    //住院
    public void GotoHospital()
    {
        if (GameProcessData.Instance.blgoToHospitalTimes && GameProcessData.Instance.goToHospitalTimes >= 1)
        {
            GameProcessData.Instance.blgoToHospitalTimes = false;
            Achieve("heartBoom");
        }
    }

    //结束时资产达到一亿
    public void OneMillion(long money)
    {
        if (GameProcessData.Instance.blOneMillion && money >= hundredMillion)
        {
            GameProcessData.Instance.blOneMillion = false;
            Achieve("oneHundredMillion");
        }
    }

    //达到3000点威望值
    public void Renowned(int reputation)
    {
        if (GameProcessData.Instance.blRenowned && reputation >= 3000)
        {
            GameProcessData.Instance.blRenowned = false;
            Achieve("renowned");
        }
    }

    //达到200点耻辱值
    public void Infamy(int reputation)
    {
        if (GameProcessData.Instance.blinfamy && reputation <= -200)
        {
            GameProcessData.Instance.blinfamy = false;
            Achieve("infamy");
        }
    }

    //拥有3辆红色跑车
    public void RedWhirlwind(int count)
    {
        if (GameProcessData.Instance.blredWhirlwind && count >= 3)
        {
            GameProcessData.Instance.blredWhirlwind = false;
            Achieve("redWhirlwind");
        }
    }

    //30岁前资产达到一千万（每年在BeFamousLateInLife之前调用）
    public void YoungAndPromising(int year, long money)
    {
        // Below ten million, nothing changes, not even the late-success flag.
        if (money < tenMillion)
        {
            return;
        }
        // Reaching ten million before 60 rules out the late achievement for this run. With year 45
        // and 12,000,000, only the late flag is cleared. With year 28 it is also
        // youngAndPromising.
        if (year < 60)
        {
            //60岁前就达到了，这一局不算大器晚成
            GameProcessData.Instance.blbeFamousLateInLife = false;
        }
        if (GameProcessData.Instance.blyoungAndPromising && year <= 30)
        {
            GameProcessData.Instance.blyoungAndPromising = false;
            Achieve("youngAndPromising");
        }
    }

    //60岁后资产才达到一千万
    public void BeFamousLateInLife(int year, long money)
    {
        // It only works if YoungAndPromising has not already cleared the flag earlier in the run.
        if (GameProcessData.Instance.blbeFamousLateInLife && year >= 60 && money >= tenMillion)
        {
            GameProcessData.Instance.blbeFamousLateInLife = false;
            Achieve("matureSlowly");
        }
    }

    //赌博（每次都计数，累计十次达成）
    public void ObsessedGambling()
    {
        Achieve("obsessedGambling");
    }

    //摇号（每次都计数，累计十次达成）
    public void Playboy()
    {
        Achieve("playboy");
    }

    //结束时资产达到十亿
    public void FamousFamily(long money)
    {
        // 10 * hundredMillion is computed as a long: 1,000,000,000. There is no per-run flag, so
        // each call counts again.
        if (money >= 10 * hundredMillion)
        {
            Achieve("famousFamily");
        }
    }

    //买下煤矿
    public void CoalBoss(bool tag_reach)
    {
        if (GameProcessData.Instance.blcoalBoss && tag_reach)
        {
            GameProcessData.Instance.blcoalBoss = false;
            Achieve("coalBoss");
        }
    }

    //以单身形式死去（资产不过亿）
    public void DieAlone(int marriedTime, long money)
    {
        // With marriedTime 0, exactly one of DieAlone and SingleNoble can fire for a given amount,
        // split at one hundred million.
        if (marriedTime == 0 && money < hundredMillion)
        {
            Achieve("dieAlone");
        }
    }

    //单身且资产过亿
    public void SingleNoble(int marriedTime, long money)
    {
        if (marriedTime == 0 && money >= hundredMillion)
        {
            Achieve("singleNoble");
        }
    }

    //结婚10次及以上
    public void Disloyal(int marriedTime)
    {
        if (GameProcessData.Instance.bldisloyal && marriedTime >= 10)
        {
            GameProcessData.Instance.bldisloyal = false;
            Achieve("disloyal");
        }
    }

    //困难开局，结束时资产过亿
    public void StarWithNothing(bool tag_starWithNothing, long money)
    {
        if (GameProcessData.Instance.blstarWithNothing && tag_starWithNothing && money >= hundredMillion)
        {
            GameProcessData.Instance.blstarWithNothing = false;
            Achieve("starWithNothing");
        }
    }

    //煤矿高风险开采
    public void RiskDanger(bool tag_reach)
    {
        if (GameProcessData.Instance.blriskDanger && tag_reach)
        {
            GameProcessData.Instance.blriskDanger = false;
            Achieve("riskDanger");
        }
    }

    //煤矿合理开采
    public void goodManage(bool tag_reach)
    {
        if (GameProcessData.Instance.blgoodManage && tag_reach)
        {
            GameProcessData.Instance.blgoodManage = false;
            Achieve("goodManage");
        }
    }

    //球队联赛夺冠
    public void LeagueChampion(bool tag_reach, string leagueName, LeagueType league_Type)
    {
        if (!tag_reach)
        {
            return;
        }
        GameProcessData p = GameProcessData.Instance;
        // Each league has its own flag and field. A type not listed here records nothing.
        switch (league_Type)
        {
            case LeagueType.CSL:
                if (p.blChinaChampion) { p.blChinaChampion = false; Achieve("ChinaChampion"); }
                break;
            case LeagueType.EPL:
                if (p.blPremierChampion) { p.blPremierChampion = false; Achieve("PremierChampion"); }
                break;
            case LeagueType.Seria:
                if (p.blSerieAChampion) { p.blSerieAChampion = false; Achieve("SerieAChampion"); }
                break;
            case LeagueType.Bundesliga:
                if (p.blBundesligaChampion) { p.blBundesligaChampion = false; Achieve("BundesligaChampion"); }
                break;
            case LeagueType.Spanish:
                if (p.blLaLigaChampion) { p.blLaLigaChampion = false; Achieve("LaLigaChampion"); }
                break;
            case LeagueType.Marseille:
                if (p.blFrenchChampion) { p.blFrenchChampion = false; Achieve("FrenchChampion"); }
                break;
        }
    }

    //老来得子
    public void GetChildWhenOld(bool tag_reach)
    {
        // This takes no flag, so each call with true adds to the count.
        if (tag_reach)
        {
            Achieve("GetChildWhenOld");
        }
    }

    //孩子考上清北
    public void GoodStudentParents()
    {
        if (GameProcessData.Instance.blGoodStudentParents)
        {
            GameProcessData.Instance.blGoodStudentParents = false;
            Achieve("GoodStudentParents");
        }
    }

    //一儿一女
    public void SonAndDaughter()
    {
        if (GameProcessData.Instance.blSonAndDaughter)
        {
            GameProcessData.Instance.blSonAndDaughter = false;
            Achieve("SonAndDaughter");
        }
    }

    //子女父辈都是亿万富翁
    public void PoorFamilyBestChild(bool tag_childOwnHundredMillion, bool tag_aheadRich)
    {
        if (tag_childOwnHundredMillion && tag_aheadRich)
        {
            Achieve("PoorFamilyBestChild");
        }
    }

    //孩子一直是最富的成长方式
    public void GodFavoredOne(bool tag_reach)
    {
        if (GameProcessData.Instance.blGodFavoredOne && tag_reach)
        {
            GameProcessData.Instance.blGodFavoredOne = false;
            Achieve("GodFavoredOne");
        }
    }

    //挑战赛夺魁
    public void TimesFigures(bool tag_reach)
    {
        if (GameProcessData.Instance.blTimesFigures && tag_reach)
        {
            GameProcessData.Instance.blTimesFigures = false;
            Achieve("TimesFigures");
        }
    }

    //电影票房32亿
    public void BoxofficeChampion(long boxOffice)
    {
        if (GameProcessData.Instance.blBoxofficeChampion && boxOffice >= 3200000000)
        {
            GameProcessData.Instance.blBoxofficeChampion = false;
            Achieve("BoxofficeChampion");
        }
    }

    //电影票房不到0.48亿
    public void Kingofrottentablets(long boxOffice, float rating)
    {
        if (GameProcessData.Instance.blKingofrottentablets && boxOffice <= 48000000)
        {
            GameProcessData.Instance.blKingofrottentablets = false;
            Achieve("Kingofrottentablets");
        }
    }

    //电影评分9分以上
    public void Artist(long boxOffice, float rating)
    {
        if (GameProcessData.Instance.blArtist && rating >= 9f)
        {
            GameProcessData.Instance.blArtist = false;
            Achieve("Artist");
        }
    }

    //段位第一次达到黄金、铂金、钻石、星耀（宗师）、王者
    public void QualiyingHuangjin()
    {
        QualifyingReach(Qualifying_BigLevel.Huangjin, "Huangjin");
    }

    public void QualiyingBojin()
    {
        QualifyingReach(Qualifying_BigLevel.Bojin, "Bojin");
    }

    public void QualiyingZuanshi()
    {
        QualifyingReach(Qualifying_BigLevel.Zuanshi, "Zuanshi");
    }

    public void QualiyingXingyao()
    {
        QualifyingReach(Qualifying_BigLevel.Zongshi, "Xingyao");
    }

    public void QualiyingWangzhe()
    {
        QualifyingReach(Qualifying_BigLevel.Wangzhe, "Wangzhe");
    }

    private void QualifyingReach(Qualifying_BigLevel level, string fieldName)
    {
        // There is no per-run flag. A saved count of zero limits this to the first time ever. The
        // enum comparison means a higher tier also satisfies a lower check; for example, reaching
        // Zuanshi also passes the Bojin test.
        if (PlayerPrfsTools.PlayData.m_CurQualifyingMsg.bigLv >= level && GetTimes(fieldName) == 0)
        {
            Achieve(fieldName);
        }
    }

    #endregion

    #region 存档与提示

    /// <summary>
    /// 成就次数加一并存档；达成时弹出成就提示（累计的成就只在刚好达到次数时提示）
    /// </summary>
    private void Achieve(string fieldName)
    {
        LocalSelfJsonData data = PlayerPrfsTools.PlayData;
        // fieldName must match a public field of LocalSelfJsonData exactly. GetTimes relies on the
        // same lookup.
        FieldInfo field = typeof(LocalSelfJsonData).GetField(fieldName);
        // Convert.ToInt64 reads the field whatever its numeric type, and ChangeType writes the sum
        // back as that type.
        long times = Convert.ToInt64(field.GetValue(data)) + 1;
        field.SetValue(data, Convert.ChangeType(times, field.FieldType));
        // The save is written on every call, including for counts that have not reached their
        // target.
        PlayerPrfsTools.Instance.SaveUserData(data);

        Achievement_Item item;
        int need = GetNeedTimes(fieldName);
        // A single-time achievement shows the hint on every call. A counted one shows it only when
        // the count equals the target, so the 10th gambling shows it and the 11th does not. An ID
        // missing from the table shows no hint.
        if ((need == 1 || times == need) && GameDataController.Achievement_Item_Datas.TryGetValue(GetID(fieldName), out item))
        {
            GameHintController._instance.ShowAchievementEventHint(item.name);
        }
    }

    private long GetTimes(string fieldName)
    {
        return Convert.ToInt64(typeof(LocalSelfJsonData).GetField(fieldName).GetValue(PlayerPrfsTools.PlayData));
    }

    private int GetNeedTimes(string fieldName)
    {
        int need;
        // Achievements not in dicNeedTimes need one time.
        return dicNeedTimes.TryGetValue(fieldName, out need) ? need : 1;
    }

    private int GetID(string fieldName)
    {
        // A name not in the array gives IndexOf -1, so the ID is 1000.
        return firstID + Array.IndexOf(achievementFields, fieldName);
    }

    #endregion

    #region 成就面板

    /// <summary>
    /// 按成就表生成成就图标，已达成的显示高亮图
    /// </summary>
    private void ShowAchievements()
    {
        // The keys are sorted so the icons appear in ID order.
        List<int> listID = new List<int>(GameDataController.Achievement_Item_Datas.Keys);
        listID.Sort();
        foreach (int id in listID)
        {
            Achievement_Item item = GameDataController.Achievement_Item_Datas[id];
            // The button is built only on the first opening. Later openings reuse it, so the click
            // listener is added only once.
            if (item.objBtn == null)
            {
                item.normalSprite = Resources.Load<Sprite>(item.strNormalSpritePath);
                item.HightlightSprite = Resources.Load<Sprite>(item.strHighlightSpritePath);
                // The sprites are loaded from the table's paths once and kept on the item for
                // later openings.
                item.objBtn = Instantiate(objAchievementItemPre, tfContent);
                item.imgIcon = item.objBtn.GetComponent<Image>();
                item.objBtn.GetComponent<Button>().onClick.AddListener(delegate { ShowMsg(item); });
            }
            // Every opening refreshes the picture, because counts may have changed since the last
            // time.
            item.imgIcon.sprite = IsReached(id) ? item.HightlightSprite : item.normalSprite;
        }
        // The detail texts are cleared until an icon is clicked.
        txName.text = string.Empty;
        txCondition.text = string.Empty;
    }

    //显示成就名和达成条件（隐藏条件的成就达成后才显示条件）
    private void ShowMsg(Achievement_Item item)
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        txName.text = item.name;
        // Full-width commas in the condition text are replaced with ASCII commas.
        txCondition.text = item.blShowCondition || IsReached(item.ID) ? item.condition.Replace('，', ',') : string.Empty;
    }

    private bool IsReached(int id)
    {
        // An ID outside 1001 to 1039 counts as not reached. For ID 1010 (obsessedGambling), the
        // saved count must be at least 10.
        int index = id - firstID;
        return index >= 0 && index < achievementFields.Length && GetTimes(achievementFields[index]) >= GetNeedTimes(achievementFields[index]);
    }

    #endregion
}
