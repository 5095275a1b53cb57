/*
 * Collects notifications from many game systems and shows them one at a time, each time
 * ShowHintText is called. Producer methods either append an Event to a per-category list or set a
 * boolean flag. ShowHintText scans the categories in a fixed priority order. It shows the first
 * pending item of the first non-empty category on its panel, plays a sound, removes the item and
 * returns. Awake must run before use because it fills _instance, m_Player and m_UIController. Init
 * must run before ShowIndusCloseHint, because only Init loads ap_ThreeLineIdol. A one-shot mode
 * (showHintOnce) makes the next ShowHintText call run a pending ShowOnceToDo action instead of
 * reading the queues.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏提示控制器
/// </summary>
public class GameHintController : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so if several instances exist, the last one to wake is the one stored
    /// here.
    /// </summary>
    public static GameHintController _instance;

    /// <summary>
    /// m_Player and m_UIController come from objects tagged "Player" and "UIController"; both
    /// tagged objects must be in the scene when this component wakes, since ShowHintText uses them.
    /// </summary>
    void Awake() {
        _instance = this;
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        m_UIController = GameObject.FindGameObjectWithTag("UIController")
            .GetComponent<UIController>();
    }

    /// <summary>
    /// Activated by ShowHintText when tag_showComment is set; ClearHintRecord cancels a pending
    /// request.
    /// </summary>
    public GameObject objHintForComment;
    /// <summary>
    /// tag戳:是否需要显示游戏评论
    /// </summary>
    public bool tag_showComment;


    /// <summary>
    /// 事件提示
    /// </summary>
    public GameObject hint_UI;

    /// <summary>
    /// Shared text of the general hint panel, used by most queues and by the immediate Show
    /// methods.
    /// </summary>
    public Text hint_Text;
    /// <summary>
    /// 科技点获得或者返回成功时的提示
    /// </summary>
    public GameObject objScienceTreePointHit;
    public Text txScienceHit;

    /// <summary>
    /// 获得物品事件提示
    /// </summary>
    public GameObject objGoodsMsg;
    /// <summary>
    /// Receives all of the year's item messages at once, joined with blank lines.
    /// </summary>
    public Text txGoodsMsg;
    /// <summary>
    /// BBC收入提示
    /// </summary>
    public GameObject objBBCHint;
    /// <summary>
    /// Holds the text of the current BBC hint; BBCHint_Init clears it.
    /// </summary>
    public Text BBCHintMsg;

    /// <summary>
    /// needWait页面
    /// </summary>
	public GameObject needWait_Obj;
	/// <summary>
	/// Shown in the ill panel only while GameDataController.isill is true and ifShowNeedWait_button
	/// is set.
	/// </summary>
	public GameObject needWait_ad_button;
	/// <summary>
	/// Set by ShowIsill with a 50% chance when the player is not already ill; cleared by
	/// ShowIllTimeEvent on recovery.
	/// </summary>
	bool ifShowNeedWait_button;
	public Text needWait_Text;
    /// <summary>
    /// 显示每日世界新鲜事
    /// </summary>
    public DailyEventController dailyEventController;
    /// <summary>
    /// Consumed by ShowHintText, which opens dailyEventController and clears the flag.
    /// </summary>
    bool tag_ShowDailyEvent;
    /// <summary>
    /// 显示同学会
    /// </summary>
    public ClassmatesReunionController m_ClassmatesReunionController;
    /// <summary>
    /// Consumed by ShowHintText in the same way as tag_ShowDailyEvent, but for the reunion
    /// controller.
    /// </summary>
    bool tag_ShowClassmatesReunion;
    /// <summary>
    /// tag戳:是否需要设置孩子姓名
    /// </summary>
    bool tag_SetChildName;
    /// <summary>
    /// tag戳:是否需要显示孩子tab
    /// </summary>
    bool tag_ShowChildTab;
    /// <summary>
    /// ShowChildTab resets its position and clicks the button on its first child.
    /// </summary>
    public Transform tfChildContent;
    /// <summary>
    /// ShowChildTab clicks every button in this list, in list order.
    /// </summary>
    public List<Button> btnTabForChild = new List<Button>();
    public GameObject objSetChildName;
    /// <summary>
    /// 教育过程提示
    /// </summary>
    List<Child> listChildStudyOrWork = new List<Child>();
    /// <summary>
    /// Filled with one child from listChildStudyOrWork per ShowHintText call.
    /// </summary>
    public StudyOrWork studyOrWork;
    /// <summary>
    /// 孩子上学或者工作提示
    /// </summary>
    public HintForChildSchoolOrWork m_HintForChildSchoolOrWork;
    /// <summary>
    /// 孩子收到红包
    /// </summary>
    List<Child> listChildRedPocket = new List<Child>();
    /// <summary>
    /// Filled with one child from listChildRedPocket per ShowHintText call.
    /// </summary>
    public ChildRedPocket m_ChildRedPocket;
    /// <summary>
    /// 科技点事件
    /// </summary>
    public HintForScienceTreePoint m_HintForScienceTreePoint;
    public GuidController m_guidController;
    /// <summary>
    /// Lets the first-run guide step in ShowHintText fire once; it is cleared after firing.
    /// </summary>
    public bool checkGuid = true;
    private Player m_Player;
    private UIController m_UIController;

    /// <summary>
    /// 三线偶像名人数据
    /// </summary>
    private Appointment_Ps_ThreeLineIdol ap_ThreeLineIdol;
    public TopController m_TopController;
    /// <summary>
    /// Shown together with the "Child_Guid" clip on aniGuid until CloseChildGuid hides it.
    /// </summary>
    public GameObject objChildGuid;
    public Animation aniGuid;
    public HeirloomSpecialEvent m_HeirloomSpecialEvent;
    public HintForTreasure m_HintForTreasure;
    public StartADManager m_StartADManager;

    /// <summary>
    /// Empties only the achievement, other and science tree queues and cancels the comment prompt.
    /// The item, business, BBC and ill state are reset by Init instead.
    /// </summary>
    public void ClearHintRecord()
    {
        achievementEventList.Clear();
        otherInformEventList.Clear();
        ScienceTreeInformEventList.Clear();
        tag_showComment = false;
    }

    #region 初始化
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init() {
        // Resets the business, BBC and item queues and the ill text.
        BBCIncomeEventList.Clear();
        industryCloseHintTextList.Clear();
        industryIncomHintList.Clear();
        itemEventList.Clear();
        illHintText = string.Empty;
        // Loads the data entry with key 2001; the 'as' cast gives null if that entry is of another
        // type.
        ap_ThreeLineIdol = GameDataController.Appointment_Persons_Datas[2001] as Appointment_Ps_ThreeLineIdol;
    }

   
    /// <summary>
    /// BBC状态初始化
    /// </summary>
    public void BBCHint_Init() {
        // Clears the BBC queue and its panel text, leaving the other queues intact.
        BBCIncomeEventList.Clear();
        BBCHintMsg.text = string.Empty;
    }


    #endregion
    #region 各种事件的显示

    #region 工业相关
    /// <summary>
    /// 工厂倒闭通告
    /// </summary>
    private List<string> industryCloseHintTextList = new List<string>();
    /// <summary>
    /// 显示工业倒闭状态
    /// </summary>
    /// <param name="IndustryName">入股产业名字</param>
    /// <param name="sale_K">销售状态K值</param>
    /// <param name="saleTotalMoney">销售总额</param>
    public void ShowIndusCloseHint(string IndustryName, float sale_K, long saleTotalMoney) {
        // Three localized lines are joined with no separator into one queue entry, so any line
        // breaks must come from the localized texts.
        string line1 = string.Format(LanguageController.GetText("tx_code_IndusCloseHint_line_1"), IndustryName);
        string line2 = string.Format(LanguageController.GetText("tx_code_IndusCloseHint_line_2"), sale_K);
        string line3 = string.Format(LanguageController.GetText("tx_code_IndusCloseHint_line_3"), IndustryName, saleTotalMoney);
        industryCloseHintTextList.Add(line1 + line2 + line3);
        // Only the first closure moves IndustryBrokeNum from 0 to 1 and re-checks the idol's
        // appear condition; later closures leave the counter unchanged.
        if (ap_ThreeLineIdol.IndustryBrokeNum == 0) {
            ap_ThreeLineIdol.IndustryBrokeNum++;
            ap_ThreeLineIdol.CheckAppearCondition();
        }
    }



    /// <summary>
    /// 股票分红通告
    /// </summary>
    private List<Event> industryIncomHintList = new List<Event>();
    /// <summary>
    /// 显示公司分红提示
    /// </summary>
    public void ShowIndustryIncome(string text, bool isGoodEvent = true) {
        Event _event = new Event();
        _event.text = text;
        _event.isGoodEvent = isGoodEvent;
        industryIncomHintList.Add(_event);
    }

    /// <summary>
    /// BBC频道股市相关收入，特殊提示
    /// </summary>
    private List<Event> BBCIncomeEventList = new List<Event>();
    /// <summary>
    /// 股市相关提示
    /// </summary>
    /// <param name="text">文本</param>
    /// <param name="hint_Type">提示类型</param>
    public void ShowBBCIncome(string text, BBCHint hint_Type, bool isGoodEvent = true) {
        // The hint type is kept so that ShowHintText can add the coal-mine-closing sound for
        // BBC_CoalMineClose.
        Event _event = new Event();
        _event.text = text;
        _event.isGoodEvent = isGoodEvent;
        _event.hint_type = hint_Type;
        BBCIncomeEventList.Add(_event);
    }
    #endregion

    #region 其他事件相关
    /// <summary>
    /// 物品事件
    /// </summary>
    private List<Event> itemEventList = new List<Event>();
    /// <summary>
    /// Item events are not shown one by one; they wait until the player's yearly goods flag makes
    /// ShowHintText show them all together.
    /// </summary>
    public void ShowItemEventHint(string text, bool isGoodEvent = true) {
        Event _event = new Event();
        _event.text = text;
        _event.isGoodEvent = isGoodEvent;
        itemEventList.Add(_event);
    }
    /// <summary>
    /// 隐藏人物事件提示
    /// </summary>
    public void ShowAppointmentHidePersonEventHint(string text, bool isGoodEvent = true) {
        Event _event = new Event();
        _event.text = text;
        _event.isGoodEvent = isGoodEvent;

        // Shown by ShowHintText after the reputation queue and before the achievement queue.
        appointmentEventList.Add(_event);
    }
    #endregion

    /// <summary>
    /// When true, the next ShowHintText call skips every queue and only runs m_ShowOnceToDo. It is
    /// set by ShowHintOnce and by CalculateShowAdMoney.
    /// </summary>
    private bool showHintOnce;
    private ShowOnceToDo m_ShowOnceToDo;
    /// <summary>
    /// 显示提示文本
    /// </summary>
    public void ShowHintText() {
        // Order: science tree, other, yearly goods, business income, BBC, business closure, ill
        // text, reputation, appointment, achievement. After those come the daily event, reunion,
        // child study or work, red pocket, child name, child tab, comment and first-run guide.
        // Each call shows at most one item, so the caller must call again to drain the rest.
        if (!showHintOnce) {
            #region 科技树的事件提示
            // Science tree events use their own panel instead of hint_UI.
            if (ScienceTreeInformEventList.Count != 0)
            {
                GameSoundController._instance.PlayAchievemtnShowSound();
                m_HintForScienceTreePoint.SetMsg(ScienceTreeInformEventList[0].text);
                ScienceTreeInformEventList.RemoveAt(0);
                return;
            }
            #endregion
            #region 其他关键事件提示
            //全部的事件
            if (otherInformEventList.Count != 0) {
                // Other events start in the general panel; the flags checked below can add actions
                // or move the text to a dedicated panel.
                hint_UI.SetActive(true);
                hint_Text.text = otherInformEventList[0].text;

                // An event with ifPlaySound false is shown with no sound at all.
                if (otherInformEventList[0].ifPlaySound)
                {
                    if (otherInformEventList[0].isGoodEvent)
                    {
                        GameSoundController._instance.PlayEventGoodSound();
                    }
                    else
                    {
                        GameSoundController._instance.PlayOnClickButtonFailedSound();
                    }
                }

                if (otherInformEventList[0].hint_type == BBCHint.BBC_ShowAnimation)
                {//播放BBC动画
                    m_UIController.PlayShowBBCAnimation();
                }


                // Marks the top bar to show the challenge entry, then refreshes it with
                // ShowLocalData.
                if (otherInformEventList[0].tag_showChallengeBtn)
                {//游戏开始后，已经到了挑战赛年龄的提示，应该显示挑战赛的按钮
                    m_UIController.PlayShowChallengeAnimation();
                    m_TopController.tag_showChallenge = true;
                    m_TopController.ShowLocalData();
                }

                // The text is shown only in the child panel, because the general panel opened
                // above is closed again.
                if (otherInformEventList[0].tag_showChildSchoolOrWorkHint)
                {//提示应该显示孩子的信息
                    m_HintForChildSchoolOrWork.SetMsg(otherInformEventList[0].text);
                    hint_UI.SetActive(false);
                }

                // The treasure panel is opened without the event text, and the general panel is
                // hidden.
                if (otherInformEventList[0].type == HintType_Other.TreasureSkill)
                {
                    m_HintForTreasure.SetMsg();
                    hint_UI.SetActive(false);
                }

                // Removal comes last because every check above reads index 0.
                otherInformEventList.RemoveAt(0);
                return;
            }
            #endregion
            #region 每年的道具提示单独显示，不使用该面板
            // The flag is cleared whether or not items exist, so each time it is set, the goods
            // panel opens at most once.
            if (m_Player.tag_ShowGoodsMsgYear)
            {
                m_Player.tag_ShowGoodsMsgYear = false;
                if (itemEventList.Count != 0)
                {
                    txGoodsMsg.text = string.Empty;
                    // Example: three items A, B and C give "A\n\nB\n\nC", with no separator after
                    // the last item.
                    for (int i = 0; i < itemEventList.Count; i++)
                    {
                        if (i != itemEventList.Count - 1)
                        {
                            txGoodsMsg.text += itemEventList[i].text + "\n\n";
                        }
                        else txGoodsMsg.text += itemEventList[i].text;
                    }
                    GameSoundController._instance.PlayEventGoodSound();
                    objGoodsMsg.SetActive(true);
                    itemEventList.Clear();
                }
                else
                {
                    // With no items, the panel shows the no-event text; TreasureTime runs before
                    // the panel opens.
                    txGoodsMsg.text = LanguageController.GetText("tx_code_NoMaskEvent");
                    //每年的1月1日直接判断是否需要显示老物件
                    m_HeirloomSpecialEvent.TreasureTime();
                    objGoodsMsg.SetActive(true);
                }
                return;
            }
            #endregion
            #region 工厂的收入提示
            if (industryIncomHintList.Count != 0) {
                hint_UI.SetActive(true);
                hint_Text.text = industryIncomHintList[0].text;
                industryIncomHintList.RemoveAt(0);
                GameSoundController._instance.PlayEventGoodSound();
                return;
            }
            #endregion
            #region BBC收入提示
            // BBC hints use their own panel. A good event plays the achievement sound and a bad
            // one the bad sound; a coal mine closure also plays an extra sound.
            if (BBCIncomeEventList.Count != 0) {
                objBBCHint.SetActive(true);
                BBCHintMsg.text = BBCIncomeEventList[0].text;
                if (BBCIncomeEventList[0].isGoodEvent)
                {
                    GameSoundController._instance.PlayAchievemtnShowSound();
                }
                else
                {
                    GameSoundController._instance.PlayEventBadSound();
                }

                if (BBCIncomeEventList[0].hint_type == BBCHint.BBC_CoalMineClose)
                {//煤矿倒闭的提示音
                    GameSoundController._instance.PlayBBCCoalMineCloseSound();
                }

                BBCIncomeEventList.RemoveAt(0);
                return;
            }
            #endregion
            #region 工业倒闭提示
            // Closure texts were built whole in ShowIndusCloseHint and are shown with the
            // bad-event sound.
            if (industryCloseHintTextList.Count != 0) {
                hint_UI.SetActive(true);
                hint_Text.text = industryCloseHintTextList[0];
                GameSoundController._instance.PlayEventBadSound();
                industryCloseHintTextList.RemoveAt(0);

                return;
            }
            #endregion
            #region ill状态提示
            // The ill text is shown once and reset to empty, so later calls move on. The ad button
            // appears only if the player is ill and the 50% roll in ShowIsill succeeded. Each time
            // it appears, OutHospital_Show is posted through UMengManager.
            if (illHintText != string.Empty) {
                needWait_Obj.SetActive(true);
                needWait_Text.text = illHintText;
                GameSoundController._instance.PlayEventBadSound();
                illHintText = string.Empty;
				if(GameDataController.isill){
					if(ifShowNeedWait_button){
						needWait_ad_button.SetActive(true);
						UMengManager.PostEvent ("OutHospital_Show");
					}else{
						needWait_ad_button.SetActive(false);
					}
				}else{
					needWait_ad_button.SetActive(false);
				}
                return;
            }
            #endregion
            #region 社会地位提示
            // Reputation texts had full-width commas replaced when queued; good or bad only
            // selects the sound.
            if (reputationEventList.Count != 0) {
                hint_UI.SetActive(true);
                hint_Text.text = reputationEventList[0].text;
                if (reputationEventList[0].isGoodEvent) {
                    GameSoundController._instance.PlayAchievemtnShowSound();
                } else {
                    GameSoundController._instance.PlayEventBadSound();
                }
                reputationEventList.RemoveAt(0);
                return;
            }
            #endregion
            #region 人物提职之类的提示
            // Appointment events come only from ShowAppointmentHidePersonEventHint.
            if (appointmentEventList.Count != 0) {
                hint_UI.SetActive(true);
                hint_Text.text = appointmentEventList[0].text;
                if (appointmentEventList[0].isGoodEvent) {
                    GameSoundController._instance.PlayAchievemtnShowSound();
                } else {
                    GameSoundController._instance.PlayEventBadSound();
                }
                appointmentEventList.RemoveAt(0);
                return;
            }
            #endregion
            #region 成就提示
            // Texts were already wrapped in the localized achievement template by
            // ShowAchievementEventHint.
            if (achievementEventList.Count != 0) {
                hint_UI.SetActive(true);
                hint_Text.text = achievementEventList[0].text;
                if (achievementEventList[0].isGoodEvent) {
                    GameSoundController._instance.PlayAchievemtnShowSound();
                } else {
                    GameSoundController._instance.PlayEventBadSound();
                }
                achievementEventList.RemoveAt(0);
                return;
            }
            #endregion
            // Reaching here means every text queue is empty, so the general panel is closed before
            // the panel-based prompts below.
            if (hint_UI.activeSelf)
            {
                hint_UI.SetActive(false);
            }
            #region 显示每日新鲜事
            if (tag_ShowDailyEvent) {
                dailyEventController.gameObject.SetActive(true);
                tag_ShowDailyEvent = false;
                return;
            }
            #endregion
            #region 显示同学会
            if (tag_ShowClassmatesReunion) {
                m_ClassmatesReunionController.gameObject.SetActive(true);
                tag_ShowClassmatesReunion = false;
                return;
            }
            #endregion
            #region 孩子上学的孩子提示
            // Each child gets its own panel, one per call, in the order the children were added.
            if (listChildStudyOrWork.Count != 0)
            {
                studyOrWork.SetMsg(listChildStudyOrWork[0], m_Player);
                studyOrWork.gameObject.SetActive(true);
                listChildStudyOrWork.RemoveAt(0);
                return;
            }
            #endregion
            #region 孩子收到红包
            if (listChildRedPocket.Count != 0)
            {
                m_ChildRedPocket.SetMsg(listChildRedPocket[0], m_Player);
                m_ChildRedPocket.gameObject.SetActive(true);
                listChildRedPocket.RemoveAt(0);
                return;
            }
            #endregion
            #region 设置孩子名称
            // Plays the birth sound and opens the naming panel once per ShowSetChildNameEventHint
            // call.
            if (tag_SetChildName) {
                GameSoundController._instance.PlayChildBornSound();
                objSetChildName.SetActive(true);
                tag_SetChildName = false;
                return;
            }
            #endregion
            #region 显示孩子按钮
            if (tag_ShowChildTab) {
                tag_ShowChildTab = false;
                // Resets the content position to (0, 0.7, 0) before ShowChildTab clicks the tabs.
                tfChildContent.localPosition = new Vector3(0, 0.7f, 0);
                ShowChildTab();
                return;
            }
            #endregion
            #region 显示游戏评论
            if (tag_showComment) {
                tag_showComment = false;
                objHintForComment.SetActive(true);
                return;
            }
            #endregion
            #region 检测游戏是否是第一次进入
            // A stored value of 0, the default when the key is missing, means the first run.
            // Because checkGuid is cleared, the guide step fires once per component lifetime, even
            // though the key still reads 0.
            int isFirst_Record = PlayerPrefs.GetInt("IsFirst_Record", 0);
            if (isFirst_Record==0 && checkGuid)//为0表示是第一次
            {
                checkGuid = false;
                m_guidController.GuidNextEvent();
                return;
            }
            #endregion
        }
        //进入游戏得到的一次性提示语句
        else
        {
			// In the one-shot branch the queues are not touched. StartAD launches the start ad,
			// and any other value does nothing. Both fields are then reset, so the next call reads
			// the queues again.
			switch (m_ShowOnceToDo) {
			case ShowOnceToDo.StartAD:
				m_StartADManager.OnShowStartAD ();
				break;
			default:
				break;
			}
            m_ShowOnceToDo = ShowOnceToDo.None;
            showHintOnce = false;
        }
    }

    /// <summary>
    /// 资金不足提示
    /// </summary>
    public void ShowNotEnough() {
        // Shown right away, bypassing the queues; a later ShowHintText call may replace the text.
        hint_UI.SetActive(true);
        hint_Text.text = LanguageController.GetText("tx_code_NotEnoughMoney_tip");
        GameSoundController._instance.PlayEventBadSound();
    }

    /// <summary>
    /// 身份提示
    /// </summary> 
    public void ShowIdentity(int indentityType) {
        // Types 0 and 1 also roll for the start ad. Type 2 does not, and any other value leaves
        // the text empty.
        string identityStr = string.Empty;
        switch (indentityType) {
            case 0: identityStr = LanguageController.GetText("tx_code_indentityTip_01");
				CalculateShowAdMoney ();
                break;
            case 1: identityStr = LanguageController.GetText("tx_code_indentityTip_02");
				CalculateShowAdMoney ();
                break;
            case 2: identityStr = LanguageController.GetText("tx_code_indentityTip_03");
                break;
        }

        // In mode 0 the text is shown right away. In mode 1 it is queued as an other event with
        // ifPlaySound true, so the good sound plays now and again when it is shown. Other modes
        // show nothing.
        if (GameDataController._instance.m_UIController.mode == 0) {
            hint_UI.SetActive(true);
            hint_Text.text = identityStr;
            GameSoundController._instance.PlayEventGoodSound();
        }
        else if(GameDataController._instance.m_UIController.mode==1)
        {
            ShowOtherInformEventHint(identityStr, true, true, false, HintType_Other.Common);
            GameSoundController._instance.PlayEventGoodSound();
        }
    }

	/// <summary>
	/// Random.Range(0, 100) returns 0 to 99, so temp &lt; 50 covers 50 of 100 values, a half
	/// chance. A miss leaves any earlier pending action in place.
	/// </summary>
	void CalculateShowAdMoney(){
		int temp = UnityEngine.Random.Range (0, 100);
		if (temp<50) {
			showHintOnce = true;
			m_ShowOnceToDo = ShowOnceToDo.StartAD;
		}
	}

    /// <summary>
    /// 显示文本
    /// </summary>
    public void ShowHintOnce(string text, bool isGoodEvent = true) {
        // Setting showHintOnce with None makes the next ShowHintText call only clear the flag.
        // That gives this text one extra call before the queues move on, and it replaces any
        // pending StartAD action.
        showHintOnce = true;
        m_ShowOnceToDo = ShowOnceToDo.None;
        hint_UI.SetActive(true);
        hint_Text.text = text;

        if (isGoodEvent)
        {
            GameSoundController._instance.PlayEventGoodSound();
        }
        else
        {
            GameSoundController._instance.PlayEventBadSound();
        }
    }

    /// <summary>
    /// 立即播放提示
    /// </summary>
    public void ShowHintAtOnce(string text, bool isGoodEvent = true) {
        // Same as ShowHintOnce, but without touching the one-shot state, so the next ShowHintText
        // call may overwrite the text at once.
        hint_UI.SetActive(true);
        hint_Text.text = text;

        if (isGoodEvent){
            GameSoundController._instance.PlayEventGoodSound();
        }
        else{
            GameSoundController._instance.PlayEventBadSound();
        }
    }

    #region 状态事件
    /// <summary>
    /// An empty value means no ill hint is pending; ShowHintText empties it again after showing it.
    /// </summary>
    private string illHintText = string.Empty;
    /// <summary>
    /// 生病事件提示
    /// </summary>
    /// <param name="currentillTime">生病时间</param>
    public void ShowIsill(int currentillTime) {
        // Replaces any pending ill text. The ad button is enabled only when the player is not
        // already ill and the roll is under 50.
        illHintText = string.Format(LanguageController.GetText("tx_code_isIllTip"), currentillTime);
		int temp = UnityEngine.Random.Range (0, 100);
		if (!GameDataController.isill && temp<50) {
			ifShowNeedWait_button = true;
		}
    }

    /// <summary>
    /// 健康值变化提示
    /// </summary>
    public void ShowHealthEvent(int illState, int health) {
        // States 1 and 2 replace the pending ill text; any other state keeps what was there.
        switch (illState) {
            case 1:
                illHintText = LanguageController.GetText("tx_code_healthToHeight");
                break;
            case 2:
                illHintText = LanguageController.GetText("tx_code_healthToLow");
                break;

            default: break;
        }
    }

    /// <summary>
    /// 生病剩余时间提示
    /// </summary>
    public void ShowIllTimeEvent(int illTime) {
        // A positive time is appended to the pending text. For example, ShowIsill(5) then
        // ShowIllTimeEvent(3) yields both texts in one hint. Zero or less replaces the text with
        // the recovery message and turns the ad button off.
        if (illTime > 0) {
            illHintText += string.Format(LanguageController.GetText("tx_code_illStateTip"), illTime);
        } else {
            illHintText = LanguageController.GetText("tx_coad_illrecoveryTip");
			ifShowNeedWait_button = false;
        }

    }
    #endregion
    #endregion

    #region 更新Hint文本
    /// <summary>
    /// 成就事件
    /// </summary>
    private List<Event> achievementEventList = new List<Event>();
    /// <summary>
    /// 显示成就事件
    /// </summary>
    /// <param name="text">成就称号</param>
    /// <param name="isGoodEvent">是否是好的事件</param>
    public void ShowAchievementEventHint(string text, bool isGoodEvent = true) {
        Event _event = new Event();
        // The given text is the achievement title, inserted into the localized achievement
        // template.
        _event.text = string.Format(LanguageController.GetText("tx_code_AchievementEventTip"), text);
        _event.isGoodEvent = isGoodEvent;
        achievementEventList.Add(_event);
    }

    /// <summary>
    /// 社会地位事件
    /// </summary>
    private List<Event> reputationEventList = new List<Event>();
    /// <summary>
    /// 显示社会地位提示
    /// </summary>
    /// <param name="text">事件文本</param>
    /// <param name="isGoodEvent">是否是好的事件</param>
    public void ShowReputarionEventHint(string text, bool isGoodEvent = true) {
        Event _event = new Event();
        // Full-width commas are turned into ASCII commas. The reputation, other, BBC start,
        // challenge and science tree queues do this; the achievement, item and business queues do
        // not.
        _event.text = text.Replace('，', ',');
        _event.isGoodEvent = isGoodEvent;
        reputationEventList.Add(_event);
    }

    /// <summary>
    /// 其他事件
    /// </summary>
    private List<Event> otherInformEventList = new List<Event>();
    /// <summary>
    /// 显示其他事件
    /// </summary>
    /// <param name="text">事件文本</param>
    /// <param name="isGoodEvent">是否是好的事件</param>
	/// <param name="isShowChildSchoolOrWork">是否提示孩子通过上学或者工作达到某种条件</param>
    public void ShowOtherInformEventHint(string text, bool isGoodEvent = true,bool ifPlaySound=true, bool isShowChildSchoolOrWork = false,HintType_Other type= HintType_Other.Common)
    {
        Event _event = new Event();
        _event.text = text.Replace('，', ',');
        _event.isGoodEvent = isGoodEvent;
        _event.ifPlaySound = ifPlaySound;
        _event.tag_showChildSchoolOrWorkHint = isShowChildSchoolOrWork;
        _event.type = type;
        otherInformEventList.Add(_event);
    }

    /// <summary>
    /// Queued with the other events so that ShowHintText can play the BBC animation when the type
    /// is BBC_ShowAnimation.
    /// </summary>
    public void ShowStartBBCEventHint(string text, BBCHint hint)
    {
        Event _event = new Event();
        _event.text = text.Replace('，', ',');
        _event.hint_type = hint;
        otherInformEventList.Add(_event);
    }

    /// <summary>
    /// Queued with the other events so that ShowHintText turns on the challenge entry when it shows
    /// this text.
    /// </summary>
    public void ShowStartChallengeEventHint(string text)
    {
        Event _event = new Event();
        _event.text = text.Replace('，', ',');
        _event.tag_showChallengeBtn = true;
        otherInformEventList.Add(_event);
    }




    /// <summary>
    /// 科技树问题事件
    /// </summary>
    List<Event> ScienceTreeInformEventList = new List<Event>();
    /// <summary>
    /// Highest-priority queue: ShowHintText shows these before anything else.
    /// </summary>
    public void ShowScienceTreeInformEventHint(string text, bool isGoodEvent = true)
    {
        Event _event = new Event();
        _event.text = text.Replace('，', ',');
        _event.isGoodEvent = isGoodEvent;
        ScienceTreeInformEventList.Add(_event);
    }

    /// <summary>
    /// 名人选项事件
    /// </summary>
    private List<Event> appointmentEventList = new List<Event>();

    #endregion

    /// <summary>
    /// 设置孩子名称提示
    /// </summary>
    public void ShowSetChildNameEventHint() {
        // Only sets the flag; the naming panel opens when ShowHintText reaches that step.
        tag_SetChildName = true;
    }

    /// <summary>
    /// 显示孩子按钮
    /// </summary>
    public void SetShowChildTab() {
        // Only sets the flag; ShowHintText later resets the position and calls ShowChildTab.
        tag_ShowChildTab = true;
    }
    /// <summary>
    /// Clicks every tab button, then the button on the first child of tfChildContent, which must
    /// have at least one child. After that it starts the child guide if the saved data still marks
    /// it as the first visit.
    /// </summary>
    public void ShowChildTab()
    {
        foreach (var item in btnTabForChild)
        {
            item.onClick.Invoke();
        }
        tfChildContent.GetChild(0).GetComponent<Button>().onClick.Invoke();


        LocalSelfJsonData pd = PlayerPrfsTools.PlayData;
        if (pd.tag_firstInChild)
        {
            objChildGuid.SetActive(true);
            aniGuid.Play("Child_Guid");
        }
    }

    /// <summary>
    /// Saving tag_firstInChild as false keeps ShowChildTab from opening the guide again.
    /// </summary>
    public void CloseChildGuid()
    {
        LocalSelfJsonData pd = PlayerPrfsTools.PlayData;
        pd.tag_firstInChild = false;
        PlayerPrfsTools.Instance.SaveUserData(pd);
        objChildGuid.SetActive(false);
        aniGuid.Stop("Child_Guid");
    }



    /// <summary>
    /// 孩子上学或者工作提示
    /// </summary>
    public void ShowStudyOrWorkEventHint(Child child) {
        // The child waits in the queue until ShowHintText reaches the study-or-work step.
        listChildStudyOrWork.Add(child);
    }

    /// <summary>
    /// Red pocket panels come after the study-or-work panels in ShowHintText.
    /// </summary>
    public void ShowChildRedPocketEventHint(Child child) {
        listChildRedPocket.Add(child);
    }

    /// <summary>
    /// 每日事件显示
    /// </summary>
    public void ShowDailyEventHint() {
        // Only sets the flag; the daily event opens once every text queue is empty.
        tag_ShowDailyEvent = true;
    }

    /// <summary>
    /// 显示同学会
    /// </summary>
    public void ShowClassmatesReunion() {
        // Only sets the flag; the reunion opens after any pending daily event.
        tag_ShowClassmatesReunion = true;
    }

    /// <summary>
    /// 显示游戏评论
    /// </summary>
    public void ShowGameComment() {
        // Only sets the flag; the comment prompt is the last panel-based prompt checked before the
        // first-run guide.
        tag_showComment = true;
    }

    /// <summary>
    /// Shows the text right away with no sound and without touching the queues.
    /// </summary>
    public void ShowError(string errorText) {
        hint_UI.SetActive(true);
        hint_Text.text = errorText;
    }
}
