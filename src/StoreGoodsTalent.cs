/*
 * Fills one talent-point store entry from its data, taking the icon from StoreTalent by name, and
 * wires its button to open the diamond exchange panel with this pack.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreGoodsTalent : MonoBehaviour {
    public Image imgCornerMark;//角标
    public Text txCornerMark;//角标文本
    public Image imgIcon;//图标
    public Text txGet;//获取的数量
    public Text txExGet;//额外获取的数量
    public Text txCost;//价格文本
    public Button btn;//点击的按钮

    public void SetMsg(StoreGoodsTalentData p_data) {
        imgCornerMark.gameObject.SetActive(p_data.tag_showCornerMark);
        txCornerMark.text = p_data.strCornerMark;
        imgIcon.sprite = GameDataController._instance.m_StoreCtrl.m_StoreTalent.GetIcon(p_data.iconName);
        txGet.text = string.Empty + p_data.fixedValue;
        // Unlike the diamond entry, the bonus has no plus sign and the cost has no currency
        // symbol.
        if (p_data.exValue != 0) {
            txExGet.text = string.Empty + p_data.exValue;
        } else {
            txExGet.text = string.Empty;
        }
        txCost.text = string.Empty + p_data.cost;
        btn.onClick.AddListener(() => {
            GameSoundController._instance.PlayOnClickButtonSound();
            GameDataController._instance.m_StoreCtrl.m_StoreDiamondExchangeTalent.Init(p_data);
        });
    }
}
