/*
 * Shows the current heirloom treasure in the bag: a no-treasure text when there is none, otherwise
 * its icon, name and introduction.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 奇珍异宝显示
/// </summary>
public class KnapsackShowHeirloom : MonoBehaviour
{
    public HeirloomTreasureIntroduction m_HeirloomTreasureIntroduction;
    private HeirloomTreasureData curData;
    public Image imgIcon;
    public Text txName;
    public GameObject objNoTreasureWord;
    public GameObject objIconBg;
    public GameObject objIntroduction;

    void OnEnable()
    {
        SetMsg();
    }
    private void SetMsg()
    {
        if (GameDataController._instance.m_HeirloomCtrl.curTreasure == null)
        {//无配饰情况
            objNoTreasureWord.SetActive(true);
            objIconBg.SetActive(false);
            objIntroduction.SetActive(false);
        }
        else
        {
            objNoTreasureWord.SetActive(false);
            objIconBg.SetActive(true);
            objIntroduction.SetActive(true);
            // The icon dictionary is filled before SetIcon, which looks icon names up in it.
            GameDataController._instance.m_HeirloomCtrl.SetDicIcon();
            curData = GameDataController._instance.m_HeirloomCtrl.curTreasure;
            SetIcon();
            txName.text = curData.name;
            m_HeirloomTreasureIntroduction.ShowMsg(curData,false);
        }
    }

    private void SetIcon()
    {
        // Resets the tint to opaque white so the sprite shows unchanged.
        imgIcon.color = new Color(1,1,1,1);
        // The highest-level icon is used only when the treasure has exactly 6 properties and all 6
        // are gold; 6 properties with 5 gold use the normal icon.
        if (curData.listProperty.Count == 6)
        {
            int goldCount = curData.GetGoldCount();
            if (goldCount == 6)
            imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[curData.iconName_HighestLv];
            else
            imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[curData.iconName];
        }
        else
        {
            imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[curData.iconName];
        }
    }
}
