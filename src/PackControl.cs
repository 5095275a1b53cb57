/*
 * Rebuilds the backpack's item cards from a list of Item_Pack data and routes clicks either to a
 * detail popup or to the buy-more-room dialog. Start must run first: it finds the Player,
 * initializes the seal and buy-room controllers and hides the seal popup. UpdatePack destroys
 * every child of this transform and clones one prefab per item, chosen by RecognizeItemP. It
 * copies the data, count and total money into each clone and gives the clone the Player and this
 * controller. It then refreshes the count label and the player's total.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PackControl : MonoBehaviour
{
    #region 数据
    public GameObject[] item_P;

    public GameObject seal_UI;
    public Text showPackCount_UI;
    public GameObject buyPackRoom_UI;

    private BuyPackRoom m_BuyPackRoom;
    private Player m_Player;
    private SealController m_SealController;
    #endregion

    #region 方法
    #region 初始化
    private void Start()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        m_SealController = seal_UI.GetComponent<SealController>();
        m_SealController.Init();
        m_BuyPackRoom = buyPackRoom_UI.GetComponent<BuyPackRoom>();
        m_BuyPackRoom.Init();
        seal_UI.SetActive(false);
    }
    private void Update()
    {
        
    }
    #endregion

    #region 操作背包数据
    /// <summary>
    /// 根据参数位置，更新背包数据，同时更新UI显示
    /// </summary>
    /// <param name="m_Items"></param>
    public void UpdatePack(List<Item_Pack> m_Items)
    {
        //删除背包内图片
        foreach (Transform trans in transform)
        {
            // Destroy is deferred to the end of the frame, so the old cards are still children
            // while the new clones are added; they disappear before the next frame renders.
            Destroy(trans.gameObject);
        }
        //克隆数据显示
        for (int i = 0; i < m_Items.Count; i++)
        {
            GameObject objItem = RecognizeItemP(m_Items[i].GetData().m_ItemName);
            GameObject obj = Instantiate(objItem, transform);
            obj.transform.SetParent(this.transform, true);
            Item_Pack objItem_pack = obj.GetComponent<Item_Pack>();
            objItem_pack.SetData(m_Items[i].GetData());
            objItem_pack.count = m_Items[i].count;
            objItem_pack.totalMoney = m_Items[i].totalMoney;
            // Runs only after the data, count and totalMoney have been copied in, so the clone
            // uses the new values rather than the prefab's.
            objItem_pack.UpdatePerPrice();
            objItem_pack.UpdateUIData();
            objItem_pack.SetPlayer(m_Player);
            objItem_pack.SetMyPackControl(this);
        }
        UpdatePackCount();
        m_Player.UpdatePackTotalMoney();
    }

    /// <summary>
    /// 更新背包UI显示
    /// </summary>
    public void UpdatePackCount()
    {

        // Example: 7 items held with item_MaxCount 20 gives "( 7/20 )".
        showPackCount_UI.text = "( " + m_Player.GetItemCurrentCount() + "/" + m_Player.item_MaxCount + " )";
    }
    #endregion

    #region 点击事件
    /// <summary>
    /// 当点击某个物品后弹出
    /// </summary>
    /// <param name="t_data"></param>
    public void OnClickItem(Item_Pack t_data)
    {
        m_SealController.SetData(t_data);
        seal_UI.SetActive(true);
    }
    /// <summary>
    /// 点击购买背包
    /// </summary>
    public void OnClickBuyPackRoom()
    {
        // The room dialog opens only while GameDataController.isGameStart is true; otherwise the
        // click does nothing.
        if (GameDataController.isGameStart)
        {
            buyPackRoom_UI.SetActive(true);
        }
    }
    #endregion


    /// <summary>
    /// 根据背包物品名查出对应物品
    /// </summary>
    /// <param name="t_Itemname"></param>
    /// <returns></returns>
    private GameObject RecognizeItemP(ItemName t_Itemname)
    {
        // With no prefabs this returns null. Otherwise item_P[0] is the fallback for any name
        // without a case, and the cases map in order to indexes 0 through 10.
        if (item_P.Length <= 0)
        {
            return null;
        }
        GameObject obj = item_P[0];
        switch (t_Itemname)
        {
            case ItemName.BTC:
                obj = item_P[0];
                break;
            case ItemName.Car:
                obj = item_P[1];
                break;
            case ItemName.Domain:
                obj = item_P[2];
                break;
            case ItemName.Goal:
                obj = item_P[3];
                break;
            case ItemName.Jade:
                obj = item_P[4];
                break;
            case ItemName.Phone:
                obj = item_P[5];
                break;
            case ItemName.Seeds:
                obj = item_P[6];
                break;
            case ItemName.White:
                obj = item_P[7];
                break;
            case ItemName.Gouliang:
                obj = item_P[8];
                break;
            case ItemName.Baobao:
                obj = item_P[9];
                break;
            case ItemName.Wanju:
                obj = item_P[10];
                break;
            default:
                break;
        }
        return obj;
    }

    /// <summary>
    /// 清理所有已生成卡片的方法
    /// </summary>
    public void DestroyItems()
    {
        // As in UpdatePack, the cards are removed at the end of the frame, not immediately.
        foreach (Transform trans in transform)
        {
            Destroy(trans.gameObject);
        }
    }
    #endregion
}
