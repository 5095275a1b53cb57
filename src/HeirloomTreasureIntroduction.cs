/*
 * Fills text fields from one HeirloomTreasureData and then shows itself. The data is kept in
 * curData, so the strengthen button, wired once in Awake, opens HeirloomStrengthen on the treasure
 * shown last.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 传家宝介绍：技能、介绍和强化得到的属性；在传家宝界面里可以进入强化
/// </summary>
public class HeirloomTreasureIntroduction : MonoBehaviour
{
    public Text txSkillName;
    public Text txSkillMsg;
    public Text txIntroduction;
    public Text txProperty;
    public Button btnStrengthen;
    public HeirloomStrengthen m_HeirloomStrengthen;

    private HeirloomTreasureData curData;

    void Awake()
    {
        btnStrengthen.onClick.AddListener(delegate
        {
            GameSoundController._instance.PlayOnClickButtonSound();
            m_HeirloomStrengthen.Init(curData);
        });
    }

    /// <summary>
    /// 显示传家宝信息
    /// </summary>
    /// <param name="data">传家宝</param>
    /// <param name="tag_canStrengthen">是否显示强化按钮（局内背包里只看不强化）</param>
    public void ShowMsg(HeirloomTreasureData data, bool tag_canStrengthen)
    {
        curData = data;
        txSkillName.text = data.skillName;
        txSkillMsg.text = data.skillMsg.Replace('，', ',');
        txIntroduction.text = data.introduction.Replace('，', ',');

        string strProperty = string.Empty;
        foreach (HeirloomCurProperty item in data.listProperty)
        {
            // Each property's type picks a format string from dicHeirloomPropertyPrefixAndsuffix,
            // with the value filling its {0}; the results are joined with nothing between them, so
            // any line breaks must come from the format strings themselves.
            strProperty += string.Format(GameDataController.dicHeirloomPropertyPrefixAndsuffix[item.type], item.value);
        }
        txProperty.text = strProperty;

        btnStrengthen.gameObject.SetActive(tag_canStrengthen);
        gameObject.SetActive(true);
    }

    public void HideUI()
    {
        gameObject.SetActive(false);
    }
}
