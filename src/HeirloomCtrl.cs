/*
 * Fills a heirloom list panel the first time it is enabled. It builds a sprite lookup by name,
 * creates one item for each entry of GameDataController.m_curHeirloomTreasureData, remembers and
 * displays the chosen entry, and shows a tip when any entry is chosen. The add button is kept as
 * the last child of the list. GetValue converts a property's stored double into a requested
 * numeric type.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 传家宝按钮
/// </summary>
public class HeirloomCtrl : MonoBehaviour
{
    private bool tag_init;
    public GameObject objTip;
    public Transform tfContent;
    public GameObject objAddTreasure;
    public GameObject objTreasurePre;
    public HeirloomTreasureIntroduction m_HeirloomTreasureIntroduction;
    public Sprite spCopper;
    public Sprite spSilver;
    public Sprite spGold;
    [HideInInspector]
    public HeirloomTreasureData curTreasure;//当前使用的传家宝

    /// <summary>
    /// Guards SetDicIcon so the sprites are added only once; Dictionary.Add would throw
    /// ArgumentException on a second pass or on two sprites with the same name.
    /// </summary>
    private bool tag_initDicIcon;
    public List<Sprite> listIcon = new List<Sprite>();
    public Dictionary<string, Sprite> dicIcon = new Dictionary<string, Sprite>();

    void OnEnable()
    {
        if (!tag_init)
        {
            tag_init = true;
            SetDicIcon();

            curTreasure = null;
            InitUI();
            SetTip();
        }
    }

    /// <summary>
    /// 设置图标
    /// </summary>
    public void SetDicIcon()
    {
        if (tag_initDicIcon)
        {
            return;
        }
        tag_initDicIcon = true;
        foreach (Sprite item in listIcon)
        {
            dicIcon.Add(item.name, item);
        }
    }

    public void InitUI()
    {
        m_HeirloomTreasureIntroduction.HideUI();

        objAddTreasure.SetActive(false);
        // Moved out of tfContent before its children are destroyed so the add button is not
        // destroyed with them, then moved back afterwards so it sits after the new items.
        objAddTreasure.transform.parent = gameObject.transform;

        foreach (Transform item in tfContent)
        {
            Destroy(item.gameObject);
        }

        // The loop runs from the end, so the last entry is created first. If several entries are
        // chosen, the one at the lowest index is the last to set curTreasure.
        for (int i = GameDataController.m_curHeirloomTreasureData.Count - 1; i >= 0; i--)
        {
            HeirloomTreasureData tUnlockShow = GameDataController.m_curHeirloomTreasureData[i];
            GameObject tObj = Instantiate(objTreasurePre, tfContent);
            HeirloomShowItem tHeirloomShowItem = tObj.GetComponent<HeirloomShowItem>();
            tHeirloomShowItem.Init(tUnlockShow);
            if (tUnlockShow.tag_chose)
            {
                curTreasure = tUnlockShow;
                m_HeirloomTreasureIntroduction.ShowMsg(tUnlockShow,true);
            }
            tHeirloomShowItem.RefreshChose();
        }

        objAddTreasure.transform.parent = tfContent;
        objAddTreasure.SetActive(true);

    }

    /// <summary>
    /// T must be the type that matches p_StructType (int, float, long or double), because unboxing
    /// to any other type throws InvalidCastException. Any other StructType returns default(T). For
    /// example, a value of 3.7 with Int gives 4, because Convert.ToInt32 rounds.
    /// </summary>
    public T GetValue<T>(HeirloomCurProperty p_property, StructType p_StructType)
    {
        T value;
        value = default;
        switch (p_StructType)
        {
            case StructType.Int:
                value = (T)(object)Convert.ToInt32(p_property.value);
                break;
            case StructType.Float:
                value = (T)(object)Convert.ToSingle(p_property.value);
                break;
            case StructType.Long:
                value = (T)(object)Convert.ToInt64(p_property.value);
                break;
            case StructType.Double:
                value = (T)(object)p_property.value;
                break;
            default:
                break;
        }

        return value;
    }

    public void SetTip()
    {
        bool tag_show = false;
        for (int i = GameDataController.m_curHeirloomTreasureData.Count - 1; i >= 0; i--)
        {
            if (GameDataController.m_curHeirloomTreasureData[i].tag_chose)
            {
                tag_show = true;
                break;
            }
        }
        objTip.SetActive(tag_show);
    }
}
