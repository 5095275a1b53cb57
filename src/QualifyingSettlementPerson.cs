/*
 * Fills one row of the settlement list from a ranked person. The rank comes from the person's
 * ranking entry, and the name, province and asset come from the person. Only the player's row is
 * tinted and shows the score change: the controller's current score minus the formerIntegral kept
 * on the level panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualifyingSettlementPerson : MonoBehaviour
{
    QualifyingMsgPerson person;
    QualifyingRankingData rankData;

    public Image iconRank;
    public Text txRank;
    public Text txName;
    public Text txProvince;
    public Text txAsset;
    public Image imgIntegral;
    public Text txIntegral;

    public Sprite spUpIntegral;
    public Sprite spDownIntegral;

    public void Init(QualifyingMsgPerson p)
    {
        if (!p.tag_isPlayer)
        {
            imgIntegral.gameObject.SetActive(false);
        }
        else
        {
            // The same tint marks the player's rank, name, province and asset texts, while other
            // rows hide the score icon.
            txRank.color = new Color(0.78f, 0.39f, 0.39f, 1);
            txName.color = new Color(0.78f, 0.39f, 0.39f, 1);
            txProvince.color = new Color(0.78f, 0.39f, 0.39f, 1);
            txAsset.color = new Color(0.78f, 0.39f, 0.39f, 1);
        }
        person = p;
        rankData = GetRankData();

        // Ranking entry 9 shows a localized text in place of a rank number.
        if (rankData.rankNum == 9)
        {
            string str = string.Format(LanguageController.GetText("tx_code_unlockQualifyingRunAway"));
            txRank.text = str;
        }
        else
        {
            txRank.text = rankData.rankNum + string.Empty;
        }
        txName.text = person.name;
        txProvince.text = person.province;
        // N0 groups thousands with no decimals, so 1234567 shows as 1,234,567 under an English
        // culture.
        txAsset.text = person.asset.ToString("N0");

        if (p.tag_isPlayer)
        {
            string str = LanguageController.GetText("tx_code_QualifyingIntegral");
            int curIntegralFormer = GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.m_QualifyingSettlementLevelMsg.formerIntegral;
            int curIntegralNow = GameDataController._instance.m_QualifyingController.curIntegral;
            // Example: former 120, current 115 gives -5 with the down icon; a rise shows +N in the
            // highlight colour, and no change shows -0 with the down icon.
            int tempCount = curIntegralNow - curIntegralFormer;

            if (tempCount > 0)
            {
                str = "<color=#FCF2A0FF>" + str + "+" + tempCount + "</color>";
                imgIntegral.sprite = spUpIntegral;
            }
            else if (tempCount == 0)
            {
                str = "<color=#FFFFFFFF>" + str + "-" + tempCount + "</color>";
                imgIntegral.sprite = spDownIntegral;
            }
            else
            {
                str = "<color=#FFFFFFFF>" + str + tempCount + "</color>";
                imgIntegral.sprite = spDownIntegral;
            }

            txIntegral.text = str;
        }
    }

    //获取数据信息
    private QualifyingRankingData GetRankData()
    {
        return GameDataController.dicQualifyingRankingData[person.rankNum];
    }
}
