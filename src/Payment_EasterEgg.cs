/*
 * Runs server-backed research projects. Init(Player) builds one button per research entry, paired
 * with a Payment_EasterEgg_Data held in listEasterEgg. Enabling the object registers for
 * "project_rsp" replies and requests current progress. Pay() checks money locally and sends a
 * research request, and each donation sub-button sends a donation query. OnRecieve routes replies
 * by type to GetProgressData, GetResearchData or GetDonationData. Each request subscribes a
 * timeout checker to checkTimeoutEvent, which Update runs every frame; a checker that reaches its
 * limit flags its request so a late reply is dropped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;

public class Payment_EasterEgg : MonoBehaviour, IRecieveFromServer
{

    private Player m_Player;
    public Transform objEasterEgg_parent;
    public Text cost_UI;//消费金额文本
    public GameObject ObjBG;//彩蛋描述背景
    public GameObject notEnough_Obj;//余额不足
    public GameObject objBtn_Pre;//research_btn预制体
    public GameObject introduce_Obj;//介绍彩蛋预制体
    public Text txItem;
    public Text txProperty;
    public GameObject objBg_Mask;
    public GameObject objNotEnough;//钱不够提示
    public GameObject objLoading;//加载loading图标
    public GameObject objFeedback;//查询反馈
    public Text txFeedback;//反馈文本

    public string name = "EasterEgg";
    public double discount = 1;
    public long TotalValues;//总付款

    public Payment_EasterEgg_Data curEasterEgg;
    /// <summary>
    /// Parallel to GameDataController.ResearchData_List: entry i is built from research entry i, so
    /// the button index m passed to Pay selects the same project.
    /// </summary>
    private List<Payment_EasterEgg_Data> listEasterEgg = new List<Payment_EasterEgg_Data>();

    #region 定时查询协程控制
    private delegate void CheckTimeout();
    /// <summary>
    /// Holds the timeout checkers of requests still awaiting a reply. Update invokes it once per
    /// frame, and each checker is removed on timeout or when its reply arrives.
    /// </summary>
    private event CheckTimeout checkTimeoutEvent;

    private float checkProgressTimeLimit = 1f;//定时查询科研进度
    private float curCheckProgress;
    /// <summary>
    /// Set when the progress query times out, so that a late reply is ignored. This flag and
    /// curCheckProgress are cleared only by ResetData on disable, which matches the single progress
    /// query started in OnEnable.
    /// </summary>
    private bool tag_CheckProgressTimeout;

    private float checkResearchTimeLimit = 1f;//定时查询研究反馈
    private float curCheckResearch;
    private bool tag_CheckResearchTimeout;

    private float checkDonationTimeLimit = 1f;
    private float curCheckDonation;
    private bool tag_CheckDonationTimeout;
    #endregion

    #region 生命周期

    private void OnEnable()
    {
        // Registration comes before the progress query so that the reply can reach OnRecieve.
        Register();
        StartCoroutine(OnlyCheckProgress());
    }

    private void Update()
    {
        if (checkTimeoutEvent != null)//定时查询是否超时
        {
            checkTimeoutEvent();
        }
    }
    private void OnDisable()
    {
        // Dropping every pending checker and resetting the counters means a re-enabled panel
        // starts with no stale timeouts.
        UnRegister();
        checkTimeoutEvent = null;
        ResetData();
    }

    #endregion

    #region 公共状态

    public long CurCostMoney
    {
        get
        {
            // With nothing selected the cost reads as 0; otherwise it is the project money times
            // discount, rounded to a whole number by Convert.ToInt64.
            if (curEasterEgg == null)
            {
                return 0;
            }
            return Convert.ToInt64(curEasterEgg.money * discount);
        }
    }
    public void Cancel()
    {
        // Clearing the selection makes CurCostMoney read 0 until another project is chosen.
        curEasterEgg = null;
        ObjBG.SetActive(false);
        objBg_Mask.SetActive(false);
        notEnough_Obj.SetActive(false);
    }
    #endregion
    #region 彩蛋类具体方法
    public void Pay()/// 确定
    {
        // The money check here is local only and charges nothing. The deduction happens in
        // GetResearchData when the server reports success, and it uses the project's undiscounted
        // money.
        if (m_Player.money < CurCostMoney)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            ObjBG.SetActive(false);
            objNotEnough.SetActive(true);
            curEasterEgg = null;
        }
        else
        {
            GameSoundController._instance.PlayCostMoneySound();
            StartCoroutine(SendResearchMsg(curEasterEgg.serverID));
            ObjBG.SetActive(false);
            // The mask stays on and the loading icon shows while the research reply or its timeout
            // is awaited.
            objBg_Mask.SetActive(true);
            objLoading.SetActive(true);
        }
    }
    public void Pay(string str, int m)
    {
        if (GameDataController.isill)//如果生病
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
        }
        else
        {
            objBg_Mask.SetActive(true);
            ShowDetailMsg(m);
            ObjBG.SetActive(true);
        }
    }
    /// <summary> 展示详情 </summary>
    void ShowDetailMsg(int m)
    {
        // Indexes listEasterEgg rather than the global list, so Init must have run first.
        SetCurrentValue(listEasterEgg[m]);
        txItem.text = "您要研究“" + curEasterEgg.name + "”吗？";
        // N0 formats with group separators and no decimals, for example 12345 becomes 12,345 under
        // a culture that uses commas.
        cost_UI.text = "将花费 " + curEasterEgg.money.ToString("N0");
        txProperty.text = CheckProperty(curEasterEgg);
    }
    string CheckProperty(Payment_EasterEgg_Data prd)
    {
        // Lists only reputation and health, skipping zero values. A negative value is written as
        // the reduce label followed by its magnitude, so health -3 becomes the health-reduce text
        // then 3.
        string temp = string.Empty;
        if (prd.reputarion != 0)
        {
            if (prd.reputarion > 0)
            {
                temp += "名声加" + prd.reputarion + " ";
            }
            else
            {
                temp += "名声减" + (-prd.reputarion) + " ";
            }
        }
        if (prd.health != 0)
        {
            if (prd.health > 0)
            {
                temp += "健康加" + prd.health + " ";
            }
            else
            {
                temp += "健康减" + (-prd.health) + " ";
            }
        }
        return temp;
    }
    /// <summary> 设置当前彩蛋 </summary>
    void SetCurrentValue(Payment_EasterEgg_Data prd)
    {
        curEasterEgg = prd;
    }

    public void Init(Player m_Player)
    {
        this.m_Player = m_Player;
        // The list and the button children are rebuilt from scratch, so calling Init again
        // replaces the earlier projects.
        listEasterEgg.Clear();
        Transform parent = objEasterEgg_parent;
        foreach (Transform item in parent)
        {
            Destroy(item.gameObject);
        }
        for (int i = 0; i < GameDataController.ResearchData_List.Count; i++)
        {
            Research_Data rd = GameDataController.ResearchData_List[i];
            GameObject temp = Instantiate(objBtn_Pre, parent);
            temp.GetComponent<Image>().sprite = rd.spBtnBG;
            temp.transform.GetChild(0).GetComponent<Text>().text = rd.name;
            // The prefab's children are used by position: 1 is the progress fill image, 2 the
            // percent text and 3 the donation button. Later replies update the project through
            // these references.
            Payment_EasterEgg_Data data = new Payment_EasterEgg_Data { name = rd.name, money = rd.money, reputarion = rd.reputarion, health = rd.health, serverID = rd.serverID, objBtn = temp,
                imgProgress = temp.transform.GetChild(1).GetComponent<Image>(), txProgress = temp.transform.GetChild(2).GetComponent<Text>(), BtnDonationMsg = temp.transform.GetChild(3).GetComponent<Button>() };
            // Until the first progress reply arrives, the bar shows the data object's initial
            // progress as a 0–1 fill fraction plus a percent label.
            data.imgProgress.fillAmount = data.progress / 100f;
            data.txProgress.text = data.progress + " %";
            listEasterEgg.Add(data);
            // Copy of i so each click handler keeps its own index; data is already a fresh local
            // for each iteration.
            var m = i;
            temp.GetComponent<Button>().onClick.AddListener(() => { Pay(data.name, m); });
            data.BtnDonationMsg.onClick.AddListener(() => { StartCoroutine(SendDonationMsg(data.serverID)); });
        }
    }
    #endregion
    public long GetTotalValues()
    {
        return TotalValues;
    }

    public void ClearTotalValues()
    {
        TotalValues = 0L;
    }
    #region 网络相关
    public void Register()
    {
        // All three reply types arrive on this single "project_rsp" channel and are told apart in
        // OnRecieve.
        NetManager.instance.RegisterFromServer(this, "project_rsp");
    }

    public void UnRegister()
    {
        NetManager.instance.UnRegisterFromServer(this, "project_rsp");
    }

    public void OnRecieve(string funcbody)
    {
        JsonData json = JsonMapper.ToObject(funcbody);

        // Any error reply cancels all three pending timeouts at once, whichever request it
        // answers, and shows a generic failure. The timed-out flags are not set on this path.
        if (json["err"].ToString() != "ok")//请求科研信息失败
        {
            Debug.Log("Get EasterEgg Message Fail");
            checkTimeoutEvent -= CheckProgressTimeout;
            checkTimeoutEvent -= CheckResearchTimeout;
            checkTimeoutEvent -= CheckDonationTimeout;
            txFeedback.text = "请求失败";
            objLoading.SetActive(false);
            objFeedback.SetActive(true);
            return;
        }

        // Each branch re-parses the raw body with JsonUtility into its own typed class; a type
        // matching none of the three is ignored.
        if (json["type"].ToString() == "selectProgress")//获取科研信息
        {
            GetProgressData(funcbody);
        }
        else if (json["type"].ToString() == "research")//研究反馈
        {
            GetResearchData(funcbody);
        }
        else if (json["type"].ToString() == "donation")//捐赠反馈
        {
            GetDonationData(funcbody);
        }
    }
    IEnumerator OnlyCheckProgress()//发送科研进度查询
    {
        // The checker is subscribed before any socket initialisation is awaited, so connection
        // time counts toward the one-second limit. The research and donation requests follow the
        // same order.
        checkTimeoutEvent += CheckProgressTimeout;
        objBg_Mask.SetActive(true);
        objLoading.SetActive(true);
        if (!NetManager.instance.ifIsInit())//网络未初始化
        {
            yield return StartCoroutine(NetManager.instance.InitSocket());
        }
        // If sending throws, the network is marked uninitialised so that the next request
        // reinitialises the socket, and the exception is rethrown. The timeout checker stays
        // subscribed and will later report the failure.
        try
        {
            NetManager.instance.SocketSend("get_current_progress", "{}");
        }
        catch (Exception e)
        {
            Debug.Log("SendProgressFail:" + e);
            NetManager.instance.SetIsInItFalse();
            throw;
        }
    }
    IEnumerator SendResearchMsg(int projectID)//发送研究
    {
        // The counter and flag are reset for every research request, so an earlier research
        // timeout does not block this reply.
        curCheckResearch = 0;
        tag_CheckResearchTimeout = false;
        checkTimeoutEvent += CheckResearchTimeout;
        if (!NetManager.instance.ifIsInit())//网络未初始化
        {
            yield return StartCoroutine(NetManager.instance.InitSocket());
        }
        try
        {
            JsonData json = new JsonData();
            // The request carries the guest id as openid and the project's serverID as projectId.
            json["openid"] = GameDataController._instance.GetGuestId();
            json["projectId"] = projectID;
            NetManager.instance.SocketSend("research_project", json);
        }
        catch (Exception e)
        {
            Debug.Log("SendResearchFail:" + e);
            NetManager.instance.SetIsInItFalse();
            throw;
        }
    }
    IEnumerator SendDonationMsg(int projectID)//发送捐赠查询
    {
        curCheckDonation = 0;
        tag_CheckDonationTimeout = false;
        checkTimeoutEvent += CheckDonationTimeout;
        objBg_Mask.SetActive(true);
        objLoading.SetActive(true);
        if (!NetManager.instance.ifIsInit())//网络未初始化
        {
            yield return StartCoroutine(NetManager.instance.InitSocket());
        }
        try
        {
            JsonData json = new JsonData();
            json["openid"] = GameDataController._instance.GetGuestId();
            json["projectId"] = projectID;
            NetManager.instance.SocketSend("research_project_donation", json);
        }
        catch (Exception e)
        {
            Debug.Log("SendDonationFail:" + e);
            NetManager.instance.SetIsInItFalse();
            throw;
        }
    }
    /// <summary> 获取科研信息 </summary>
    void GetProgressData(string funcbody)
    {
        // A reply that arrives after the timeout fired is discarded.
        if (tag_CheckProgressTimeout)
        {
            return;
        }
        checkTimeoutEvent -= CheckProgressTimeout;

        objLoading.SetActive(false);
        objBg_Mask.SetActive(false);
        ProgressData progressData = JsonUtility.FromJson<ProgressData>(funcbody);
        // Each returned project is matched to local entries where projectId equals serverID;
        // unmatched projects change nothing. For a fractional progress such as 37.6, the bar fills
        // to 0.376 and the label reads 38 %, because Convert.ToInt32 rounds.
        foreach (ProgressMsg item in progressData.projectList)
        {
            foreach (Payment_EasterEgg_Data item2 in listEasterEgg)
            {
                if (item2.serverID == item.projectId)
                {
                    item2.imgProgress.fillAmount = item.progress / 100f;
                    item2.txProgress.text = Convert.ToInt32(item.progress) + " %";
                }
            }
        }
    }
    void GetResearchData(string funcbody)
    {
        if (tag_CheckResearchTimeout)
        {
            return;
        }
        checkTimeoutEvent -= CheckResearchTimeout;
        ResearchData researchData = JsonUtility.FromJson<ResearchData>(funcbody);
        Payment_EasterEgg_Data data = null;//研究完成的项目

        // Takes the first local entry with the reply's projectId, or leaves data null if none
        // matches.
        foreach (Payment_EasterEgg_Data item2 in listEasterEgg)
        {
            if (item2.serverID == researchData.projectId)
            {
                data = item2;
                break;
            }
        }

        // State -1 is failure, 0 is an already completed project and 1 is success. Any other state
        // keeps the previous feedback text but still opens the panel.
        if (researchData.state == -1)//研究失败
        {
            txFeedback.text = "研究失败";
        }
        else if (researchData.state == 0)//已完成的项目
        {
            txFeedback.text = "该研究已完成";
        }
        else if (researchData.state == 1)//研究成功
        {
            txFeedback.text = "研究成功";
            // Only a success with a matched project updates the bar and charges the player. It
            // deducts the project's money without the discount and applies its reputation and
            // health changes.
            if (data != null)
            {
                data.txProgress.text = Convert.ToInt32(researchData.progress) + " %";
                data.imgProgress.fillAmount = researchData.progress / 100f;

                m_Player.money -= data.money;
                m_Player.ChangeReputation(data.reputarion);
                m_Player.ChangeHealth(data.health);
            }
        }

        objFeedback.SetActive(true);
        objLoading.SetActive(false);
    }
    void GetDonationData(string funcbody)
    {
        if (tag_CheckDonationTimeout)
        {
            return;
        }
        checkTimeoutEvent -= CheckDonationTimeout;
        DonationData donationDate = JsonUtility.FromJson<DonationData>(funcbody);
        // Shows the name of the top contributor and that contribution, formatted with group
        // separators.
        txFeedback.text = "当前" + donationDate.name + "贡献率最高\n";
        txFeedback.text += "贡献了" + donationDate.money.ToString("N0");
        objFeedback.SetActive(true);
        objLoading.SetActive(false);
    }
    #endregion
    #region 定时查询检查方法
    void CheckProgressTimeout()
    {
        // Accumulates frame time while subscribed. At one second the checker unsubscribes itself,
        // sets the flag that makes GetProgressData ignore a late reply, and shows a
        // network-failure message.
        curCheckProgress += Time.deltaTime;
        if (curCheckProgress >= checkProgressTimeLimit)
        {
            checkTimeoutEvent -= CheckProgressTimeout;
            tag_CheckProgressTimeout = true;
            objLoading.SetActive(false);
            txFeedback.text = "网络不稳定,获取科研进度失败";
            objFeedback.SetActive(true);
        }
    }
    void CheckResearchTimeout()
    {
        curCheckResearch += Time.deltaTime;
        if (curCheckResearch >= checkResearchTimeLimit)
        {
            checkTimeoutEvent -= CheckResearchTimeout;
            tag_CheckResearchTimeout = true;
            objLoading.SetActive(false);
            txFeedback.text = "网络不稳定,研发失败";
            objFeedback.SetActive(true);
            // A research or donation timeout also clears the current selection, so CurCostMoney
            // reads 0 afterwards.
            curEasterEgg = null;
        }
    }
    void CheckDonationTimeout()
    {
        curCheckDonation += Time.deltaTime;
        if (curCheckDonation >= checkDonationTimeLimit)
        {
            checkTimeoutEvent -= CheckDonationTimeout;
            tag_CheckDonationTimeout = true;
            objLoading.SetActive(false);
            txFeedback.text = "网络不稳定,查询贡献率失败";
            objFeedback.SetActive(true);
            curEasterEgg = null;
        }
    }
    #endregion

    /// <summary>
    /// Called on disable; this is the only place where the progress flag and counter are cleared.
    /// </summary>
    void ResetData()
    {
        tag_CheckProgressTimeout = false;
        curCheckProgress = 0;
        tag_CheckResearchTimeout = false;
        curCheckResearch = 0;
        curCheckDonation = 0;
        tag_CheckDonationTimeout = false;
    }
}
