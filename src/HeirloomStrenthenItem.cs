/*
 * One property row on the strengthen screen. It shows the level icon and the property text, and
 * its toggle marks the property to keep when HeirloomStrengthen.Back discards unticked rows. Each
 * toggle change goes through the parent's three-row limit and is saved on the property.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeirloomStrenthenItem : MonoBehaviour
{
    public Image imgIcon;
    public Toggle tg;
    public Text txProperty;

    [HideInInspector]
    public HeirloomCurProperty curProperty;

    [HideInInspector]
    public HeirloomStrengthen m_HeirloomStrengthen;

    public void Init(HeirloomCurProperty p_property, HeirloomStrengthen p_HeirloomStrengthen)
    {
        //初始化全局数据
        this.curProperty = p_property;
        m_HeirloomStrengthen = p_HeirloomStrengthen;
        //初始化表现
        SetIcon();
        // isOn is set before the listener is added, so no change event fires; the parent's count
        // is raised by hand instead.
        tg.isOn = curProperty.tag_isChose;
        if (tg.isOn)
            m_HeirloomStrengthen.count++;
        txProperty.text = curProperty.prefix + curProperty.value + curProperty.suffix;
        //初始化操作事件
        tg.onValueChanged.AddListener(value =>
        {
            ChangeEvent(tg, value);
        });
    }

    private void SetIcon()
    {
        switch (curProperty.level)
        {
            case HeirloomPropertyLevel.None:
                break;
            case HeirloomPropertyLevel.Copper:
                imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.spCopper;
                break;
            case HeirloomPropertyLevel.Silver:
                imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.spSilver;
                break;
            case HeirloomPropertyLevel.Gold:
                imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.spGold;
                break;
            default:
                break;
        }
    }

    public void ChangeEvent(Toggle toggle, bool value)
    {
        int num = value ? 1 : -1;
        bool select = m_HeirloomStrengthen.CalSelectProperty(num);
        if (!select)
        {
            // On rejection the toggle is flipped back. That change fires this listener again with
            // the opposite value, which undoes the count change.
            toggle.isOn = !toggle.isOn;
        }
        // The property's flag follows the toggle's final state and is saved so the choice
        // persists.
        curProperty.tag_isChose = toggle.isOn;
        PlayerPrfsTools.Instance.WriteHeirloomTreasureData();
    }

    /// <summary>
    /// 播放锁定点击声音
    /// </summary>
    public void PlayLockSound()
    {
        GameSoundController._instance.PlayOnClickButtonSound();
    }
}
