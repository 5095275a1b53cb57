/*
 * Shows the player's rank result and animates their qualifying score after a game. SetMsg builds
 * the rank title and score-change text, then UpdateGradeIcon snapshots the controller's current
 * sub-level and score and starts SetNumByAdding. That coroutine moves the progress slider from
 * formerIntegral within formerSmallLv, both set earlier by the settlement controller. When the
 * sub-level changed, it plays an up or down animation through PlayBigLvUpAni, swaps icons and
 * animates a second stretch in the new sub-level. Wangzhe uses counting text in place of the
 * slider, and every finished path ends in the same achievement and hint check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QualifyingSettlementLevelMsg : MonoBehaviour
{

    public Animator animator;

    /// <summary>
    /// The default, bigUp and smallUp image and text sets start on the old sub-level and are
    /// switched to the new one by UpdateNewLvIcon; the lvDown pair shows the old level on the
    /// former set and the new level on the cur set.
    /// </summary>
    public Image aniBigLvIcon_default;
    public Image aniSmallLvIcon_default;

    public Image aniBigLvIcon_bigUp;
    public Image aniSmallLvIcon_bigUp;

    public Image aniBigLvIcon_smallUp;
    public Image aniSmallLvIcon_smallUp;

    public Image aniBigLvIcon_lvDown_former;
    public Image aniSmallLvIcon_lvDown_former;

    public Image aniBigLvIcon_lvDown_cur;
    public Image aniSmallLvIcon_lvDown_cur;

    public Text txLv_default;
    public Text txLv_bigUp;
    public Text txLv_smallUp;
    public Text txLv_lvDown_former;
    public Text txLv_lvDown_cur;
    public Text txLv_normal;

    /// <summary>
    /// objLvChange is shown when the sub-level changed, and objLvNormal when it did not.
    /// </summary>
    public GameObject objLvChange;
    public GameObject objLvNormal;

    /// <summary>
    /// Chosen in SetNumByAdding and read by PlayBigLvUpAni to pick the animator state and sound;
    /// tag_aniOver below is cleared there and then waited on until it is set true.
    /// </summary>
    QualifyingAniType curAniType;
    [HideInInspector]
    public bool tag_aniOver;

    public GameObject objShareBtn;

    public Text txTitle;
    public Image iconBigLv;
    public Image iconSmallLv;
    public Text txWord;
    /// <summary>
    /// Its maxValue is a sub-level's ProgressPoint, and its value is the score above that
    /// sub-level's selfLevelPoint.
    /// </summary>
    public Slider sd;
    /// <summary>
    /// Replaces the slider in Wangzhe, where the score is counted as text after the big level's
    /// name.
    /// </summary>
    public Text txWangzhePoint;
    public Text txCurStatePoint;
    public Text txCurStateMaxPoint;

    private QualifyingMsgPerson playerPerson;      //玩家自己的信息量
    /// <summary>
    /// Chosen by the player's rankNum in SetMsg; GetWord reads its changePoint, protection values
    /// and word.
    /// </summary>
    private QualifyingRankingData curRank;                  //榜单显示所玩家位于的信息量

    /// <summary>
    /// Set only by ActBigLvProtect and cleared the first time GetWord uses it.
    /// </summary>
    private bool tag_bigLvProtect;      //大等级保级标识，标识本次大等级会出现保级
    private int bigLvProtectPoint;      //大等级保级分数
    /// <summary>
    /// Snapshots taken in UpdateGradeIcon; the animation compares them with formerSmallLv and
    /// formerIntegral.
    /// </summary>
    private QualifyingSmallLevel curLv;
    private int curIntegral;

    //用于游戏结束后的特别说明，表明玩家如何跨越过大等级阶段
    public QualifyingSmallLevel formerSmallLv;
    /// <summary>
    /// formerSmallLv and formerIntegral are written by the settlement controller's ManageIntegral
    /// before scoring and are the starting point of every animation here.
    /// </summary>
    [HideInInspector]
    public int formerIntegral;

    /// <summary>
    /// Seconds for the whole slider run; when the sub-level changes, each of the two stretches gets
    /// half.
    /// </summary>
    public float setNumTimeInterval = 2.0f;

    IEnumerator PlayBigLvUpAni()
    {
        // Turns the slider sound off for the level-change animation; SetNumByAdding turns it on
        // again after this returns.
        GameSoundController._instance.PlayQualifyingLvSlider(false);

        tag_aniOver = false;
        switch (curAniType)
        {
            case QualifyingAniType.None:
                break;
            case QualifyingAniType.BigUp:
                GameSoundController._instance.PlayQualifyingBigLvUp(true);
                animator.Play("BigLvUp");
                break;
            case QualifyingAniType.SmallUp:
                GameSoundController._instance.PlayQualifyingSmallLvUp(true);
                animator.Play("SmallLvUp");
                break;
            case QualifyingAniType.Down:
                GameSoundController._instance.PlayQualifyingLvDown(true);
                animator.Play("LvDown");
                break;
            default:
                break;
        }
        // Waits frame by frame until tag_aniOver is set true; with type None nothing plays, but
        // the wait still applies.
        while (!tag_aniOver)
        {
            yield return null;
        }
    }

    //设置信息
    public void SetMsg()
    {
        // The rank entry must be looked up before GetWord, which reads curRank.
        playerPerson = GameDataController._instance.m_QualifyingController.m_QualifyingMsgController.GetPlayerPerson();
        curRank = GameDataController.dicQualifyingRankingData[playerPerson.rankNum];

        //设置获得段位称号
        txTitle.text = curRank.comment;
        //设置段位信息
        string showMsg = GetWord();
        txWord.text = showMsg;

        gameObject.SetActive(true);

        ///段位提升提示
        UpdateGradeIcon();
    }

    //获取字体内容
    private string GetWord()
    {
        string gradeMsgContent = string.Empty;

        int curGradeChangePoint = curRank.changePoint;
        // A change of zero or more is shown as plus that number, with no protection text.
        if (curGradeChangePoint >= 0)
        {
            gradeMsgContent = "+" + curGradeChangePoint;
        }
        else
        {
            bool tag_receiveProtect = false;
            // For a negative change, Qingtong and Baiyin add their protection value, matching
            // ManageIntegral. Example: changePoint -8 with qingtongProtect 5 shows -3 followed by
            // the protection text.
            if (GameDataController._instance.m_QualifyingController.curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Qingtong)
            {
                curGradeChangePoint += curRank.qingtongProtect;
                tag_receiveProtect = true;
            }
            else if (GameDataController._instance.m_QualifyingController.curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Baiyin)
            {
                curGradeChangePoint += curRank.baiyinProtect;
                tag_receiveProtect = true;
            }
            // A pending floor protection replaces the figure with the amount actually lost and is
            // cleared, so it shows only once. Example: former 105 protected at 100 gives -5.
            if (tag_bigLvProtect)
            {
                //保级情况显示最小跳点数
                tag_bigLvProtect = false;
                tag_receiveProtect = true;
                curGradeChangePoint = bigLvProtectPoint;
            }

            // Zero still shows a minus sign as -0; negative numbers carry their own sign.
            if (curGradeChangePoint == 0)
            {
                gradeMsgContent = "-" + curGradeChangePoint;
            }
            else
            {
                gradeMsgContent = curGradeChangePoint + string.Empty;
            }

            if (tag_receiveProtect)
            {
                string token = LanguageController.GetText("tx_code_QualifyingGradeProtect");
                gradeMsgContent += token;
            }
        }
        string tempWord = curRank.word + gradeMsgContent;

        string plusMsg = string.Empty;
        if (playerPerson.rankNum == 1)
        {
            List<QualifyingMsgPerson> list = GameDataController._instance.m_QualifyingController.m_QualifyingMsgController.GetMsgPersons();
            // Same tiers as ManageIntegral's first-place bonus: the asset ratio by integer
            // division picks a message at 10, 5 or 2 and above. A second-placed asset of 0 gives
            // ratio 0 and no message.
            long count = list[1].asset != 0 ? playerPerson.asset / list[1].asset : 0;
            if (count >= 10)
            {
                plusMsg = string.Format(LanguageController.GetText("tx_code_QualifyingCaiShenZhuanShi"));
            }
            else if (count >= 5)
            {
                plusMsg = string.Format(LanguageController.GetText("tx_code_QualifyingFuJiaYiFang"));
            }
            else if (count >= 2)
            {
                plusMsg = string.Format(LanguageController.GetText("tx_code_QualifyingCaiYunHengTong"));
            }
        }

        if (plusMsg != string.Empty)
        {
            tempWord = tempWord + "\n" + plusMsg;
        }

        return tempWord;

    }

    //更新段位图
    private void UpdateGradeIcon()
    {
        //动画复位
        animator.Play("Default");

        //忽悠数值
        curLv = GameDataController._instance.m_QualifyingController.curLv;
        // Resets the animator to its default state, then reads the level and score once, so later
        // changes on the controller do not affect the running animation.
        curIntegral = GameDataController._instance.m_QualifyingController.curIntegral;

        StartCoroutine(SetNumByAdding());
    }

    /// <summary>
    /// Without a level change, the score runs from old to new inside formerSmallLv. With a change,
    /// it first fills to the old level's top after a rise from the level below, or drains to 0
    /// after a drop from the level above. It then plays the change animation and runs from 0 or the
    /// new ProgressPoint to the new score.
    /// </summary>
    public IEnumerator SetNumByAdding()
    {
        GameSoundController._instance.PlayQualifyingLvSlider(true);

        int targetNum = 0;
        float baseNum = 0;

        bool tag_secAni = false;
        int secTargetNum = 0;
        float secBaseNum = 0;

        float timeInterval = setNumTimeInterval;

        if (formerSmallLv != curLv)
        {
            //具体 执行本局之前玩家实际所处的阶段
            objLvChange.SetActive(true);
            objLvNormal.SetActive(false);

            tag_secAni = true;
            // Counted as a drop only when the old level is directly above the new one; any other
            // change counts as a rise: big when the parent big level differs, small otherwise.
            if (curLv.nextLv != null && curLv.nextLv == formerSmallLv)
            {
                curAniType = QualifyingAniType.Down;
            }
            else
            {
                if (formerSmallLv.fatherLevel.bigLevel != curLv.fatherLevel.bigLevel)
                {
                    curAniType = QualifyingAniType.BigUp;
                }
                else
                {
                    curAniType = QualifyingAniType.SmallUp;
                }
            }

            // The two stretches share the configured time.
            timeInterval = setNumTimeInterval / 2;

            // The second stretch starts at the new level's ProgressPoint after a drop from the
            // level above; otherwise it starts at 0.
            if (curLv.formerLv != null)
            {
                if (curLv.formerLv == formerSmallLv)
                {
                    secBaseNum = 0;
                }
            }
            if (curLv.nextLv != null)
            {
                if (curLv.nextLv == formerSmallLv)
                {
                    secBaseNum = curLv.ProgressPoint;
                }
            }
            // Ends at the score above the new threshold. Example: curIntegral 215 with
            // selfLevelPoint 200 gives 15.
            secTargetNum = curIntegral - curLv.selfLevelPoint;


            //管理图标
            Sprite s1 = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[formerSmallLv.fatherLevel.iconName];
            Sprite s2 = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[formerSmallLv.iconName];
            aniBigLvIcon_default.sprite = s1;
            aniSmallLvIcon_default.sprite = s2;

            aniBigLvIcon_bigUp.sprite = s1;
            aniSmallLvIcon_bigUp.sprite = s2;

            aniBigLvIcon_smallUp.sprite = s1;
            aniSmallLvIcon_smallUp.sprite = s2;

            txLv_default.text = formerSmallLv.Name;
            txLv_bigUp.text = formerSmallLv.Name;
            txLv_smallUp.text = formerSmallLv.Name;

            aniBigLvIcon_lvDown_former.sprite = s1;
            aniSmallLvIcon_lvDown_former.sprite = s2;

            //具体 最后等的那个玩家的段位
            Sprite s3 = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[curLv.fatherLevel.iconName];
            Sprite s4 = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[curLv.iconName];
            aniBigLvIcon_lvDown_cur.sprite = s3;
            aniSmallLvIcon_lvDown_cur.sprite = s4;

            txLv_lvDown_former.text = formerSmallLv.Name;
            txLv_lvDown_cur.text = curLv.Name;
        }
        else
        {
            objLvChange.SetActive(false);
            objLvNormal.SetActive(true);
        }

        ///积分信息进度条

        sd.maxValue = formerSmallLv.ProgressPoint;
        txCurStateMaxPoint.text = formerSmallLv.ProgressPoint + string.Empty;

        // Example: formerIntegral 130 with selfLevelPoint 100 starts the slider at 30 of the old
        // ProgressPoint.
        float formerPoint = formerIntegral - formerSmallLv.selfLevelPoint;
        sd.value = formerPoint;

        int numActual = curIntegral - curLv.selfLevelPoint;

        //目标数值取高晋级中是前一阶段最高值
        if (tag_secAni)
        {
            // On a change, the first stretch only reaches the old level's edge: its ProgressPoint
            // when the new level is the one above, 0 when it is the one below. If curLv has no
            // formerLv, both tests are skipped and the target stays 0.
            if (curLv.formerLv != null) 
            {
                if (curLv.formerLv == formerSmallLv)
                {
                    targetNum = formerSmallLv.ProgressPoint;
                }
                else if (curLv.nextLv != null)
                {
                    if (curLv.nextLv == formerSmallLv)
                    {
                        targetNum = 0;
                    }
                }
            }
           
        }
        else
        {
            targetNum = numActual;
        }

        //起始数值取数值当前点数
        baseNum = formerPoint;

        Sprite bigIcon = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[formerSmallLv.fatherLevel.iconName];
        Sprite smallIcon = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[formerSmallLv.iconName];
        iconBigLv.sprite = bigIcon;
        iconSmallLv.sprite = smallIcon;

        txLv_normal.text = formerSmallLv.Name;

        //每次计算数字缩短时间下增加多少，每次固定增加时间0.02秒为间隔，把时间间隔换成实际时间参数
        float temp = timeInterval / Time.fixedDeltaTime;
        // Time divided by Time.fixedDeltaTime gives the step count. Example: 2 seconds at 0.02
        // gives 100 steps, so going from 30 to 80 adds 0.5 per step; on a level change the halved
        // 1 second gives 50 steps, which the second stretch reuses.
        float add = 1.0f * (targetNum - baseNum) / temp;

        txCurStatePoint.text = Convert.ToInt32(baseNum) + string.Empty;

        //王者区
        bool tag_wangzhe = false;
        // Set only when the level changed; without a change, Wangzhe is handled straight away
        // below.
        bool tag_zongshi = false;
        if (tag_secAni)
        {
            if (curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Wangzhe)
            {
                tag_wangzhe = true;
            }
            else if (curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Zongshi)
            {
                tag_zongshi = true;
            }
        }
        else
        {
            //王者区
            if (curLv.fatherLevel.bigLevel == Qualifying_BigLevel.Wangzhe)
            {
                // Without a level change, Wangzhe hides the slider, counts the text from old to
                // new score, runs the achievement check and ends the coroutine here.
                sd.gameObject.SetActive(false);
                txWangzhePoint.gameObject.SetActive(true);
                string tempFatherLvName = GameDataController._instance.m_QualifyingController.curLv.fatherLevel.Name + " ";
                yield return StartCoroutine(SetNumDynamically.SetNumByAdding(targetNum, timeInterval, txWangzhePoint, tempFatherLvName, baseNum));
                GameSoundController._instance.PlayQualifyingLvSlider(false);

                CheckQualifyingAchievement();

                yield break;
            }
            //非王者区
            else
            {
                sd.gameObject.SetActive(true);
                txWangzhePoint.gameObject.SetActive(false);
            }
        }

        // Moves one step per fixed update; an overshooting step snaps to the exact target and
        // stops. If the two values are equal, add is 0 and neither loop runs.
        if (targetNum >= baseNum)
        {
            while (baseNum < targetNum)
            {
                baseNum += add;
                if (baseNum > targetNum)
                {
                    sd.value = targetNum;
                    txCurStatePoint.text = Convert.ToInt32(targetNum) + string.Empty;
                    break;
                }
                else
                {
                    txCurStatePoint.text = Convert.ToInt32(baseNum) + string.Empty;
                    sd.value = baseNum;
                    yield return new WaitForFixedUpdate();
                }
            }
        }
        else
        {
            // Mirror of the upward loop for a falling score, where add is negative.
            while (targetNum < baseNum)
            {
                if (tag_zongshi)
                {
                    if (tag_secAni)
                    {
                        // On a drop from Wangzhe into Zongshi, the Wangzhe text counts down in
                        // place of the slider and the loop stops; the slider is shown again after
                        // the animation.
                        if (formerSmallLv.fatherLevel.bigLevel == Qualifying_BigLevel.Wangzhe)
                        {
                            sd.gameObject.SetActive(false);
                            txWangzhePoint.gameObject.SetActive(true);
                            string tempFatherLvName = GameDataController._instance.m_QualifyingController.curLv.fatherLevel.Name + " ";
                            yield return SetNumDynamically.SetNumByAdding(targetNum, timeInterval, txWangzhePoint, tempFatherLvName, baseNum);
                            break;
                        }
                    }
                }

                baseNum += add;
                if (baseNum < targetNum)
                {
                    sd.value = targetNum;
                    txCurStatePoint.text = Convert.ToInt32(targetNum) + string.Empty;
                    break;
                }
                else
                {
                    txCurStatePoint.text = Convert.ToInt32(baseNum) + string.Empty;
                    sd.value = baseNum;
                    yield return new WaitForFixedUpdate();
                }
            }
        }

        //有段位提升时
        if (tag_secAni)
        {
            //显示提升后段位为新值，播放结束动推进二段值
            Sprite bigIcon2 = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[curLv.fatherLevel.iconName];
            // After the first stretch, the main icons switch to the new level, the change
            // animation plays to its end, and the slider sound resumes.
            Sprite smallIcon2 = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[curLv.iconName];
            iconBigLv.sprite = bigIcon2;
            iconSmallLv.sprite = smallIcon2;

            //更新完段位图信息后播放提升动画
            yield return StartCoroutine(PlayBigLvUpAni());

            GameSoundController._instance.PlayQualifyingLvSlider(true);

            //段位提升后处理的部分
            //王者区
            if (tag_wangzhe)
            {
                // Entering Wangzhe, the second stretch is shown as counting text from secBaseNum
                // to secTargetNum, after which the achievement check runs and the coroutine ends.
                sd.gameObject.SetActive(false);
                txWangzhePoint.gameObject.SetActive(true);
                string tempFatherLvName = GameDataController._instance.m_QualifyingController.curLv.fatherLevel.Name + " ";
                yield return StartCoroutine(SetNumDynamically.SetNumByAdding(secTargetNum, timeInterval, txWangzhePoint, tempFatherLvName, secBaseNum));
                GameSoundController._instance.PlayQualifyingLvSlider(false);

                CheckQualifyingAchievement();

                yield break;
            }
            else
            {
                if (tag_zongshi)
                {
                    sd.gameObject.SetActive(true);
                    txWangzhePoint.gameObject.SetActive(false);
                }

                // The slider is rescaled to the new level, and the second stretch uses the same
                // step count as the first, with the same snap on overshoot in either direction.
                txCurStateMaxPoint.text = curLv.ProgressPoint + string.Empty;
                sd.maxValue = curLv.ProgressPoint;
                sd.value = secBaseNum;

                float secAdd = 1.0f * (secTargetNum - secBaseNum) / temp;

                txCurStatePoint.text = Convert.ToInt32(secBaseNum) + string.Empty;
                if (secTargetNum >= secBaseNum)
                {
                    while (secBaseNum < secTargetNum)
                    {
                        secBaseNum += secAdd;
                        if (secBaseNum > secTargetNum)
                        {
                            sd.value = secTargetNum;
                            txCurStatePoint.text = Convert.ToInt32(secTargetNum) + string.Empty;
                            break;
                        }
                        else
                        {
                            txCurStatePoint.text = Convert.ToInt32(secBaseNum) + string.Empty;
                            sd.value = secBaseNum;
                            yield return new WaitForFixedUpdate();
                        }
                    }
                }
                else
                {
                    while (secTargetNum < secBaseNum)
                    {
                        secBaseNum += secAdd;
                        if (secBaseNum < secTargetNum)
                        {
                            sd.value = secTargetNum;
                            txCurStatePoint.text = Convert.ToInt32(secTargetNum) + string.Empty;
                            break;
                        }
                        else
                        {
                            txCurStatePoint.text = Convert.ToInt32(secBaseNum) + string.Empty;
                            sd.value = secBaseNum;
                            yield return new WaitForFixedUpdate();
                        }
                    }
                }
            }
        }

        CheckQualifyingAchievement();

        GameSoundController._instance.PlayQualifyingLvSlider(false);
    }

    /// <summary>
    /// Runs the five qualifying achievement checks, then the hint display; it is reached once at
    /// the end of each finished animation path.
    /// </summary>
    private void CheckQualifyingAchievement()
    {
        AchievementController.Instance.QualiyingHuangjin();
        AchievementController.Instance.QualiyingBojin();
        AchievementController.Instance.QualiyingZuanshi();
        AchievementController.Instance.QualiyingXingyao();
        AchievementController.Instance.QualiyingWangzhe();

        GameHintController._instance.ShowHintText();
    }

    //设置本局小于等级上限而保级的信息，用于控制最终的跳点
    public void ActBigLvProtect(int point)
    {
        // The settlement controller passes former score minus the protected floor; negating it
        // lets GetWord show the loss, so 5 becomes -5. Only the next GetWord uses it.
        tag_bigLvProtect = true;
        bigLvProtectPoint = point * -1;
    }

    public void UpdateNewLvIcon()
    {
        // Points the default, bigUp and smallUp frames at the new level, using curLv from
        // UpdateGradeIcon, so SetMsg must have run first.
        Sprite s1 = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[curLv.fatherLevel.iconName];
        Sprite s2 = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[curLv.iconName];
        aniBigLvIcon_default.sprite = s1;
        aniSmallLvIcon_default.sprite = s2;

        aniBigLvIcon_bigUp.sprite = s1;
        aniSmallLvIcon_bigUp.sprite = s2;

        aniBigLvIcon_smallUp.sprite = s1;
        aniSmallLvIcon_smallUp.sprite = s2;

        txLv_default.text = curLv.Name;
        txLv_bigUp.text = curLv.Name;
        txLv_smallUp.text = curLv.Name;
    }

}
