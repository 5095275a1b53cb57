/*
 * Fills one shop entry with an heirloom's icon, name, skill name, skill text and cost. The icon is
 * looked up by iconName in the heirloom controller's icon dictionary, which is filled first.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreGoodsHeirloom : MonoBehaviour {
    public Image imgIcon;//图标
    public Text txName;//名称
    public Text txSkillName;//技能名
    public Text txSkillMsg;//技能说明
    public Text txCost;//价格文本
    public Button btn;//点击的按钮

    public void SetMsg(HeirloomTreasureData p_data) {
        GameDataController._instance.m_HeirloomCtrl.SetDicIcon();
        imgIcon.sprite = GameDataController._instance.m_HeirloomCtrl.dicIcon[p_data.iconName];
        txName.text = p_data.name;
        txSkillName.text = p_data.skillName;
        txSkillMsg.text = p_data.skillMsg;
        // The cost is shown as its plain number text.
        txCost.text = string.Empty + p_data.cost;
    }
}
