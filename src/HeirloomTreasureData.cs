using System;
using System.Collections.Generic;

/// <summary>
/// 传家宝. Read from heirloom_treasure_data; the treasures the player owns are saved with
/// JsonUtility in LocalSelfJsonData.heirloomState, so the saved state is in public fields.
/// </summary>
[Serializable]
public class HeirloomTreasureData
{
    public int ID;
    public string name = string.Empty;
    public int cost;
    public string skillName = string.Empty;
    public string skillMsg = string.Empty;
    public string introduction = string.Empty;
    public string iconName = string.Empty;
    public string iconName_HighestLv = string.Empty;//六条金色属性时的图标
    public bool tag_chose;//是否为当前使用的传家宝
    public List<HeirloomCurProperty> listProperty = new List<HeirloomCurProperty>();

    /// <summary>
    /// The item that shows this treasure in the heirloom panel; a scene object, not saved.
    /// </summary>
    [NonSerialized]
    public HeirloomShowItem m_HeirloomShowItem;

    /// <summary>
    /// The number of gold properties (six of six gives the highest-level icon).
    /// </summary>
    public int GetGoldCount()
    {
        int count = 0;
        foreach (HeirloomCurProperty property in listProperty)
        {
            if (property.level == HeirloomPropertyLevel.Gold)
            {
                count++;
            }
        }
        return count;
    }
}
