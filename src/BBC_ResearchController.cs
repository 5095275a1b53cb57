/*
 * Builds one research item and one hidden introduction panel for each row of
 * GameDataController.ResearchData_List, then keeps them in step with the server through
 * NetManager. Init registers this object for "project_rsp" replies and asks for the current
 * progress, DoResearch sends a project request, and OnRecieve applies the answers. curResearch
 * holds the one item waiting for a research reply; a new DoResearch overwrites it, and an error
 * reply, a send failure or a matching reply clears it. Money, reputation and health change only
 * when the server reports success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class BBC_ResearchController : MonoBehaviour, IRecieveFromServer
{
    public Transform parent_Transform;
    public GameObject research_obj;                     //研究项界面
    public GameObject introduce_obj;                    //介绍界面

    private Player m_Player;
    private List<BBC_Research> m_ResearchList = new List<BBC_Research>();
    private BBC_Research curResearch;                   //等待服务器反馈的研究项

    /// <summary>
    /// 初始化研究项，并向服务器查询进度
    /// </summary>
    public void Init(Player m_Player)
    {
        this.m_Player = m_Player;
        curResearch = null;
        // Destroy is deferred to the end of the frame, so removing children while looping over the
        // transform does not disturb the loop.
        foreach (Transform tr in parent_Transform)
        {
            Destroy(tr.gameObject);
        }
        m_ResearchList.Clear();
        for (int i = 0; i < GameDataController.ResearchData_List.Count; i++)
        {
            GameObject research = Instantiate(research_obj, parent_Transform);
            // Instantiate with a parent appends the object as the last child, so each item is
            // directly followed by its own introduction.
            GameObject introduce = Instantiate(introduce_obj, parent_Transform);
            introduce.SetActive(false);
            BBC_Research tmp_Research = research.GetComponent<BBC_Research>();
            tmp_Research.Init(this, introduce, new Research_Data(GameDataController.ResearchData_List[i]));
            m_ResearchList.Add(tmp_Research);
        }

        // Registration comes before the query so the progress reply has a receiver.
        NetManager.instance.RegisterFromServer(this, "project_rsp");
        StartCoroutine(SendMsg("get_current_progress", "{}"));
    }

    /// <summary>
    /// 关闭其他研究项的介绍
    /// </summary>
    public void CloseAllIntroduce(BBC_Research t_Research)
    {
        // Called with the item whose introduction is opening; passing null closes every
        // introduction, since null matches no item.
        for (int i = 0; i < m_ResearchList.Count; i++)
        {
            if (t_Research != m_ResearchList[i])
            {
                m_ResearchList[i].CloseMyIntroduce();
            }
        }
    }

    /// <summary>
    /// 参与研究：钱够时向服务器发送研究请求，成功后才扣钱
    /// </summary>
    public void DoResearch(BBC_Research t_Research)
    {
        // Illness blocks research before the money check, showing the remaining ill time and
        // playing a failure sound.
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        Research_Data data = t_Research.GetData();
        // Money is compared with the cost but not taken yet; with 500 money and a cost of 800 the
        // request is never sent.
        if (m_Player.money < data.money)
        {
            GameHintController._instance.ShowNotEnough();
            return;
        }
        // Remembered so the reply, which carries only a projectId, can be matched back to this
        // item; a second click before the reply replaces it.
        curResearch = t_Research;
        JsonData json = new JsonData();
        json["openid"] = GameDataController._instance.GetGuestId();
        json["projectId"] = data.serverID;
        StartCoroutine(SendMsg("research_project", json.ToJson()));
    }

    IEnumerator SendMsg(string cmd, string body)
    {
        // Waits for InitSocket to finish before sending.
        if (!NetManager.instance.ifIsInit())
        {
            yield return StartCoroutine(NetManager.instance.InitSocket());
        }
        try
        {
            NetManager.instance.SocketSend(cmd, body);
        }
        catch (Exception e)
        {
            Debug.Log("SendResearchMsgFail:" + e);
            NetManager.instance.SetIsInItFalse();
            // No reply is expected for a request that failed to send, so the pending item is
            // dropped.
            curResearch = null;
        }
    }

    public void OnRecieve(string funcbody)
    {
        JsonData json = JsonMapper.ToObject(funcbody);
        // Any error reply clears the pending item, whichever request it answers.
        if (json["err"].ToString() != "ok")
        {
            Debug.Log("Research Message Fail:" + json["err"]);
            curResearch = null;
            return;
        }

        if (json["type"].ToString() == "selectProgress")
        {
            // After LitJson has read err and type, the same body is parsed again with JsonUtility
            // into typed ProgressData; projects with no matching item are ignored.
            ProgressData progressData = JsonUtility.FromJson<ProgressData>(funcbody);
            foreach (ProgressMsg msg in progressData.projectList)
            {
                foreach (BBC_Research research in m_ResearchList)
                {
                    if (research.GetData().serverID == msg.projectId)
                    {
                        research.GetData().UpdateData(msg);
                        research.UpdateUI();
                    }
                }
            }
        }
        else if (json["type"].ToString() == "research" && curResearch != null)
        {
            ResearchData researchData = JsonUtility.FromJson<ResearchData>(funcbody);
            Research_Data data = curResearch.GetData();
            // A reply for another project leaves curResearch in place.
            if (researchData.projectId == data.serverID)
            {
                //1研究成功，0已完成的项目，-1研究失败
                if (researchData.state == 1)
                {
                    m_Player.money -= data.money;
                    m_Player.ChangeReputation(data.reputarion);
                    m_Player.ChangeHealth(data.health);
                    GameSoundController._instance.PlayCostMoneySound();
                }
                // State 0 still refreshes the item without charging; state -1 changes nothing but
                // the pending item is cleared all the same.
                if (researchData.state != -1)
                {
                    data.UpdateData(researchData);
                    curResearch.UpdateUI();
                }
                curResearch = null;
            }
        }
    }
}
