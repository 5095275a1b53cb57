/*
 * Drives the leaderboard panel. On enable it fills a local ranking, placing the player's money
 * among six fixed entries, and an older tier label. It then makes sure the network socket is up.
 * GetMsgFromServer sends a ranklist request and starts a 10 second timer run from Update.
 * OnRecieve fills the world list from the "get_user_ranklist_rsp" reply and stops the timer, or
 * drops the reply if the timer already expired. A static flag in GameDataController marks the
 * world list as loaded, so later requests return early and Cancel keeps the loaded list.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TopController : MonoBehaviour, IRecieveFromServer
{
    public ScienceTreeTabBtnController m_ScienceTreeTabBtnController;
    public Text totalMoney_UI;
    public Text level_Text;
    public GameObject playData_Obj;


    public GameObject[] arrObjTopItem;
    public GameObject objPlayerData;
    public Button btnLocalTop;
    public Button btnCountryTop;
    public GameObject objLocalTop;
    public GameObject objWorldTop;

    public GameObject preWorldItem;
    public Transform tfWorldTop;
    public Text txSelfNo;

    public GameObject objLoading;
    public Text txGetDataFail;

    public Button btnReconnect;

    /// <summary>
    /// Set when the timer expires, so a reply arriving afterwards is discarded by OnRecieve.
    /// </summary>
    private bool tag_Timeout;

    /// <summary>
    /// True while a request is waiting for its reply or for the timeout. GetMsgFromServer refuses
    /// to start a second request while it is set.
    /// </summary>
    private bool tag_CalTimeProcess;
    private float calTime;
    private float limitTime = 10f;
    private delegate void delCalTime();
    /// <summary>
    /// Holds at most CalTime. GetMsgFromServer clears it before subscribing, and Update invokes it
    /// once per frame.
    /// </summary>
    private event delCalTime calTimeEvent;
   


    //挑战觅食节点
    public GameObject objChallenge;
    Player m_Player;
    public bool tag_showChallenge;
    public UIController m_UIController;


    public Text txLocal;
    public GameObject objLocalTitle;
    public GameObject objChallengeTitle;

    /// <summary>
    /// Must run before the panel is first enabled, because ShowRank in OnEnable reads m_Player.
    /// </summary>
    public void Init()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }
    /// <summary>
    /// Sets the local tab title for challenge or normal mode and resets the tabs to the first one.
    /// It registers for the ranklist reply, paired with the unregister in OnDisable, and fills both
    /// local displays. When offline and the world list has never loaded, it shows the
    /// connect-to-network message and quits the socket; otherwise it starts socket initialisation
    /// if needed.
    /// </summary>
    private void OnEnable()
    {
        if (m_UIController.showChallenge)
        {
            txLocal.text = LanguageController.GetText("tx_code_challengeRankName");
            objLocalTitle.SetActive(false);
            objChallengeTitle.SetActive(true);
        }
        else
        {
            txLocal.text = LanguageController.GetText("tx_code_localRankName");
            objLocalTitle.SetActive(true);
            objChallengeTitle.SetActive(false);
        }
        m_ScienceTreeTabBtnController.ShowFirstBtn();

        NetManager.instance.RegisterFromServer(this, "get_user_ranklist_rsp");

        OldRanklistMethod();
        ShowRank();

        if (Application.internetReachability == NetworkReachability.NotReachable && !GameDataController.tag_GameTopLoadFinished)
        {
            txGetDataFail.text = LanguageController.GetText("tx_code_PleaseConnectNet");
            txGetDataFail.gameObject.SetActive(true);
            btnReconnect.gameObject.SetActive(true);
            objLoading.SetActive(false);
            Debug.Log("没网");
            NetManager.instance.SocketQuit();
        }
        else
        {
            if (!NetManager.instance.ifIsInit())
            {
                StartCoroutine(NetManager.instance.InitSocket());
            }
        }
    }
    private void OnDisable()
    {
        NetManager.instance.UnRegisterFromServer(this, "get_user_ranklist_rsp");
    }

    private void Update()
    {
        if (calTimeEvent != null)
        {
            calTimeEvent();
        }
    }

    /// <summary>
    /// Adds each frame's delta time until limitTime, so ten seconds by default. It then
    /// unsubscribes itself, marks the timeout and shows the bad-network message with the reconnect
    /// button.
    /// </summary>
    private void CalTime()
    {
        if (calTime < limitTime)
        {
            calTime += Time.deltaTime;
        }
        else
        {
            calTimeEvent -= CalTime;
            tag_CalTimeProcess = false;
            tag_Timeout = true;
            objLoading.SetActive(false);
            txGetDataFail.text = LanguageController.GetText("tx_code_BadNet");
            txGetDataFail.gameObject.SetActive(true);
            btnReconnect.gameObject.SetActive(true);
            calTime = 0;
            tag_CalTimeProcess = false;
        }
    }

    /// <summary>
    /// Maps the player's total money to a label. The tiers are 10,000,000,000 or more for Top 1,
    /// 5,000,000,000 for Top 2 and 1,000,000,000 for Top 3, followed by three localized tiers at
    /// 100,000,000, 10,000,000 and 1,000,000. For example, 250,000,000 / 100,000,000 = 2 picks the
    /// first localized tier, and 3,000,000 gives 0, 0 and then 3, so it picks the last.
    /// </summary>
    void OldRanklistMethod()
    {
        if (GameDataController.isGameStart)
        {

            playData_Obj.SetActive(true);

            long tem_TotalMoney = m_Player.GetTotalMoney();
            totalMoney_UI.text = tem_TotalMoney + "";

            if (tem_TotalMoney >= 10000000000)
            {
                level_Text.text = "Top 1";
            }
            else if (tem_TotalMoney >= 5000000000)
            {
                level_Text.text = "Top 2";
            }
            else if (tem_TotalMoney >= 1000000000)
            {
                level_Text.text = "Top 3";
            }
            else if (tem_TotalMoney / 100000000 > 0)
            {
                level_Text.text = LanguageController.GetText("tx_code_ECount_summ");
            }
            else if (tem_TotalMoney / 10000000 > 0)
            {
                level_Text.text = LanguageController.GetText("tx_code_BCount_summ");
            }
            else if (tem_TotalMoney / 1000000 > 0)
            {
                level_Text.text = LanguageController.GetText("tx_code_MCount_summ");
            }
            else
            {
                level_Text.text =  LanguageController.GetText("tx_code_NotDuringTop");
            }

        }
        else
        {
            playData_Obj.SetActive(false);
        }
    }

    /// <summary>
    /// Reads a ranklist stored as JSON under "RanklistData" and writes one row per entry, so
    /// arrObjTopItem must be at least as long as the list. The first entry whose name equals the
    /// player's name supplies the rank and money. A rank of 0 means no match and shows the
    /// not-ranked text.
    /// </summary>
    void NewRanklistMethod()
    {
        bool tag = true;

        int selfTopNo = 0;
        long totalMoney = 0;
        LocalSelfJsonData localSelfJsonData = PlayerPrfsTools.PlayData;

        string rankListData = PlayerPrefs.GetString("RanklistData");
        RanklistJsonData ranklistJsonData = JsonUtility.FromJson<RanklistJsonData>(rankListData);

        List<RanklistPlayer> tem_RanklistPlayer = ranklistJsonData.listRanklistPlayer;
        for (int i = 0; i < tem_RanklistPlayer.Count; i++)
        {
            if (tem_RanklistPlayer[i].name == localSelfJsonData.name && tag)
            {
                tag = false;

                selfTopNo = tem_RanklistPlayer[i].rankNo;
                totalMoney = tem_RanklistPlayer[i].money;
            }

            arrObjTopItem[i].transform.Find("No").GetComponent<Text>().text = tem_RanklistPlayer[i].rankNo + ".";
            arrObjTopItem[i].transform.Find("name").GetComponent<Text>().text = tem_RanklistPlayer[i].name;
            arrObjTopItem[i].transform.Find("money").GetComponent<Text>().text = tem_RanklistPlayer[i].money + "";
        }

        objPlayerData.transform.Find("totalMoney").GetComponent<Text>().text = string.Empty + totalMoney + "";
        if (selfTopNo == 0)
        {
            objPlayerData.transform.Find("level").GetComponent<Text>().text = LanguageController.GetText("tx_code_NoTop");
        }
        else
        {
            objPlayerData.transform.Find("level").GetComponent<Text>().text = "Top." + selfTopNo;
        }
    }


    /// <summary>
    /// Builds seven rows: six fixed names whose money matches the thresholds in OldRanklistMethod,
    /// plus the player. This needs at least seven arrObjTopItem entries.
    /// </summary>
    private void ShowRank()
    {
        long tem_TotalMoney = m_Player.GetTotalMoney();
        LocalSelfJsonData localSelfJsonData = PlayerPrfsTools.PlayData;

        TopPlayer tem_A = new TopPlayer(LanguageController.GetText("tx_code_xiaomage"), 10000000000);
        TopPlayer tem_B = new TopPlayer(LanguageController.GetText("tx_code_majieke"), 5000000000);
        TopPlayer tem_C = new TopPlayer(LanguageController.GetText("tx_code_wangxiaozhang"), 1000000000);
        TopPlayer tem_D = new TopPlayer(LanguageController.GetText("tx_code_dingsanshi"), 100000000);
        TopPlayer tem_E = new TopPlayer(LanguageController.GetText("tx_code_leibusi"), 10000000);
        TopPlayer tem_F = new TopPlayer(LanguageController.GetText("tx_code_naichamei"), 1000000);

        TopPlayer tem_M = new TopPlayer(localSelfJsonData.name, tem_TotalMoney);


        List<TopPlayer> tem_TopPlayerList = new List<TopPlayer>();
        tem_TopPlayerList.Add(tem_A);
        tem_TopPlayerList.Add(tem_B);
        tem_TopPlayerList.Add(tem_C);
        tem_TopPlayerList.Add(tem_D);
        tem_TopPlayerList.Add(tem_E);
        tem_TopPlayerList.Add(tem_F);
        tem_TopPlayerList.Add(tem_M);

        //进行排序
        for (int i = 0; i < tem_TopPlayerList.Count; i++)
        {
            for (int j = 0; j < tem_TopPlayerList.Count - 1 - i; j++)
            {
                if ( tem_TopPlayerList[j].money < tem_TopPlayerList[j + 1].money )
                {
                    TopPlayer tem = tem_TopPlayerList[j];
                    tem_TopPlayerList[j] = tem_TopPlayerList[j + 1];
                    tem_TopPlayerList[j + 1] = tem;
                }
            }
        }

        //替换成玩家自己
        for (int i = 0; i < tem_TopPlayerList.Count; i++)
        {
            arrObjTopItem[i].transform.Find("No").GetComponent<Text>().text = (i+1) + ".";
            // Rows are matched to the player by name and drawn in orange. Money is written with
            // "N0", which adds group separators and no decimals.
            if (tem_TopPlayerList[i].name == localSelfJsonData.name)
            {
                arrObjTopItem[i].transform.Find("name").GetComponent<Text>().text = "<color=#FE5918FF>" + tem_TopPlayerList[i].name + "</color>";
            }
            else
            {
                arrObjTopItem[i].transform.Find("name").GetComponent<Text>().text = tem_TopPlayerList[i].name;
            }
            arrObjTopItem[i].transform.Find("money").GetComponent<Text>().text = tem_TopPlayerList[i].money.ToString("N0");
        }
    }


    //目前前台显示localtop和challengeTop
    public void ShowLocalData()
    {
        if (tag_showChallenge)
        {
            objWorldTop.SetActive(false);
            objLocalTop.SetActive(false);
            objChallenge.SetActive(true);
        }
        else
        {
            objWorldTop.SetActive(false);
            objLocalTop.SetActive(true);
            objChallenge.SetActive(false);
        }
    }

    public void ShowWorldData()
    {
        objChallenge.SetActive(false);
        objLocalTop.SetActive(false);
        objWorldTop.SetActive(true);
    }

    /// <summary>
    /// Returns at once if the world list already loaded or a request is in progress. Otherwise it
    /// clears the old rows, shows the loading indicator and either shows the offline message or
    /// arms the timer and starts the request. Destroy is deferred to the end of the frame, so
    /// destroying children while iterating the transform is allowed.
    /// </summary>
    public void GetMsgFromServer()
    {
        if (GameDataController.tag_GameTopLoadFinished)
        {
            return;
        }
        if (tag_CalTimeProcess)
        {
            Debug.Log("正在接收");
            return;
        }
        txSelfNo.text = string.Empty;
        if (tfWorldTop.childCount > 0)
        {
            foreach (Transform item in tfWorldTop)
            {
                if (item != null)
                {
                    Destroy(item.gameObject);
                }
            }
        }
        objLoading.SetActive(true);



        txGetDataFail.gameObject.SetActive(false);
        btnReconnect.gameObject.SetActive(false);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            txGetDataFail.text = LanguageController.GetText("tx_code_PleaseConnectNet");
            txGetDataFail.gameObject.SetActive(true);
            btnReconnect.gameObject.SetActive(true);
            objLoading.SetActive(false);
            Debug.Log("没网");
            NetManager.instance.SocketQuit();
            return;
        }
        tag_CalTimeProcess = true;
        // Clearing the event before subscribing keeps CalTime from being added twice.
        calTimeEvent = null;
        calTimeEvent += CalTime;
        tag_Timeout = false;
        calTime = 0f;
        StartCoroutine(GetRankListData());
    }

    /// <summary>
    /// Waits one frame, and initialises the socket first if needed. It then sends
    /// "get_user_ranklist" with the stored guest id and the platform. A send failure is logged, the
    /// socket is marked uninitialised so the next attempt re-initialises it, and the exception is
    /// rethrown.
    /// </summary>
    IEnumerator GetRankListData()
    {
        yield return null;
        if (!NetManager.instance.ifIsInit())
        {
            yield return StartCoroutine(NetManager.instance.InitSocket());
        }
        try
        {
            objLoading.SetActive(true);
            JsonData jd = new JsonData();
            jd["openid"] = GetGuestId();
            jd["plat"] = "android";

            NetManager.instance.SocketSend("get_user_ranklist", jd);
        }
        catch (Exception e)
        {
            Debug.Log("GetWorldFail:" + e );
            NetManager.instance.SetIsInItFalse();
            throw;
        }

    }

    /// <summary>
    /// Called with the raw reply body for "get_user_ranklist_rsp".
    /// </summary>
    public void OnRecieve(string funcbody)
    {
        // The timeout already showed the failure message, so this late reply only resets the
        // request state.
        if (tag_Timeout)
        {
            tag_Timeout = false;
            tag_CalTimeProcess = false;
            calTime = 0f;
            return;
        }
        try
        {
            JsonData jd = JsonMapper.ToObject(funcbody);
            // Returning here leaves the timer subscribed, so the bad-network message still appears
            // when limitTime runs out.
            if (jd["err"].ToString() != "ok")
            {
                Debug.Log("Rank jd analyze wrong");
                return;

            }
            calTimeEvent -= CalTime;
            calTime = 0f;
            foreach (Transform item in tfWorldTop)
            {
                if (item != null)
                {
                    Destroy(item.gameObject);
                }
            }
            // Parsed again with JsonUtility, so the field names of RankingListWorldData and
            // WorldItemMsg must match the reply's keys.
            RankingListWorldData worldData = JsonUtility.FromJson<RankingListWorldData>(funcbody);
            for (int i = 0; i < worldData.ranklist.Length; i++)
            {
                // The item prefab's first four children are the rank, province, name and money
                // texts, in that order.
                GameObject tem_WorldItem = Instantiate(preWorldItem, tfWorldTop);
                tem_WorldItem.transform.GetChild(0).GetComponent<Text>().text = worldData.ranklist[i].No.ToString() + ".";
                tem_WorldItem.transform.GetChild(1).GetComponent<Text>().text = worldData.ranklist[i].province;
                // The player's own row is the one whose No equals userNo.
                if (worldData.ranklist[i].No == worldData.userNo)
                {
                    //修改字体颜色
                    tem_WorldItem.transform.GetChild(2).GetComponent<Text>().text = "<color=#FE5918FF>" + worldData.ranklist[i].name + "</color>";
                }
                else
                {
                    tem_WorldItem.transform.GetChild(2).GetComponent<Text>().text = worldData.ranklist[i].name;
                }

                tem_WorldItem.transform.GetChild(3).GetComponent<Text>().text = worldData.ranklist[i].money.ToString("N0");
            }
            // A userNo of -1 means the player is not in the list.
            if (worldData.userNo != -1)
            {
                txSelfNo.text = worldData.userNo.ToString();
            }
            else
            {
                txSelfNo.text = LanguageController.GetText("tx_code_notInTop");
            }

            objLoading.SetActive(false);
            txGetDataFail.gameObject.SetActive(false);
            btnReconnect.gameObject.SetActive(false);
            tag_CalTimeProcess = false;


            // Static flag: later GetMsgFromServer calls return early, and Cancel and OnEnable keep
            // this list.
            GameDataController.tag_GameTopLoadFinished = true;
        }
        catch (Exception e)
        {
            tag_CalTimeProcess = false;
            Debug.Log("Rank jd analyze wrong"  );
            Debug.Log(e);
        }
    }

    /// <summary>
    /// Creates the guest id once and persists it. The id is the first 16 characters of a new Guid
    /// string, which with the default format are 8 hex digits, a hyphen, 4 hex digits, a hyphen and
    /// 2 hex digits.
    /// </summary>
    private string GetGuestId()
    {
        if (PlayerPrefs.GetString("openid") == string.Empty)
        {
            PlayerPrefs.SetString("openid", Guid.NewGuid().ToString().Substring(0, 16));
            PlayerPrefs.Save();
        }
        return PlayerPrefs.GetString("openid");
    }

    /// <summary>
    /// Closes the panel. If the world list never loaded, it clears the rows and restores the
    /// loading state so the next request starts clean. It always switches the panels back to local
    /// or challenge.
    /// </summary>
    public void Cancel()
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        gameObject.SetActive(false);
        if (!GameDataController.tag_GameTopLoadFinished)
        {
            if (tfWorldTop.childCount > 0)
            {
                foreach (Transform item in tfWorldTop)
                {
                    if (item != null)
                    {
                        Destroy(item.gameObject);
                    }
                }
            }
            txSelfNo.text = string.Empty;
            objLoading.SetActive(true);
            txGetDataFail.gameObject.SetActive(false);
            btnReconnect.gameObject.SetActive(false);
        }
        ShowLocalData();
    }
}

/// <summary>
/// Shape of the ranklist reply read by JsonUtility. userNo is the player's rank, or -1.
/// </summary>
[Serializable]
public class RankingListWorldData
{
    public int userNo;
    public WorldItemMsg[] ranklist;
}
[Serializable]
public class WorldItemMsg
{
    public int No;
    public string province;
    public long money;
    public int age;
    public string name;
}

/// <summary>
/// Name and money pair used only to sort and display the local ranking in ShowRank.
/// </summary>
public class TopPlayer
{
    public string name;
    public long money;


    public TopPlayer(string name, long money)
    {
        this.name = name;
        this.money = money;
    }

}
