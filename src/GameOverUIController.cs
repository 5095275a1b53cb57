/*
 * Builds and plays the end-of-run screen. SetGameoverMsg branches on the UI mode: 0 runs the
 * normal path and 1 runs the qualifying path. Both paths call CommonGameover, which fills
 * recordList, saves career stats, re-sorts the local leaderboard and picks a remark. The normal
 * path then types the record out in the TypeTextLine coroutine. The qualifying path, or a double
 * tap caught in Update, jumps to ShowAllRecord, which continues from curRecordNum. Whichever of
 * the two finishes sets tag_ShowAllRecordFinished, enables the mode's exit button and reports the
 * score. ResetData must run before the next game to clear per-run flags here, on the player and on
 * the shared controllers.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 死亡界面 动画/更新界面数据
/// </summary>
public class GameOverUIController : MonoBehaviour, IPointerClickHandler
{
    #region 字段
    //死亡后返回排位界面
    public GameObject objBackToQualifying;
    //挑战赛控制器
    public ChallengeController m_ChallengeController;
    //游戏开始控制器
    public GameStrartController m_GameStartController;
    //点击后可以看全回忆录
    public Text txWatchMovie;
    //小红点
    public CheckDetailRedPointShow cdr;
    /// <summary>
    /// A second red-point indicator, cleared together with cdr in ResetData.
    /// </summary>
    public CheckDetailRedPointShow cdrForPayment;
    //科研升级
    public GameObject objBtnResearch;
    //回忆录 总父级
    public Transform content;
    //回忆录文本
    public Text record_UI;
    //评语文本
    public Text evaluation_UI;
    //评语父物体
    public GameObject Evaluation_Obj;
    //退出游戏键
    public GameObject Ok_Button;
    //分享键
    public GameObject Share_Button;
    //顶部菜单功能
    public TopController topController;
    //慈善银行界面控制器
    public BBCController m_BBCController;
    //走完时间线图片父物体
    public RectTransform rt_ImgContent;
    //科技树按钮 - out 
    public GameObject objScienceTreeGuid_out;
    //引导遮罩 - 科技树
    public GameObject objGuidMask_Science;
    /// <summary>
    /// Both guide animations play the "BuySkill" clip together in CheckScienceTreeGuid, only while
    /// the saved guide tag is false.
    /// </summary>
    public Animation aniGuid_Science_out;
    public Animation aniGuid_Science_in;
    //玩家
    private Player m_Player;
    //所有的顶部菜单小功能按钮
    public Transform tfMenuTopItem;
    //赌场界面
    public Payment_Recreation_Gambling payment_Recreation_Gambling;
    //车行界面
    public Payment_Recreation_RollFere payment_Recreation_RollFere;
    //炒币分享键
    public GameObject objShareCoin;

    //为真时显示全部回忆录
    private bool tag_ShowAllRecordFinished = false;
    //回忆录改变显示位置
    private bool tag_UpdateRecordPos = false;
    //双击显示回忆录
    private bool tag_DoubleClick = false;
    //时间
    private float t1 = 0, t2 = 0;
    //回忆录逐行显示时间间隔
    private float letterLinePause = 0.4f;
    //评语 时间间隔
    private float letterPause = 0.05f;
    //回忆录文本内容
    private string text = string.Empty;
    //回忆录记录
    private List<string> recordList = new List<string>();
    //评语文本内容
    private string evaluation = string.Empty;
    //回忆录显示的文本数量
    private int curRecordNum = -1;
    #endregion

    #region 初始化位置 GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    /// <summary>
    /// Must be called before any other method here, because every path reads m_Player. It takes the
    /// Player component from the object tagged "Player".
    /// </summary>
    public void Init()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }
    #endregion

    #region 设置结果信息
    //设置结果信息
    public void SetGameoverMsg()
    {
        // Mode 0 takes the normal path and mode 1 the qualifying path. Any other value leaves the
        // screen untouched.
        switch (GameDataController._instance.m_UIController.mode)
        {
            case 0:
                Ok_Button.SetActive(true);
                objBackToQualifying.SetActive(false);
                NormalGameover();
                break;
            case 1:
                // The settlement panel receives its data before CommonGameover runs.
                // CommonGameover later calls ShowBtn or WriteTalentPointReward on this same
                // controller.
                GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.SetMsg();
                Ok_Button.SetActive(false);
                objBackToQualifying.SetActive(true);
                QualifyingGameover();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Silences all four qualifying sound cues. ResetData calls this so none of them carries into
    /// the next run.
    /// </summary>
    private void StopQualifyingMusic()
    {
        GameSoundController._instance.PlayQualifyingBigLvUp(false);
        GameSoundController._instance.PlayQualifyingLvDown(false);
        GameSoundController._instance.PlayQualifyingLvSlider(false);
        GameSoundController._instance.PlayQualifyingSmallLvUp(false);
    }
    #endregion

    #region 普通模式的死亡状态
    /// <summary>
    /// The longest gap, in real seconds, between two presses that Update still treats as a double
    /// tap.
    /// </summary>
    public float interval = 0.3f;
    //普通模式的死亡状态
    private void NormalGameover()
    {
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);
        CheckHeartAndGetProvince();
        CommonGameover();
        // Started by name so ShowAllRecord can stop it with StopCoroutine("TypeTextLine"). A
        // coroutine started from a string can only be stopped by that same string.
        StartCoroutine("TypeTextLine");
    }
    #endregion

    #region 排位模式的死亡状态
    private void QualifyingGameover()
    {
        // Qualifying mode uses the settlement controller's own heartbeat and location lookup
        // instead of the one in this class.
        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.CheckHeartAndGetProvince();
        CommonGameover();
        // Qualifying mode skips the typing animation: the whole record and the remark appear at
        // once, and curRecordNum is still -1, so every line is appended.
        ShowAllRecord();
    }
    #endregion

    #region 检查心跳并获取玩家位置
    /// <summary>
    /// 检查心跳并获取玩家位置
    /// </summary>
    private void CheckHeartAndGetProvince()
    {
        // 使参与排行榜数据可以上传
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // An empty JsonData object is the heart_beat payload. The call is skipped when the
            // device reports no network.
            JsonData m_json = new JsonData();
            NetManager.instance.SocketSend("heart_beat", m_json);
        }

        // The location is requested only while it is still empty. The request runs asynchronously,
        // and CommitData drops the report if the location is still empty when it sends.
        if (LocationByIP.currentLocation == string.Empty)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                StartCoroutine(LocationByIP.instance.GetPlayerLocal());
            }
        }
    }
    #endregion

    #region 回忆录信息
    //回忆录信息
    private void CommonGameover()
    {
        m_Player.RecordByTotalMoney();
        // Both buttons stay hidden while the record is shown. TypeTextLine or ShowAllRecord later
        // enables the exit button for the current mode.
        Ok_Button.SetActive(false);
        Share_Button.SetActive(false);

        //获取玩家所有的记录
        recordList = m_Player.GetPlayerRecord();

        //字符串为空
        text = string.Empty;
        //UI文本为空
        record_UI.text = string.Empty;

        // Both texts are blanked here because TypeTextLine appends with +=. Without this reset, a
        // second death would add to the previous run's record and remark.
        evaluation_UI.text = string.Empty;

        //更新玩家数据
        UpdateLocalSelfData();
        //计算排行榜数据
        RanklistBuddingSort();
        //显示死亡时的总资产
        long temp = m_Player.GetTotalMoney();
        // Adds a line with the year and the total assets. "N0" drops decimals and inserts the
        // current culture's group separators, so 1234567 shows as 1,234,567 under an English
        // culture.
        string money = string.Format(LanguageController.GetText("tx_code_gameOverLine01"), GameDataController.year, temp.ToString("N0"));
        recordList.Add(money);

        //获取玩家历史最高财运
        string historicHighMoney = string.Format(LanguageController.GetText("tx_code_gameOverLine02"), m_Player.GetTotalMoneyMax().ToString("N0"));
        recordList.Add(historicHighMoney);

        LocalSelfJsonData tempJsonStr = PlayerPrfsTools.PlayData;
        objShareCoin.SetActive(false);

        //获取玩家评语
        evaluation = GetRemark();

        CheckShowComment();
    }
    #endregion

    #region 逐行打印回忆录
    //触屏拉大屏幕
    void Update()
    {
        // A mouse button 0 press or the first touch entering Began both count as a press. Held
        // presses do not update the timing.
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            // Real time since startup is used, so Time.timeScale does not stretch the double-tap
            // window.
            t2 = Time.realtimeSinceStartup;
            // For example, presses at 10.0 and 10.2 give 0.2, which is below the 0.3 interval, so
            // the full record is revealed. A next press at 10.6 gives 0.4 and does nothing.
            if (t2 - t1 < interval)
            {
                tag_DoubleClick = true;
                ShowAllRecord();
            }
            // Each press becomes the new reference point. Three quick presses therefore make two
            // double taps, and ShowAllRecord ignores the second because its finished flag is
            // already set.
            t1 = t2;
        }
    }

    void OnGUI()
    {
        // Re-anchors the content at most once per run. tag_UpdateRecordPos blocks this after
        // TypeTextLine or an earlier double tap has moved it, until ResetData clears the flag.
        if (tag_DoubleClick && !tag_UpdateRecordPos)
        {
            tag_DoubleClick = false;
            tag_UpdateRecordPos = true;
            bool tempBL = true;

            RectTransform rt = content.GetComponent<RectTransform>();
            // Only a record taller than the threshold gets the bottom-left pivot and this
            // position. BeforeShare and AfterShare detect the same (0,0) pivot to choose the
            // content position.
            if (rt.rect.height >= 978)
            {
                if (tempBL)
                {
                    tempBL = false;
                    rt.pivot = new Vector2(0f, 0f);
                    content.localPosition = new Vector3(-464, -978, 0);
                }
            }
        }
    }

    /// <summary>
    /// Appends the text field one character every letterPause seconds. For example, 20 characters
    /// at 0.05 s take about one second.
    /// </summary>
    private IEnumerator TypeText()
    {
        foreach (char letter in text.ToCharArray())
        {
            record_UI.text += letter;
            yield return new WaitForSeconds(letterPause);
        }
    }

    /// <summary>
    /// Shows one record line every letterLinePause seconds, then the remark one character every
    /// letterPause seconds, then enables the exit button and reports the score. ShowAllRecord may
    /// stop it at any yield and continue from curRecordNum + 1.
    /// </summary>
    private IEnumerator TypeTextLine()
    {
        bool blTemp = true;
        List<string> recordList = m_Player.GetPlayerRecord();
        RectTransform rt = content.GetComponent<RectTransform>();
        // A one-second lead-in before the first line appears.
        yield return new WaitForSeconds(1f);

        for (int i = 0; i < recordList.Count; i++)
        {
            // The last line gets no trailing newline, so the text does not end with a blank line.
            // ShowAllRecord follows the same rule.
            if (i == recordList.Count - 1)
            {
                record_UI.text += recordList[i];
            }
            else
            {
                record_UI.text += recordList[i] + "\n";
            }

            // Checked after every line because the content grows as text is added. blTemp limits
            // the re-anchor to once per coroutine run, and tag_UpdateRecordPos stops OnGUI from
            // doing it again.
            if (rt.rect.height >= 1010)
            {
                if (blTemp)
                {
                    tag_UpdateRecordPos = true;
                    blTemp = false;
                    rt.pivot = new Vector2(0f, 0f);
                    content.localPosition = new Vector3(-464, -978, 0);
                }
            }
            // Updated only after the line is appended. After indices 0 to 4 it is 4, so a double
            // tap resumes at index 5 without repeating text.
            curRecordNum = i;
            GameSoundController._instance.PlayTextShowSound();
            // At 0.4 s per line, a 30-line record takes about 12 seconds plus the one-second
            // lead-in.
            yield return new WaitForSeconds(letterLinePause);
        }


        yield return new WaitForSeconds(letterPause);

        foreach (char letter in evaluation.ToCharArray())
        {
            evaluation_UI.text += letter;
            GameSoundController._instance.PlayTextShowSound();
            yield return new WaitForSeconds(letterPause);
        }

        // Uses the same button choice as ShowAllRecord: mode 1 shows the return-to-qualifying
        // button instead of Ok.
        switch (GameDataController._instance.m_UIController.mode)
        {
            case 0:
                Ok_Button.SetActive(true);
                objBackToQualifying.SetActive(false);
                break;
            case 1:
                Ok_Button.SetActive(false);
                objBackToQualifying.SetActive(true);
                break;
        }

        //开启提示
        GameHintController._instance.ShowHintText();
        // blShow gates the server report. ResetData sets it back to true for every run.
        if (m_Player.blShow)
        {
            LocalSelfJsonData localSelfJson = PlayerPrfsTools.PlayData;
            // Sends the saved name, the current year as the age, the game-over money and the
            // current qualifying integral.
            SendMsgToServer(localSelfJson.name, GameDataController.year, m_Player.gameOverMoney, localSelfJson.m_CurQualifyingMsg.curIntegral);
        }

        // Set last, so a double tap during typing still takes the ShowAllRecord path. From here
        // on, ShowAllRecord does nothing.
        tag_ShowAllRecordFinished = true;
    }
    #endregion

    #region 排位榜算法
    //排位榜算法
    private void RanklistBuddingSort()
    {
        // The player's leaderboard entry is valued as cash plus industry value plus pack value.
        long tempNowValue = m_Player.money + m_Player.GetTotalIndustryMoney() + m_Player.GetPackTotalMoney();

        string rankListStr = PlayerPrefs.GetString("RanklistData");
        LocalSelfJsonData tempLocalSelfJsonData = PlayerPrfsTools.PlayData;

        RanklistJsonData ranklistJsonData = JsonUtility.FromJson<RanklistJsonData>(rankListStr);

        RanklistPlayer player = new RanklistPlayer();
        player.name = tempLocalSelfJsonData.name;
        player.money = tempNowValue;

        // A copy is built so the stored list can be cleared and then refilled from it.
        List<RanklistPlayer> list = new List<RanklistPlayer>();
        for (int i = 0; i < ranklistJsonData.listRanklistPlayer.Count; i++)
        {
            list.Add(ranklistJsonData.listRanklistPlayer[i]);
        }

        list.Add(player);
        // Bubble sort with the largest money first. Swapping only on a strict < keeps earlier
        // entries ahead on ties. For example, stored [500, 300] plus a new 400 sorts to [500, 400,
        // 300], and a new 500 stays below the stored 500.
        for (int i = 0; i < list.Count - 1; i++)
        {
            for (int j = 0; j < list.Count - 1 - i; j++)
            {
                if (list[j].money < list[j + 1].money)
                {
                    RanklistPlayer tempRanklistPlayer = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = tempRanklistPlayer;
                }
            }
        }

        ranklistJsonData.listRanklistPlayer.Clear();

        // Keeps at most the top seven entries and numbers them from 1. With fewer entries, list[i]
        // throws ArgumentOutOfRangeException and the catch ends the loop, so four entries keep
        // ranks 1 to 4.
        for (int i = 0; i < 7; i++)
        {
            try
            {
                ranklistJsonData.listRanklistPlayer.Add(list[i]);
                ranklistJsonData.listRanklistPlayer[i].rankNo = i + 1;
            }
            catch (Exception)
            {
                break;
            }
        }

        // Saved and flushed at once so the leaderboard survives even if the app closes on this
        // screen.
        string rankListJson = JsonUtility.ToJson(ranklistJsonData);
        PlayerPrefs.SetString("RanklistData", rankListJson);
        PlayerPrefs.Save();
    }
    #endregion

    #region 更新玩家历史数据 / 已弃用 局外成就
    //更新玩家历史数据 / 已弃用 局外成就
    private void UpdateLocalSelfData()
    {
        // Loads the saved career record, changes it in place, and writes it back once through
        // SaveUserData below.
        LocalSelfJsonData tempJsonStr = PlayerPrfsTools.PlayData;

        // Keeps the highest peak across runs. Only a larger value replaces it.
        if (m_Player.GetTotalMoneyMax() > tempJsonStr.historicHighMoney)
        {
            tempJsonStr.historicHighMoney = m_Player.GetTotalMoneyMax();
        }
        // 算出最后的平均值
        long tempValue = m_Player.GetTotalMoney();
        double tempValueD = Convert.ToDouble(tempValue);
        // A running average that also advances the round counter. The post-increment multiplies by
        // the old allRound, and the division uses the new one. For example, average 100 over 3
        // rounds plus 500 gives (500 + 300) / 4 = 200. The division is integer division, so any
        // remainder is dropped.
        tempJsonStr.retireMoneyAvg = Convert.ToInt64((tempValueD + (tempJsonStr.retireMoneyAvg * tempJsonStr.allRound++))) / tempJsonStr.allRound;

        // 处理科技树点数
        // 普通模式加点数
        if (GameDataController._instance.m_UIController.mode == 0)
        {
            // Normal mode adds the full table points. A hint appears only when at least one point
            // is earned.
            int sciencePoint = GetSciencePoint();
            tempJsonStr.sciencePoint += sciencePoint;
            if (sciencePoint != 0)
            {
                GameHintController._instance.ShowScienceTreeInformEventHint(sciencePoint + string.Empty, true);
            }
        }
        // 排位模式加点数
        else if (GameDataController._instance.m_UIController.mode == 1)
        {
            int sciencePoint = 0;
            sciencePoint = GetSciencePoint();
            // Qualifying mode scales the same base points by the rate for the player's rank.
            // Convert.ToInt32 rounds halves to even, so 10 points at 0.5 give 5 and 5 points at
            // 0.5 give 2.
            QualifyingMsgController m_QualifyingMsgController = GameDataController._instance.m_QualifyingController.m_QualifyingMsgController;
            QualifyingMsgPerson playerPerson = m_QualifyingMsgController.GetPlayerPerson();
            //获取玩家该被子的人才点奖励百分比
            QualifyingRankingData m_QualifyingRankingData = GameDataController.dicQualifyingRankingData[playerPerson.rankNum];
            //排位对应的科技树点数*百分比
            sciencePoint = Convert.ToInt32(sciencePoint * m_QualifyingRankingData.talentPointRewardRate);

            QualifyingSettlementController qualifyingSettlementController = GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController;

            //先进性排位增加积分
            if (sciencePoint > 0)
            {
                qualifyingSettlementController.ShowBtn();
            }
            else
            {
                // With no reward, the settlement panel shows only its Ok button. With a reward,
                // ShowBtn decides which buttons appear.
                qualifyingSettlementController.objBtnDoubleAd.SetActive(false);
                qualifyingSettlementController.objBtnDoubleShare.SetActive(false);
                qualifyingSettlementController.objBtnNormalShare.SetActive(false);
                qualifyingSettlementController.objBtnOk.SetActive(true);
            }

            // The scaled amount is both saved and handed to the settlement panel, so both show the
            // same number.
            tempJsonStr.sciencePoint += sciencePoint;
            qualifyingSettlementController.WriteTalentPointReward(sciencePoint);

        }

        //添加家族统计数据
        tempJsonStr = AddFamilyData(tempJsonStr);

        string tempjson = JsonUtility.ToJson(tempJsonStr);
        // Persists every career change above in one call, including allRound and the family
        // counters.
        PlayerPrfsTools.Instance.SaveUserData(tempJsonStr);

        //以「百万」为单位记录、统计现金资产
        AchievementController.Instance.OneMillion(tempValue);
        //达到3000点威望值时
        AchievementController.Instance.Renowned(m_Player.GetReputation());
        //达到200点耻辱值时
        AchievementController.Instance.Infamy(m_Player.GetReputation());
        //创办的家族企业的年收入达到1亿以上时
        AchievementController.Instance.FamousFamily(tempValue);
        //以单身形式死去时
        AchievementController.Instance.DieAlone(m_Player.marriredTime, tempValue);
        //43岁以下就开始单身
        AchievementController.Instance.SingleNoble(m_Player.marriredTime, tempValue);
        //结婚10次及以上
        AchievementController.Instance.Disloyal(m_Player.marriredTime);
        //开局使用默认选项造成的
        AchievementController.Instance.StarWithNothing(m_Player.tag_starWithNothing, tempValue);
        //85岁时生下小孩
        AchievementController.Instance.GetChildWhenOld(m_Player.tag_GetChildWhenOld);
        //子女父辈都是亿万富翁
        AchievementController.Instance.PoorFamilyBestChild(m_Player.tag_childOwnHundredMillion, m_Player.tag_aheadRich);

    }
    #endregion

    #region 添加家族统计数据
    /// <summary>
    /// Increments at most one asset counter and one fame counter, then returns the same object.
    /// Tiers are tested from the top down, so 15,000,000 counts only toward multimillionaireTime,
    /// while 100,000,000 or more and anything below 1,000,000 change no asset counter. Fame uses
    /// thresholds of 1000, 500, 60 and 1, so a fame of 0 or less changes nothing.
    /// </summary>
    private LocalSelfJsonData AddFamilyData(LocalSelfJsonData ls)
    {
        long allAssets = m_Player.GetTotalMoney();
        int fame = m_Player.GetReputation();
        if (allAssets >= 100000000)
        {
        }
        else if (allAssets >= 10000000)
        {
            ls.multimillionaireTime++;
        }
        else if (allAssets >= 1000000)
        {
            ls.millionaireTime++;
        }

        if (fame >= 1000)
        {
            ls.LegendsTime++;
        }
        else if (fame >= 500)
        {
            ls.wellKnownTime++;
        }
        else if (fame >= 60)
        {
            ls.littleFameTime++;
        }
        else if (fame >= 1)
        {
            ls.unknownTime++;
        }

        return ls;
    }
    #endregion

    #region 数据重置
    //数据重置
    public void ResetData()
    {
        //重置 炒币数据
        GameDataController._instance.m_BBC_FTradeController.ResetData();
        //隐藏人物
        GameDataController._instance.m_QualifyingController.m_QualifyingMsgController.HidePerson();

        //关闭排位音乐
        StopQualifyingMusic();

        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.tag_PlayFullGame = false;
        //全家出动、信念坚定的晋级赛的适龄负线
        GameDataController._instance.nullFereWeight = 0;
        //不孕不育症
        m_Player.tag_mustpregnant = false;
        //不孕不育症2
        m_Player.tag_resurgence = false;
        // The gambling and industry rates return to 0 and the vehicle rate returns to 1 before the
        // next run.
        m_Player.gamblingRate = 0;
        //重置课金效果数据
        m_Player.industryRateOfReturn = 0;
        //重置载具效果数据
        m_Player.increseRollFereRate = 1;

        //重置提示记录
        ClearAllHintRecord();
        //重置弹出出售界面
        GameDataController._instance.tag_sellNotChooseGoods = true;

        //重置挑战赛数据
        m_ChallengeController.tag_openChallenge = false;
        // The challenge flags are cleared first so RefreshUI runs against the reset values.
        m_ChallengeController.tag_fail = false;
        m_ChallengeController.RefreshUI();

        //重置弹出挑战赛开启界面
        topController.tag_showChallenge = false;

        //重置开始游戏按钮显示状态
        m_GameStartController.SetStartBtnEnable();

        //重置观看预告片文本
        txWatchMovie.text = LanguageController.GetText("tx_code_watchCinemaTip");

        //重置游戏数据
        GameProcessData.Instance.ResetAllData();

        //每局可以检查时间线图片位置
        tag_UpdateRecordPos = false;

        //重置回忆录显示的文本数量
        curRecordNum = -1;

        //可以查询消息
        m_Player.tag_ShowGoodsMsgYear = true;

        //重置显示回忆录是否结束状态
        tag_ShowAllRecordFinished = false;

        // Re-arms the double tap and the server report for the next run.
        tag_DoubleClick = false;
        m_Player.blShow = true;

        //重置名声威望数据
        m_Player.ResetReputation();

        //重置背包
        m_Player.knapsackController.ResetData();

        //在外地结过婚的次数
        m_Player.marriredTime = 0;
        // Clears the per-run tags that UpdateLocalSelfData passes to the achievement checks.
        m_Player.tag_starWithNothing = false;
        m_Player.tag_GetChildWhenOld = false;
        m_Player.tag_childOwnHundredMillion = false;
        m_Player.tag_aheadRich = false;
        m_Player.tag_SonAndDaughter = false;
        m_Player.tag_PoorFamilyBestChild = false;
        m_Player.tag_GodFavoredOne = false;
        m_Player.tag_TimesFigures = false;

        //化肥重置
        m_Player.m_KnapsackShowFere.ResetData();

        UIController.appointmentController.ResetData();
        //重置家庭界面
        m_Player.m_ChildController.ResetData();
        //重置支出数据
        m_Player.paymentController.ClearPaymentTotalValues();
        m_Player.paymentController.tag_resetButtonUI = false;


        //重置 帮助界面 小红点
        cdr.ResetRedPoint();
        cdrForPayment.ResetRedPoint();

        //重置时间线图片位置
        RectTransform rt = content.GetComponent<RectTransform>();
        // Restores the top-left pivot. BeforeShare and AfterShare test for the (0,0) pivot to tell
        // whether the long-record layout was applied in this run.
        rt.pivot = new Vector2(0f, 1f);

        GameDataController.tag_GameTopLoadFinished = false;
        //销毁右侧顶部菜单的子物体
        foreach (Transform child in tfMenuTopItem)
        {
            // Destroy is deferred until the end of the frame, so destroying children while
            // iterating them does not disturb the loop.
            GameObject.Destroy(child.gameObject);
        }

        //重置赌场数据
        payment_Recreation_Gambling.ResetRoundNum();
        payment_Recreation_RollFere.ResetRoundNum();

        //重置预告片呈现时间
        GameDataController.movieTime = 10;

        //重置 科研升级 按钮
        objBtnResearch.SetActive(false);

        //重置 慈善银行 部分数据
        m_BBCController.Reset();

        //判断科技树新手引导
        CheckScienceTreeGuid();
    }
    #endregion

    #region 发送数据到服务器并存储 / 已弃用
    /// <summary>
    /// 发送数据到服务器并存储
    /// </summary>
    /// <param name="name"></param>
    /// <param name="age"></param>
    /// <param name="money"></param>
    public void SendMsgToServer(string name, int age, long money, int curIntegral)
    {
        //网络状态处理
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // With no network, the socket is closed and nothing is sent. This method keeps no
            // queue of the result.
            Debug.Log("没网");

            NetManager.instance.SocketQuit();
            return;
        }

        // StartCoroutine runs CommitData up to its first yield immediately. CommitData has no
        // yield after the send, so the send happens during this call.
        StartCoroutine(CommitData(name, age, money, curIntegral));
    }
    /// <summary>
    /// 提交数据
    /// </summary>
    /// <param name="name"></param>
    /// <param name="age"></param>
    /// <param name="money"></param>
    /// <returns></returns>
    IEnumerator CommitData(string name, int age, long money, int curIntegral)
    {
        // No location means no report, and this method does not retry.
        if (LocationByIP.currentLocation == string.Empty)
        {
            yield break;
        }

        try
        {
            JsonData msg = new JsonData();

            // A per-install id stored in PlayerPrefs and created on first use.
            msg["openid"] = GetGuestId();
            msg["name"] = name;
            msg["age"] = age;
            msg["money"] = money;
            msg["curIntegral"] = curIntegral;
            //获得玩家的省份
            msg["province"] = LocationByIP.currentLocation;

            msg["plat"] = "android";

            NetManager.instance.SocketSend("report_user_data_qualifying_plat", msg);

        }
        catch (Exception ex)
        {
            // Logs the failure, closes the socket and rethrows.
            Debug.Log("SendMsgFail:" + ex);
            NetManager.instance.SocketQuit();
            throw;
        }
    }

    /// <summary>
    /// 获取玩家的ID
    /// </summary>
    /// <returns></returns>
    private string GetGuestId()
    {
        if (PlayerPrefs.GetString("openid") == string.Empty)
        {
            // Keeps the first 16 characters of a new GUID: eight hex digits, a hyphen, four hex, a
            // hyphen and two hex, as in "3f2a9c1e-7b4d-4a". The id is saved at once so later
            // sessions reuse it.
            PlayerPrefs.SetString("openid", Guid.NewGuid().ToString().Substring(0, 16));
            PlayerPrefs.Save();
        }

        return PlayerPrefs.GetString("openid");
    }
    #endregion

    #region 获取评语
    //获取评语
    private string GetRemark()
    {
        // Looks up the remark under the three-digit code built by GetRemarkCode.
        return GameDataController.Remark_Content_Datas[GetRemarkCode()];
    }

    //获取评语编码
    private string GetRemarkCode()
    {
        int totalMoneyLevel = 0;
        int healthLevel = 0;
        int reputationLevel = 0;

        //财运数值
        long totalMoneyValue = m_Player.GetTotalMoney();
        //健康数值
        int healthValue = m_Player.GetHealth();
        //名声数值
        int reputationValue = m_Player.GetReputation();

        // Each level is 1 plus the index of the highest threshold the value reaches, or 0 if the
        // value is below every threshold. With thresholds [0, 1000, 100000], money 5000 gives
        // level 2 and money -50 gives level 0.
        for (int i = GameDataController.Remark_TotalMoney_Datas.Count - 1; i >= 0; i--)
        {
            if (totalMoneyValue >= GameDataController.Remark_TotalMoney_Datas[i])
            {
                totalMoneyLevel = i + 1;
                break;
            }
        }

        for (int i = GameDataController.Remark_Health_Datas.Count - 1; i >= 0; i--)
        {
            if (healthValue >= GameDataController.Remark_Health_Datas[i])
            {
                healthLevel = i + 1;
                break;
            }
        }

        for (int i = GameDataController.Remark_Reputation_Datas.Count - 1; i >= 0; i--)
        {
            if (reputationValue >= GameDataController.Remark_Reputation_Datas[i])
            {
                reputationLevel = i + 1;
                break;
            }
        }

        // The levels are joined as text, not added together: money 2, health 1 and reputation 3
        // give "213".
        string remarkCode = string.Empty + totalMoneyLevel + healthLevel + reputationLevel;
        return remarkCode;
    }
    #endregion

    #region 获取科研树点数
    /// <summary>
    /// Returns the points for the highest judgeValue that the total money reaches, multiplied by
    /// rateForSciencePoint and rounded by Convert.ToInt32. Below every threshold it returns 0. For
    /// example, thresholds of 1,000,000 and 100,000,000 with points 2 and 5, money of 30,000,000
    /// and a rate of 1.5 give 2 × 1.5 = 3.
    /// </summary>
    private int GetSciencePoint()
    {
        long currentMoney = m_Player.GetTotalMoney();
        for (int i = GameDataController.ScienceTree_Point_Datas.Count - 1; i >= 0; i--)
        {
            if (currentMoney >= GameDataController.ScienceTree_Point_Datas[i].judgeValue)
            {
                return System.Convert.ToInt32(GameDataController.ScienceTree_Point_Datas[i].point * m_Player.rateForSciencePoint);
            }
        }
        return 0;
    }
    #endregion

    #region 外部调用 显示全文回忆录 / 已弃用
    public void OnPointerClick(PointerEventData eventData)
    {
    }
    #endregion



    #region 显示所有回忆录
    /// <summary>
    /// Completes the screen at once. It stops the typing coroutine and appends only the lines after
    /// curRecordNum. The finished flag makes repeat calls do nothing until ResetData clears it.
    /// </summary>
    public void ShowAllRecord()
    {
        if (!tag_ShowAllRecordFinished)
        {
            StopCoroutine("TypeTextLine");

            tag_ShowAllRecordFinished = true;

            // For example, with 10 lines and curRecordNum 3, indices 4 to 9 are appended. With
            // curRecordNum -1, all 10 are appended.
            for (int i = curRecordNum + 1; i < recordList.Count; i++)
            {
                if (i == recordList.Count - 1)
                {
                    record_UI.text += recordList[i];
                }
                else
                {
                    record_UI.text += recordList[i] + "\n";
                }
            }

            // Assigned rather than appended, so a remark partly typed by TypeTextLine is replaced,
            // not duplicated.
            evaluation_UI.text = evaluation;

            switch (GameDataController._instance.m_UIController.mode)
            {
                case 0:
                    {
                        Ok_Button.SetActive(true);
                        objBackToQualifying.SetActive(false);
                        break;
                    }
                case 1:
                    {
                        Ok_Button.SetActive(false);
                        objBackToQualifying.SetActive(true);
                        break;
                    }
                default: break;
            }


            //开启提示
            GameHintController._instance.ShowHintText();

            if (m_Player.blShow)
            {
                LocalSelfJsonData localSelfJson = PlayerPrfsTools.PlayData;

                // Mode 1 reports through the settlement controller's sender and mode 0 through
                // this class's sender. Any other mode sends nothing.
                if (GameDataController._instance.m_UIController.mode == 0)
                {
                    SendMsgToServer(localSelfJson.name, GameDataController.year, m_Player.gameOverMoney, localSelfJson.m_CurQualifyingMsg.curIntegral);
                }
                else if (GameDataController._instance.m_UIController.mode == 1)
                {
                    GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.SendMsgToServer(localSelfJson.name, GameDataController.year, m_Player.gameOverMoney, localSelfJson.m_CurQualifyingMsg.curIntegral);
                }
            }
        }
    }
    #endregion

    #region 分享界面操作
    /// <summary>
    /// Prepares the screen for sharing. It hides every button, moves the remark down and enlarges
    /// the image area, and AfterShare restores these values. The content position depends only on
    /// whether the bottom-left pivot was applied.
    /// </summary>
    public void BeforeShare()
    {
        objBackToQualifying.SetActive(false);
        objShareCoin.SetActive(false);
        Ok_Button.SetActive(false);
        Share_Button.SetActive(false);
        Evaluation_Obj.transform.localPosition = new Vector3(0, -804, 0);
        rt_ImgContent.sizeDelta = new Vector2(927, 1142);

        RectTransform rt = content.GetComponent<RectTransform>();
        // Vector2 == compares approximately, so a pivot set exactly to (0,0) matches.
        if (rt.pivot == new Vector2(0f, 0f))
        {
            content.localPosition = new Vector3(-464, -978, 0);
        }
        else
        {
            content.localPosition = new Vector3(-464, 0, 0);
        }
    }

    /// <summary>
    /// Restores the mode's exit button and the pre-share size and position. Share_Button and
    /// objShareCoin stay hidden.
    /// </summary>
    public void AfterShare()
    {
        if (GameDataController._instance.m_UIController.mode == 1)
        {
            objBackToQualifying.SetActive(true);
            Ok_Button.SetActive(false);
        }
        else if (GameDataController._instance.m_UIController.mode == 0)
        {
            objBackToQualifying.SetActive(false);
            Ok_Button.SetActive(true);
        }

        rt_ImgContent.sizeDelta = new Vector2(927, 978);
        Evaluation_Obj.transform.localPosition = new Vector3(0, -636.5f, 0);
        RectTransform rt = content.GetComponent<RectTransform>();
        if (rt.pivot == new Vector2(0f, 0f))
        {
            content.localPosition = new Vector3(-464, -978, 0);
        }
        else
        {
            content.localPosition = new Vector3(-464, 0, 0);
        }
    }
    #endregion

    #region 判断科技树新手引导
    //判断科技树新手引导
    public void CheckScienceTreeGuid()
    {
        LocalSelfJsonData tempData = PlayerPrfsTools.PlayData;

        // Runs on every reset while the saved tag_scienceTreeGuid is false. This method only reads
        // that tag and never sets it.
        if (!tempData.tag_scienceTreeGuid)
        {
            m_GameStartController.OnlySetScienceBtnON();
            objScienceTreeGuid_out.SetActive(true);
            GameDataController._instance.m_ScienceTreeController.tag_showGuid = true;

            aniGuid_Science_out.Play("BuySkill");
            aniGuid_Science_in.Play("BuySkill");
        }
    }
    #endregion

    #region 死亡界面重置时，清除所有提示记录
    //死亡界面重置时，清除所有提示记录
    public void ClearAllHintRecord()
    {
        GameHintController._instance.ClearHintRecord();
    }
    #endregion

    #region 回忆录是否超出屏幕
    //回忆录是否超出屏幕
    private void CheckShowComment()
    {
    }

    //测试 回忆录是否超出屏幕
    private void TestAddRecord()
    {
        // Appends 50 numbered copies of a sample line plus "end" to recordList, 51 entries in
        // total.
        string test = "20岁买了第一套北欧小岛";
        for (int i = 0; i < 50; i++)
        {
            recordList.Add(test + i);
        }
        recordList.Add("end");
    }
    #endregion

}
