/*
 * Switches between the remove-ads and restore buttons based on the saved tag_deleteAD flag: when
 * it is set the restore button shows, and when it is clear the remove-ads button shows.
 */
using UnityEngine;

public class StoreCardRoll : MonoBehaviour {
    private bool tag_init;
    public GameObject objRemoveAD;//去广告按钮
    public GameObject objRecover;//恢复按钮

    private void OnEnable() {
        // Nothing here sets tag_init, so the buttons are refreshed on every enable.
        if (!tag_init) {
            SetDeleteADBtnAndRecoverBtn();
        }
    }

    /// <summary>
    /// 设置 去广告按钮和 恢复按钮的显示状态
    /// </summary>
    public void SetDeleteADBtnAndRecoverBtn() {
        LocalSelfJsonData playDataLocal = PlayerPrfsTools.PlayData;
        if (playDataLocal.tag_deleteAD) {
            objRemoveAD.SetActive(false);
            objRecover.SetActive(true);
        } else {
            objRemoveAD.SetActive(true);
            objRecover.SetActive(false);
        }
    }

    /// <summary>
    /// 购买去广告
    /// </summary>
    public void BuyDeleteAD() {
        LocalSelfJsonData playDataLocal = PlayerPrfsTools.PlayData;
        playDataLocal.tag_deleteAD = true;
        // The flag is saved before the refresh, so the buttons reflect the stored value.
        PlayerPrfsTools.Instance.SaveUserData(playDataLocal);

        SetDeleteADBtnAndRecoverBtn();
    }
}
