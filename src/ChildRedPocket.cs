/*
 * Offers the player a cash gift from one child. SetMsg works out the amount and the title, Accept
 * moves the money, and Cancel just closes.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class ChildRedPocket : MonoBehaviour
{
    Player m_Player;
    Child curChild;
    public Text txTitle;

    long pocketMoney;

    public void SetMsg(Child child, Player m_Player)
    {
        curChild = child;
        this.m_Player = m_Player;
        string sexName = child.GetSexName();
        // The amount is fixed here at 20% of the child's asset, rounded to a whole number, so
        // 1,000,000 gives 200,000. Accept transfers this stored figure.
        pocketMoney = System.Convert.ToInt64(child.asset * 0.2f);
        string str = string.Format(LanguageController.GetText("tx_code_childRedpacket"), GameDataController.year, sexName, child.name, pocketMoney.ToString("N0"));
        txTitle.text = str;
    }

    /// <summary>
    /// Moves the gift from the child's asset to the player's money, refreshes the child's detail
    /// row, closes the panel and calls ShowHintText.
    /// </summary>
    public void Accept()
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        m_Player.money += pocketMoney;
        curChild.asset -= pocketMoney;
        curChild.m_ChildMsgItem_Pre.RefreshMsg();
        gameObject.SetActive(false);
        GameHintController._instance.ShowHintText();
    }

    public void Cancel()
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        gameObject.SetActive(false);
        GameHintController._instance.ShowHintText();
    }
}
