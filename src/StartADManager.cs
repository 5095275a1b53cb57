/*
 * Runs the start-of-game panel. Showing it posts an event and plays a sound, and closing it shows
 * the next hint. ADReward adds 20000 money to the tagged Player and announces the amount with a
 * localized message.
 */
using UnityEngine;

public class StartADManager : MonoBehaviour {
    private Player m_Player;
    // Use this for initialization
    void Start() {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    public void OnShowStartAD() {
        UMengManager.PostEvent("StartAddMoney_Show");
        gameObject.SetActive(true);
        GameSoundController._instance.PlayEventGoodSound();
    }

    public void OnClickClose() {
        gameObject.SetActive(false);
        //启动界面广播
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        GameHintController._instance.ShowHintText();
    }

    public void ADReward() {
        gameObject.SetActive(false);
        //启动界面广播
        m_Player.money += 20000;
        string startAddMoney = string.Format(LanguageController.GetText("tx_code_startGameAddMoney"), 20000);
        GameHintController._instance.ShowHintAtOnce(startAddMoney, true);
    }


}
