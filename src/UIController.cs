/*
 * Runs the game screen. Start launches a delayed setup that reveals the UI root, finds the shop,
 * industry, pack and player components by tag and starts the socket connection. OnClickBeginGame
 * rebuilds all per-run data over several frames and sets GameDataController.isGameStart last,
 * which lets Update refresh the money, asset, health, reputation and age texts. Each next-year
 * press either opens the retirement choice at the final year or advances the year through a fixed
 * chain of market, income, family, event and hint steps, calling GameOver once the year passes
 * year_Max. BBC, challenge and child flags unlock at asset thresholds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UIController : MonoBehaviour
{

    /// <summary>
    /// Activated only when a run starts in mode 1.
    /// </summary>
    public GameObject objQualifyingMsg;

    //可以立马获得金钱的按钮
    public GameObject objAddMoney;

    /// <summary>
    /// Incremented only by TestSendMsgToServer, and only when the device has network access.
    /// </summary>
    int kk = 0;

    #region UI

    #region base message
    public Text money_UI;
    public Text totalMoney_UI;
    public Text yera_UI;
    public Text maxYera_UI;
    public Text health_UI;
    public Text reputation_UI;
    #endregion

    //ui父物体
    public GameObject ui_obj;

    //健康 预约 UI
    public GameObject health_State_Obj;

    //生病 
    public GameObject ill_State_Obj;

    //没有广告机会
    public GameObject notAD_Obj;

    //开始游戏 UI 界面
    public GameObject beginGame_UI;

    //游戏关闭 UI 界面
    public GameObject closeGame_UI;

    //游戏结束 UI 界面
    public GameObject gameOver_UI;
    /// <summary>
    /// Retirement-choice panel. OnClickNextYear opens it when the final year is reached, and Init
    /// hides it.
    /// </summary>
    public GameObject beforeGameOver_UI;

    #endregion

    #region controller
    public IdentityController identityController;           //身份面板
    public TopController topController;                       //排行榜面板
    /// <summary>
    /// 商店
    /// </summary>
    /// 
    private ShopController m_shop;
    /// <summary>
    /// 实业
    /// </summary>
    /// 
    public GameObject objIndustryContent;
    public GameObject objIndustry;
    private IndustryController m_IndustryPanel;

    private PackControl m_PackController; //背包管理
    private Player m_Player;//玩家信息

    /// <summary>
    /// Set once the retirement panel has been offered, so the next next-year press moves past the
    /// final year instead of reopening the panel. It is cleared in Init and at every run start.
    /// </summary>
    private bool ifChosead = false;

    //设置开始的广告界面
    public StartADManager m_StartADManager;

    #endregion

    #region Payment Tree

    /// <summary>
    /// Handed to the payment controller at run start as the template for its item buttons.
    /// </summary>
    public GameObject payment_ItemButton_Prefab;//按钮预制体

    /// <summary>
    /// 账本支出特殊事件物体
    /// </summary>
    public Payment_Treatment payment_Treatment;             //医疗
    public Payment_Recreation payment_Recreation;           //文娱
    public Payment_Car payment_Car;                         //养车
    public Payment_DwellingHouse payment_DwellingHouse;     //住房
    public Payment_Donation payment_Donation;               //慈善
    public Payment_EasterEgg payment_EasterEgg;             //彩蛋

    /// <summary>
    /// SetData is called on both at every run start. Neither is added to the payment controller's
    /// item list.
    /// </summary>
    public Payment_Recreation_Gambling payment_Recreation_Gambling;             //赌博
    public Payment_Recreation_RollFere payment_Recreation_RollFere;             //摇号

    //科技树按钮
    public GameObject objResearchBtn;

    public GameObject objRedPoint_Payment;
    public GameObject objRedPoint_Research;
    #endregion

    #region 每年开局事件
    /// <summary>
    /// 预约人控制器
    /// </summary>
    /// 

    public static AppointmentController appointmentController;
    public DailyEventController dailyEventController;
    public ScienceTreeController scienceTreeController;                                 // 控制科技树
    public ClassmatesReunionController classmatesReunionController;

    public BBCController BBC_Controller;                                    //BBC控制器
    public GameObject BBC_Button;                                               //BBC按钮

    public GameObject BBC_Button_Animation;                                     //BBC按钮动画
    public GameObject ChallengeAnimation;                                       //挑战赛按钮动画

    /// <summary>
    /// Both are cast from the shared appointment-person table in IEBeginGame before isGameStart is
    /// set. Update and OnClickNextYear read ap_ArtisticYoungPeople.blYoung with no null check.
    /// </summary>
    private Appointment_Ps_MaterialGirl ap_MaterialGirl;                        //物质女孩
    private Appointment_Ps_ArtisticYoungPeople ap_ArtisticYoungPeople;          // 艺术青年


    //申请延迟退休
    public Button btn_DelayRetired;
    /// <summary>
    /// Only one of btn_DelayRetired and btn_RetiredAD is shown at a time, chosen by the saved
    /// tag_deleteAD flag.
    /// </summary>
    public Button btn_RetiredAD;

    //BBC
    private bool openBBC = false;
    /// <summary>
    /// showBBC lets the BBC hint appear at most once per run, and showChallenge does the same for
    /// the challenge hint. openBBC keeps the BBC panel open to the player once it has been entered,
    /// even if assets later drop below the entry threshold.
    /// </summary>
    private bool showBBC = false;
    public bool showChallenge = false;

    #endregion

    #region 剔除决定
    public FamilyInfluenceController m_FamilyInfluenceController;                   //显示家族影响
    #endregion

    private GuidController m_guidController; //guid控制器
    Animator m_moneyChangeAni;//金钱改变动画器

    /// <summary>
    /// Money seen on the previous frame. Update plays the money animation only when the new value
    /// is higher, so spending never animates.
    /// </summary>
    private long current_Money;//当前金钱

    public ChallengeController m_ChallengeController;//挑战赛控制器

    #region 榜
    public GameObject objTopRedPoint;
    public GameObject objTopButton;
    public GameObject objChallengeButton;
    public Text txTopLocal;
    public GameObject objTopTitle;
    public GameObject objChanllegeTitle;
    #endregion

    public HeirloomSpecialEvent m_HeirloomSpecialEvent;

    /// <summary>
    /// 官员退休延期，如果触发这个是true，那么就不会给预约，然后ResearchBtn为false
    /// </summary>
    public bool tag_keepAge = false;
    /// <summary>
    /// Hidden again when OnClickNextYear uses up the kept-age year.
    /// </summary>
    public GameObject objKeepAgeNextyear; 

    #region 钻石
    public Button btnKnapsackHeirloom;//钻石按钮
    public GameObject objDiamondBtn_AddMoney;
    public GameObject objDiamondBtn_Retired;
    public GameObject objKnapsackTab_Heirloom;
    #endregion

    /// <summary>
    /// Started from Start. The two-second wait comes first, then ui_obj is shown. The tag lookups
    /// run only after that, because FindGameObjectWithTag returns only active objects.
    /// </summary>
    IEnumerator Init()
    {
        yield return new WaitForSeconds(2f);

        ui_obj.SetActive(true);
        yield return new WaitForSeconds(0.1f);

        m_shop = GameObject.FindGameObjectWithTag("shop").GetComponent<ShopController>();
        m_IndustryPanel = GameObject.FindGameObjectWithTag("IndustryPanel").GetComponent<IndustryController>();
        m_PackController = GameObject.FindGameObjectWithTag("pack").GetComponent<PackControl>();
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        m_Player.StartInit();
        m_moneyChangeAni = money_UI.GetComponent<Animator>();
        gameOver_UI.GetComponent<GameOverUIController>().Init();
        m_guidController = GameObject.FindGameObjectWithTag("guidController").GetComponent<GuidController>();
        // Reads m_Player, so it must come after the player lookup above.
        PaymentControllerAddItem();
        // Stored in a static field, so it is only usable by other code after this coroutine has
        // reached this line.
        appointmentController = ui_obj.transform.Find("Appointment").GetComponent<AppointmentController>();
        topController.Init();
        ifChosead = false;
        beforeGameOver_UI.SetActive(false);
        notAD_Obj.SetActive(false);
        // The listener is added once per scene load. ShowBBC itself decides whether the panel
        // opens.
        BBC_Button.GetComponent<Button>().onClick.AddListener(() =>
        {
            ShowBBC();
        });

        StartCoroutine(NetManager.instance.InitSocket());
    }

    private void Start()
    {
        StartCoroutine(Init());
    }

    /// <summary>
    /// Mode 1 turns on the qualifying features: the message panel at run start, a qualifying
    /// NextYear each year, and the all-retired check before GameOver. The default of 0 skips all of
    /// them.
    /// </summary>
    [HideInInspector]
    public int mode = 0;
    /// <summary>
    /// Does nothing until the player is found and a run has started. After that it rewrites the
    /// money, asset, health and reputation texts every frame.
    /// </summary>
    void Update()
    {
        if (m_Player && GameDataController.isGameStart)
        {
            //update money
            long money = m_Player.money;
            // N0 adds group separators and drops decimals. For example, 1234567 becomes 1,234,567
            // under an English culture.
            money_UI.text = money.ToString("N0")+"";

            if (money > current_Money)//如果钱变多了
            {
                m_moneyChangeAni.Play("moneyChange");
            }
            current_Money = money;

            //update all money
            long all_money = m_Player.GetTotalMoney();
            totalMoney_UI.text = all_money.ToString("N0") + "";

            health_UI.text = m_Player.GetHealth() + "";
            reputation_UI.text = m_Player.GetReputation() + "";

            //ArtisticYoungPeople

            if (ap_ArtisticYoungPeople.blYoung && yera_UI.text!="18" && maxYera_UI.text!="18")
            {
                // While blYoung is set, both year texts are pinned to 18. The text comparisons
                // make each swap happen once per change rather than every frame.
                yera_UI.text = "18";
                maxYera_UI.text = "18";
            }
            else
            {
                if (ap_ArtisticYoungPeople.blYoung == false && yera_UI.text=="18" && maxYera_UI.text=="18")
                {
                    // When blYoung clears, the real year and maximum year come back, but only
                    // while both texts still read 18.
                    yera_UI.text = GameDataController.year.ToString();
                    maxYera_UI.text = m_Player.year_Max.ToString();
                }
            }
        }



    }


    /// <summary>
    /// 按钮响应函数
    /// </summary>
    public void OnClickNextYear()
    {

        // While the first-record preference is still 0, every press closes the guide first.
        int First = PlayerPrefs.GetInt("IsFirst_Record", 0);
        if (First == 0)
        {
            m_guidController.closeGuid();
        }


        // At the final year, if retirement has not yet been offered and no kept-age year is
        // pending, the code opens the retirement panel and returns without advancing. For example,
        // with year equal to year_Max, the first press opens the panel. The next press finds
        // ifChosead true, steps past year_Max and reaches GameOver.
        if (GameDataController.year == m_Player.year_Max && ifChosead == false && !tag_keepAge)
        {
            LocalSelfJsonData data = PlayerPrfsTools.PlayData;
            if (data.tag_deleteAD)
            {
                btn_DelayRetired.gameObject.SetActive(true);
                btn_RetiredAD.gameObject.SetActive(false);
            }
            else
            {
                btn_DelayRetired.gameObject.SetActive(false);
                btn_RetiredAD.gameObject.SetActive(true);
            }
            beforeGameOver_UI.SetActive(true);//退休到期

            ifChosead = true;
            return;
        }
        else
        {

            // A kept-age year uses up the flag instead of adding one to the year, hands the flag
            // to the qualifying message controller and hides its marker.
            if(tag_keepAge == true)
            {

                tag_keepAge = false;
                GameDataController._instance.m_QualifyingController.m_QualifyingMsgController.tag_keepAge = true;
                objKeepAgeNextyear.SetActive(false);
            }
            else
            {
                GameDataController.year += 1;
            }
            GameHintController._instance.Init();
            maxYera_UI.text = m_Player.year_Max.ToString();
            // Runs before any of this year's shop, income or asset updates.
            m_Player.UpdateLastTotalMoney();//更新去年的总资产

            // Still within working years, so the full yearly chain runs in the order below.
            // Industry income is paid before the industry UI and totals are refreshed. Every
            // record and achievement step comes after all money changes.
            if (GameDataController.year <= m_Player.year_Max)//还没到退休年纪
            {
                m_Player.tag_ShowGoodsMsgYear = true;//显示物品提示按钮
                m_HeirloomSpecialEvent.ActEveryYearEvent();                                         //传家宝特殊事件
                // Challenge state is reset every year before its UI is refreshed.
                m_ChallengeController.tag_openChallenge = false;
                m_ChallengeController.tag_fail = false;
                m_ChallengeController.RefreshUI();
                m_Player.m_KnapsackShowFere.UpdateData();       //刷新背包里的点数

                m_Player.m_ChildController.CheckPregnancy();//检查妊娠倒计时
                m_Player.m_ChildController.NextYear();//孩子长大一岁
                GameDataController._instance.GetCurrentItems();//获取市场物品

 
  
                m_shop.UpdateShop();

                // Subscribers to the extra per-year event run after the shop refresh but before
                // income and asset updates.
                if (ExtraAppointmentEventForEveryYear != null)
                {
                    ExtraAppointmentEventForEveryYear.Invoke();
                }
                m_Player.UpdatePackTotalMoney();//更新背包里的物品的总价值
                m_Player.UpdateAllIndustryIncom();//给玩家带来实业收入
                GameDataController._instance.m_BBC_FTradeController.NextYear();
                BBC_Controller.UpdateBBCIncome();    //刷新BBC收入及其收入文本
                m_Player.UpdateAllIndustryBuyData();//更新实业数据
                m_IndustryPanel.UpdateIndustryUI();
                m_Player.UpdateTotalIndustryMoney();//重新刷新实业总收益
                BBC_Controller.UpdateNextYear();
                m_Player.TriggerReputationEvent();//根据名望触发事件
                m_Player.UpdateCurrentTotalMoney();//更新玩家资产
                m_Player.IncreseReputationForHavingIndustry();//有了实业之后会涨名望
                m_Player.UpdateillTime();
                // Subscribers to the per-year appointment event run after reputation events and
                // illness updates.
                if (AppointmentSpecialEventForEveryYear != null)
                {
                    AppointmentSpecialEventForEveryYear.Invoke();     //每年的专项预约
                }

                ap_MaterialGirl.CheckAppearCondition();
                    
                if (!m_Player.m_ChildController.CanGrowUpAllChildren())     //子女成长状态
                {
                    string strPoorChildName = LanguageController.GetText("tx_code_NoMoneyForChild");
                    m_Player.m_ChildController.BecomePoorestGrowUp (strPoorChildName);
                }

                dailyEventController.TriggerDailyEvent();//每年触发的事件

                CheckClassmatesReunion();           //检查同学会
                CheckBBC();
                CheckChallenge();

                GameHintController._instance.checkGuid = true;
                GameHintController._instance.ShowHintText();

                //update Msg
                if(ap_ArtisticYoungPeople.blYoung)
                {
                    // Same 18-year display rule as in Update, applied straight away so the texts
                    // match the new year.
                    yera_UI.text = "18";
                    maxYera_UI.text = "18";
                }
                else
                {
                    yera_UI.text = GameDataController.year.ToString();
                    maxYera_UI.text = m_Player.year_Max.ToString();
                }

                // Age-and-wealth achievements are checked only in years when
                // GameDataController.isill is false.
                if (!GameDataController.isill)//has no ill
                {
                    AchievementController.Instance.YoungAndPromising(GameDataController.year, m_Player.GetTotalMoney());
                    AchievementController.Instance.BeFamousLateInLife(GameDataController.year, m_Player.GetTotalMoney());
                }


                // These run after every money-changing step of the year.
                m_Player.SetYearCount();//采集年份数据
                m_Player.ClearListItemName();//清楚当年添加的物品
                m_Player.RecordByTotalMoney(); // 记录数据
                CheckPoorFamilyBestChildCondition();


                // Mode 1 also advances the qualifying controller every year.
                if (mode == 1)
                {
                    GameDataController._instance.m_QualifyingController.NextYear();
                }
            }
            else//到了退休后
            {

                // Past the final year, so the year is clamped back to year_Max. For example, with
                // year_Max 60, a step to 61 stores 60 again.
                GameDataController.year = m_Player.year_Max;


                if (ap_ArtisticYoungPeople.blYoung)
                {
                    yera_UI.text = "18";
                    maxYera_UI.text = "18";
                }
                else
                {
                    yera_UI.text = m_Player.year_Max.ToString();
                    maxYera_UI.text = m_Player.year_Max.ToString();
                }


                if(mode == 1)
                {
                    // In mode 1 the game does not end until every retire age is reported reached.
                    // Each later press steps past year_Max again, clamps, and repeats this check.
                    if(!GameDataController._instance.m_QualifyingController.m_QualifyingMsgController.CheckAllRetireAge())
                    {
                        return;
                    }
                }

                GameOver();
            }
        }
    }
    /// <summary>
    /// Ignored until local save data has loaded. Otherwise it starts the setup coroutine, which
    /// spreads its work over several frames.
    /// </summary>
    public void OnClickBeginGame(bool ifUseScienceTree)
    {
        // temp1 is cleared on every press, even when the start is refused.
        temp1 = false;
        if (!GameDataController.tag_LocalSelfDataInit)
            return;

        StartCoroutine(IEBeginGame(ifUseScienceTree));
    }

    public bool temp1 = false;
    /// <summary>
    /// The setup order is fixed. Item data and family influence come first, then market items,
    /// buttons and player data, then shop, industry, payments, appointments and heirloom events.
    /// isGameStart is set at the end, so Update and the yearly loop see fully built state. The
    /// short waits put a frame gap between groups.
    /// </summary>
    IEnumerator IEBeginGame(bool ifUseScienceTree)
    {

        // The first yield pushes all setup to the next frame.
        yield return null;

        objAddMoney.SetActive(true);
        HideDiamondBtn();
        objTopTitle.SetActive(true);
        objChanllegeTitle.SetActive(false);
        // The ranking panel resets to the local board, with the challenge title and button hidden.
        txTopLocal.text = "本地榜";
        objTopRedPoint.SetActive(false);
        objTopButton.SetActive(true);
        objChallengeButton.SetActive(false);

        scienceTreeController.CreateTree();                         // 科技树



        // Per-run flags are reset so the retirement, BBC and challenge prompts can appear again in
        // a new run.
        ifChosead = false;

        openBBC = false;
        showBBC = false;
        showChallenge = false;

        //游戏开始
        objIndustry.transform.localScale = new Vector3(1, 1, 1);
        objIndustry.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);

        // num stays 0, so this scrolls the industry list back to the top.
        float num = 0f;
        objIndustryContent.transform.localPosition = new Vector3(0f, -num, 0);
        GameDataController.tag_MenuTopLoadFinished = false;
        //先获取物品总数据
        GameDataController._instance.init();
        m_HeirloomSpecialEvent.Init();

        m_FamilyInfluenceController.SetItemSpecialEvent();                           //家族影响
        m_FamilyInfluenceController.ActItemSpecialEvent();
        GameDataController._instance.UpdateItemMidDatas();
        GameDataController._instance.GetCurrentItems();//获取市场物品
        ButtonController._instance.OpenAllButton();//开启所有按钮
        m_Player.Init();//玩家数据被初始化了
        identityController.Init(m_Player.GetIdentity());          //数据要从本地存储中加载，读取图片名
        yield return new WaitForSeconds(0.1f);
        m_shop.UpdateShop();  //按概率从物品池中取出物品,	
        m_IndustryPanel.UpdateIndustryPanel();//根据服装业和餐饮业预制体创建子物体	
        PaymentControllerInit();//支出按钮初始化操作	

        m_Player.paymentController.SetButton(payment_ItemButton_Prefab);//按钮预制体
        payment_EasterEgg.Init(m_Player);//研究项目按钮
        appointmentController.Init();//预约初始化
        dailyEventController.Init();
        //预约人物生成	
        appointmentController.SetPersonItem();//根据身份创建预约的人	
        m_HeirloomSpecialEvent.GetOneMoreFere();

        m_HeirloomSpecialEvent.Goodluck();//背包中有9张彩票则拿走9张彩票给玩家10亿元


        // An as-cast yields null when the entry is of another type. Both fields are later
        // dereferenced without a check, so keys 2002 and 2006 must hold these types.
        ap_MaterialGirl = GameDataController.Appointment_Persons_Datas[2002] as Appointment_Ps_MaterialGirl;
        ap_ArtisticYoungPeople = GameDataController.Appointment_Persons_Datas[2006] as Appointment_Ps_ArtisticYoungPeople;
        payment_Recreation_Gambling.SetData();
        payment_Recreation_RollFere.SetData();
        classmatesReunionController.Init();             //同学会ctrl初始化


        m_HeirloomSpecialEvent.FixedEvent();            //传家宝特殊事件


        yield return new WaitForSeconds(0.1f);
        //该函数属于刷新背包数据  ！！！
        m_Player.knapsackController.KnapsackItemOnlyLeaveFirst();//背包每次只能放一件物品，保留最好的那件

        yera_UI.text = GameDataController.year + "";
        // The tree is created on every run above, but it is only activated when the caller asks
        // for it.
        if (ifUseScienceTree)                 //是否打开科技树根据该值：ifUseScienceTree决定
            scienceTreeController.ActScienceTree();
        maxYera_UI.text = m_Player.year_Max.ToString();

        m_Player.RecordByTotalMoney();//当玩家初始化的时候，就将初始资产放入list

        // Seeding with the starting balance stops Update from playing the money animation on the
        // first frame of the run.
        current_Money = m_Player.money;

        // The challenge controller is initialised only on the first run that finds it
        // uninitialised.
        if (!m_ChallengeController.tag_init)
        {
            m_ChallengeController.Init();
        }

        if(mode == 1)
        {
            objQualifyingMsg.SetActive(true);
            GameDataController._instance.m_QualifyingController.InitMsg();
        }

        // From here on, Update refreshes the texts. BBC setup follows one short wait later.
        GameDataController.isGameStart = true;
        yield return new WaitForSeconds(0.1f);

        BBC_Controller.Init(m_Player);
        GameHintController._instance.BBCHint_Init();
    }

    //提前退休
    public void AheadRetired()
    {
        // Early retirement does the same teardown as GameOver, except that it never sets the
        // qualifying full-game flag.
        m_Player.gameOverMoney = m_Player.GetTotalMoney();
        GameDataController._instance.GameOver();                                                         //设置游戏结束后该隐藏的东西
        GameDataController._instance.m_GameOverUIController.SetGameoverMsg();

        BBC_Button.SetActive(false);
        ButtonController._instance.CloseAllButton();
        m_PackController.DestroyItems();
    }
    //游戏结束界面
    public void GameOver()
    {
        // Final assets are captured before GameDataController.GameOver runs.
        m_Player.gameOverMoney = m_Player.GetTotalMoney();
        GameDataController._instance.GameOver();                                                         //设置游戏结束后该隐藏的东西

        // Marks a full game for the qualifying settlement. This holds on the normal path because
        // OnClickNextYear clamps the year back to year_Max.
        if(GameDataController.year == m_Player.year_Max)
        {
            GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.tag_PlayFullGame= true;
        }

        GameDataController._instance.m_GameOverUIController.SetGameoverMsg();

        BBC_Button.SetActive(false);
        ButtonController._instance.CloseAllButton();
        m_PackController.DestroyItems();
    }

    //没有广告界面
    public void NotAD()
    {
        notAD_Obj.SetActive(true);
    }

    //有广告，升到下一年
    public void HasAD()
    {

        // Advances the year first, then hides the no-ad panel.
        OnClickNextYear();
        notAD_Obj.SetActive(false);
    }

    /// <summary>
    /// Registers the five payment categories with the player's payment controller in this order.
    /// The easter egg is assigned separately rather than added to the list. Called once from Init.
    /// </summary>
    void PaymentControllerAddItem()
    {
        m_Player.paymentController.AddPaymentItem(payment_Recreation);
        m_Player.paymentController.AddPaymentItem(payment_Car);
        m_Player.paymentController.AddPaymentItem(payment_DwellingHouse);
        m_Player.paymentController.AddPaymentItem(payment_Donation);
        m_Player.paymentController.AddPaymentItem(payment_Treatment);
        m_Player.paymentController.payment_EasterEgg = payment_EasterEgg;
    }


    void PaymentControllerInit()
    {
        m_Player.paymentController.Init();
    }

    //检查同学会条件
    void CheckClassmatesReunion()
    {
        // With blAptribute false, only the age rule applies: years ending in 0 except 20. For
        // example, 30, 40 and 50 qualify, while 20 and 25 do not.
        bool blAptribute = false; // 需要验证人生属性支持
        //原始逻辑
        if (blAptribute == false)
        {
            if (GameDataController.year != 20 && 0 == GameDataController.year % 10) // 能被10整除,且不包括20岁
            {
                GameHintController._instance.ShowClassmatesReunion();
            }
        }
        else // 人生属性支持同学会
        {
            GameHintController._instance.ShowClassmatesReunion();
        }
    }


    /// <summary>
    /// 延后退休按钮
    /// </summary>
    public void DelayRetired()
    {
        // Looks the player up by tag again. When none is found, no years are added but the year
        // still advances.
        Player m_player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

        if (m_player != null)
        {
            m_player.AddMaxYear(5); // 追加五年
        }

        // Adding five years first means the year that triggered retirement is no longer the last.
        // For example, year 60 with year_Max 60 becomes year 61 with year_Max 65.
        OnClickNextYear();  // 进行时间轴推移

    }

    void CheckBBC()
    {
        // Fires once per run, when total assets reach 10,000,000 and the BBC button is still
        // hidden.
        if (m_Player.GetTotalMoney() >= 10000000 && BBC_Button.activeSelf == false && showBBC==false)
        {
            showBBC = true;
            GameHintController._instance.ShowStartBBCEventHint(LanguageController.GetText("tx_code_hearBBCTip"), BBCHint.BBC_ShowAnimation);
        }

    }

    void CheckChallenge()
    {
        // Fires once per run, when total assets reach 200,000,000.
        if (m_Player.GetTotalMoney() >= 200000000 && showChallenge == false)
        {
            showChallenge = true;
            GameHintController._instance.ShowStartChallengeEventHint(LanguageController.GetText("tx_code_hearChallengeTip"));
        }

    }

    public void PlayShowBBCAnimation()
    {
        BBC_Button_Animation.SetActive(true);
        BBC_Button_Animation.GetComponent<Animator>().Play("BBC_Button");
    }
    public void PlayShowChallengeAnimation()
    {
        ChallengeAnimation.SetActive(true);
        ChallengeAnimation.GetComponent<Animator>().Play("Challenge_Button");
    }

    void ShowBBC()
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        // The panel opens at 100,000,000 or more in total assets, and stays open to the player for
        // the rest of the run through openBBC. Below that, a hint says it cannot be entered.
        if(openBBC == true || m_Player.GetTotalMoney() >=100000000)
        {
            BBC_Controller.ShowObj(true);
            openBBC = true;
        }
        else
        {
            GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_cantEnterBBCTip"), true, false, false, HintType_Other.Common);
            GameHintController._instance.ShowHintText();
        }
    }

    void CheckPoorFamilyBestChildCondition()
    {

        long ChildAssets = m_Player.m_ChildController.GetHighestChildAsset();
        long PlayerAssets = m_Player.GetTotalMoney();

        // A child holding at least 100,000,000 sets tag_childOwnHundredMillion and returns early,
        // so tag_aheadRich is not checked that year. Otherwise, player assets of at least
        // 2,000,000 set tag_aheadRich. Neither flag is ever cleared here.
        if (ChildAssets >= 100000000)
        {
            m_Player.tag_childOwnHundredMillion = true;
            if (m_Player.tag_childOwnHundredMillion == true)
                return;
        }

        if (PlayerAssets >= 2000000)
        {
            m_Player.tag_aheadRich = true;

        }
    }

    /// <summary>
    /// 钻石
    /// </summary>
    void SetKnapsackBtn()
    {
        // Shown only while the heirloom controller holds a current treasure.
        if (GameDataController._instance.m_HeirloomCtrl.curTreasure != null)
        {
            btnKnapsackHeirloom.gameObject.SetActive(true);
        }
        else
        {
            btnKnapsackHeirloom.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 钻石
    /// </summary>
    void HideDiamondBtn()
    {
        // The diamond buttons are shown only when tag_TestIOS is set. The heirloom tab is shown
        // either way.
        if (!GameDataController._instance.tag_TestIOS)
        {
            objDiamondBtn_AddMoney.SetActive(false);
            objDiamondBtn_Retired.SetActive(false);
            objKnapsackTab_Heirloom.SetActive(true);
        }
        else
        {
            objDiamondBtn_AddMoney.SetActive(true);
            objDiamondBtn_Retired.SetActive(true);
            objKnapsackTab_Heirloom.SetActive(true);
        }
    }

    //test
    public void TestDeleteAD()
    {
        
        // Saving tag_deleteAD as true makes the retirement panel show the delay button instead of
        // the ad button.
        LocalSelfJsonData data = PlayerPrfsTools.PlayData;
        data.tag_deleteAD = true;
        PlayerPrfsTools.Instance.SaveUserData(data);
    }
    public void TestAddAD()
    {

        LocalSelfJsonData data = PlayerPrfsTools.PlayData;
        data.tag_deleteAD = false;
        PlayerPrfsTools.Instance.SaveUserData(data);
    }
    /// <summary>
    /// Num is an int added to the long money. The default adds 10,000,000.
    /// </summary>
    public void TestAddMoney(int Num = 10000000)
    {
        m_Player.money += Num;
    }
    public void TestReduceMoney(int Num = 10000)
    {
        m_Player.money -= Num;

    }
    public void TestSendMsgToServer()
    {
        // Without network access the socket is closed instead.
        if (Application.internetReachability == NetworkReachability.NotReachable)//没有插网线
        {
            Debug.Log("没网");
            NetManager.instance.SocketQuit();
        }
        else
        {
            LocalSelfJsonData data = PlayerPrfsTools.PlayData;//记得取数据

            kk++;

        }
    }


    public void TestGetMsgFromServer()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)//没有插网线
        {
            Debug.Log("没网");
            NetManager.instance.SocketQuit();
        }
        else
        {
            StartCoroutine(GetRankListData());
        }
    }

    /// <summary>
    /// Sends get_user_ranklist with an empty JSON object, but only when the socket reports itself
    /// initialised after the one-second wait.
    /// </summary>
    IEnumerator GetRankListData()
    {
        yield return StartCoroutine(NetManager.instance.InitSocket());
        yield return new WaitForSeconds(1f);
        if (NetManager.instance.ifIsInit())
        {
            LitJson.JsonData dic = new LitJson.JsonData();
            NetManager.instance.SocketSend("get_user_ranklist", dic);
        }
    }

    IEnumerator CommitData(string name, int age, long money)
    {
        // With no known location yet, it only starts the location lookup and ends without sending
        // anything.
        if (LocationByIP.currentLocation == string.Empty)
        {
            StartCoroutine(LocationByIP.instance.GetPlayerLocal());
            yield break;
        }
        if (!NetManager.instance.ifIsInit())
        {
            yield return StartCoroutine(NetManager.instance.InitSocket());
        }
        try
        {
            LitJson.JsonData param = new LitJson.JsonData();
            param["openid"] = GetGuestId();                 //玩家id
            param["name"] = name;                           //玩家名字
            param["age"] = age;                             //玩家年龄
            param["money"] = money;                         //玩家财富数量
            param["province"] = LocationByIP.currentLocation;

            NetManager.instance.SocketSend("report_user_data", param);
        }
        catch (System.Exception ex)
        {
            // On a send error the socket is closed and the exception rethrown, which ends the
            // coroutine.
            Debug.Log("SendMsgFail:" + ex);
            NetManager.instance.SocketQuit();

            throw;
        }
    }

    private string GetGuestId()
    {
        // The id is created once, from the first 16 characters of a new GUID (hex digits plus two
        // hyphens), and saved straight away. Later calls return the stored value.
        if (PlayerPrefs.GetString("openid") == "")
        {
            PlayerPrefs.SetString("openid", System.Guid.NewGuid().ToString().Substring(0, 16));
            PlayerPrefs.Save();
        }
        return PlayerPrefs.GetString("openid");
    }

    public void Test_AddQualifyingIntegral(int num)
    {
        LocalSelfJsonData data = PlayerPrfsTools.PlayData;
        PlayerPrfsTools.Instance.SaveUserData(data);
        // Points change on the qualifying controller itself. The save call writes the loaded data
        // back unchanged.
        GameDataController._instance.m_QualifyingController.curIntegral += num;

        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.UpdateLocalQualifyingMsg();
    }

    public void Test_SubQualifyingIntegral(int num)
    {
        LocalSelfJsonData data = PlayerPrfsTools.PlayData;
        // Same as Test_AddQualifyingIntegral with the sign reversed. Nothing here stops the points
        // from going negative.
        GameDataController._instance.m_QualifyingController.curIntegral -= num;
        PlayerPrfsTools.Instance.SaveUserData(data);

        GameDataController._instance.m_QualifyingController.m_QualifyingSettlementController.UpdateLocalQualifyingMsg();
    }
}
