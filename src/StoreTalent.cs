/*
 * Builds the talent-point store list once, on first enable, with one prefab per entry of
 * GameDataController's talent data, and serves icons to those entries by sprite name.
 * BuySciencePoint credits the pack set by SetCurTalentData to the saved science points and
 * refreshes the tree's display.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreTalent : MonoBehaviour {
    private bool tag_init;
    private bool tag_initDicIcon;
    public List<Sprite> listIcon = new List<Sprite>();
    public Dictionary<string, Sprite> dicIcon = new Dictionary<string, Sprite>();
    public Transform tfContent;
    public GameObject objTalentPre;//天赋点预设
    private StoreGoodsTalentData curTalentData = null;

    private void OnEnable() {
        if (!tag_init) {
            tag_init = true;
            Init();
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init() {
        // Any children already under tfContent are removed first; Destroy completes at the end of
        // the frame.
        foreach (Transform child in tfContent) {
            GameObject.Destroy(child.gameObject);
        }
        List<StoreGoodsTalentData> listData = GameDataController.StoreGoodsTalent_Data;
        foreach (StoreGoodsTalentData itemData in listData) {
            GameObject objItem = GameObject.Instantiate(objTalentPre, tfContent);
            StoreGoodsTalent itemStoreGoodsTalent = objItem.GetComponent<StoreGoodsTalent>();
            itemStoreGoodsTalent.SetMsg(itemData);
        }
    }

    /// <summary>
    /// The name dictionary is built on first use; a missing or null name is caught and logged, and
    /// the method returns null.
    /// </summary>
    public Sprite GetIcon(string p_iconName) {
        if (!tag_initDicIcon) {
            InitDicIcon();
        }
        Sprite sprite = null;
        try {
            sprite = dicIcon[p_iconName];
        } catch (System.Exception) {
            Debug.Log("没有名称为" + p_iconName + "的天赋点图片");
        }
        return sprite;
    }

    private void InitDicIcon() {
        tag_initDicIcon = true;
        foreach (Sprite itemSprite in listIcon) {
            // Names must be distinct, because Add throws on a repeated key.
            dicIcon.Add(itemSprite.name, itemSprite);
        }
    }

    /// <summary>
    /// 购买天赋点
    /// </summary>
    public void BuySciencePoint() {
        // This requires SetCurTalentData to have been called first; fixedValue 10 and exValue 5
        // add 15 points.
        int scienceNum = curTalentData.fixedValue + curTalentData.exValue;
        LocalSelfJsonData playDataLocal = PlayerPrfsTools.PlayData;
        playDataLocal.sciencePoint += scienceNum;
        PlayerPrfsTools.Instance.SaveUserData(playDataLocal);
        GameDataController._instance.m_ScienceTreeController.ShowSciencePoint();
    }

    public void SetCurTalentData(StoreGoodsTalentData p_data) {
        curTalentData = p_data;
    }
}
