/*
 * Lets the player pick which goods are on sale, and requires exactly eight before the panel can be
 * left. Init copies each ItemData into a GoodsSelectItem and builds one button per item. Clicks
 * toggle tag_sell while keeping GameDataController goodsCount at no more than 8. Changes stay in
 * these copies until Close, which refuses while fewer than eight are selected and otherwise writes
 * them to itemSelectDatas and the saved goods state. GoodsSelectItem holds each entry's UI
 * references and redraws its icon.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 物品选择
/// </summary>
public class GoodsSelect : MonoBehaviour
{
    /// <summary>
    /// 科技树
    /// </summary>
    public ScienceTreeController m_scienceTreeController;

    /// <summary>
    /// 物品列表
    /// </summary>
    private List<GoodsSelectItem> listGoodsItem = new List<GoodsSelectItem>();

    /// <summary>
    /// 是否已经初始化
    /// </summary>
    private bool tag_init = false;

    /// <summary>
    /// 预制体
    /// </summary>
    public GameObject preSelectItem;

    /// <summary>
    /// 内容
    /// </summary>
    public Transform tfContent;

    /// <summary>
    /// 材质
    /// </summary>
    public Material mt_Gray;


    /// <summary>
    /// 物品问号
    /// </summary>
    public Sprite spQuestionMark;
    /// <summary>
    /// 当前上架数量
    /// </summary>
    public Text txCount;

    /// <summary>
    /// 选中物体
    /// </summary>
    public GameObject objSelect;

    /// <summary>
    /// 选中物体简介
    /// </summary>
    public Text txGoodsIntroduce;

    /// <summary>
    /// 图标精灵
    /// </summary>
    public Sprite[] iconSprites;
    /// <summary>
    /// 图标字典
    /// </summary>
    public Dictionary<string, Sprite> dicIcon = new Dictionary<string, Sprite>();


    /// <summary>
    /// The first enable builds the list. Later enables refresh each entry from itemSelectDatas,
    /// because Init appends to listGoodsItem and must run only once.
    /// </summary>
    private void OnEnable()
    {
        if (!tag_init)
        {
            Init();
        }
        else
        {

            RefreshUI();
        }
    }


    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Init only runs while tag_init is false, so this sets it to true.
        tag_init = !tag_init;
        txGoodsIntroduce.text = string.Empty;
        txCount.text = GameDataController._instance.goodsCount + "";
        foreach (ItemData item in GameDataController.itemDatas)
        {
            GoodsSelectItem gsItem = new GoodsSelectItem();
            gsItem.ID = item.ID;
            gsItem.name = item.name;
            // Icons are looked up under the item's icon name with a _1 suffix.
            gsItem.iconName = item.iconName + "_1";
            gsItem.tag_default = item.tag_default;
            gsItem.tag_sell = item.tag_sell;
            gsItem.tag_unlock = item.tag_unlock;
            gsItem.txIntroduce = item.txIntroduce;
            listGoodsItem.Add(gsItem);
        }

        foreach (Sprite sp in iconSprites)
        {
            // Add throws on a duplicate sprite name. The lookups below throw if a suffixed
            // iconName has no sprite.
            dicIcon.Add(sp.name, sp);
        }



        foreach (Transform tf in tfContent)
        {
            Destroy(tf.gameObject);
        }

        foreach (GoodsSelectItem item in listGoodsItem)
        {
            GameObject gameobj = Instantiate(preSelectItem, tfContent);
            item.objItem = gameobj;

            item.imgIcon = gameobj.transform.GetChild(0).GetChild(0).GetComponent<Image>();
            item.txName = gameobj.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>();
            item.btn = gameobj.transform.GetChild(1).GetComponent<Button>();

            // The real icon is stored even for locked items, so RefreshUI can show it once they
            // unlock.
            item.spIcon = dicIcon[item.iconName];
            // Locked items show the question mark. Unlocked ones show their icon, grayed when not
            // on sale.
            if (!item.tag_unlock)
            {
                item.imgIcon.sprite = spQuestionMark;
            }
            else
            {

                item.imgIcon.sprite = dicIcon[item.iconName];

                if (item.tag_sell)
                {
                    item.imgIcon.material = null;
                }
                else
                {
                    item.imgIcon.material = mt_Gray;
                }
            }
            // The lambda captures this iteration's entry, so each button toggles its own item.
            item.btn.onClick.AddListener(() => { SelectGoods(item); });
            item.txName.text = item.name;
            item.mt_Gray = mt_Gray;
            item.spQuestionMark = spQuestionMark;
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void RefreshUI()
    {
        txGoodsIntroduce.text = string.Empty;
        txCount.text = GameDataController._instance.goodsCount + "";
        foreach (GoodsSelectItem item in listGoodsItem)
        {
            // Sell and unlock flags are read from itemSelectDatas keyed by ID, so entries pick up
            // unlocks and saved selections made elsewhere.
            item.tag_sell = GameDataController.itemSelectDatas[item.ID].tag_sell;
            item.tag_unlock = GameDataController.itemSelectDatas[item.ID].tag_unlock;
            item.RefreshUI();
        }
    }

    /// <summary>
    /// 选择项目
    /// </summary>
    /// <param name="item"></param>
    private void SelectGoods(GoodsSelectItem item)
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        // For a locked item, the hint appears both in the description text and as a popup through
        // the science tree controller.
        if (!item.tag_unlock)
        {
            txGoodsIntroduce.text = LanguageController.GetText("tx_code_NeedUnlockHint");
        }
        else
        {
            txGoodsIntroduce.text = item.txIntroduce;
        }

        if (!item.tag_unlock)
        {
            string str = LanguageController.GetText("tx_code_NeedUnlockHint");
            m_scienceTreeController.listOtherMsg.Add(str);
            m_scienceTreeController.ShowHit();
        }
        else
        {
            // Unlocked items toggle. Adding is refused once goodsCount is exactly 8, while
            // removing always succeeds. Example: at 8, tapping an unsold item shows the eight-item
            // hint, and tapping a sold one drops the count to 7.
            if (!item.tag_sell)
            {
                if (GameDataController._instance.goodsCount == 8)
                {
                    string str = LanguageController.GetText("tx_code_eightItemHint");
                    m_scienceTreeController.listOtherMsg.Add(str);
                    m_scienceTreeController.ShowHit();
                }
                else
                {
                    item.tag_sell = true;
                    item.RefreshUI();
                    GameDataController._instance.goodsCount++;
                    txCount.text = GameDataController._instance.goodsCount + "";
                }
            }
            else
            {
                item.tag_sell = false;
                item.RefreshUI();
                GameDataController._instance.goodsCount--;
                txCount.text = GameDataController._instance.goodsCount + "";

            }
        }
    }


    /// <summary>
    /// 关闭
    /// </summary>
    public bool Close()
    {

        // Below eight, the objSelect panel is shown and false is returned, which keeps the tab
        // from hiding.
        if (GameDataController._instance.goodsCount < 8)
        {
            objSelect.SetActive(true);
            return false;
        }
        else
        {
            LocalSelfJsonData localData = PlayerPrfsTools.PlayData;
            GoodsStateList goodsListData = JsonUtility.FromJson<GoodsStateList>(localData.goodsState);
            // Each entry's selection is copied to itemSelectDatas and to its saved goods state,
            // and then the list is serialized and saved once.
            foreach (GoodsSelectItem item in listGoodsItem)
            {
                GameDataController.itemSelectDatas[item.ID].tag_sell = item.tag_sell;
                GoodsState gsData = FileController.FindGoodsState(ref goodsListData, item.ID);
                gsData.tag_sell = item.tag_sell;
            }

            string result = JsonUtility.ToJson(goodsListData);

            localData.goodsState = result;
            PlayerPrfsTools.Instance.SaveUserData(localData);
            GameDataController._instance.goodsCount = 8;
            return true;
        }


    }

    /// <summary>
    /// 恢复选择物品
    /// </summary>
    public void ResetGoods()
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        foreach (GoodsSelectItem item in listGoodsItem)
        {
            // Entries marked tag_default go back on sale and all others come off, both in
            // itemSelectDatas and in the local copy.
            if (item.tag_default)
            {
                GameDataController.itemSelectDatas[item.ID].tag_sell = true;
                item.tag_sell = true;
            }
            else
            {
                GameDataController.itemSelectDatas[item.ID].tag_sell = false;
                item.tag_sell = false;
            }
            item.RefreshUI();
        }
        // goodsCount is set to 8 directly, not counted from the defaults, and the panel shown by
        // Close is hidden. Nothing is saved until Close succeeds.
        GameDataController._instance.goodsCount = 8;
        txCount.text = GameDataController._instance.goodsCount + "";
        objSelect.SetActive(false);
    }
}
/// <summary>
/// 物品选择选项
/// </summary>
public class GoodsSelectItem
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 物品名称
    /// </summary>
    public string name;
    /// <summary>
    /// 物品ui
    /// </summary>
    public GameObject objItem;
    /// <summary>
    /// 物品图标
    /// </summary>
    public Sprite spIcon;

    /// <summary>
    /// 图标
    /// </summary>
    public Image imgIcon;
    /// <summary>
    /// 文字名称
    /// </summary>
    public Text txName;
    /// <summary>
    /// 按钮
    /// </summary>
    public Button btn;


    /// <summary>
    /// 图标名称
    /// </summary>
    public string iconName;
    /// <summary>
    /// 材质
    /// </summary>
    public Material mt_Gray;
    /// <summary>
    /// Shown in place of the icon while tag_unlock is false.
    /// </summary>
    public Sprite spQuestionMark;

    /// <summary>
    /// 是否销售
    /// </summary>
    public bool tag_sell = true;
    /// <summary>
    /// 是否默认
    /// </summary>
    public bool tag_default = true;
    /// <summary>
    /// 是否解锁
    /// </summary>
    public bool tag_unlock = true;
    /// <summary>
    /// 文本简介
    /// </summary>
    public string txIntroduce = string.Empty;

    /// <summary>
    /// Same drawing rule as Init: the question mark while locked, otherwise spIcon, grayed when not
    /// on sale.
    /// </summary>
    public void RefreshUI()
    {
        if (!tag_unlock)
        {
            imgIcon.sprite = spQuestionMark;
        }
        else
        {
            imgIcon.sprite = spIcon;
            if (tag_sell)
            {
                imgIcon.material = null;
            }
            else
            {
                imgIcon.material = mt_Gray;
            }
        }
    }
}
