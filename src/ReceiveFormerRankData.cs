/*
 * Fetches the previous ranking list from the game server, fills the list with one row per entry,
 * and shows a retry prompt on failure or timeout. GetFormerMsgFromServer clears old rows and
 * checks reachability. It then starts a ten-second timer that Update drives through calTimeEvent
 * and launches GetRankListData to send the request. The reply arrives in OnRecieve because Start
 * registered this object for that response name. tag_CalTimeProcess refuses new requests while one
 * is pending, and tag_MenuFormerTopLoadFinished stops reloads once a list was shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ReceiveFormerRankData : MonoBehaviour, IRecieveFromServer
{

    public GameObject objFormerTop;
    public GameObject preWorldItem;
    public Transform tfFormerTop;
    public Text txSelfNo;
    public GameObject objLoading_Former;

    public Text txGetDataFail;
    public Button btnReconnect;

    /// <summary>
    /// If time out tag is true when message comes just set bools and return--this is for the bug that package back after timeout.
    /// </summary>
    bool tag_Timeout = false;
    /// <summary>
    /// True from sending a request until a reply, an error or the timeout; GetFormerMsgFromServer
    /// refuses new requests meanwhile.
    /// </summary>
    bool tag_CalTimeProcess = false;
    float calTime = 0;
    float limitTime = 10.0f;
    private delegate void delCalTime();
    private event delCalTime calTimeEvent;

    void Start()
    {
        NetManager.instance.RegisterFromServer(this, "get_user_ranklist_last_rsp");
    }

    void Update()
    {
        if (calTimeEvent != null)
            calTimeEvent();
    }

    /// <summary>
    /// Runs every frame while subscribed. Once 10 seconds of Time.deltaTime have added up, it
    /// unsubscribes itself, sets tag_Timeout and shows the bad-network text with the reconnect
    /// button.
    /// </summary>
    private void CalTime()
    {
        if(calTime < limitTime)
        {
            calTime += Time.deltaTime;
        }
        else
        {
            calTimeEvent -= CalTime;
            tag_CalTimeProcess = false;
            tag_Timeout = true;

            objLoading_Former.SetActive(false);
            txGetDataFail.text = LanguageController.GetText("tx_code_BadNet");

            txGetDataFail.gameObject.SetActive(true);
            btnReconnect.gameObject.SetActive(true);

            calTime = 0;
            tag_CalTimeProcess = false;
        }
    }

    public void GetFormerMsgFromServer()
    {
        /// Don't reload data when data is loaded
        if (GameDataController.tag_MenuFormerTopLoadFinished)
            return;

        if (tag_CalTimeProcess)
        {
            Debug.Log("正在接收");
            return;
        }

        txSelfNo.text = string.Empty;
        //First destroy the old then reload from server
        if (tfFormerTop.childCount > 0)
        {
            foreach (Transform tfChild in tfFormerTop)
            {
                if (tfChild != null)
                    GameObject.Destroy(tfChild.gameObject);
            }
        }
        objLoading_Former.SetActive(true);
        txGetDataFail.gameObject.SetActive(false);
        btnReconnect.gameObject.SetActive(false);

        // When offline it shows the connect-to-network text, quits the socket and returns before
        // the timer starts, so a retry is not blocked.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            txGetDataFail.text = LanguageController.GetText("tx_code_PleaseConnectNet");
            txGetDataFail.gameObject.SetActive(true);
            btnReconnect.gameObject.SetActive(true);

            objLoading_Former.SetActive(false);
            Debug.Log("没网");
            NetManager.instance.SocketQuit();
            return;
        }

        tag_CalTimeProcess = true;
        calTimeEvent = null;
        calTimeEvent += CalTime;
        tag_Timeout = false;
        calTime = 0;

        StartCoroutine(GetRankListData());

    }

    /// <summary>
    /// Waits for socket setup when needed, then sends the openid and platform. A send error calls
    /// SetIsInItFalse and rethrows, which ends the coroutine. The pending flag stays set, so the
    /// timer later shows the retry button.
    /// </summary>
    private IEnumerator GetRankListData()
    {
        if (!NetManager.instance.ifIsInit())
            yield return StartCoroutine(NetManager.instance.InitSocket());

        try
        {
            objLoading_Former.SetActive(true);


            JsonData rankData = new JsonData();
            rankData["openid"] = GetGuestId();
            rankData["plat"] = "android";
            NetManager.instance.SocketSend("get_user_ranklist_last", rankData);
        }
        catch (System.Exception ex)
        {
            NetManager.instance.SetIsInItFalse();
            Debug.Log("GetFormerFail:" + ex);
            throw;
        }
    }

    public void OnRecieve(string funcbody)
    {
        /// If time out tag is true when message comes just set bools and return--this is for the bug that package back after timeout.
        if (tag_Timeout)
        {
            // Clears the flags so the next request is handled normally; the late reply is not
            // shown.
            tag_Timeout = false;
            tag_CalTimeProcess = false;
            calTime = 0;
            return;
        }
        try
        {
            JsonData jd = JsonMapper.ToObject(funcbody);
            // A non-ok reply returns without stopping the timer, so the timeout UI appears once 10
            // s pass.
            if (jd["err"].ToString() != "ok")
            {
                Debug.Log("Rank jd analyze wrong");
                return;
            }

            calTimeEvent -= CalTime;
            calTime = 0;

            //First destroy the old then reload from server
            foreach (Transform tfChild in tfFormerTop)
            {
                if (tfChild != null)
                    GameObject.Destroy(tfChild.gameObject);
            }

            // The reply is parsed again with JsonUtility into typed rank data. Prefab children 0
            // to 3 hold the rank, province, name and money.
            RankingListWorldData rankData = JsonUtility.FromJson<RankingListWorldData>(funcbody);

            for (int i = 0; i < rankData.ranklist.Length; i++)
            {
                GameObject obj = Instantiate(preWorldItem, tfFormerTop);
                obj.transform.GetChild(0).GetComponent<Text>().text = rankData.ranklist[i].No.ToString() + ".";
                obj.transform.GetChild(1).GetComponent<Text>().text = rankData.ranklist[i].province;
                // The entry whose No equals userNo is the player, and its name is wrapped in a
                // rich-text color tag.
                if (rankData.ranklist[i].No == rankData.userNo)
                    obj.transform.GetChild(2).GetComponent<Text>().text = "<color=#FE5918FF>" + rankData.ranklist[i].name + "</color>";
                else
                    obj.transform.GetChild(2).GetComponent<Text>().text = rankData.ranklist[i].name;
                obj.transform.GetChild(3).GetComponent<Text>().text = rankData.ranklist[i].money.ToString("N0");
            }

            // A userNo of -1 means the player is not listed, so the not-in-top text is shown.
            if (rankData.userNo != -1)
                txSelfNo.text = rankData.userNo.ToString();
            else
                txSelfNo.text = LanguageController.GetText("tx_code_notInTop");

            objLoading_Former.SetActive(false);
            txGetDataFail.gameObject.SetActive(false);
            btnReconnect.gameObject.SetActive(false);

            tag_CalTimeProcess = false;
            // Once set, later GetFormerMsgFromServer calls return at once and Cancel keeps the
            // rows.
            GameDataController.tag_MenuFormerTopLoadFinished = true;
        }
        catch (System.Exception ex) {
            // Only the pending flag is cleared. If parsing failed before the timer was removed,
            // the timer keeps running and later shows the retry UI.
            tag_CalTimeProcess = false;
            Debug.Log("Rank jd analyze wrong");
            Debug.Log(ex);
        }
       
    }

    /// <summary>
    /// When PlayerPrefs holds no openid, the first 16 characters of a new Guid string, including
    /// two hyphens, are saved and reused from then on.
    /// </summary>
    private string GetGuestId()
    {
        if (PlayerPrefs.GetString("openid") == string.Empty)
        {
            PlayerPrefs.SetString("openid", System.Guid.NewGuid().ToString().Substring(0, 16));
            PlayerPrefs.Save();
        }

        return PlayerPrefs.GetString("openid");
    }

    /// <summary>
    /// Hides the panel. If the list never finished loading, it is cleared and reset to loading.
    /// Update does not run on an inactive object, so a pending timer pauses until the panel shows
    /// again.
    /// </summary>
    public void Cancel()
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        this.gameObject.SetActive(false);

        ///Once set false destroy the messages received
        if (!GameDataController.tag_MenuFormerTopLoadFinished)
        {
            if (tfFormerTop.childCount > 0)
            {
                foreach (Transform tfChild in tfFormerTop)
                {
                    if (tfChild != null)
                        GameObject.Destroy(tfChild.gameObject);
                }
            }

            txSelfNo.text = string.Empty;
            objLoading_Former.SetActive(true);
            txGetDataFail.gameObject.SetActive(false);
            btnReconnect.gameObject.SetActive(false);
        }
    }
    
}
