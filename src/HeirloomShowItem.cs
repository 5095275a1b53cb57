/*
 * Displays one heirloom treasure in a list and lets the player choose at most one treasure at a
 * time. Init links the data record back to this item, sets the icon and name, and wires the
 * button. A click toggles the selection through SetSelfChosed, which clears the previously current
 * treasure held on the heirloom controller and saves. The introduction panel is then hidden and
 * shown again only for a chosen treasure. RefreshIcon and RefreshChose are public so the
 * strengthen screen and other items can refresh this one after changing the shared data.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 传家宝物品
/// </summary>
[System.Serializable]
public class HeirloomShowItem : MonoBehaviour
{
    private HeirloomTreasureData m_data;

    public Image imgIconMask;
    public Image imgIcon;
    public Text txName;
    public Button btnShowMsg;

    public void Init(HeirloomTreasureData data)
    {
        // The back-reference lets SetSelfChosed and the strengthen screen reach this item from the
        // data record to refresh its mask and icon.
        data.m_HeirloomShowItem = this;
        m_data = data;
        RefreshIcon();
        txName.text = m_data.name;

        btnShowMsg.onClick.AddListener(delegate
        {
            GameSoundController._instance.PlayOnClickButtonSound();
            SetSelfChosed();
            //清空上一个的数据
            var _heirloomTI = GameDataController._instance.m_HeirloomCtrl.m_HeirloomTreasureIntroduction;
            // Hiding first means that deselecting a treasure leaves the panel empty.
            _heirloomTI.HideUI();
            //展示数据
            if (m_data.tag_chose)
                _heirloomTI.ShowMsg(data, true);
        });
    }

    public void RefreshIcon()
    {
        // The top-level icon is used only when all six property slots are filled and every one is
        // gold; six properties with five gold still use the normal icon.
        if (m_data.listProperty.Count == 6)
        {
            int _goldCount = m_data.GetGoldCount();
            if (_goldCount == 6)
            {
                imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[m_data.iconName_HighestLv];
            }
            else
            {
                imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[m_data.iconName];
            }
        }
        else
        {
            imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[m_data.iconName];
        }

    }

    /// <summary>
    /// 刷新是否被激活
    /// </summary>
    public void RefreshChose()
    {
        // The mask is fully transparent on the chosen treasure and opaque on the others, so only
        // the chosen one appears uncovered.
        if (m_data.tag_chose)
            imgIconMask.color = new Color(1, 1, 1, 0);
        else
            imgIconMask.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// 传家宝单选
    /// </summary>
    private void SetSelfChosed()
    {
        // Keeps the selection single: a different chosen treasure is unflagged and its own item
        // refreshed before this one toggles.
        if (GameDataController._instance.m_HeirloomCtrl.curTreasure != m_data)
        {
            if(GameDataController._instance.m_HeirloomCtrl.curTreasure != null)
            {
                GameDataController._instance.m_HeirloomCtrl.curTreasure.tag_chose = false;
                GameDataController._instance.m_HeirloomCtrl.curTreasure.m_HeirloomShowItem.RefreshChose();
            } 
        }
        // Clicking the treasure that is already current reaches here with it chosen, so the toggle
        // deselects it and curTreasure becomes null.
        m_data.tag_chose = !m_data.tag_chose;

        if (m_data.tag_chose)
        {
            GameDataController._instance.m_HeirloomCtrl.curTreasure = m_data;
        }
        else
        {
            GameDataController._instance.m_HeirloomCtrl.curTreasure = null;
        }

        RefreshChose();
        GameDataController._instance.m_HeirloomCtrl.SetTip();
        PlayerPrfsTools.Instance.WriteHeirloomTreasureData();
    }
}
