/*
 * Runs the appointment screen. Init stores the Player and UIController and gives the Player to
 * every person in GameDataController.Appointment_Persons_Datas. SetPersonItem builds one hidden
 * button per person on its first call, and each later call only redraws which two default persons
 * are shown. A click on a person runs that person's SetMyself and then BtnShowAssociationFrame,
 * which opens one frame based on the static curPerson and the player's fere. Rolled persons are
 * taken out of GameDataController.Appointment_FactRollPersons_Datas and put back on the next
 * reroll.
 */
using GameLibrary;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AppointmentController : MonoBehaviour
{
    public List<Appointment_Person> listCheckAppear;
    public GameObject objPersonItem_Pre;
    public Transform tfPersonContent;

    /// <summary>
    /// Static, so every instance shares it and IfUsedThreeLineIdol reads it. Sure and Cancel always
    /// set it back to null, and Marry does so only when the money is enough.
    /// </summary>
    public static Appointment_Person curPerson;

    /// <summary>
    /// 在约会中心按钮上提醒的红点
    /// </summary>
    public GameObject objRedPoint;
    /// <summary>
    /// 在背包上提醒的红点
    /// </summary>
    public GameObject objKnapsackRedPoint;
    //列表上的提醒红点
    public GameObject objAppointmentRedPoint;
    public GameObject objRejectProposal;

    public Image imgHead;

    UIController uiController;
    Player m_Player;

    #region 关系界面上需要设置的
    /// <summary>
    /// ---需要重置关系时--这里面的item会按顺序被去随机抽两个出来	replace：代替的意思
    /// <para> 登场的都会在第1时间就有</para>
    /// </summary>
    List<Appointment_Person> listDefault = new List<Appointment_Person>();
    /// <summary>
    /// 保存上一个被抽出来的默认情缘
    /// </summary>
    public List<Appointment_Person> listDefaultIsShow = new List<Appointment_Person>();

    public GameObject bg_mask;
    public GameObject objAssociateFrame;
    public GameObject objRejectFrame;
    public GameObject objMarryFrame;
    public Text txRejectHint;
    public Text txMarryHint;
    public Text txName;
    public Text txCost;
    public Text txProperty;
    public GameObject objNotEnough;
    #endregion

    //初始化好了
    bool tag_InitFinished = false;

    /// <summary>
    /// -----用来初始化Person的内容
    /// </summary>
    public bool Tag_FirstTime = true;

    /// <summary>
    /// Runs once, because the flag is set before the lookups. It needs a GameObject tagged Player
    /// with a Player component. SetFileds must come after m_Player is found, since it copies that
    /// reference into every person.
    /// </summary>
    public void Init()
    {
        if (tag_InitFinished) { return; }

        tag_InitFinished = true;

        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        uiController = transform.root.GetComponent<UIController>();

        listCheckAppear = new List<Appointment_Person>();
        SetFileds();
    }

    /// <summary>
    /// The first call must happen before any reroll, because ResetDefaultFere_New uses the objBtn
    /// references that the first call assigns.
    /// </summary>
    public void SetPersonItem()
    {
        if (Tag_FirstTime)
        {
            Tag_FirstTime = false;
            SetPersonItemOnFirstTime_New();
        }
        else
        {
            ResetDefaultFere_New();
        }
    }

    /// <summary>
    /// 设置关系界面上相应对象的值
    /// </summary>
    void SetFileds()
    {
        foreach (KeyValuePair<int, Appointment_Person> item in GameDataController.Appointment_Persons_Datas)
        {
            item.Value.m_Player = m_Player;
        }
    }

    /// <summary>
    /// ---按钮事件---设置显示或隐藏关系框架界面
    /// </summary>
    public void BtnShowAssociationFrame()
    {
        // The branches are tested in order and only one frame opens. With feeling 99, no fere and
        // MarryCondition true, the marry frame opens. With 99 and a fere already set, the reject
        // frame opens with no proposal. With 99, no fere and the condition false, the
        // rejectionWords show with the proposal. When curPerson is already the fere, the married
        // text shows. Otherwise the associate frame opens.
        bg_mask.SetActive(true);

        if (curPerson.curGoodFeeling == 99 && m_Player.fere == null && curPerson.MarryCondition())//可以结婚
        {
            string _str = string.Format(LanguageController.GetText("tx_code_marryHint"), curPerson.AssociateCost.ToString("N0"));
            txMarryHint.text = _str;
            objMarryFrame.SetActive(true);
        }
        else if (curPerson.curGoodFeeling == 99 && m_Player.fere != null)//已经有情缘了
        {
            txRejectHint.text = LanguageController.GetText("tx_code_rejectMerry");
            objRejectFrame.SetActive(true);
            objRejectProposal.SetActive(false);
        }
        else if (curPerson.curGoodFeeling == 99 && m_Player.fere == null && !curPerson.MarryCondition())//不能结婚
        {
            // The stored text holds line breaks as a backslash followed by n, and may contain
            // full-width commas. Both are turned into a newline and an ASCII comma before display.
            txRejectHint.text = curPerson.rejectionWords.Replace("\\n", "\n").Replace('，', ',');
            objRejectFrame.SetActive(true);
            objRejectProposal.SetActive(true);
        }
        else if (curPerson == m_Player.fere)//--无操作
        {
            txRejectHint.text = LanguageController.GetText("tx_code_merryed");
            objRejectFrame.SetActive(true);
            objRejectProposal.SetActive(false);
        }
        else
        {
            objAssociateFrame.SetActive(true);
            imgHead.sprite = curPerson.spHead;
            txName.text = LanguageController.GetText("tx_code_wantmerry");
            string _tempStr = string.Format(LanguageController.GetText("tx_appointcost"), curPerson.AssociateCost);
            txCost.text = _tempStr;
        }        
    }

    /// <summary>
    /// ---按钮事件---
    /// <para> 在关系这里点确认后关闭关系页面并切换角色并且添加化学值</para>
    /// <para> 在选择章节的时候即开始随机了</para>
    /// </summary>
    public void Sure()
    {
        // Money is checked before anything changes, so a failed purchase leaves the player and the
        // person as they were. It still clears curPerson.
        if (m_Player.money < curPerson.AssociateCost)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            bg_mask.SetActive(true);
            objNotEnough.SetActive(true);
            curPerson = null;
            return;
        }

        GameSoundController._instance.PlayCostMoneySound();

        m_Player.money -= curPerson.AssociateCost;
        //建立情缘需要增加年数
        m_Player.SetYearCount();

        curPerson.ChangeGoodFeelingUp();

        curPerson.Associate();

        // curPerson is cleared only after the hooks, so it stays valid while they run.
        curPerson = null;
        bg_mask.SetActive(false);
        objAssociateFrame.SetActive(false);
    }

    /// <summary>
    /// ---按钮事件---关闭界面
    /// </summary>
    public void Cancel()
    {
        // Hides every frame this controller opens, so it can close any of them.
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        curPerson = null;
        bg_mask.SetActive(false);
        objAssociateFrame.SetActive(false);
        objRejectFrame.SetActive(false);
        objMarryFrame.SetActive(false);
        objRejectProposal.SetActive(false);
        objNotEnough.SetActive(false);
    }

    /// <summary>
    /// ---按钮事件---婚姻结婚
    /// </summary>
    public void Marry()
    {
        // Also sets tag_Marry before ChangeGoodFeelingUp and Marry, and makes the person the
        // player's fere. That fere makes BtnShowAssociationFrame show the reject frame for other
        // persons who reach 99.
        if (m_Player.money >= curPerson.AssociateCost)
        {
            GameSoundController._instance.PlayMarry();
            m_Player.money -= curPerson.AssociateCost;
            m_Player.SetYearCount();
            curPerson.tag_Marry = true;
            curPerson.ChangeGoodFeelingUp();
            curPerson.Marry();
            m_Player.fere = curPerson;
            m_Player.marriredTime += 1;
            string _merryPersonstr;
            _merryPersonstr = string.Format(LanguageController.GetText("tx_code_merryRecord"), GameDataController.year, curPerson.name);
            string _tempStr = _merryPersonstr;
            m_Player.addPlayerRecord(_tempStr);
            curPerson = null;
            bg_mask.SetActive(false);
            objMarryFrame.SetActive(false);
        }
        else
        {
            // With too little money nothing is paid and curPerson stays set. The mask stays up.
            objMarryFrame.SetActive(false);
            objNotEnough.SetActive(true);
        }
    }

    /// <summary>
    /// 用于被外边调用
    /// </summary>
    public void CheckAppearConditionForWhichNeedCheckFullTime()
    {
        if (listCheckAppear.Count == 0) { return; }

        // Each listed person decides for itself whether to appear. Init leaves this list empty.
        foreach (Appointment_Person item in listCheckAppear)
        {
            item.CheckAppearCondition();
        }
    }

    /// <summary>
    /// 游戏重提时候  重置数据
    /// </summary>
    public void ResetData()
    {
        //分手情缘
        if (m_Player.fere != null)
        {
            // Divorce runs first so the fere can undo its marriage effects, such as its yearly
            // handler, before the reference is dropped and every person resets.
            m_Player.fere.Divorce();
        }

        m_Player.fere = null;
        foreach (KeyValuePair<int, Appointment_Person> item in GameDataController.Appointment_Persons_Datas)
        {
            item.Value.ResetData();
        }
    }

    #region 第一次需要设置该Item下的按钮，使其激活则item会随机设置

    /// <summary>
    /// 第一次需要设置该Item下的按钮，使其激活则item会随机设置
    /// <para> 设置了值，但不需要重置值----必须要重置item上的值</para>
    /// </summary>
    void SetPersonItemOnFirstTime_New()
    {
        foreach (Transform item in tfPersonContent)
        {
            Destroy(item.gameObject);
        }

        foreach (KeyValuePair<int, Appointment_Person> item in GameDataController.Appointment_Persons_Datas)
        {
            // Child 0 of the prefab must be the name Text and child 1 the feeling Text. Buttons
            // start hidden until a roll or a person's CheckAppearCondition shows them.
            GameObject _tempObj = Instantiate(objPersonItem_Pre, tfPersonContent);
            _tempObj.transform.GetChild(0).GetComponent<Text>().text = item.Value.name;
            _tempObj.transform.GetChild(1).GetComponent<Text>().text = item.Value.curGoodFeeling + string.Empty;

            item.Value.objBtn = _tempObj;
            item.Value.objRedPoint = objRedPoint;
            item.Value.objKnapsackRedPoint = objKnapsackRedPoint;
            item.Value.objAppointmentRedPoint = objAppointmentRedPoint;
            _tempObj.SetActive(false);
            //--
            _tempObj.GetComponent<Button>().onClick.AddListener(item.Value.SetMyself);
            _tempObj.GetComponent<Button>().onClick.AddListener(BtnShowAssociationFrame);
            _tempObj.GetComponent<Button>().onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);
            //默认情缘赋值
            if (item.Value.tag_Show)//创建默认情缘列表
            {
                listDefault.Add(item.Value);
            }

            //--2020年9月11日 预防医生与地主被抽取到家族影响力界面上
            if (item.Value.ID >= 3001 && item.Value.tag_BelongFamilyInfluence
                && GameDataController.Appointment_FactRollPersons_Datas.Contains(item.Value))
            { GameDataController.Appointment_FactRollPersons_Datas.Remove(item.Value); }
        }

        //以防listDefault集合修改，用克隆集合listDefaultClone代替使用
        List<Appointment_Person> listDefaultClone = new List<Appointment_Person>();
        foreach (Appointment_Person item in listDefault)
        {
            item.objRedPoint = objRedPoint;
            item.objKnapsackRedPoint = objKnapsackRedPoint;
            item.objAppointmentRedPoint = objAppointmentRedPoint;
            listDefaultClone.Add(item);
        }

        // Draws two different defaults, since each pick is removed from the clone. With four
        // candidates, the first index comes from 0–3 and the second from the three left.
        // listDefault must hold at least two entries. Each pick is shown, removed from the roll
        // list and stored in listDefaultIsShow.
        for (int j = 0; j < 2; j++)//需要设置2个默认情缘
        {
            int _randTempNum = Random.Range(0, listDefaultClone.Count);
            listDefaultClone[_randTempNum].objBtn.SetActive(true);
            GameDataController.Appointment_FactRollPersons_Datas.Remove(listDefaultClone[_randTempNum]);
            //2020年9月11日--添加该集合
            listDefaultIsShow.Add(listDefaultClone[_randTempNum]);
            listDefaultClone.RemoveAt(_randTempNum);
        }
    }

    /// <summary>
    /// 重置关系和默认情缘----点击确认时候的按钮  【这里会重置并重新设置个默认情缘】
    /// </summary>
    public void ResetDefaultFere_New()
    {
        //重置默认情缘---设置为不激活
        foreach (Appointment_Person item in listDefault)
        {
            // All default buttons are hidden first, so in the pool only the two new picks stay
            // visible.
            item.objBtn.SetActive(false);
        }


        //移除上一个抽到的默认情缘
        GameDataController.Appointment_FactRollPersons_Datas.RemoveAt(GameDataController.Appointment_FactRollPersons_Datas.Count - 1);
        //2020年9月11日--将之前抽到的添加回去，防止有抽完的问题
        foreach (Appointment_Person item in listDefaultIsShow)
        {
            // The line above removes the last entry of the roll list, so that list must not be
            // empty. The previous two picks are then added back so repeated resets do not empty
            // it.
            GameDataController.Appointment_FactRollPersons_Datas.Add(item);
        }

        //之前那两个默认情缘需要添加到该list，已经登场过的略去。[防止不能继续角色轮替问题],比如乔布斯一己之力让豪门集合条件达成导致陷入无限抽乔布斯与无法抽到未登场角色的无限死循环
        foreach (Appointment_Person item in GameDataController.Appointment_FamilyInfluencePersons_Datas)
        {
            // The Contains check stops any person from being added twice.
            if (!item.tag_BelongFamilyInfluence && !GameDataController.Appointment_FactRollPersons_Datas.Contains(item))
            { GameDataController.Appointment_FactRollPersons_Datas.Add(item); }
        }
        //清空上一个依赖，以记录新的默认情缘
        listDefaultIsShow.Clear();
        //以防listDefault集合修改，用克隆集合listDefaultClone代替使用
        List<Appointment_Person> listDefaultClone = new List<Appointment_Person>();
        foreach (Appointment_Person item in listDefault)
        {
            listDefaultClone.Add(item);
        }

        // Same draw as the first time. listDefaultIsShow was just cleared, so it holds only these
        // picks.
        for (int j = 0; j < 2; j++)//需要设置2个默认情缘
        {
            int _randTempNum = Random.Range(0, listDefaultClone.Count);
            listDefaultClone[_randTempNum].objBtn.SetActive(true);
            GameDataController.Appointment_FactRollPersons_Datas.Remove(listDefaultClone[_randTempNum]);
            //2020年9月11日--添加该集合
            listDefaultIsShow.Add(listDefaultClone[_randTempNum]);
            listDefaultClone.RemoveAt(_randTempNum);
        }
    }
    #endregion


    /// <summary>
    /// 是否拥有了三线大男孩
    /// </summary>
    /// <returns></returns>
    public bool IfUsedThreeLineIdol()
    {
        // Compares references with the entry at key 2001, which must exist or the indexer throws.
        // If that entry is not an Appointment_Ps_ThreeLineIdol, the as cast yields null.
        if (curPerson == GameDataController.Appointment_Persons_Datas[2001] as Appointment_Ps_ThreeLineIdol)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
