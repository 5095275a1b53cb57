/*
 * Runs the qualifying settlement screen and keeps the player's saved qualifying score in step with
 * it. SubIntegralOnStarting deducts the change stored under ranking key 8 up front and saves it.
 * At settlement, SetMsg orders the people, and ManageIntegral reverses that deduction and applies
 * the real rank change, first-place bonus and floor protection. SetMsg then builds one row per
 * person, and UpdateLocalQualifyingMsg picks and saves the new sub-level. The former score and
 * level go to QualifyingSettlementLevelMsg, which ShowLevelMsg opens for the animated progress
 * panel. The other methods toggle share and ad buttons, grant the doubled talent-point reward, and
 * send the score over the socket.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class QualifyingSettlementController : MonoBehaviour {

    //测试变量
    //测试变量
    [Header("(测试用)控制每局加指定分数开关")]
    public bool tag_testAddLvPoint;
    /// <summary>
    /// Read only when tag_testAddLvPoint is set: ManageIntegral then adds this amount after undoing
    /// the up-front deduction and returns at once, so the rank change, first-place bonus and floor
    /// protection are all skipped.
    /// </summary>
    [Header("(测试用)控制每局加指定分数数值")]
    public int testAddLvPointCount;
    /// <summary>
    /// When set, SetMsg orders the list with OrderAndShow even if tag_PlayFullGame is false.
    /// </summary>
    [Header("(测试用)忽略必须跑完全局才能获得积分的限制")]
    public bool tag_testIgnorePlayFullGame;

    public GameObject objBtnDoubleShare;
    public GameObject objBtnNormalShare;
    public GameObject objBtnDoubleAd;
    public GameObject objBtnOk;
    public GameObject objNormalContent;
    public GameObject objShareContent;

    public Transform tfContent;
    public GameObject objSettlementPersonPre;
    public Text txTalentPoint;

    /// <summary>
    /// ManageIntegral writes formerIntegral and formerSmallLv here and passes the floor-protection
    /// amount through ActBigLvProtect; QualifyingSettlementPerson reads formerIntegral back from it
    /// to show the player's score change.
    /// </summary>
    public QualifyingSettlementLevelMsg m_QualifyingSettlementLevelMsg;

    QualifyingController m_QualifyingController;
    /// <summary>
    /// Set at the top of SetMsg, before ManageIntegral reads its rankNum and asset.
    /// </summary>
    private QualifyingMsgPerson playerPerson;      //玩家自己的信息量

    //记录玩家自己的排名信息
    //记录玩家自己的排名信息
    [HideInInspector]
    public QualifyingRankingData lastRank;
    //记录本局玩家是否跑完了全程
    //记录本局玩家是否跑完了全程
    [HideInInspector]
    public bool tag_PlayFullGame;
    //本局玩家是否升级
    //本局玩家是否升级
    [HideInInspector]
    public bool tag_nextLv;
    //本局降分
    //本局降分
    [HideInInspector]
    int subIntegral;

    //奖励战斗力点
    //奖励战斗力点
    [HideInInspector]
    private int defaultTalentPoint;



    public void Init()
    {
        // Must run before SetMsg or SubIntegralOnStarting, which both dereference this cached
        // controller.
        m_QualifyingController = GameDataController._instance.m_QualifyingController;
    }

    //显示结算排名与积分信息
    //显示结算排名与积分信息
    public void SetMsg()
    {
        gameObject.SetActive(true);

        playerPerson = m_QualifyingController.m_QualifyingMsgController.GetPlayerPerson();
        lastRank = GameDataController.dicQualifyingRankingData[8];

        // Removes rows left from an earlier settlement so repeated calls do not stack entries;
        // Unity defers the actual destruction until after the current update, so the old rows
        // still exist while the new ones are added.
        foreach (Transform tf in tfContent)
        {
            Destroy(tf.gameObject);
        }

        //排序和选取参与排名的人
        if (tag_PlayFullGame || tag_testIgnorePlayFullGame)
        {
            // Both branches run before GetMsgPersons and ManageIntegral, so both see the list
            // after this ordering step.
            m_QualifyingController.m_QualifyingMsgController.OrderAndShow();
        }
        else
        {
            m_QualifyingController.m_QualifyingMsgController.OrderAndShowNoFullGame();
        }
        List<QualifyingMsgPerson> personList = m_QualifyingController.m_QualifyingMsgController.GetMsgPersons();

        //管理玩家战斗力,置为游戏开始前的数值，这样就能确保结算画面里玩家战斗力显示与本局开始时相同
        ManageIntegral();

        //生成每一条信息
        foreach (var personMsg in personList)
        {
            // ManageIntegral has already run at this point, which matters because each player row
            // computes its shown change from formerIntegral and the controller's current score.
            GameObject objPerson = Instantiate(objSettlementPersonPre, tfContent);
            QualifyingSettlementPerson settlementPerson = objPerson.GetComponent<QualifyingSettlementPerson>();

            settlementPerson.Init(personMsg);
        }

        // Runs after the rows exist, so a row sees the score before this method clamps a negative
        // value to 0; it also moves curLv, which the level panel later compares with
        // formerSmallLv.
        UpdateLocalQualifyingMsg();

    }

    //玩家结算后显示分享与观看全屏广告双倍奖励
    //玩家结算后显示分享与观看全屏广告双倍奖励
    public void ShowBtn()
    {
        objBtnOk.SetActive(true);

        LocalSelfJsonData playerData = PlayerPrfsTools.PlayData;                         //获取数据
        // The ad button and the DoublePoint_Show event depend on a stored counter being below 4;
        // at 4 or more both the ad and normal share buttons are hidden. The counter is only read
        // here.
        if (playerData.doublePointTimes_AD < 4)
        {
            objBtnDoubleAd.SetActive(true);

            UMengManager.PostEvent("DoublePoint_Show");
        }
        else
        {
            objBtnDoubleAd.SetActive(false);
            objBtnNormalShare.SetActive(false);
        }
    }

    //观看分享或广告后，隐藏按钮
    //观看分享或广告后，隐藏按钮
    public void AfterShareOrAd()
    {
        objBtnDoubleAd.SetActive(false);
        objBtnDoubleShare.SetActive(false);
    }

    /// <summary>
    /// Deducts a score change before the result is known and saves it at once, so the stored score
    /// includes it until ManageIntegral adds subIntegral back and applies the real rank change.
    /// </summary>
    public void SubIntegralOnStarting()
    {
        //减积分
        //减积分
        QualifyingRankingData curRankData = GameDataController.dicQualifyingRankingData[8];

        LocalSelfJsonData playerData = PlayerPrfsTools.PlayData;                         //获取数据

        int tempSubIntegral = 0;
        // Qingtong and Baiyin add their protection value from the ranking entry to changePoint;
        // other big levels use changePoint alone. ManageIntegral applies the same rule with the
        // player's actual rank entry.
        if (m_QualifyingController.curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Qingtong)
        {
            tempSubIntegral = curRankData.changePoint + curRankData.qingtongProtect;
        }
        else if (m_QualifyingController.curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Baiyin)
        {
            tempSubIntegral = curRankData.changePoint + curRankData.baiyinProtect;
        }
        else
        {
            tempSubIntegral = curRankData.changePoint;
        }

        //如果此次下降分数后导致玩家分数降到等级最低分，则用降低相关分数的方式，更改机制为降到等级最低分
        if (m_QualifyingController.curLv.fatherLevel.bigLevel != Qualifying_BigLevel.Wangzhe)
        {
            QualifyingBigLevel bigLv = GameDataController.dicQualifyingBigLevel[m_QualifyingController.curLv.fatherLevel.bigLevel];
            // tempCount is lowestPoint minus the current score, the change that lands exactly on
            // the big level's lowest score. Taking the larger of the two keeps the deduction from
            // going below it. Example: score 105, lowestPoint 100, change -10: tempCount -5 beats
            // -10, so the score becomes 100. Wangzhe skips this floor.
            int tempCount = (m_QualifyingController.curIntegral - bigLv.lowestPoint) * -1;
            if (tempCount > tempSubIntegral)
            {
                tempSubIntegral = tempCount;
            }
        }

        // Kept so ManageIntegral can reverse exactly this amount, floor included.
        subIntegral = tempSubIntegral;
        m_QualifyingController.curIntegral += subIntegral;

        //更改本地储存数据
        playerData.m_CurQualifyingMsg.curIntegral = m_QualifyingController.curIntegral;
        // Only the score is saved here; the level fields stay as they were until
        // UpdateLocalQualifyingMsg.
        PlayerPrfsTools.Instance.SaveUserData(playerData);
    }

    //结算游戏时管理玩家的战斗力
    //结算游戏时管理玩家的战斗力
    private void ManageIntegral()
    {
        // Adds back the up-front deduction so scoring starts from the pre-game score, which is
        // also the value the level panel animates from. If SubIntegralOnStarting never ran,
        // subIntegral is 0 and nothing changes.
        m_QualifyingController.curIntegral += subIntegral * -1;
        int curIntegralFormer = m_QualifyingController.curIntegral;

        m_QualifyingSettlementLevelMsg.formerIntegral = curIntegralFormer;
        m_QualifyingSettlementLevelMsg.formerSmallLv = m_QualifyingController.curLv;

        // Looked up by the player's actual rank, unlike the fixed key used at the start.
        QualifyingRankingData curRanKData = GameDataController.dicQualifyingRankingData[playerPerson.rankNum];

        //(测试内容)过分的加分开关
        if (tag_testAddLvPoint)
        {
            m_QualifyingController.curIntegral += testAddLvPointCount;
            return;
        }

        ///此处加上保级分数，增加标识保级的提示
        if (m_QualifyingController.curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Qingtong)
        {
            m_QualifyingController.curIntegral += curRanKData.changePoint + curRanKData.qingtongProtect;
        }
        else if (m_QualifyingController.curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Baiyin)
        {
            m_QualifyingController.curIntegral += curRanKData.changePoint + curRanKData.baiyinProtect;
        }
        else
        {
            m_QualifyingController.curIntegral += curRanKData.changePoint;
        }

        ///第一名情况下判断与第二名的战斗力差距，并在奖励基础上更多积分
        if (playerPerson.rankNum == 1)
        {
            List<QualifyingMsgPerson> list = GameDataController._instance.m_QualifyingController.m_QualifyingMsgController.GetMsgPersons();
            // Integer division of the player's asset by the second-placed asset picks the bonus
            // tier: 250/100 = 2 adds 2, 560/100 = 5 adds 3, 1000/100 = 10 adds 5, and 199/100 = 1
            // adds nothing. GetWord on the level panel shows a message for the same tiers.
            long count = playerPerson.asset / list[1].asset;
            if (count >= 10)
            {
                m_QualifyingController.curIntegral += 5;
            }
            else if (count >= 5)
            {
                m_QualifyingController.curIntegral += 3;
            }
            else if (count >= 2)
            {
                m_QualifyingController.curIntegral += 2;
            }
        }

        ///保级分数，如果此次降分后,不是王者且小于当前等级的最低分数，则重置分数，并且播放保级动作
        if (m_QualifyingController.curLv.fatherLevel.bigLevel != Qualifying_BigLevel.Wangzhe && m_QualifyingController.curIntegral <= m_QualifyingController.curLv.fatherLevel.lowestPoint)
        {
            // Floor protection for non-Wangzhe levels: a score at or below the big level's lowest
            // score is set to that lowest score. curIntegralFormer becomes former minus lowest,
            // which ActBigLvProtect negates for display. Example: former 105, computed 96, lowest
            // 100: the score becomes 100 and the panel shows -5.
            m_QualifyingController.curIntegral = m_QualifyingController.curLv.fatherLevel.lowestPoint;
            curIntegralFormer -= m_QualifyingController.curIntegral;

            m_QualifyingSettlementLevelMsg.ActBigLvProtect(curIntegralFormer);
        }
    }

    /// <summary>
    /// Finds the sub-level for the current score and saves score and level. listSmallLevel must be
    /// ordered by ascending selfLevelPoint: scanning from the end, the first threshold not above
    /// the score wins. If the score is below every threshold, curLv is left unchanged.
    /// </summary>
    public void UpdateLocalQualifyingMsg()
    {
        tag_nextLv = false;
        //从等级最高的开始依次判断
        QualifyingSmallLevel tempLv = null;
        for (int i = GameDataController.listSmallLevel.Count - 1; i >= 0; i--)
        {
            tempLv = GameDataController.listSmallLevel[i];
            //小于此段积分就赋予前一等级
            if (m_QualifyingController.curIntegral < tempLv.selfLevelPoint)
            {
                continue;
            }
            else
            {
                if (m_QualifyingController.curLv.nextLv != null)
                {
                    // tag_nextLv is true only when the result is exactly the old level's next
                    // sub-level; a jump of two or more levels, or a drop, leaves it false.
                    if (tempLv == m_QualifyingController.curLv.nextLv)
                    {
                        tag_nextLv = true;
                    }
                }

                m_QualifyingController.curLv = tempLv;
                break;
            }
        }

        //更改本地储存数据
        LocalSelfJsonData playerData = PlayerPrfsTools.PlayData;                         //获取数据
        //当战斗力小于0的时候，将战斗力置0
        if (m_QualifyingController.curIntegral < 0)
        {
            // The clamp comes after the level search, so a negative score has already been matched
            // against the thresholds before it is stored as 0.
            m_QualifyingController.curIntegral = 0;
        }
        playerData.m_CurQualifyingMsg.curIntegral = m_QualifyingController.curIntegral;
        playerData.m_CurQualifyingMsg.smallLv = m_QualifyingController.curLv.smallLevel;
        playerData.m_CurQualifyingMsg.bigLv = m_QualifyingController.curLv.fatherLevel.bigLevel;
        PlayerPrfsTools.Instance.SaveUserData(playerData);
    }

    /// <summary>
    /// Swaps the normal content for the share layout; AfterShare restores it.
    /// </summary>
    public void BeforeShare()
    {
        objNormalContent.SetActive(false);
        objShareContent.SetActive(true);
    }

    public void AfterShare()
    {
        objNormalContent.SetActive(true);
        objShareContent.SetActive(false);
    }

    //双倍的分享或观看视频之后
    //双倍的分享或观看视频之后
    public void ShareOrAdReward()
    {
        // Shows twice the base reward but adds one base amount to sciencePoint. Example: with
        // defaultTalentPoint 30, the text reads 60 and sciencePoint grows by 30.
        objBtnDoubleAd.SetActive(false);
        objBtnDoubleShare.SetActive(false);

        txTalentPoint.text = Convert.ToString(defaultTalentPoint * 2);
        LocalSelfJsonData playerData = PlayerPrfsTools.PlayData;   //获取数据
        playerData.sciencePoint += defaultTalentPoint;
        playerData.doublePointTimes += 1;
        PlayerPrfsTools.Instance.SaveUserData(playerData);

        //播放音效
        GameSoundController._instance.PlayAchievemtnShowSound();
    }
    //额外的分享或者观看视频后
    //额外的分享或者观看视频后
    public void ShareWithoutReward()
    {
    }

    //编辑战斗力点
    //编辑战斗力点
    public void WriteTalentPointReward(int count)
    {
        // Stores the base reward that both doubling methods multiply; until this runs, they work
        // from 0.
        defaultTalentPoint = count;
        txTalentPoint.text = defaultTalentPoint + string.Empty;
    }

    public void WriteDoubleTalentPointReward()
    {
        txTalentPoint.text = Convert.ToString(defaultTalentPoint * 2);
    }

    //计算玩家成绩
    private void CalPlayerIntegral()
    {
    }

    //显示经验信息
    public void ShowLevelMsg()
    {
        // Hides all four settlement buttons, then opens the level panel, which animates from the
        // formerIntegral and formerSmallLv set in ManageIntegral.
        objBtnDoubleAd.SetActive(false);
        objBtnDoubleShare.SetActive(false);
        objBtnNormalShare.SetActive(false);
        objBtnOk.SetActive(false);

        GameSoundController._instance.PlayOnClickButtonSound();

        m_QualifyingSettlementLevelMsg.SetMsg();
    }

    public void SendMsgToServer(string name, int age, long money, int curIntegral)
    {
        // With no connection, the socket is closed and nothing is queued; otherwise the send goes
        // through CommitData after a delay.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("没网");
            NetManager.instance.SocketQuit();
            return;
        }

        StartCoroutine(CommitData(name, age, money, curIntegral));
    }

    IEnumerator CommitData(string name, int age, long money, int curIntegral)
    {
        // Waits two seconds, then sends only if a province has been resolved; with no location the
        // report is dropped, not retried.
        yield return new WaitForSeconds(2);

        if (LocationByIP.currentLocation == string.Empty)
        {
            yield break;
        }
        //这玩意默认是同步的
        //这玩意默认是同步的
        try
        {
            // The payload holds a persistent guest id, the given values, the resolved province and
            // a fixed platform string.
            JsonData data = new JsonData();
            data["openid"] = GetGuestId();
            data["name"] = name;
            data["age"] = age;
            data["money"] = money;
            data["curIntegral"] = curIntegral;
            data["province"] = LocationByIP.currentLocation;
            data["plat"] = "android";

            NetManager.instance.SocketSend("report_user_data_qualifying_plat", data);
        }
        catch (System.Exception e)
        {
            Debug.Log("SendMsgFail:" + e);
            NetManager.instance.SocketQuit();
            // After logging and closing the socket, the exception is rethrown, which ends this
            // coroutine.
            throw;
        }
    }

    private string GetGuestId()
    {
        // Creates the guest id once and saves it immediately, so later calls and launches reuse
        // it. It is the first 16 characters of a new GUID string, hyphens included: 8 hex digits,
        // a hyphen, 4 hex digits, a hyphen and 2 more.
        if (PlayerPrefs.GetString("openid") == string.Empty)
        {
            PlayerPrefs.SetString("openid", System.Guid.NewGuid().ToString().Substring(0, 16));
            PlayerPrefs.Save();
        }
        return PlayerPrefs.GetString("openid");
    }

    //已经联网的情况下发送心跳包，用于在游戏长时间处于打开但未运转状态下时,保持socket长连接
    //没有获取省份的情况下结合打开程序，每两次打开程序获取一次省份
    public void CheckHeartAndGetProvince()
    {
        // Sends an empty heart_beat message whenever a network is reachable, and starts a province
        // lookup only while the location is still empty; CommitData sends nothing until that
        // location is set.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            JsonData data = new JsonData();
            NetManager.instance.SocketSend("heart_beat", data);
        }

        if (LocationByIP.currentLocation == string.Empty && Application.internetReachability != NetworkReachability.NotReachable)
        {
            StartCoroutine(LocationByIP.instance.GetPlayerLocal());
        }
    }
}
