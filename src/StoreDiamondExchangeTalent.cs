/*
 * A confirm panel that trades diamonds for talent points. Init stores the chosen talent pack,
 * shows what it gives and costs, and opens the panel. ExChange then either pays or sends the
 * player to the diamond tab, and closes the panel in both cases.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreDiamondExchangeTalent : MonoBehaviour {
    public Text txGet;
    public Text txCost;

    private int count;//总数
    private StoreGoodsTalentData curData;

    public void Init(StoreGoodsTalentData p_data) {
        curData = p_data;
        // count is the total granted; for example, fixedValue 10 plus exValue 2 gives 12.
        count = curData.fixedValue + curData.exValue;
        txGet.text = count + string.Empty;
        txCost.text = curData.cost + string.Empty;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 兑换
    /// </summary>
    public void ExChange() {
        LocalSelfJsonData playDataLocal = PlayerPrfsTools.PlayData;
        // Having exactly enough diamonds is allowed: with a cost of 50, holding 50 leaves 0, while
        // holding 49 raises the not-enough flags that point the store at the diamond tab.
        if (playDataLocal.diamond < curData.cost) {
            GameSoundController._instance.PlayOnClickButtonSound();
            //钻石不足
            GameDataController._instance.m_ScienceTreeController.tag_NotEnough_diamond = true;
            GameDataController._instance.m_ScienceTreeController.tag_ShowStore = true;
            GameDataController._instance.m_ScienceTreeController.tabType = TabType_OutLine.Diamond;
            GameDataController._instance.m_ScienceTreeController.ShowHit();
        } else {
            //钻石充足,兑换
            GameSoundController._instance.PlayAddMoneySound();
            // Both balances change on the same data object before a single save.
            playDataLocal.diamond -= curData.cost;
            //统计消费事件
            TDAnalytics.SendPurchase("exChange", 1, curData.cost);
            playDataLocal.sciencePoint += count;
            PlayerPrfsTools.Instance.SaveUserData(playDataLocal);
            GameDataController._instance.m_GameStrartController.ShowDiamond();
            GameDataController._instance.m_GameStrartController.ShowSciencePoint();
        }
        gameObject.SetActive(false);
    }

    public void Cancel() {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        gameObject.SetActive(false);
    }
}
