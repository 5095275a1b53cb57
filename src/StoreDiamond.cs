/*
 * Builds the diamond store list once, on first enable, by instantiating one prefab per entry of
 * GameDataController's diamond data, and serves icons to those entries by sprite name. A purchase
 * goes through SetCurDiamondData, which the entry's button calls; BuyDiamond then credits the
 * chosen pack to the saved player data and shows a hint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreDiamond : MonoBehaviour {
    public GameObject objHintForBuyDiamond;//购买提示信息
    public Text txDiamondCount;

    private bool tag_init;
    private bool tag_initDicIcon;
    public List<Sprite> listIcon = new List<Sprite>();
    public Dictionary<string, Sprite> dicIcon = new Dictionary<string, Sprite>();
    public Transform tfContent;
    public GameObject objDiamondPre;//钻石预设
    private StoreGoodsDiamondData curDiamondData = null;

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
        List<StoreGoodsDiamondData> listData = GameDataController.StoreGoodsDiamond_Data;
        foreach (StoreGoodsDiamondData itemDiamondData in listData) {
            GameObject objItem = GameObject.Instantiate(objDiamondPre, tfContent);
            StoreGoodsDiamond itemStoreGoodsDiamond = objItem.GetComponent<StoreGoodsDiamond>();
            itemStoreGoodsDiamond.SetMsg(itemDiamondData);
        }

    }

    /// <summary>
    /// The name dictionary is built on the first call; an unknown or null name is caught and
    /// logged, and the method returns null.
    /// </summary>
    public Sprite GetIcon(string p_iconName) {
        if (!tag_initDicIcon) {
            InitDicIcon();
        }
        Sprite sprite = null;
        try {
            sprite = dicIcon[p_iconName];
        } catch (Exception) {
            Debug.Log("没有名称为" + p_iconName + "的钻石图片");
        }
        return sprite;
    }

    private void InitDicIcon() {
        tag_initDicIcon = true;
        foreach (Sprite itemSprite in listIcon) {
            // Sprite names must be distinct, because Add throws on a repeated key.
            dicIcon.Add(itemSprite.name, itemSprite);
        }
    }

    /// <summary>
    /// 购买钻石
    /// </summary>
    public void BuyDiamond() {
        // This requires SetCurDiamondData to have been called first. A pack with fixedValue 60 and
        // exValue 6 adds 66 diamonds, which are saved before the displays refresh.
        int diamondNum = curDiamondData.fixedValue + curDiamondData.exValue;
        LocalSelfJsonData playDataLocal = PlayerPrfsTools.PlayData;
        playDataLocal.diamond += diamondNum;
        PlayerPrfsTools.Instance.SaveUserData(playDataLocal);
        GameDataController._instance.m_ScienceTreeController.ShowDiamond();
        txDiamondCount.text = diamondNum + string.Empty;
        objHintForBuyDiamond.SetActive(true);
        GameSoundController._instance.PlayAchievemtnShowSound();
    }

    public void SetCurDiamondData(StoreGoodsDiamondData p_data) {
        curDiamondData = p_data;
    }
}
