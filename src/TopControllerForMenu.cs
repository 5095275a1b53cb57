/*
 * Loads a world ranking list from a socket server and shows it as instantiated rows, with loading,
 * failure and reconnect states. OnEnable registers for the "get_user_ranklist_rsp" reply and calls
 * GetMsgFromServer, which clears old rows, starts a timeout and launches a coroutine that sends
 * the request. Update runs CalTime each frame while calTimeEvent holds it. If the reply comes
 * first, OnRecieve builds the rows and sets GameDataController.tag_MenuTopLoadFinished so later
 * openings skip the request. If the timeout comes first, the failure text and reconnect button are
 * shown, and a late reply is dropped.
 */
using LitJson;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TopControllerForMenu : MonoBehaviour, IRecieveFromServer {

    public GameObject objWorldTop;
    public GameObject objFormerTop;

    public GameObject preWorldItem;

    public Transform tfWorldTop;
    public Transform tfFormerTop;

    public Text txSelfNo;
    public GameObject objLoading_World;
    public GameObject objLoading_Former;

    public ButtonListSetUIController m_ButtonListSetUIController;

    public Text txGetWorldDataFail;
    public Button btnWorldReconnect;

    public Text txGetFormerDataFail;
    public Button btnFormerReconnect;

    /// <summary>
    /// Set when the timeout fires so that OnRecieve drops the one late reply that follows it.
    /// </summary>
    private bool tag_Timeout = false;
    /// <summary>
    /// True from sending a request until its reply is handled or times out, so repeated calls do
    /// not send a second request.
    /// </summary>
    private bool tag_CalTimeProcess = false;

    private float calTime = 0;
    /// <summary>
    /// Timeout in seconds, counted from Time.deltaTime.
    /// </summary>
    private float limitTime = 10;

    private delegate void delCalTime();

    /// <summary>
    /// Holds CalTime only while a request is pending. Update calls it each frame.
    /// </summary>
    private event delCalTime calTimeEvent;

    public void Init() {
    }

    void Start() {
    }

    private void OnEnable() {
        NetManager.instance.RegisterFromServer(this, "get_user_ranklist_rsp");
        GetMsgFromServer();
    }


    /// <summary>
    /// Unregistering keeps NetManager from delivering replies while the panel is hidden.
    /// </summary>
    private void OnDisable() {
        NetManager.instance.UnRegisterFromServer(this, "get_user_ranklist_rsp");
    }

    // Update is called once per frame
    void Update() {
        if (calTimeEvent != null) {
            calTimeEvent();
        }
    }

    public void ShowFormerData() {
        objWorldTop.SetActive(false);
        objFormerTop.SetActive(true);
    }

    public void ShowWorldData() {
        objFormerTop.SetActive(false);
        objWorldTop.SetActive(true);
    }

    /// <summary>
    /// Adds frame time until calTime reaches limitTime. With the limit of 10, about ten seconds
    /// after the request, it unsubscribes itself and shows the bad-network message with the
    /// reconnect button.
    /// </summary>
    private void CalTime() {
        if (calTime < limitTime) {
            calTime += Time.deltaTime;
        } else {
            calTimeEvent -= CalTime;
            tag_CalTimeProcess = false;
            tag_Timeout = true;
            objLoading_World.SetActive(false);
            txGetWorldDataFail.text = LanguageController.GetText("tx_code_BadNet");
            txGetWorldDataFail.gameObject.SetActive(true);
            btnWorldReconnect.gameObject.SetActive(true);
            calTime = 0;
            tag_CalTimeProcess = false;
        }
    }

    /// <summary>
    /// The order matters here: clear old rows, show loading, check reachability, then arm the timer
    /// before the send coroutine starts.
    /// </summary>
    public void GetMsgFromServer() {
        // The panel is already filled, so it keeps its rows and sends nothing.
        if (GameDataController.tag_MenuTopLoadFinished) {
            return;
        }
        if (tag_CalTimeProcess) {
            Debug.Log("正在接收");
            return;
        }
        txSelfNo.text = string.Empty;
        if (tfWorldTop.childCount > 0) {
            foreach (Transform tf in tfWorldTop) {
                if (tf != null) {
                    Destroy(tf.gameObject);
                }
            }
        }
        objLoading_World.SetActive(true);
        txGetWorldDataFail.gameObject.SetActive(false);
        btnWorldReconnect.gameObject.SetActive(false);

        // With no network, it shows the message, closes the socket and never starts the timer.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            txGetWorldDataFail.text = LanguageController.GetText("tx_code_PleaseConnectNet");
            txGetWorldDataFail.gameObject.SetActive(true);
            btnWorldReconnect.gameObject.SetActive(true);
            objLoading_World.SetActive(false);
            Debug.Log("没网");
            NetManager.instance.SocketQuit();
            return;
        }
        tag_CalTimeProcess = true;
        // Clearing the event first keeps CalTime from being subscribed twice, which would count
        // time at double speed.
        calTimeEvent = null;
        calTimeEvent += CalTime;
        tag_Timeout = false;
        calTime = 0;
        StartCoroutine(GetRankListData());
    }

    private IEnumerator GetRankListData() {
        // Waits for the socket to finish initializing before sending. The timeout is already
        // counting during this wait.
        if (!NetManager.instance.ifIsInit()) {
            yield return StartCoroutine(NetManager.instance.InitSocket());
        }
        try {
            objLoading_World.SetActive(true);
            JsonData jd = new JsonData();
            jd["openid"] = GetGuestId();
            jd["plat"] = "android";
            NetManager.instance.SocketSend("get_user_ranklist", jd);
        } catch (Exception e) {
            NetManager.instance.SetIsInItFalse();
            Debug.Log("GetWorldFail:" + e);
            throw;
        }
    }

    public void OnRecieve(string funcbody) {
        // The timeout already showed the failure, so this reply is dropped and the flags are reset
        // for the next request.
        if (tag_Timeout) {
            tag_Timeout = false;
            tag_CalTimeProcess = false;
            calTime = 0;
            return;
        }
        try {
            JsonData jo = JsonMapper.ToObject(funcbody);
            // A reply that is not "ok" is only logged and leaves the timer running, so the timeout
            // path still shows the failure later.
            if (jo["err"].ToString() != "ok") {
                Debug.Log("Rank jd analyze wrong");
                return;
            } else {
                calTimeEvent -= CalTime;
                calTime = 0;
                foreach (Transform tf in tfWorldTop) {
                    if (tf != null) {
                        Destroy(tf.gameObject);
                    }
                }
                // The same text is parsed a second time with JsonUtility to get the typed ranking
                // data.
                RankingListWorldData re = JsonUtility.FromJson<RankingListWorldData>(funcbody);
                for (int i = 0; i < re.ranklist.Length; i++) {
                    GameObject go = Instantiate(preWorldItem, tfWorldTop);
                    // The prefab is expected to have at least four Text children: rank, province,
                    // name and money.
                    var child = go.transform.GetChild(0);
                    child.GetComponent<Text>().text = re.ranklist[i].No.ToString() + ".";
                    child = go.transform.GetChild(1);
                    child.GetComponent<Text>().text = re.ranklist[i].province;
                    child = go.transform.GetChild(2);
                    // The player's own row is found by matching its rank to userNo. A userNo of -1
                    // means the player is not ranked.
                    if (re.ranklist[i].No == re.userNo) {
                        child.GetComponent<Text>().text = "<color=#FE5918FF>" + re.ranklist[i].name + "</color>";
                    } else {
                        child.GetComponent<Text>().text = re.ranklist[i].name;
                    }
                    child = go.transform.GetChild(3);
                    // "N0" adds group separators and no decimals. For example, 1234567 becomes
                    // "1,234,567" in an English culture.
                    child.GetComponent<Text>().text = re.ranklist[i].money.ToString("N0");
                }
                // self
                if (re.userNo != -1) {
                    txSelfNo.text = re.userNo.ToString();
                } else {
                    txSelfNo.text = LanguageController.GetText("tx_code_notInTop");
                }
                objLoading_World.SetActive(false);
                txGetWorldDataFail.gameObject.SetActive(false);
                btnWorldReconnect.gameObject.SetActive(false);
                tag_CalTimeProcess = false;
                GameDataController.tag_MenuTopLoadFinished = true;
            }
        } catch (Exception e) {
            tag_CalTimeProcess = false;
            Debug.Log("Rank jd analyze wrong");
            Debug.Log(e);
        }
    }

    /// <summary>
    /// Creates a guest id once and keeps it in PlayerPrefs. It takes the first 16 characters of a
    /// new GUID, so hyphens are included, as in "3f2a9c1e-7b4d-11".
    /// </summary>
    private string GetGuestId() {
        if (PlayerPrefs.GetString("openid") == string.Empty) {
            PlayerPrefs.SetString("openid", System.Guid.NewGuid().ToString().Substring(0, 16));
            PlayerPrefs.Save();
        }
        return PlayerPrefs.GetString("openid");
    }

    /// <summary>
    /// Hides the panel. Any list that has not finished loading is reset to its loading state, so
    /// reopening starts clean.
    /// </summary>
    public void Cancel() {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        gameObject.SetActive(false);

        // A finished world list keeps its rows, so the next OnEnable request is skipped.
        if (!GameDataController.tag_MenuTopLoadFinished) {
            if (tfWorldTop.childCount > 0) {
                foreach (Transform tf in tfWorldTop) {
                    if (tf != null) {
                        Destroy(tf.gameObject);
                    }
                }
            }
            txSelfNo.text = string.Empty;
            objLoading_World.SetActive(true);
            txGetWorldDataFail.gameObject.SetActive(false);
            btnWorldReconnect.gameObject.SetActive(false);
        }
        if (!GameDataController.tag_MenuFormerTopLoadFinished) {
            if (tfFormerTop.childCount > 0) {
                foreach (Transform tf in tfFormerTop) {
                    if (tf != null) {
                        Destroy(tf.gameObject);
                    }
                }
            }
            objLoading_Former.SetActive(true);
            txGetFormerDataFail.gameObject.SetActive(false);
            btnFormerReconnect.gameObject.SetActive(false);
        }

        objWorldTop.SetActive(true);
        objFormerTop.SetActive(false);

        m_ButtonListSetUIController.LeaveTheFirst();
    }
}
