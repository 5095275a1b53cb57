/*
 * Runs a repeated betting game whose stake grows each round. ShowGamblingMsg shows the current
 * stake and the possible winnings, and Sure charges the stake, rolls for a win and advances the
 * round counter. SetData must run once before use to copy the betting parameters and find the
 * player and the bunny-girl appointment. ResetRoundNum returns the stake to its base value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
public class Payment_Recreation_Gambling : MonoBehaviour
{
    private float roundNum;//连续赌博回合
    public GameObject objGamblingTatble;
    public GameObject objNotEnough;
    public GameObject objBg_Mask;
    public Text txBetMoney;
    public Text txEarnings;
    public long gamblingN;//赌注金额
    public float gamblingP;//赌博倍数
    public float gamblingRate;//赌博几率
    public double gamblingWinP;//赌博赢的金额倍数
    private bool tag_SetDataFinished;

    private Player m_Player;

    Appointment_Ps_BunnyGirl ap_BunnyGirl;
    public void ShowGamblingMsg()//显示赌博窗口
    {
        // The stake is gamblingN × gamblingP^roundNum. For example, with gamblingN 100, gamblingP
        // 2 and roundNum 3 the stake is 800, and with gamblingWinP 1.5 the winnings are 1200.
        long betMoney = Convert.ToInt64(gamblingN * Convert.ToDouble(Mathf.Pow(gamblingP, roundNum)));
        string str1 = string.Format(LanguageController.GetText("tx_code_BetMoneyPay"), betMoney);
        string str2 = string.Format(LanguageController.GetText("tx_code_EarningsPay"), Convert.ToInt64(betMoney * gamblingWinP));
        txBetMoney.text = str1;
        txEarnings.text = str2;
        objBg_Mask.SetActive(true);
        objGamblingTatble.SetActive(true);
    }
    public void Sure()//确定花钱,扣除赌资，判断成功率，
    {
        long temp = Convert.ToInt64(gamblingN * Convert.ToDouble(Mathf.Pow(gamblingP, roundNum)));
        long temp2 = Convert.ToInt64(temp * gamblingWinP);//赌赢获得金额
        if (m_Player.money >= temp)
        {
            m_Player.money -= temp;
            m_Player.SetYearCount();
            /// 判断赌博成功率
            float rate = UnityEngine.Random.Range(0f, 100f);
            // The roll is uniform over 0–100, so the summed rate acts as a percentage: a base of
            // 40 plus the player's 5 wins whenever the roll is below 45.
            float rateAll = gamblingRate + m_Player.gamblingRate;
            if (rate < rateAll)
            {
                m_Player.money += temp2;
                m_Player.gamblingMoney += temp2;
                m_Player.SetYearCount();
                string str2 = string.Format(LanguageController.GetText("tx_code_winbetTip"), temp2);
                GameHintController._instance.ShowAppointmentHidePersonEventHint(str2, true);
            }
            else
            {
                GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_losebetTip"), false);
            }
            objGamblingTatble.SetActive(false);
            objBg_Mask.SetActive(false);
            ap_BunnyGirl.joinGamblingCount++;
            ap_BunnyGirl.CheckAppearCondition();
            AchievementController.Instance.ObsessedGambling();
            GameHintController._instance.ShowHintText();
            // Every paid round, won or lost, raises the exponent, so the next stake is gamblingP
            // times larger. A refused bet leaves the round count unchanged.
            roundNum++;
            
        }
        else
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            objNotEnough.SetActive(true);
            objGamblingTatble.SetActive(false);
        }
        // Runs after either branch, including when the bet was refused for lack of money.
        m_Player.RecordByTotalMoney();
    }
    public void Cancel()
    {
        objBg_Mask.SetActive(false);
        objGamblingTatble.SetActive(false);
    }
    public void SetData()
    {
        // Later calls return at once, so the parameters are copied from GameDataController only on
        // the first call.
        if (tag_SetDataFinished)
        {
            return;
        }
        gamblingN = GameDataController._instance.gamblingN;
        gamblingP = GameDataController._instance.gamblingP;
        gamblingRate = GameDataController._instance.gamblingRate;
        gamblingWinP = GameDataController._instance.gamblingWinP;
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        ap_BunnyGirl = GameDataController.Appointment_Persons_Datas[(int)Appointment_Ps_ID.bunnyGirl] as Appointment_Ps_BunnyGirl;
        tag_SetDataFinished = true;
    }
    public void ResetRoundNum()//重置连续赌博回合数
    {
        roundNum = 0;
    }

}
