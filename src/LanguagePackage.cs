using System.Collections.Generic;

/// <summary>
/// 语言包. FileController.LoadLanguageData fills language (key -> text) from LanguageTextList and
/// the seven explanation texts from LanguageContent by row; InitName sets the coal-mine name parts.
/// </summary>
public static class LanguagePackage
{
    public static Dictionary<string, string> language = new Dictionary<string, string>();

    public static string BBC_strContent_Android = string.Empty;//BBC说明（安卓）
    public static string BBC_strContent_IOS = string.Empty;//BBC说明（iOS）
    public static string introduce_text = string.Empty;//开场介绍
    public static string strExplain = string.Empty;//游戏说明
    public static string ChildExplain = string.Empty;//子女说明
    public static string HeirloomExplain = string.Empty;//传家宝说明
    public static string QualifyingExplain = string.Empty;//排位说明

    /// <summary>
    /// Coal-mine name parts: a mine is named name_01[i] + name_02[j] + "煤矿", and
    /// CoalMineData.Init rolls until the name is one not yet used, so the 20 x 20 = 400 pairs
    /// must outnumber the mines ever named (CoalMineData.nameList is never emptied).
    /// </summary>
    public static string[] name_01 = new string[0];
    public static string[] name_02 = new string[0];

    public static void InitName(LanguageType languageType)
    {
        if (languageType == LanguageType.ChineseTraditional)
        {
            name_01 = new string[] { "東山", "西河", "南嶺", "北坡", "青龍", "白虎", "金沙", "銀川", "黑石", "紅岩",
                "大同", "長平", "平安", "永安", "興隆", "富源", "寶豐", "瑞昌", "新華", "鴻運" };
            name_02 = new string[] { "一號", "二號", "三號", "四號", "五號", "六號", "七號", "八號", "九號", "十號",
                "東井", "西井", "南井", "北井", "新井", "老井", "深井", "大井", "小井", "中井" };
        }
        else
        {
            name_01 = new string[] { "东山", "西河", "南岭", "北坡", "青龙", "白虎", "金沙", "银川", "黑石", "红岩",
                "大同", "长平", "平安", "永安", "兴隆", "富源", "宝丰", "瑞昌", "新华", "鸿运" };
            name_02 = new string[] { "一号", "二号", "三号", "四号", "五号", "六号", "七号", "八号", "九号", "十号",
                "东井", "西井", "南井", "北井", "新井", "老井", "深井", "大井", "小井", "中井" };
        }
    }
}
