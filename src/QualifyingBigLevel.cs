/*
 * A ranked tier: its enum value, display name, minimum points, the art and table names it uses,
 * and its list of sub-levels. GetSamllLv finds a sub-level by its enum value.
 */
using System.Collections.Generic;
using UnityEngine;

public class QualifyingBigLevel
{
    public Qualifying_BigLevel bigLevel = Qualifying_BigLevel.Qingtong;
    public string Name = string.Empty;
    public List<QualifyingSmallLevel> listSmallLevel = new List<QualifyingSmallLevel>();
    public int lowestPoint;

    public string iconName = string.Empty;
    public string bgNameLU = string.Empty;
    public string bgNameLD = string.Empty;
    public string bgNameRU = string.Empty;
    public string bgNameRD = string.Empty;
    public string msgTitleTableName = string.Empty;

    /// <summary>
    /// 获取对应小等级
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public QualifyingSmallLevel GetSamllLv(Qualifying_SmallLevel lv)
    {
        // Returns the first sub-level whose smallLevel matches, or null when the list has none.
        QualifyingSmallLevel smallLv = null;
        foreach (var x in this.listSmallLevel)
        {
            if (x.smallLevel == lv)
            {
                smallLv = x;
                break;
            }
        }
        return smallLv;
    }
}
