/*
 * MonoBehaviour that owns one E8GameSDK, passes its GameObject name to the SDK as the listener,
 * and turns completed rewarded videos into in-game rewards. Awake stores the singleton and
 * registers the listener; Init must then run to set the ADManager and assign the static hooks
 * before any ad is shown. Each Show method checks isClicked and readiness, sets one
 * GameDataController tag for its purpose, and shows the video. When the reward event arrives,
 * every reward method runs, and only the one whose tag is set acts and clears it.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using LitJson;
public class SDkManager : MonoBehaviour
{

    /// <summary>
    /// Ad unit codes passed to Java by Init; they stay empty unless assigned on the component.
    /// </summary>
    public string ad_videoCode = string.Empty;
    public string ad_bannerCode = string.Empty;
    public string ad_insertCode = string.Empty;

    private ADManager m_ADManager;
    /// <summary>
    /// Guards against a second request while one is pending. It is set when a video is shown and
    /// cleared only by the hook methods below.
    /// </summary>
    private bool isClicked = false;
    private static SDkManager _instance;
    public static SDkManager Instance
    {
        get
        {
            return _instance;
        }
    }
    /// <summary>
    /// Log ignores its message, so calls to it produce no output.
    /// </summary>
    public void Log(string message)
    {

    }

    private E8GameSDK sdkClass;
    private bool isAppFocus;
    private bool isInit;

    /// <summary>
    /// Runs AddListener here so the Java object exists before Init or any show request. isInit
    /// becomes true only in InitCallback.
    /// </summary>
    void Awake()
    {

        _instance = this;
        sdkClass = new E8GameSDK();

        isInit = false;
        sdkClass.AddListener(gameObject.name);

    }


    void Update()
    {
    }

    /// <summary>
    /// The hooks are static on E8GameSDK, so this assignment is what routes every SDK event into
    /// this instance.
    /// </summary>
    public void Init(ADManager t_ADManager)
    {
        m_ADManager = t_ADManager;
        E8GameSDK.E8ADShowCallback = actionForSdkADShow;
        E8GameSDK.E8RewardCallback = actionForSdkRewardDidGiven;
        E8GameSDK.E8ADFailCallback = actionForSdkADFail;
        E8GameSDK.E8ADInsertFailCallback = actionForSdkInsertADFail;
        sdkClass.Init(ad_videoCode, ad_insertCode, ad_bannerCode);
    }
    /// <summary>
    /// Plain show with no purpose tag. If the video is not ready, it asks Java to load one instead,
    /// and the caller must try again later.
    /// </summary>
    public void ShowVideoAd()
    {
        if (E8GameSDK.isReady())
        {
            sdkClass.ShowVideoAd();
        }
        else
        {
            sdkClass.LoadVideoAd();
        }

    }
    /// <summary>
    /// Returns early unless CheckName on the start controller passes. It then stops after eight
    /// watched videos (scienceTreeAdTime 8 or more) and shows a limit text. The counter itself is
    /// advanced in SciencePointADReward, not here.
    /// </summary>
    public void ShowAdOnScienceTree()
    {
        if (!GameDataController._instance.m_GameStrartController.CheckName())
        {
            return;
        }
        LocalSelfJsonData tempData = PlayerPrfsTools.PlayData;
        if (tempData.scienceTreeAdTime >= 8)
        {
            m_ADManager.txOutsideHit.text = LanguageController.GetText("tx_code_maxCinemaScienceTip");
            m_ADManager.objOutsideHit.SetActive(true);
            return;
        }
        if (isClicked)
        {
            return;
        }
        if (E8GameSDK.isReady())
        {
            isClicked = true;
            sdkClass.ShowVideoAd();
            GameDataController._instance.tag_ScienceTreeAD = true;
        }
        else
        {
            Log("Scene could not to show");
			// Not ready: shows a no-ad text and requests a load. isClicked stays false, so the
			// player can retry.
			m_ADManager.txOutsideHit.text = LanguageController.GetText("tx_code_NoadForShow");
			m_ADManager.objOutsideHit.SetActive(true);
            sdkClass.LoadVideoAd();

        }

    }

    /// <summary>
    /// Tags the reward as a retirement delay. If no video is ready, it shows a hint, activates
    /// objCache and requests a load.
    /// </summary>
    public void ShowRetireADAtOnce()
    {
        if (isClicked)
        {
            return;
        }
        if (E8GameSDK.isReady())
        {
            isClicked = true;
            GameDataController._instance.tag_delayRetired = true;
            sdkClass.ShowVideoAd();
        }
        else
        {
            Log("Scene could not to show");
            GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_hasntCinemaTip"), false, true);
            GameHintController._instance.ShowHintText();
            m_ADManager.objCache.SetActive(true);
            sdkClass.LoadVideoAd();

        }

    }

    /// <summary>
    /// Same flow with tag_movieAD, whose reward is handled in WatchMovicADReward.
    /// </summary>
    public void ShowAdOnPaymentCinema()
    {

        if (isClicked)
        {
            return;
        }

        if (E8GameSDK.isReady())
        {
            isClicked = true;
            sdkClass.ShowVideoAd();
            GameDataController._instance.tag_movieAD = true;
        }
        else
        {
            Log("Scene could not to show");
            GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_hasntCinemaTip"), false, true);
            GameHintController._instance.ShowHintText();
            m_ADManager.objCache.SetActive(true);
            sdkClass.LoadVideoAd();

        }
    }

    /// <summary>
    /// Sets tag_DoubelSciencePointAD. Unlike the two methods above, a missing video shows only the
    /// hint and does not activate objCache.
    /// </summary>
    public void ShowAdOnDoubleScienceTree()
    {

        if (isClicked)
        {
            return;

        }
        if (E8GameSDK.isReady())
        {
            isClicked = true;
            sdkClass.ShowVideoAd();
            GameDataController._instance.tag_DoubelSciencePointAD = true;
        }
        else
        {
            Log("Scene could not to show");
            GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_NoadForShow"), false, true);
            GameHintController._instance.ShowHintText();
            sdkClass.LoadVideoAd();
        }
    }
    /// <summary>
    /// Qualifying-mode variant; its reward is handed to the qualifying settlement controller.
    /// </summary>
    public void ShowAdOnDoubleScienceTree_Qualifying()
    {

        if (isClicked)
        {
            return;
        }
        if (E8GameSDK.isReady())
        {
            isClicked = true;
            sdkClass.ShowVideoAd();
            GameDataController._instance.tag_DoubelSciencePointAD_Qualifying = true;
        }
        else
        {
            Log("Scene could not to show");
            GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_NoadForShow"), false, true);
            GameHintController._instance.ShowHintText();
            sdkClass.LoadVideoAd();
        }
    }

    /// <summary>
    /// When no video is ready, this requests an interstitial load, not a video load.
    /// </summary>
    public void ShowAdStartGame()
    {

        if (isClicked)
        {
            return;
        }
        if (E8GameSDK.isReady())
        {
            isClicked = true;
            sdkClass.ShowVideoAd();
            GameDataController._instance.tag_StartGameAD = true;
        }
        else
        {
            Log("Scene could not to show");
            GameHintController._instance.ShowHintOnce(LanguageController.GetText("tx_code_NoadForShow"), false);
            sdkClass.loadInsertAd();

        }

    }


    public void ShowAdOutHospital()
    {
        if (isClicked)
        {
            return;
        }
        if (E8GameSDK.isReady())
        {
            isClicked = true;
            sdkClass.ShowVideoAd();
            GameDataController._instance.tag_OutHospitalAD = true;
        }
        else
        {
            Log("Scene could not to show");
            GameHintController._instance.ShowHintOnce(LanguageController.GetText("tx_code_NoadForShow"), false);
            sdkClass.loadInsertAd();

        }
    }

    /// <summary>
    /// Shows an interstitial with no reward tag and leaves isClicked unchanged on that path.
    /// </summary>
    public void ShowAdRetire()
    {
        if (isClicked)
        {
            return;
        }

        if (E8GameSDK.isInsertADReady())
        {
            sdkClass.ShowInsertAd();
        }
        else
        {
            Log("Scene could not to show");
            sdkClass.loadInsertAd();
        }
    }

    public void ShowBannerAD()
    {
        sdkClass.ShowBannerAD();

    }

    public void SetBannerVisibility(bool isVisbility)
    {
        sdkClass.SetBannerVisibility(isVisbility);
    }
    /// <summary>
    /// These forwarders hand each JSON result string unchanged to the matching E8GameSDK method.
    /// </summary>
    public void InitCallback(string result)
    {
        isInit = true;
        sdkClass.InitCallback(result);
    }
    public void onActivityResultCallback(string result)
    {

        sdkClass.onActivityResultCallback(result);
    }

    public void onDestroyCallback(string result)
    {
        sdkClass.onDestroyCallback(result);
    }

    public void onNewIntentCallback(string result)
    {       
        sdkClass.onNewIntentCallback(result);
    }

    public void onPauseCallback(string result)
    {        
        sdkClass.onPauseCallback(result);

    }

    public void onRestartCallback(string result)
    {       
        sdkClass.onRestartCallback(result);
    }

    public void onResumeCallback(string result)
    {       
        sdkClass.onResumeCallback(result);
    }

    public void onStartCallback(string result)
    {        
        sdkClass.onStartCallback(result);

    }

    public void onStopCallback(string result)
    {       
        sdkClass.onStopCallback(result);
    }

    public void OnExitGame()
    {    
        sdkClass.OnExitGame();
    }


    /// <summary>
    /// Ad event entry point. E8GameSDK.doCallBack decodes it and may call the hook methods below
    /// synchronously.
    /// </summary>
    public void doCallBack(string result)
    {
        sdkClass.doCallBack(result);
    }


    /// <summary>
    /// Fires on both video show and dismiss, releasing the isClicked guard without granting
    /// anything.
    /// </summary>
    void actionForSdkADShow()
    {
        isClicked = false;

    }

    void actionForSdkADFail()
    {

        isClicked = false;
    }

    /// <summary>
    /// Clears whichever of the start-game or out-of-hospital tags is set and shows the no-ad hint
    /// for each. If both tags are set, two hints are shown.
    /// </summary>
    void actionForSdkInsertADFail()
    {
        isClicked = false;

        if (GameDataController._instance.tag_OutHospitalAD == true)
        {
            GameDataController._instance.tag_OutHospitalAD = false;
            Log("Scene could not to show");
            GameHintController._instance.ShowHintOnce(LanguageController.GetText("tx_code_NoadForShow"), false);
        }
        if (GameDataController._instance.tag_StartGameAD == true)
        {
            GameDataController._instance.tag_StartGameAD = false;
            Log("Scene could not to show");
            GameHintController._instance.ShowHintOnce(LanguageController.GetText("tx_code_NoadForShow"), false);
        }

    }
    /// <summary>
    /// Runs all reward methods in a fixed order. Each checks and clears its own tag, so normally
    /// only one grants anything; if several tags were set, each grants in turn.
    /// </summary>
    void actionForSdkRewardDidGiven()
    {
        Debug.Log("===> actionForSdkRewardDidGiven Callback at: ");
		isClicked = false;
        
        DelayRetiredByAd();
        WatchMovicADReward();
        SciencePointADReward();
        DoubleSciencePointADReward();
        DoubleSciencePointADReward_Qualifying();
        StartGameADReward();
        OutHospitalADReward();
    }

    #region 奖励部分

    /// <summary>
    /// Worked values: with scienceTreeAdTime 0 or 1 the grant is 300, otherwise 120. The counter is
    /// raised before the second computation, so txWatchADGetSciencePoint shows the next view's
    /// reward: at 1, the player gets 300 and the label shows 120.
    /// </summary>
    void SciencePointADReward()
    {
        if (GameDataController._instance.tag_ScienceTreeAD)
        {
            LocalSelfJsonData tempData = PlayerPrfsTools.PlayData;
            int tempSciencePoint = 0;
            if (tempData.scienceTreeAdTime == 0 || tempData.scienceTreeAdTime == 1)
            {
                tempSciencePoint = 300;
            }
            else
            {
                tempSciencePoint = 120;
            }
            tempData.scienceTreeAdTime += 1;
            m_ADManager.txScienceHit.text = string.Empty + tempSciencePoint;
            tempData.sciencePoint += tempSciencePoint;
            m_ADManager.txOutsideHit.gameObject.SetActive(false);
			m_ADManager.objScienceHit.SetActive (true);

            if (tempData.scienceTreeAdTime == 0 || tempData.scienceTreeAdTime == 1)
            {
                tempSciencePoint = 300;
            }
            else
            {
                tempSciencePoint = 120;
            }
            m_ADManager.txWatchADGetSciencePoint.text = "+" + tempSciencePoint;
            m_ADManager.objOutsideHit.SetActive(true);
            GameDataController._instance.tag_ScienceTreeAD = false;
            GameSoundController._instance.PlayAchievemtnShowSound();
            PlayerPrfsTools.Instance.SaveUserData(tempData);
			m_ADManager.m_ScienceTreeController.ShowSciencePoint ();
        }

    }



    /// <summary>
    /// Adds five to the player's maximum year via AddMaxYear and notifies the UI controller through
    /// HasAD.
    /// </summary>
    void DelayRetiredByAd()
    {

        if (GameDataController._instance.tag_delayRetired)
        {
            GameDataController._instance.tag_delayRetired = false;
			GameDataController._instance.m_Player.AddMaxYear(5);
			GameDataController._instance.m_UIController.HasAD ();
        }

    }

    /// <summary>
    /// Adds curPoint from the score hint to sciencePoint and counts the use in doublePointTimes_AD
    /// before saving.
    /// </summary>
    void DoubleSciencePointADReward()
    {
        if (GameDataController._instance.tag_DoubelSciencePointAD)
        {

            LocalSelfJsonData tempData = PlayerPrfsTools.PlayData;
            tempData.sciencePoint += Convert.ToInt32(m_ADManager.m_HintForScienceTreePoint.curPoint);
            tempData.doublePointTimes_AD++;
            GameSoundController._instance.PlayAchievemtnShowSound();
            GameDataController._instance.tag_DoubelSciencePointAD = false;
            PlayerPrfsTools.Instance.SaveUserData(tempData);
            m_ADManager.m_HintForScienceTreePoint.SetMsgAfterShare();

        }

    }
    /// <summary>
    /// The tag is cleared before the settlement controller is called, so an exception there cannot
    /// cause a second grant on the next reward event.
    /// </summary>
    void DoubleSciencePointADReward_Qualifying()
    {
        if (GameDataController._instance.tag_DoubelSciencePointAD_Qualifying)
        {
            GameDataController._instance.tag_DoubelSciencePointAD_Qualifying = false;
			GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.ShareOrAdReward ();
            LocalSelfJsonData tempData = PlayerPrfsTools.PlayData;
            tempData.doublePointTimes_AD++;
            PlayerPrfsTools.Instance.SaveUserData(tempData);
        }

    }

    void StartGameADReward()
    {
        if (GameDataController._instance.tag_StartGameAD)
        {
            GameDataController._instance.tag_StartGameAD = false;
            m_ADManager.m_StartADManager.ADReward();

        }

    }
    /// <summary>
    /// Looks up the Player by tag each time. If no active object is tagged Player, the GetComponent
    /// call throws.
    /// </summary>
    void OutHospitalADReward()
    {
        if (GameDataController._instance.tag_OutHospitalAD)
        {
            GameDataController._instance.tag_OutHospitalAD = false;
            Player tempPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
            tempPlayer.OutHospital();
        }

    }

    /// <summary>
    /// The base reward depends on movieTime: 1 to 8 give 20000, 9 gives 15000, 10 gives 10000, and
    /// any other value leaves it at 0. One percent of the player's total money, floored at 0, is
    /// added on top.
    /// </summary>
    void WatchMovicADReward()
    {

        if (GameDataController._instance.tag_movieAD)
        {

            long tempMoney = 0;
            long reward = 0;
            switch (GameDataController.movieTime.ToString())
            {

                case "1":
                    reward = 20000;
                    break;
                case "2":
                    reward = 20000;
                    break;
                case "3":
                    reward = 20000;
                    break;
                case "4":
                    reward = 20000;
                    break;
                case "5":
                    reward = 20000;
                    break;
                case "6":
                    reward = 20000;
                    break;
               case "7":
                    reward = 20000;
                    break;
                 case "8":
                    reward = 20000;
                    break;
                 case "9":
                    reward = 15000;
                    break;
                case "10":
                    reward = 10000;
                    break;

            }
            Player player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
			long tempTotalMoney = player.GetTotalMoney ();

			if (tempTotalMoney < 0) {
				tempTotalMoney = 0;
			}

			// Example: a total of 500000 and movieTime 3 give 20000 + 5000 = 25000. The hint
			// divides tempMoney by 1000 (integer division), then by 10, so 25000 is shown as 2.5
			// with one decimal.
			tempMoney = reward + Convert.ToInt64 (tempTotalMoney * 0.01f);
            player.money += tempMoney;
            player.RecordByTotalMoney();
			string tempHint = string.Format (LanguageController.GetText("tx_code_addMoneyResult"), (tempMoney / 1000 * 1f / 10).ToString("f1"),reward);
            GameHintController._instance.ShowOtherInformEventHint(tempHint, true, true);
            GameHintController._instance.ShowHintText();
            GameDataController._instance.tag_movieAD = false;
            // Each watch consumes one remaining view, and at 0 the add-money button is hidden.
            // Later watches use a smaller movieTime, so starting from 10 the rewards run 10000,
            // 15000, then 20000 for each remaining view.
            GameDataController.movieTime--;
            if (GameDataController.movieTime == 0)
            {
                m_ADManager.objWatchADAddMoney.SetActive(false);
            }

        }

    }

    #endregion

    /// <summary>
    /// 开启框架的Umeng统计
    /// </summary>
    /// <param name="result"></param>
    public void doUMStartInit(string result)
    {
        // Expects JSON with appKey and channel; a missing field throws before Umeng is started.
        // Verbose SDK logging follows Debug.isDebugBuild.
        JsonData data = JsonMapper.ToObject(result);

        String appKey = data["appKey"].ToString();
        String channel = data["channel"].ToString();

        if (appKey != null)
        {
            Umeng.Analytics.StartWithAppKeyAndChannelId(appKey, channel);
            Umeng.Analytics.SetLogEnabled(Debug.isDebugBuild);
        }
    }





}
