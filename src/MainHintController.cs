/*
 * Queues hint messages and shows them one at a time. The Show methods append a HintEvent, and each
 * ShowHintText call takes the oldest one, puts its text on objHint and lets ShuntOtherHintMsg pick
 * sound and panel by its type. An empty queue hides objHint. Awake stores the instance in
 * _instance for global access, so the last instance to wake is the one used.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainHintController : MonoBehaviour
{
    public static MainHintController _instance;

    [SerializeField]
    public Text txHint;
    [SerializeField]
    public GameObject objHint;

    [SerializeField]
    public GameObject objHintForBuyDiamond;

    [SerializeField]
    public Text txBuyDiamondCount;

    [SerializeField]
    public GameObject objHintForGetPoint;

    [SerializeField]
    public Text txGetPointCount;

    void Awake()
    {
        _instance = this;
    }

    //执行游戏中的其他提示事件
    private List<HintEvent> listOtherMsg = new List<HintEvent>();


    public void ShowMainOtherHint(string text, bool isGoodEvent = true, bool ifPlaySound = true, HintType_MainOther type = HintType_MainOther.Common)
    {
        HintEvent item = new HintEvent();

        // Full-width commas are replaced with ASCII commas before display.
        item.text = text.Replace('，', ',');
        item.isGoodEvent = isGoodEvent;
        item.ifPlaySound = ifPlaySound;
        item.type_mainOther = type;

        listOtherMsg.Add(item);
    }

    /// <summary>
    /// Fixed-text hint whose type makes ShuntOtherHintMsg play the bad-event sound.
    /// </summary>
    public void ShowTalentNotEnough()
    {
        HintEvent item = new HintEvent();

        item.text = LanguageController.GetText("tx_code_SciencePointNotHint");
        item.type_mainOther = HintType_MainOther.TalentNotEnough;

        listOtherMsg.Add(item);
    }

    public void ShowDiamondNotEnough()
    {
        HintEvent item = new HintEvent();

        item.text = LanguageController.GetText("tx_code_heirloomNotEnoughDiamond");
        item.type_mainOther = HintType_MainOther.DiamondNotEnough;

        listOtherMsg.Add(item);
    }

    /// <summary>
    /// The caller sets the pace: each call shows and removes at most one queued hint, first in,
    /// first out.
    /// </summary>
    public void ShowHintText()
    {
        if (listOtherMsg.Count != 0)
        {
            txHint.text = listOtherMsg[0].text;

            objHint.SetActive(true);

            // Dispatched after objHint is activated, so the BuyDiamond and GetTalentPoint handlers
            // can hide it again in favour of their own panels.
            ShuntOtherHintMsg(listOtherMsg[0]);

            listOtherMsg.RemoveAt(0);
        }
        else
        {
            objHint.SetActive(false);
        }
    }

    private void ShuntOtherHintMsg(HintEvent e)
    {
        // Common and None show only the text; the two not-enough types add the bad-event sound;
        // BuyDiamond and GetTalentPoint switch to dedicated panels.
        switch (e.type_mainOther)
        {
            case HintType_MainOther.None:
                break;
            case HintType_MainOther.Common:

                OtherHint_Common(e);

                break;
            case HintType_MainOther.TalentNotEnough:

                OtherHint_TalentNotEnough(e);

                break;
            case HintType_MainOther.DiamondNotEnough:

                OtherHint_DiamondNotEnough(e);

                break;
            case HintType_MainOther.BuyDiamond:

                OtherHint_BuyDiamondCount(e);

                break;
            case HintType_MainOther.GetTalentPoint:

                OtherHint_GetPointCount(e);

                break;
            default:
                break;
        }

    }

    //Common处理
    private void OtherHint_Common(HintEvent e)
    {

    }

    //TalentNotEnough处理
    private void OtherHint_TalentNotEnough(HintEvent e)
    {
        GameSoundController._instance.PlayEventBadSound();
    }

    //DiamondNotEnough处理
    private void OtherHint_DiamondNotEnough(HintEvent e)
    {
        GameSoundController._instance.PlayEventBadSound();
    }

    /// <summary>
    /// 播放提示事件的音效
    /// </summary>
    /// <param name="e">提示事件</param>
    private void PlayGameOtherHintCommonSound(HintEvent e)
    {
        // Picks the good-event sound or the failed-click sound from the event's flags; nothing
        // plays when ifPlaySound is false.
        if (e.ifPlaySound)
        {
            if (e.isGoodEvent)
            {
                GameSoundController._instance.PlayEventGoodSound();
            }
            else
            {
                GameSoundController._instance.PlayOnClickButtonFailedSound();
            }
        }
    }

    private void OtherHint_BuyDiamondCount(HintEvent e)
    {
        objHint.SetActive(false);

        // The count arrives as the hint text and is shown as it is.
        txBuyDiamondCount.text = e.text + string.Empty;
        objHintForBuyDiamond.SetActive(true);

        GameSoundController._instance.PlayAchievemtnShowSound();
    }

    private void OtherHint_GetPointCount(HintEvent e)
    {
        objHint.SetActive(false);

        txGetPointCount.text = e.text + string.Empty;
        objHintForGetPoint.SetActive(true);

        GameSoundController._instance.PlayAchievemtnShowSound();
    }
}
