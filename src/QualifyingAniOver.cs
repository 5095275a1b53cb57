/*
 * Lets the ranked-mode settlement animation act on the shared settlement UI. Its methods mark the
 * animation as finished and stop the three level-change sounds, swap the level icon, or hide the
 * in-game ranking panel.
 */
using UnityEngine;

public class QualifyingAniOver : MonoBehaviour
{
    /// <summary>
    /// 动画播放完成
    /// </summary>
    public void PlayAniOver()
    {

        // Setting tag_aniOver tells the settlement level message that the animation has ended. The
        // level-up and level-down sounds are then stopped together.
        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.m_QualifyingSettlementLevelMsg.tag_aniOver = true;

        GameSoundController._instance.PlayQualifyingBigLvUp(false);
        GameSoundController._instance.PlayQualifyingSmallLvUp(false);
        GameSoundController._instance.PlayQualifyingLvDown(false);
    }

    public void SetLvIcon()
    {
        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.m_QualifyingSettlementLevelMsg.UpdateNewLvIcon();
    }

    public void HideGameMsg()
    {
        // 去掉 游戏内grid
        GameDataController._instance.m_QualifyingController.m_QualifyingMsgController.gameObject.SetActive(false);
    }
}
