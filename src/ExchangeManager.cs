/*
 * Redeems fixed gift codes for science points. Start fills key_list with three codes and their
 * rewards, and keyExchange matches the input field text against them. doExchange records each
 * redeemed code in the saved player data so it pays out only once. Every outcome is reported
 * through the shared hint panel, which switches between the plain text and the science-point
 * display.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeManager : MonoBehaviour
{
    public GameStrartController m_GameStrartController;
    public GameObject objOutsideHit;
    public Text txOutsideHit;
    public GameObject objScienceHit;
    public Text txScienceHit;

    public InputField key_InputField;
    /// <summary>
    /// Filled in Start, so a keyExchange call made before Start finds no match.
    /// </summary>
    List<ExchangeKeyData> key_list = new List<ExchangeKeyData>();
    // Use this for initialization
    void Start()
    {
        ExchangeKeyData key_1 = new ExchangeKeyData();
        key_1.key_id = "何以解忧唯有暴富";
        key_1.reward = 2000;
        key_1.fail_tip = "您已成功领取该礼包";

        ExchangeKeyData key_2 = new ExchangeKeyData();
        key_2.key_id = "我的超能力是有钱";
        key_2.reward = 1000;
        key_2.fail_tip = "您已成功领取该礼包";


        ExchangeKeyData key_3 = new ExchangeKeyData();
        key_3.key_id = "策划背锅";
        key_3.reward = 1000;
        key_3.fail_tip = "您已成功领取该礼包";

        key_list.Add(key_1);
        key_list.Add(key_2);
        key_list.Add(key_3);

    }

    /// <summary>
    /// Matching is exact and case-sensitive, with no trimming, and only the first matching entry is
    /// redeemed. Null or empty input shows a prompt instead.
    /// </summary>
    public void keyExchange()
    {
		
        string key_str = key_InputField.text;
        if (key_str == null || key_str == string.Empty )
        {
            txOutsideHit.gameObject.SetActive(true);
            objScienceHit.SetActive(false);
            txOutsideHit.text = "请输入兑换码";
            objOutsideHit.SetActive(true);
            return;
        }

        bool hasFind = false;

        for (int i = 0; i < key_list.Count; i++)
        {
            if (key_list[i].key_id == key_str)
            {
                doExchange(key_list[i]);
                hasFind = true;
                break;
            }
        }

        if (!hasFind)
        {

            txOutsideHit.gameObject.SetActive(true);
            objScienceHit.SetActive(false);
            txOutsideHit.text = "无效的兑换码";
            objOutsideHit.SetActive(true);

        }

    }


    /// <summary>
    /// Finds the code's GiftState by giftName, creating one if none exists. The first listed code
    /// is created already redeemed when tag_hasExchangePoint is set, so players with that flag get
    /// its fail_tip instead of the points.
    /// </summary>
    void doExchange(ExchangeKeyData t_ExchangeKeyData)
    {
        int index = -1;

        LocalSelfJsonData tempData = PlayerPrfsTools.PlayData;

        for (int i = 0; i < tempData.m_GiftStateList.giftList.Count; i++)
        {
            GiftState temp = tempData.m_GiftStateList.giftList[i];
            if (t_ExchangeKeyData.key_id == temp.giftName)
            {
                index = i;
                break;
            }

        }

        if (index == -1)
        {
            GiftState tempNew= new GiftState();
            tempNew.giftName = t_ExchangeKeyData.key_id;
            tempNew.state = false;

            if (t_ExchangeKeyData.key_id == "何以解忧唯有暴富" && tempData.tag_hasExchangePoint == true)
            {
                tempNew.state = true;

            }
            tempData.m_GiftStateList.giftList.Add(tempNew);
            index = tempData.m_GiftStateList.giftList.Count - 1;
        }

        // A false state means not yet redeemed. The state is set true and the reward is added and
        // saved together, so a repeat entry reaches the fail_tip branch.
        if (!tempData.m_GiftStateList.giftList[index].state)
        {
            tempData.m_GiftStateList.giftList[index].state = true;
            tempData.sciencePoint += t_ExchangeKeyData.reward;
            PlayerPrfsTools.Instance.SaveUserData(tempData);
            m_GameStrartController.ShowSciencePoint();
            txOutsideHit.gameObject.SetActive(false);
            objScienceHit.SetActive(true);
            txScienceHit.text = t_ExchangeKeyData.reward + string.Empty;

        }
        else
        {
            txOutsideHit.gameObject.SetActive(true);
            objScienceHit.SetActive(false);
            txOutsideHit.text = t_ExchangeKeyData.fail_tip;
        }

        // The panel opens on every path, after its contents are chosen.
        objOutsideHit.SetActive(true);
    }

    public void CloseEvent()
    {
        key_InputField.text=string.Empty;
        gameObject.SetActive(false);
        GameSoundController._instance.PlayOnClickButtonCloseSound();
    }
}




/// <summary>
/// These defaults apply to any field Start leaves unset: reward 2000 and the shared fail_tip text.
/// </summary>
public class ExchangeKeyData
{
    public string key_id = string.Empty;
    public int reward = 2000;
    public string fail_tip = "您已成功领取该礼包";

}
