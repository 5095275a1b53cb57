/*
 * Lists in the shop each heirloom the player does not own yet, and buys one with science points.
 * Every enable rebuilds the list; a click plays the button sound and calls BuyHeirloom.
 * BuyHeirloom either shows the not-enough hint or pays, stores a copy, saves and refreshes the
 * heirloom views. Either way, the point display is refreshed afterwards.
 */
using UnityEngine;

/// <summary>
/// 商店传家宝面板：列出未拥有的传家宝，用天赋点购买
/// </summary>
public class StoreHeirloom : MonoBehaviour {
    public Transform tfContent;
    public GameObject objHeirloomPre;//传家宝预设

    private void OnEnable() {
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init() {
        // Old entries are destroyed first, so repeated enables do not pile up duplicates.
        foreach (Transform child in tfContent) {
            GameObject.Destroy(child.gameObject);
        }
        foreach (HeirloomTreasureData itemData in GameDataController.m_HeirloomTreasureData.Values) {
            // Ownership is matched by ID, so an owned heirloom gets no entry.
            if (GameDataController.m_curHeirloomTreasureData.Exists(owned => owned.ID == itemData.ID)) {
                continue;
            }
            GameObject objItem = GameObject.Instantiate(objHeirloomPre, tfContent);
            StoreGoodsHeirloom itemStoreGoodsHeirloom = objItem.GetComponent<StoreGoodsHeirloom>();
            itemStoreGoodsHeirloom.SetMsg(itemData);
            // Each foreach iteration has its own itemData, so each button buys its own heirloom.
            itemStoreGoodsHeirloom.btn.onClick.AddListener(() => {
                GameSoundController._instance.PlayOnClickButtonSound();
                BuyHeirloom(itemData);
            });
        }
    }

    /// <summary>
    /// 购买传家宝
    /// </summary>
    public void BuyHeirloom(HeirloomTreasureData p_data) {
        LocalSelfJsonData playDataLocal = PlayerPrfsTools.PlayData;
        // Points equal to the cost are enough.
        if (playDataLocal.sciencePoint < p_data.cost) {
            GameDataController._instance.m_ScienceTreeController.tag_NotEnough = true;
            GameDataController._instance.m_ScienceTreeController.tag_ShowStore = true;
            GameDataController._instance.m_ScienceTreeController.tabType = TabType_OutLine.Talent;
            GameDataController._instance.m_ScienceTreeController.ShowHit();
        } else {
            playDataLocal.sciencePoint -= p_data.cost;
            // The JSON round trip stores a separate copy instead of the table's own object.
            GameDataController.m_curHeirloomTreasureData.Add(JsonUtility.FromJson<HeirloomTreasureData>(JsonUtility.ToJson(p_data)));
            PlayerPrfsTools.Instance.WriteHeirloomTreasureData(playDataLocal);
            GameDataController._instance.m_HeirloomCtrl.InitUI();
            GameDataController._instance.m_ScienceTreeController.ShowHeirloomTab();
        }
        GameDataController._instance.m_ScienceTreeController.ShowSciencePoint();
    }
}
