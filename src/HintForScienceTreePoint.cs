/*
 * Shows the science points gained and offers ad and share buttons that double them; each button is
 * hidden once its counter in the saved player data reaches maxDoubleTimes. After a double,
 * SetMsgAfterShare shows twice curPoint, and if the panel is hidden at that moment it credits the
 * share reward itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 获得科技点的提示：可以看广告或分享把这次的科技点翻倍
/// </summary>
public class HintForScienceTreePoint : MonoBehaviour
{
    public Text txPoint;
    public GameObject objBtnDoubleAd;//看广告双倍
    public GameObject objBtnDoubleShare;//分享双倍

    //本次获得的科技点
    [HideInInspector]
    public string curPoint = "0";

    //每天最多双倍的次数
    private int maxDoubleTimes = 4;

    public void SetMsg(string point)
    {
        curPoint = point;
        txPoint.text = "+" + curPoint;

        LocalSelfJsonData playerData = PlayerPrfsTools.PlayData;
        // With maxDoubleTimes at 4, a counter of 0 to 3 shows the button and 4 hides it.
        objBtnDoubleAd.SetActive(playerData.doublePointTimes_AD < maxDoubleTimes);
        objBtnDoubleShare.SetActive(playerData.doublePointTimes < maxDoubleTimes);
        if (objBtnDoubleAd.activeSelf)
        {
            UMengManager.PostEvent("DoublePoint_Show");
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 双倍奖励后显示。看广告的奖励由SDkManager加好后再调用这里；
    /// 分享前ShareController已隐藏本面板，所以面板隐藏时是分享成功，在这里加上奖励
    /// </summary>
    public void SetMsgAfterShare()
    {
        // curPoint is a string, so it must hold an integer; for curPoint "15" the player is
        // credited 15 more and sees +30.
        int point = Convert.ToInt32(curPoint);
        if (!gameObject.activeSelf)
        {
            LocalSelfJsonData playerData = PlayerPrfsTools.PlayData;
            playerData.sciencePoint += point;
            playerData.doublePointTimes++;
            PlayerPrfsTools.Instance.SaveUserData(playerData);
            GameSoundController._instance.PlayAchievemtnShowSound();
        }
        ShowResult(point * 2);
    }

    //分享没有奖励或分享失败后显示
    public void SetMsgAfterShareWithoutReward()
    {
        ShowResult(Convert.ToInt32(curPoint));
    }

    private void ShowResult(int point)
    {
        txPoint.text = "+" + point;
        objBtnDoubleAd.SetActive(false);
        objBtnDoubleShare.SetActive(false);
        gameObject.SetActive(true);
    }
}
