/*
 * Holds one research item's fixed details and its current progress, and shows its last research
 * time as a localized date.
 */
using UnityEngine;
using BBC_Utility;

public class Research_Data
{
    public Research_Data()
    {
        // Fills the researcher name from localized text, replacing the field's default value.
        researcherName = LanguageController.GetText("tx_code_none");
    }
    /// <summary>
    /// Copies the item's fixed details and its progress. The researcher name is reset to the
    /// localized default, and the count, total money and timestamp keep their defaults.
    /// </summary>
    public Research_Data(Research_Data t_ResearchData)
    {
        researcherName = LanguageController.GetText("tx_code_none");
        this.ID = t_ResearchData.ID;
        this.name = t_ResearchData.name;
        this.money = t_ResearchData.money;
        this.reputarion = t_ResearchData.reputarion;
        this.health = t_ResearchData.health;
        this.serverID = t_ResearchData.serverID;
        this.spritePath = t_ResearchData.spritePath;
        this.spBtnBG = t_ResearchData.spBtnBG;
        this.progress = t_ResearchData.progress;
        this.describe = t_ResearchData.describe;
    }

    public int ID;
    public string name = string.Empty;
    public string spritePath = string.Empty;
    public long money;
    public int reputarion;
    public int health;
    public int serverID;
    public string describe = string.Empty;
    public Sprite spBtnBG;
    public string researcherName = "无";
    public float progress = 0;
    public int researchCount;
    public long totalMoney;
    /// <summary>
    /// Unix time in seconds of the research; researchData_str holds its formatted date.
    /// </summary>
    public long researchData;
    public string researchData_str = string.Empty;

    /// <summary>
    /// Both UpdateData overloads copy the same five progress fields from a message and rebuild the
    /// date string from the new timestamp.
    /// </summary>
    public void UpdateData(ProgressMsg t_ProgressMsg)
    {
        this.progress = t_ProgressMsg.progress;
        this.researcherName = t_ProgressMsg.researcherName;
        this.researchCount = t_ProgressMsg.researchCount;
        this.totalMoney = t_ProgressMsg.totalMoney;
        this.researchData = t_ProgressMsg.researchData;
        this.researchData_str = GetDateTime(researchData);
    }
    public void UpdateData(ResearchData t_ResearchData)
    {
        this.progress = t_ResearchData.progress;
        this.researcherName = t_ResearchData.researcherName;
        this.researchCount = t_ResearchData.researchCount;
        this.totalMoney = t_ResearchData.totalMoney;
        this.researchData = t_ResearchData.researchData;
        this.researchData_str = GetDateTime(researchData);
    }

    /// <summary>
    /// Turns a Unix timestamp in seconds into a date string. Seconds are multiplied by 10,000,000
    /// because a TimeSpan tick is 100 nanoseconds. Example: 86400 gives one day after the epoch,
    /// which was converted to the device's local time. The year, month and day are passed in that
    /// order to the localized format string.
    /// </summary>
    private string GetDateTime(long timeStamp)
    {
        System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long time = timeStamp * 10000000;
        System.TimeSpan toNow = new System.TimeSpan(time);
        System.DateTime targetDt = startTime.Add(toNow);
        return string.Format(LanguageController.GetText("tx_code_ResearchDateTime"), targetDt.Year, targetDt.Month, targetDt.Day);
    }
}
