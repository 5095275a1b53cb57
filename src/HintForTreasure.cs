/*
 * Reads the treasure currently chosen in the heirloom controller and shows its icon, name and
 * skill; when no treasure is chosen it returns and the hint stays as it was.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 传家宝技能触发的提示：显示当前传家宝的图标、名字和技能
/// </summary>
public class HintForTreasure : MonoBehaviour
{
    public Image imgIcon;
    public Text txName;
    public Text txSkillName;
    public Text txSkillMsg;

    public void SetMsg()
    {
        HeirloomTreasureData curData = GameDataController._instance.m_HeirloomCtrl.curTreasure;
        if (curData == null)
        {
            return;
        }
        GameDataController._instance.m_HeirloomCtrl.SetDicIcon();
        // The highest-level icon needs six properties that are all gold; six properties with five
        // gold uses iconName.
        if (curData.listProperty.Count == 6 && curData.GetGoldCount() == 6)
        {
            imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[curData.iconName_HighestLv];
        }
        else
        {
            imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[curData.iconName];
        }
        txName.text = curData.name;
        txSkillName.text = curData.skillName;
        txSkillMsg.text = curData.skillMsg.Replace('，', ',');
        gameObject.SetActive(true);
    }
}
