/*
 * Holds the player's rank level and points. Init chains the level table, loads the saved level and
 * points, and updates the lock. Init must run before InitMsg, which builds the rivals for curLv.
 * NextYear passes the yearly step on to the rival list.
 */
using System.Collections.Generic;
using UnityEngine;

public class QualifyingController : MonoBehaviour
{
    public QualifyingMsgController m_QualifyingMsgController;               //游戏内对手信息
    public QualifyingSettlementController m_QualifyingSettlementController; //结算

    [Header("解锁段位所需的家族等级")]
    public int unlockQualifyingLv = 8;
    public GameObject objQualifyingLock;                                    //段位入口的锁

    /// <summary>
    /// 当前段位
    /// </summary>
    public QualifyingSmallLevel curLv { get; set; }
    /// <summary>
    /// 当前积分
    /// </summary>
    public int curIntegral { get; set; }

    /// <summary>
    /// 读表后初始化：连接各段位的前后等级，并从存档读取当前积分与段位
    /// </summary>
    public void Init()
    {
        List<QualifyingSmallLevel> levels = GameDataController.listSmallLevel;
        // Links the levels into a chain in list order; the first level has no formerLv and the
        // last has no nextLv.
        for (int i = 0; i < levels.Count; i++)
        {
            levels[i].formerLv = i > 0 ? levels[i - 1] : null;
            levels[i].nextLv = i < levels.Count - 1 ? levels[i + 1] : null;
        }

        CurQualifyingMsg msg = PlayerPrfsTools.PlayData.m_CurQualifyingMsg;
        curIntegral = msg.curIntegral;
        // The saved big level must be a key of dicQualifyingBigLevel, or this lookup throws.
        curLv = GameDataController.dicQualifyingBigLevel[msg.bigLv].GetSamllLv(msg.smallLv);

        m_QualifyingSettlementController.Init();
        CheckUnlockQualifying();
    }

    /// <summary>
    /// 开局时按当前段位生成对手并显示
    /// </summary>
    public void InitMsg()
    {
        m_QualifyingMsgController.Init(curLv);
        m_QualifyingMsgController.OrderAndShow();
    }

    /// <summary>
    /// 对手的年度变化
    /// </summary>
    public void NextYear()
    {
        m_QualifyingMsgController.NextYear();
    }

    /// <summary>
    /// 家族等级达到后解锁段位
    /// </summary>
    public void CheckUnlockQualifying()
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;
        // The unlock is saved once and never taken back, so a lower family level later still
        // leaves it unlocked.
        if (!userData.tag_unlockQualifying && GameDataController.familyLevel >= unlockQualifyingLv)
        {
            userData.tag_unlockQualifying = true;
            PlayerPrfsTools.Instance.SaveUserData(userData);
        }
        objQualifyingLock.SetActive(!userData.tag_unlockQualifying);
    }
}
