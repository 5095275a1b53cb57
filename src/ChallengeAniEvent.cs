/*
 * Animation-event relay that calls ShowCloseBtn on the assigned ChallengeResult.
 */
using UnityEngine;

public class ChallengeAniEvent : MonoBehaviour
{
    public ChallengeResult m_ChallengeResult;
    //溢出效果播放结束后，成败按钮出现
    public void ShowCloseBtn()
    {
        m_ChallengeResult.ShowCloseBtn();
    }
}
