/*
 * Controls the store panel and its tabs. Each Show method activates the science tree object and
 * this panel, then picks a tab; the diamond and talent entries first require CheckName to pass.
 * Each enable re-checks whether the heirloom tab is unlocked, and the first enable opens the first
 * tab.
 */
using UnityEngine;

public class StoreCtrl : MonoBehaviour {
    private bool tag_init;
    public GameObject objLoading;
    public TabCtrl_OutLine m_TabCtrl_OutLine;
    public StoreDiamond m_StoreDiamond;
    public StoreTalent m_StoreTalent;
    public StoreDiamondExchangeTalent m_StoreDiamondExchangeTalent;
    public GameObject objHeirloomLock;//传家宝锁

    public GameObject btn_cardRoll;
    public GameObject btn_diamond;
    public GameObject btn_talent;
    public GameObject btn_heirloom;

    // Use this for initialization
    void Start() {
        btn_cardRoll.SetActive(false);
        btn_diamond.SetActive(false);
        btn_talent.SetActive(false);
        btn_heirloom.SetActive(true);
    }

    private void OnEnable() {
        // Unity calls OnEnable before Start on first activation, so the first tab is chosen before
        // Start hides the buttons.
        if (!tag_init) {
            tag_init = true;
            m_TabCtrl_OutLine.ShowFirstTab();
        }
        CheckUnlockHeirloom();
    }

    /// <summary>
    /// 显示商店
    /// </summary>
    public void ShowStore() {
        GameSoundController._instance.PlayOnClickButtonSound();
        // Every Show method here activates the science tree object along with the store.
        GameDataController._instance.m_ScienceTreeController.gameObject.SetActive(true);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示商店钻石面板
    /// </summary>
    public void ShowStoreDiamond() {
        // When CheckName returns false the store is not opened at all; the heirloom entry below
        // has no such check.
        if (!GameDataController._instance.m_GameStrartController.CheckName()) {
            return;
        }
        GameDataController._instance.m_ScienceTreeController.gameObject.SetActive(true);
        gameObject.SetActive(true);
        m_TabCtrl_OutLine.ShowTargetTab(TabType_OutLine.Diamond);
    }

    /// <summary>
    /// 显示商店天赋面板
    /// </summary>
    public void ShowStoreTalent() {
        if (!GameDataController._instance.m_GameStrartController.CheckName()) {
            return;
        }
        GameDataController._instance.m_ScienceTreeController.gameObject.SetActive(true);
        gameObject.SetActive(true);
        m_TabCtrl_OutLine.ShowTargetTab(TabType_OutLine.Talent);
    }

    /// <summary>
    /// 显示商店传家宝面板
    /// </summary>
    public void ShowStoreHeirloom() {
        GameDataController._instance.m_ScienceTreeController.gameObject.SetActive(true);
        gameObject.SetActive(true);
        m_TabCtrl_OutLine.ShowTargetTab(TabType_OutLine.HeirloomTreasure);
    }

    /// <summary>
    /// 显示加载中界面
    /// </summary>
    public void ShowLoading() {
        objLoading.SetActive(true);
    }

    /// <summary>
    /// 检查是否解锁传家宝商店
    /// </summary>
    public void CheckUnlockHeirloom() {
        int familyLv = GameDataController.familyLevel;
        LocalSelfJsonData playDataLocal = PlayerPrfsTools.PlayData;

        // Any one of three conditions unlocks the tab: a family level at or above
        // unlockHeirloomLv, the tree controller's test flag, or the saved unlock flag. For
        // example, level 5 against a threshold of 5 unlocks it.
        if (familyLv >= GameDataController._instance.m_ScienceTreeController.unlockHeirloomLv
            || GameDataController._instance.m_ScienceTreeController.tag_testHeirloom
            || playDataLocal.tag_unlockHeirloom) {
            objHeirloomLock.SetActive(false);
        } else {
            objHeirloomLock.SetActive(true);
        }
    }
}
