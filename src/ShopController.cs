/*
 * Builds the shop's items as children of this transform. UpdateShop clears the old children, then
 * instantiates one prefab per entry in GameDataController's currentItems, chosen by item name, and
 * wires each Item_Shop to its data, this controller and the player. Clicking an item fills and
 * opens the buy panel, while price changes and DestroyItems act on the same children. Start must
 * run first, since it finds the tagged Player and prepares the buy panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopController : MonoBehaviour {
    //商店里当前商品数量
    public GameObject[] item_Shop;
    public GameObject buy_UI;

    private BuyController item_BuyController;
    private Player m_Player;
    private List<Item_Shop> m_ShopItems = new List<Item_Shop>();

    // Use this for initialization
    void Start() {
        // An object tagged Player that has a Player component must exist in the scene when Start
        // runs.
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        buy_UI.SetActive(false);
        item_BuyController = buy_UI.GetComponent<BuyController>();
        item_BuyController.Init();
    }

    // Update is called once per frame
    void Update() {

    }

    public void UpdateShop() {
        // Destroy takes effect at the end of the frame, so the old children still exist under
        // transform while the new ones are added below.
        foreach (Transform child in transform) {
            Destroy(child.gameObject);
        }
        m_ShopItems.Clear();
        for (int i = 0; i < GameDataController._instance.currentItems.Count; i++) {
            GameObject t_Item = RecognizeItemShop(GameDataController._instance.currentItems[i].m_ItemName);
            GameObject childObject = Instantiate(t_Item, transform) as GameObject;
            childObject.transform.SetParent(transform, true);
            Item_Shop t_Data = childObject.GetComponent<Item_Shop>();
            // The price is recalculated on the data before SetData hands it to the item.
            GameDataController._instance.currentItems[i].CalculateCurrentPrice();
            t_Data.SetData(GameDataController._instance.currentItems[i]);
            t_Data.SetMyShopController(this);
            t_Data.ResetPrice();
            t_Data.SetPlayer(m_Player);
            m_ShopItems.Add(t_Data);
        }
    }

    /// <summary>
    /// This walks the child transforms rather than m_ShopItems, so every child must carry an
    /// Item_Shop component.
    /// </summary>
    public void ChangeAllShopItemPrice(double multiple)
    {
        foreach (Transform child in transform)
        {
            Item_Shop t_Data = child.GetComponent<Item_Shop>();
            t_Data.ResetShopItemPriceForDailyEvent(multiple);
        }
    }

    public void OnClickItem(Item_Shop t_data) {
        item_BuyController.SetData(t_data);
        buy_UI.SetActive(true);
    }

    /// <summary>
    /// 获取商店物品
    /// </summary>
    /// <returns>The m shop items.</returns>
    public List<Item_Shop> GetMShopItems() {
        return m_ShopItems;
    }

    /// <summary>
    /// Prefab order in item_Shop must follow the cases, from index 0 for BTC through 10 for Wanju,
    /// so covering all eleven names needs at least eleven entries. Names with no case fall back to
    /// index 0, and an empty array returns null.
    /// </summary>
    private GameObject RecognizeItemShop(ItemName t_Itemname)
    {
        if (item_Shop.Length<=0)
        {
            return null;
        }
        GameObject t_Shop = item_Shop[0];
        switch (t_Itemname) {
            case ItemName.BTC:
                t_Shop = item_Shop[0];
                break;
            case ItemName.Car:
                t_Shop = item_Shop[1];
                break;
            case ItemName.Domain:
                t_Shop = item_Shop[2];
                break;
            case ItemName.Goal:
                t_Shop = item_Shop[3];
                break;
            case ItemName.Jade:
                t_Shop = item_Shop[4];
                break;
            case ItemName.Phone:
                t_Shop = item_Shop[5];
                break;
            case ItemName.Seeds:
                t_Shop = item_Shop[6];
                break;
            case ItemName.White:
                t_Shop = item_Shop[7];
                break;
            case ItemName.Gouliang:
                t_Shop = item_Shop[8];
                break;
            case ItemName.Baobao:
                t_Shop = item_Shop[9];
                break;
            case ItemName.Wanju:
                t_Shop = item_Shop[10];
                break;
            default:
                break;
        }
        return t_Shop;
    }

    #region 退出清除当前物品
    public void DestroyItems() {
        foreach (Transform child in transform) {
            Destroy(child.gameObject);
        }
        m_ShopItems.Clear();
    }
    #endregion
}
