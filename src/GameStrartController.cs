/*
 * Drives the start menu. On each enable it makes sure saved player and leaderboard data exist,
 * loads the sound setting, and resets which menu buttons, currency widgets and store entries are
 * visible, based on a test-build flag and the UI language. Most menu actions first pass CheckName,
 * which opens the name prompt when no name is saved. Starting a normal or qualifying game hides
 * the menu through BtnStartGame. Button interactivity is switched separately from visibility so
 * the first-time guide can run, and CheckShareTime resets the daily counters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStrartController : MonoBehaviour
{
    public Image gameBg;
    public Sprite normalGameBg;
    public Sprite qualifyingGameBg;

    public Image qualifyingCornerLeftUp;
    public Image qualifyingCornerLeftDown;
    public Image qualifyingCornerRightUp;
    public Image qualifyingCornerRightDown;

    /// <summary>
    /// When true, SetStartBtnEnable does not start the first-time guide, even if IsFirst_Record is
    /// still 0.
    /// </summary>
    public bool tag_jumpFirstGuid;
    public GameObject cover_UI;//起始屏隐藏对象
    public GameObject introduce_UI;//游戏介绍界面
    //游戏起始界面的按钮
    public Button btnStart;
    public Button btnStart_qualifying;
    public Button btnSummary;
    public Button btnAchievement;
    public Button btnCommercialMyth;
    public Button btnTop;
    public Button btnScienceTree;
    public Button btnShare;
    public Button btnAbout;
    public Button btnStartStore;
    //商店界面的按钮
    public Button btnStoreDiamond;
    public Button btnStoreTalent;
    public Button btnWatchADGetTalent;
    //科技点对象
    public GameObject objSciencePoint;
    //设置名字
    public GameObject objSetName;
    public GameObject objSetNameFinish;
    public InputField infSetName;
    //游戏总结
    public GameObject objSummary;
    //成就
    public GameObject objAchievement;
    //科技树界面
    public GameObject objScienceTree;
    //重命名
    public GameObject objRewriteName;
    public GameObject objRewriteNameFinish;
    public GameObject objConfirmUseScienceTree;//确认是否使用已有科技树
    public InputField infRewriteName;
    public Button btnSound;
    //排行榜制菜单
    public GameObject objMenuTop;
    public Text txWatchADGetSciencePoint;

    public GameObject guidTouch_Obj;

    public ScienceTreeController scienceTreeController;//科技树控制器
    public GameObject objHint;
    public Text txHint;

    

    public GameObject objStore;//商店界面

    public Animator ani;
    /// <summary>
    /// Mirrors the PlayerPrefs key IsFirst_Record and is loaded in Start: 0 means the intro text
    /// and guide have not finished, 1 means they have.
    /// </summary>
    private int isFirst;//开局提示引导
    public Image img_Sound;
    public Sprite sp_SoundOn;
    public Sprite sp_SoundOff;

    public Image img_brige;

    /// <summary>
    /// The Image on this same GameObject, cached in Awake; OnEnable switches it on and HideImage
    /// switches it off.
    /// </summary>
    private Image coverImg;

    public Text txPoint;
    public Text txDiamond;

    public GameObject objDiamond;//钻石对象
    public GameObject objTalent;//天赋点对象
    public GameObject objWatchADGetTalent;
    public GameObject objScienceTreeTab_Heirloom;//科技树切页传家宝按钮

    public GameObject objNormalIdentity;
    public Image qualifyingMsgTip;

    //到点退休提醒文字
    public Text txAheadRetired;

    /// <summary>
    /// Stays false until Start has run. Unity calls OnEnable before Start, so the first enable
    /// skips showing the banner ad, while later re-enables of the menu show it.
    /// </summary>
    private bool ifEnterGame;//判断是提前退出游戏 还是丢进后台

    private void Awake()
    {
        coverImg = this.gameObject.GetComponent<Image>();
    }

    void OnEnable()
    {
        if (ifEnterGame)
        {
            ADManager.Instance.SetBannerVisibility(true);
        }

        // Runs before anything below reads FileController.instance.languageType.
        FileController.GetInstance();

        // Must come before reading PlayData: it writes default player data to PlayerPrefs when
        // none is saved, reloads it through PlayerPrfsTools, and then seeds the leaderboard.
        CheckDefaultData();//检查本地数据是否存在

        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;

        if (tLocalSelfJsonData.tag_Sound)
        {
            GameSoundController._instance.ifplaySound = true;
            img_Sound.sprite = sp_SoundOn;
        }
        else
        {
            GameSoundController._instance.ifplaySound = false;
            img_Sound.sprite = sp_SoundOff;
        }

        // Resets the cover animation and the cover image, so the menu looks the same each time it
        // is re-enabled after BtnStartGame played "cover".
        ani.Play("coverDefault");
        coverImg.enabled = true;

        // Restores each element BtnStartGame hid, except btnCommercialMyth, which stays hidden
        // here as well.
        btnStart_qualifying.gameObject.SetActive(true);
        btnStart.gameObject.SetActive(true);
        btnSummary.gameObject.SetActive(true);
        btnAchievement.gameObject.SetActive(true);
        btnCommercialMyth.gameObject.SetActive(false);
        btnTop.gameObject.SetActive(true);
        btnScienceTree.gameObject.SetActive(true);
        btnSound.gameObject.SetActive(true);
        img_brige.gameObject.SetActive(true);

        btnWatchADGetTalent.gameObject.SetActive(true);
        objWatchADGetTalent.SetActive(true);
        objTalent.SetActive(true);

        // Outside the test build the diamond counter and talent store button are hidden; in the
        // test build both are shown, along with the diamond store button. The heirloom tab is
        // shown in both cases.
        if (!GameDataController._instance.tag_TestIOS)
        {
            objDiamond.SetActive(false);
            btnStoreTalent.gameObject.SetActive(false);
            objScienceTreeTab_Heirloom.SetActive(true);
        }
        else
        {
            objDiamond.SetActive(true);
            btnStoreDiamond.gameObject.SetActive(true);
            btnStoreTalent.gameObject.SetActive(true);
            objScienceTreeTab_Heirloom.SetActive(true);
        }

        // Simplified Chinese hides About and Share, and Traditional Chinese hides About but shows
        // Share. For any other language both keep the state they already had.
        if (FileController.instance.languageType == LanguageType.ChineseSimplified)
        {
            btnAbout.gameObject.SetActive(false);
            btnShare.gameObject.SetActive(false);
        }
        else if (FileController.instance.languageType == LanguageType.ChineseTraditional)
        {
            btnAbout.gameObject.SetActive(false);
            btnShare.gameObject.SetActive(true);
        }
        objSciencePoint.SetActive(true);

        // HideStore repeats the non-test hiding above, and then the two counters are refreshed
        // from saved data.
        HideStore();
        ShowSciencePoint();
        ShowDiamond();


    }

    // Start is called before the first frame update
    void Start()
    {
        // The default is 0 when the key has never been written, so a fresh install counts as a
        // first run. GuidController sets the key to 1 after its last step.
        isFirst = PlayerPrefs.GetInt("IsFirst_Record", 0);
        guidTouch_Obj.SetActive(false);
        if (isFirst == 1)
        {
            introduce_UI.SetActive(false);
        }

        // Runs once here before the first frame and then every frame from Update, so the reward
        // label is correct straight away.
        CheckShareTime();
        // Called after isFirst is loaded, because it uses that value to decide whether to show the
        // intro and start the guide.
        SetStartBtnEnable();

        ifEnterGame = true;
    }

    // Update is called once per frame
    void Update()
    {
        CheckShareTime();
    }

    private void HideCover()
    {

        cover_UI.SetActive(false);
    }
    /// <summary>
    /// Hides the banner and waits one second. On a first run it then plays the intro text, checks
    /// TextController.IsEnd every half second, triggers the intro's "isHide" animation and waits
    /// one more second before deactivating it. It ends by deactivating the parent object that holds
    /// this menu.
    /// </summary>
    IEnumerator StartGame()
    {
        ADManager.Instance.SetBannerVisibility(false);
        yield return new WaitForSeconds(1);
        TextController m_TextController = introduce_UI.GetComponent<TextController>();

        if (isFirst == 0)
        {
            m_TextController.StartTextShow();
            while (!m_TextController.IsEnd())
            {
                yield return new WaitForSeconds(0.5f);
            }
            introduce_UI.GetComponent<Animator>().SetBool("isHide", true);
            yield return new WaitForSeconds(1f);
            introduce_UI.SetActive(false);
        }
        this.transform.parent.gameObject.SetActive(false);
        // Only the in-memory flag changes here; the saved IsFirst_Record key is written by
        // GuidController.
        isFirst = 1;
    }

    private void HideImage()
    {
        coverImg.enabled = false;
    }

    /// <summary>
    /// Public entry point that starts the StartGame coroutine on this component.
    /// </summary>
    public void test()
    {
        StartCoroutine(StartGame());
    }

    public void StartNormalGame()
    {
        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;

        // Normal mode hides the qualifying corners, so SetQualfyingCorner returns before it reads
        // any qualifying level data.
        SetQualfyingCorner(false);
        gameBg.sprite = normalGameBg;
        GameDataController._instance.m_UIController.mode = GameMode.Normal;
        objNormalIdentity.SetActive(true);
        qualifyingMsgTip.gameObject.SetActive(false);
        // BtnStartGame hides the menu only when a name is saved; otherwise CheckName opens the
        // name prompt.
        BtnStartGame();
        GameDataController._instance.m_UIController.OnClickBeginGame(true);
        string ttxAheadRetired = string.Format(LanguageController.GetText("tx_ui_earlyOver"));//提前退休文字提示
        txAheadRetired.text = ttxAheadRetired;
    }

    /// <summary>
    /// 开启升官游戏
    /// </summary>
    public void StartQualifying()
    {
        // The mode, background and corner sprites are set before the name check. If no name is
        // saved, the method returns with the qualifying visuals already applied and the name
        // prompt showing.
        GameDataController._instance.m_QualifyingController.m_QualifyingMsgController.ShowMsg_Default();
        SetQualfyingCorner(true);
        gameBg.sprite = qualifyingGameBg;
        GameDataController._instance.m_UIController.mode = GameMode.Qualifying;
        objNormalIdentity.SetActive(false);
        qualifyingMsgTip.gameObject.SetActive(true);
        if (!CheckName())
        {
            return;
        }
        // The steps below run only after the name check passes, so SubIntegralOnStarting is not
        // called while the player still has to enter a name.
        BtnStartGame();
        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.SubIntegralOnStarting();
        GameDataController._instance.m_UIController.OnClickBeginGame(true);
        string ttxAheadRetired = string.Format(LanguageController.GetText("tx_code_QualifyingAheadOfScheduleWarning"));//升官提前退休文字提示
        txAheadRetired.text = ttxAheadRetired;
    }


    /// <summary>
    /// Shows or hides the four corner images. When showing, it looks up the title tip sprite and
    /// the four corner sprites by the names stored on the current qualifying level's fatherLevel,
    /// and each of those names must be a key in dicIcon_Qualifying.
    /// </summary>
    private void SetQualfyingCorner(bool tag_show)
    {
        qualifyingCornerLeftUp.gameObject.SetActive(tag_show);
        qualifyingCornerLeftDown.gameObject.SetActive(tag_show);
        qualifyingCornerRightUp.gameObject.SetActive(tag_show);
        qualifyingCornerRightDown.gameObject.SetActive(tag_show);
        if (!tag_show)
        {
            return;
        }
        string tmsgTitleTableName = GameDataController._instance.m_QualifyingController.curLv.fatherLevel.msgTitleTableName;
        Sprite spMsgTitleTableName = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[tmsgTitleTableName];
        qualifyingMsgTip.sprite = spMsgTitleTableName;

        string tnameLU = GameDataController._instance.m_QualifyingController.curLv.fatherLevel.bgNameLU;
        string tnameLD = GameDataController._instance.m_QualifyingController.curLv.fatherLevel.bgNameLD;
        string tnameRU = GameDataController._instance.m_QualifyingController.curLv.fatherLevel.bgNameRU;
        string tnameRD = GameDataController._instance.m_QualifyingController.curLv.fatherLevel.bgNameRD;

        Sprite spLU = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[tnameLU];
        Sprite spLD = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[tnameLD];
        Sprite spRU = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[tnameRU];
        Sprite spRD = GameDataController._instance.m_IconGatherController.dicIcon_Qualifying[tnameRD];

        qualifyingCornerLeftUp.sprite = spLU;
        qualifyingCornerLeftDown.sprite = spLD;
        qualifyingCornerRightUp.sprite = spRU;
        qualifyingCornerRightDown.sprite = spRD;

    }

    /// <summary>
    /// Plays the "cover" animation and hides every menu button, the currency widgets, the confirm
    /// panel and the guide pointer, but only if CheckName passes. OnEnable undoes this the next
    /// time the menu is enabled.
    /// </summary>
    public void BtnStartGame()
    {
        if (CheckName())
        {
            ani.Play("cover");
            btnStart.gameObject.SetActive(false);
            btnStart_qualifying.gameObject.SetActive(false);
            btnSummary.gameObject.SetActive(false);
            btnAchievement.gameObject.SetActive(false);
            btnCommercialMyth.gameObject.SetActive(false);
            btnTop.gameObject.SetActive(false);
            btnScienceTree.gameObject.SetActive(false);
            objConfirmUseScienceTree.SetActive(false);
            btnSound.gameObject.SetActive(false);
            img_brige.gameObject.SetActive(false);
            btnStoreDiamond.gameObject.SetActive(false);
            btnStoreTalent.gameObject.SetActive(false);
            btnWatchADGetTalent.gameObject.SetActive(false);

            objDiamond.SetActive(false);
            objTalent.SetActive(false);
            objWatchADGetTalent.SetActive(false);
            
            btnAbout.gameObject.SetActive(false);
            btnShare.gameObject.SetActive(false);
            objSciencePoint.SetActive(false);

            guidTouch_Obj.SetActive(false);
        }

    }

    /// <summary>
    /// Toggles the saved language code: "ch_sp" becomes "ch_td", and any other value, empty
    /// included, becomes "ch_sp". Only the saved data changes here.
    /// </summary>
    public void SetLanguage()
    {

        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;
        if (tLocalSelfJsonData.language == "ch_sp")
        {
            tLocalSelfJsonData.language = "ch_td";
        }
        else
        {
            tLocalSelfJsonData.language = "ch_sp";
        }
        PlayerPrfsTools.Instance.SaveUserData(tLocalSelfJsonData);
    }

    /// <summary>
    /// First enables every Button component. Then, on a first run without tag_jumpFirstGuid,
    /// IfBeginGuid disables all of them again except btnStart; reversing the order would leave
    /// every button usable during the guide. Setting enabled only changes whether a button
    /// responds, not whether it is visible.
    /// </summary>
    public void SetStartBtnEnable()
    {
        if (isFirst == 1)
        {
            introduce_UI.SetActive(false);
        }
        else
        {
            introduce_UI.gameObject.SetActive(true);
        }
        btnStart.enabled = true;
        btnStart_qualifying.enabled = true;
        btnSummary.enabled = true;
        btnAchievement.enabled = true;
        btnCommercialMyth.enabled = true;
        btnTop.enabled = true;
        btnScienceTree.enabled = true;
        btnSound.enabled = true;
        btnShare.enabled = true;
        btnStartStore.enabled = true;
        btnAbout.enabled = true;
        btnStoreDiamond.enabled = true;
        btnStoreTalent.enabled = true;
        btnWatchADGetTalent.enabled = true;
        if (isFirst == 0)
        {
            if (!tag_jumpFirstGuid)
            {
                IfBeginGuid();
            }
        }
    }

    /// <summary>
    /// Flips the sound controller's flag and then copies the new value into saved data and the
    /// icon, so tag_Sound, the icon and the controller stay in step.
    /// </summary>
    public void SetSound()
    {
        GameSoundController._instance.ifplaySound = !GameSoundController._instance.ifplaySound;

        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;
        tLocalSelfJsonData.tag_Sound = GameSoundController._instance.ifplaySound;
        if (tLocalSelfJsonData.tag_Sound)
        {
            img_Sound.sprite = sp_SoundOn;
        }
        else
        {
            img_Sound.sprite = sp_SoundOff;
        }
        PlayerPrfsTools.Instance.SaveUserData(tLocalSelfJsonData);
    }


    public void ShowConfirmUseScienceTree()
    {
        if (CheckName())
        {
            objConfirmUseScienceTree.SetActive(true);
        }
    }
    /// <summary>
    /// If the saved scienceTreeVersion is non-empty and differs from
    /// GameDataController.scienceTreeVersion, the reset-points hint is shown. An empty version, as
    /// before a name has been entered, shows nothing. All menu buttons are then made unresponsive.
    /// </summary>
    public void SetStartBtnUnenable()
    {
        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;

        if (tLocalSelfJsonData.scienceTreeVersion != GameDataController.scienceTreeVersion && tLocalSelfJsonData.scienceTreeVersion != string.Empty)
        {
            txHint.text = LanguageController.GetText("tx_code_resetPointTip");
            objHint.SetActive(true);
        }

        btnStart.enabled = false;
        btnStart_qualifying.enabled = false;
        btnSummary.enabled = false;
        btnAchievement.enabled = false;
        btnCommercialMyth.enabled = false;
        btnTop.enabled = false;
        btnScienceTree.enabled = false;
        btnSound.enabled = false;
        btnShare.enabled = false;
        btnAbout.enabled = false;
        btnStartStore.enabled = false;

        btnStoreDiamond.enabled = false;
        btnStoreTalent.enabled = false;
        btnWatchADGetTalent.enabled = false;
    }

    /// <summary>
    /// 检查本地数据
    /// </summary>
    private void CheckDefaultData()
    {
        // Player data is created and loaded before the leaderboard is seeded; each step writes
        // only when its PlayerPrefs key is missing.
        CreateLocalSelfDefaultData();
        CreateRanklistNPCData();
    }

    /// <summary>
    /// 检查是否第一次进入游戏
    /// </summary>
    private void CheckFirstIn()
    {
        // Uses its own "NewMan" key; the leaderboard seeding it triggers is still skipped if
        // RanklistData already exists.
        if (!PlayerPrefs.HasKey("NewMan"))
        {
            Debug.Log("第一次进游戏");
            CreateRanklistNPCData();
            PlayerPrefs.SetInt("NewMan", 1);
            PlayerPrefs.Save();
        }
        else
        {
            Debug.Log("第二次进游戏");
        }
    }

    /// <summary>
    /// 创建默认排行榜数据
    /// </summary>
    private void CreateRanklistNPCData()
    {
        // Seeds a three-entry leaderboard only when RanklistData is absent. Ranks run from 1 to 3,
        // with amounts falling from 10000000000 to 1000000000, and the list is serialized with
        // JsonUtility. Existing leaderboard data is never overwritten here.
        if (!PlayerPrefs.HasKey("RanklistData"))
        {
            RanklistJsonData tRanklistJsonData = new RanklistJsonData();
            tRanklistJsonData.listRanklistPlayer = new List<RanklistPlayer>();

            RanklistPlayer trp_1 = new RanklistPlayer();
            RanklistPlayer trp_2 = new RanklistPlayer();
            RanklistPlayer trp_3 = new RanklistPlayer();

            trp_1.rankNo = 1;
            trp_2.rankNo = 2;
            trp_3.rankNo = 3;

            trp_1.name = "马泼尼";
            trp_2.name = "马杰克";
            trp_3.name = "王校长";

            trp_1.money = 10000000000;
            trp_2.money = 5000000000;
            trp_3.money = 1000000000;

            tRanklistJsonData.listRanklistPlayer.Add(trp_1);
            tRanklistJsonData.listRanklistPlayer.Add(trp_2);
            tRanklistJsonData.listRanklistPlayer.Add(trp_3);
            string tRanklistData = JsonUtility.ToJson(tRanklistJsonData);
            PlayerPrefs.SetString("RanklistData", tRanklistData);
            PlayerPrefs.Save();
        }
        else
        {

        }
    }


    /// <summary>
    /// 创建默认玩家数据
    /// </summary>
    private void CreateLocalSelfDefaultData()
    {
        // Writes the JSON of a default-constructed LocalSelfJsonData only when no LocalSelfData
        // key exists. Both branches then call GetUserData, so PlayerPrfsTools reloads from
        // PlayerPrefs whether the data is new or was already saved.
        if (!PlayerPrefs.HasKey("LocalSelfData"))
        {
            LocalSelfJsonData tLocalSelfJsonData = new LocalSelfJsonData();
            string tdata = JsonUtility.ToJson(tLocalSelfJsonData);
            PlayerPrefs.SetString("LocalSelfData", tdata);
            PlayerPrefs.Save();
            PlayerPrfsTools.Instance.GetUserData();
        }
        else
        {
            PlayerPrfsTools.Instance.GetUserData();
        }
    }

    /// <summary>
    /// Checks the first name entry. A blank or whitespace-only name, or one rejected by
    /// CheckSensitiveWord, clears the field and shows a localized reason in the placeholder. A
    /// valid name is stored as typed, without trimming.
    /// </summary>
    public void InputFieldEnterEvent()
    {
        if (infSetName.text.Trim() == string.Empty)
        {
            Debug.Log("不能为空");
            infSetName.text = string.Empty;
            infSetName.placeholder.GetComponent<Text>().text = LanguageController.GetText("tx_code_nameNone");
            return;
        }
        if (!CheckSensitiveWord(infSetName.text))
        {
            Debug.Log("不能含敏感词");
            infSetName.text = string.Empty;
            infSetName.placeholder.GetComponent<Text>().text = LanguageController.GetText("tx_code_nameSensitiveWord");
            return;
        }

        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;
        tLocalSelfJsonData.name = infSetName.text;
        tLocalSelfJsonData.tag_FirstTimeIn = true;
        // The version stamped here is what SetStartBtnUnenable later compares against to decide
        // whether to show the reset hint.
        tLocalSelfJsonData.scienceTreeVersion = GameDataController.scienceTreeVersion;//设置科技树版本号
        PlayerPrfsTools.Instance.SaveUserData(tLocalSelfJsonData);

        objSetNameFinish.SetActive(true);
        objSetName.SetActive(false);
    }

    /// <summary>
    /// Returns true when the name is allowed. Spaces are removed before the lookup, so " a b " is
    /// checked as "ab"; other whitespace, such as tabs, is stripped only at the ends by Trim.
    /// </summary>
    private bool CheckSensitiveWord(string name)
    {
        string tname = name.Trim().Replace(" ", string.Empty);
        if (GameDataController.SensitiveWords_Data.Contains(tname))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 检查名字
    /// </summary>
    /// <returns></returns>
    public bool CheckName()
    {
        // An empty saved name opens the name-entry panel with a cleared field and returns false.
        // Any other value sets GameDataController.tag_LocalSelfDataInit and returns true. A null
        // name is not equal to string.Empty, so it passes.
        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;
        if (tLocalSelfJsonData.name == string.Empty)
        {
            infSetName.text = string.Empty;
            objSetName.SetActive(true);
            return false;
        }
        else
        {
            GameDataController.tag_LocalSelfDataInit = true;
            return true;
        }
    }

    /// <summary>
    /// 显示游戏总结界面
    /// </summary>
    public void ShowSummary()
    {
        // Like the other Show actions gated on CheckName, the panel opens only when a name is
        // saved; otherwise the name prompt appears instead.
        if (CheckName())
        {
            objSummary.SetActive(true);
        }
    }

    /// <summary>
    /// 显示成就界面
    /// </summary>
    public void ShowAchievement()
    {
        if (CheckName())
        {
            objAchievement.SetActive(true);
        }
    }


    /// <summary>
    /// 显示科技树界面
    /// </summary>
    public void ShowScienceTree()
    {
        if (CheckName())
        {
            objScienceTree.SetActive(true);
        }
    }

    /// <summary>
    /// 重新改名字界面
    /// </summary>
    public void RewriteName()
    {
        // Runs the same checks as InputFieldEnterEvent, but here the stored name is trimmed and
        // the input is cleared after a successful save.
        if (infRewriteName.text.Trim() == string.Empty)
        {
            Debug.Log("不能为空");
            infRewriteName.text = string.Empty;
            infRewriteName.placeholder.GetComponent<Text>().text = LanguageController.GetText("tx_code_nameNone");
            return;
        }
        if (!CheckSensitiveWord(infRewriteName.text))
        {
            Debug.Log("不能含敏感词");
            infRewriteName.text = string.Empty;
            infRewriteName.placeholder.GetComponent<Text>().text = LanguageController.GetText("tx_code_nameSensitiveWord");
            return;
        }

        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;
        tLocalSelfJsonData.name = infRewriteName.text.Trim();
        string tdata = JsonUtility.ToJson(tLocalSelfJsonData);

        PlayerPrfsTools.Instance.SaveUserData(tLocalSelfJsonData);

        objRewriteNameFinish.SetActive(true);
        objRewriteName.SetActive(false);
        infRewriteName.text = string.Empty;
    }


    /// <summary>
    /// 点击修改名字的取消按钮
    /// </summary>
    public void RewriteNameCancel()
    {
        objRewriteName.SetActive(false);
        infRewriteName.text = string.Empty;
    }

    /// <summary>
    /// 显示排行榜菜单
    /// </summary>
    public void ShowMenuTop()
    {
        if (CheckName())
        {
            objMenuTop.SetActive(true);
        }
    }

    /// <summary>
    /// 显示商店界面
    /// </summary>

    public void ShowStore()
    {
        // The click sound plays even when the name check fails. The science tree controller's
        // object is activated together with the store panel.
        GameSoundController._instance.PlayOnClickButtonSound();

        if (CheckName())
        {
            scienceTreeController.gameObject.SetActive(true);
            objStore.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化显示科技点
    /// </summary>
    public void ShowSciencePoint()
    {

        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;
        // Appending string.Empty turns the number into text; ShowDiamond does the same.
        txPoint.text = tLocalSelfJsonData.sciencePoint + string.Empty;
    }


    /// <summary>
    /// 初始化显示钻石
    /// </summary>
    public void ShowDiamond()
    {
        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;
        txDiamond.text = tLocalSelfJsonData.diamond + string.Empty;
    }



    /// <summary>
    /// 隐藏商店界面
    /// </summary>
    private void HideStore()
    {
        // In the test build the store entries stay as OnEnable set them; otherwise the diamond
        // counter and the talent button are hidden.
        if (GameDataController._instance.tag_TestIOS)
        {//如果是测试版就不隐藏了
            return;
        }
        objDiamond.SetActive(false); 
        btnStoreTalent.gameObject.SetActive(false);
    }

    /// <summary>
    /// 检查现在是否是新的一天 如果是新的一天改变存储数据
    /// </summary>
    public void CheckShareTime()
    {
        // Compares the saved date with today's date at midnight, both written and parsed in the
        // current culture's short date format. If the stored date is yesterday, Days is 1, so
        // today's date is saved and the share count, both double-point counters and the
        // science-tree ad count reset to 0. A stored date later than today gives a negative Days
        // and no reset. DateTime.Parse throws FormatException if shareFormerTime cannot be parsed.
        LocalSelfJsonData tLocalSelfJsonData = PlayerPrfsTools.PlayData;
        DateTime tOldTime = DateTime.Parse(tLocalSelfJsonData.shareFormerTime);//把日期串转换成时间
        string strTime = DateTime.Now.ToShortDateString();
        DateTime tNewTime = DateTime.Parse(strTime);//转换成当前时间的时间
        TimeSpan tTimeSpan = tNewTime.Subtract(tOldTime);
        int tDays = tTimeSpan.Days;
        if (tDays > 0)
        {//过么新的一天
            tLocalSelfJsonData.shareFormerTime = strTime;
            tLocalSelfJsonData.shareTime = 0;
            tLocalSelfJsonData.doublePointTimes = 0;
            tLocalSelfJsonData.doublePointTimes_AD = 0;
            tLocalSelfJsonData.scienceTreeAdTime = 0;
        }

        // A counter of 0 or 1 shows "+300", and 2 or more shows "+120". The data is saved on every
        // call, including each frame from Update.
        if (tLocalSelfJsonData.scienceTreeAdTime == 0 || tLocalSelfJsonData.scienceTreeAdTime == 1)
        {
            txWatchADGetSciencePoint.text = "+300";
        }
        else
        {
            txWatchADGetSciencePoint.text = "+120";
        }
        PlayerPrfsTools.Instance.SaveUserData(tLocalSelfJsonData);
    }

    /// <summary>
    /// 跳转到游戏讨论页
    /// </summary>
    public void ShowMyth()
    {
        // Opens the game's discussion page in the system browser through Application.OpenURL.
        Application.OpenURL("https://www.taptap.com/app/YOUR_APP_ID");
    }

    public void ClearAllLocalData()
    {
        // Overwrites saved player data with a default-constructed object; the leaderboard and
        // IsFirst_Record keys are left as they are.
        LocalSelfJsonData tLocalSelfJsonData = new LocalSelfJsonData();
        PlayerPrfsTools.Instance.SaveUserData(tLocalSelfJsonData);
    }

    public void IfBeginGuid()
    {
        // Shows the guide pointer and leaves only btnStart responding, so the only action a new
        // player can take is starting a game.
        guidTouch_Obj.SetActive(true);
        btnStart.enabled = true;
        btnStart_qualifying.enabled = false;
        btnSummary.enabled = false;
        btnAchievement.enabled = false;
        btnCommercialMyth.enabled = false;
        btnTop.enabled = false;
        btnScienceTree.enabled = false;
        btnSound.enabled = false;
        btnAbout.enabled = false;
        btnShare.enabled = false;
        btnStartStore.enabled = false;

        btnStoreDiamond.enabled = false;
        btnStoreTalent.enabled = false;
        btnWatchADGetTalent.enabled = false;
    }
    public void OnlySetScienceBtnON()
    {
        // Makes every menu button unresponsive except btnScienceTree.
        btnStart.enabled = false;
        btnStart_qualifying.enabled = false;
        btnSummary.enabled = false;
        btnAchievement.enabled = false;
        btnCommercialMyth.enabled = false;
        btnTop.enabled = false;
        btnScienceTree.enabled = true;
        btnAbout.enabled = false;
        btnSound.enabled = false;
        btnShare.enabled = false;
        btnStartStore.enabled = false;

        btnStoreDiamond.enabled = false;
        btnStoreTalent.enabled = false;
        btnWatchADGetTalent.enabled = false;
    }
}
