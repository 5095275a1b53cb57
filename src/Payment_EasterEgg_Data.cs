/*
 * Holds one easter-egg entry's values and UI references. Register subscribes this object to
 * NetManager for "research_project_rsp" and UnRegister removes the same subscription. OnRecieve
 * has an empty body, so a received message body is not used.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
public class Payment_EasterEgg_Data : IRecieveFromServer
{
    public int ID;
    public string name = string.Empty;
    public long money;
    public int reputarion;
    public int health;
    public int serverID;

    public string spritePath = string.Empty;
    public Sprite spBtnBG;
    public GameObject objBtn;
    public Text txProgress;
    public Image imgProgress;
    public Button BtnDonationMsg;
    public int progress = 0;
    public Payment_EasterEgg m_Payment_EasterEgg;

    public void Register()
    {
        NetManager.instance.RegisterFromServer(this, "research_project_rsp");
    }

    public void UnRegister()
    {
        NetManager.instance.UnRegisterFromServer(this, "research_project_rsp");
    }

    public void OnRecieve(string funcbody)
    {
    }
}
