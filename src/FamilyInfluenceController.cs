/*
 * Builds and runs the family-influence unlock panel. Entries from
 * GameDataController.FamilyInfluenceItem_Data are padded, chained through formerLeaf/nextLeaf and
 * rearranged into rows of three that alternate direction. Each entry is then instantiated under
 * tfContent with a click handler. A click opens the objSelect confirmation, whose Buy spends
 * science points, raises the item's level in memory and in the saved JSON tree, and fires the
 * item's special event. FamilyInfluenceItem holds per-item data, UI references and the chain, and
 * redraws icons by walking that chain from the list head. ReturnPoint refunds spent points when
 * the saved science tree version no longer matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class FamilyInfluenceController : MonoBehaviour
{
    /// <summary>
    /// 生命起航
    /// </summary>
    public GameStrartController m_GameStrartController;
    /// <summary>
    /// 科技树
    /// </summary>
    public ScienceTreeController m_scienceTreeController;
    /// <summary>
    /// 预制体
    /// </summary>
    public GameObject preItem1;
    /// <summary>
    /// 预制体
    /// </summary>
    public GameObject preItem2;
    /// <summary>
    /// 预制体
    /// </summary>
    public GameObject preItem3;
    /// <summary>
    /// 预制体
    /// </summary>
    public GameObject preItem4;
    /// <summary>
    /// 预制体
    /// </summary>
    public GameObject preItem5;

    /// <summary>
    /// 内容
    /// </summary>
    public Transform tfContent;
    /// <summary>
    /// 材质
    /// </summary>
    public Material mt_Gray;

    /// <summary>
    /// 选中物体
    /// </summary>
    public GameObject objSelect;
    /// <summary>
    /// 选中名称
    /// </summary>
    public Text txSelect_title;
    /// <summary>
    /// 选中成本
    /// </summary>
    public Text txSelect_cost;
    /// <summary>
    /// 确认按钮
    /// </summary>
    public Button btnSelect_ok;
    /// <summary>
    /// 返回按钮
    /// </summary>
    public Button btnSelect_cancel;

    /// <summary>
    /// 返回按钮
    /// </summary>
    public Button btnClose;

    /// <summary>
    /// 图标精灵
    /// </summary>
    public Sprite[] iconSprites;
    /// <summary>
    /// 图标字典
    /// </summary>
    public Dictionary<string, Sprite> dicIcon = new Dictionary<string, Sprite>();
    public Sprite spDefaultBg;
    public Sprite spActivetBg;
    public Sprite spLastBg;

    /// <summary>
    /// 是否已经初始化
    /// </summary>
    private bool tag_init = false;
    /// <summary>
    /// 当前选中要解锁的项目
    /// </summary>
    private FamilyInfluenceItem curItem;

    /// <summary>
    /// 调整计数
    /// </summary>
    private int adjustCount = 0;

    /// <summary>
    /// 特殊事件
    /// </summary>
    public FamilyInfluenceSpecialEvent m_FamilyInfluenceSpecialEvent;

    /// <summary>
    /// 是否初始化物品的特殊事件
    /// </summary>
    private bool tag_setSpecialEvent = false;
    /// <summary>
    /// The first enable builds the UI and binds special events. Later enables only redraw icons,
    /// because Init reorders and pads the shared data list and must not run on it twice.
    /// </summary>
    private void OnEnable()
    {
        if (!tag_init)
        {
            Init();
            SetItemSpecialEvent();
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
        // adjustCount is the cursor that ChangeDataSequence walks through the list, so it is reset
        // to start at index 0.
        adjustCount = 0;
        // This must come before instantiation, because it picks each item's obj_pre prefab and the
        // final order in which the children are created.
        ChangeDataSequence();


        tag_init = true;

        foreach (Sprite sp in iconSprites)
        {
            // Dictionary.Add throws if two sprites share a name, and the lookup below throws if an
            // item's iconName has no sprite.
            dicIcon.Add(sp.name, sp);
        }



        foreach (Transform tf in tfContent)
        {
            // Destroy takes effect at the end of the frame, so the old children are still present
            // while the new ones are added.
            Destroy(tf.gameObject);
        }

        foreach (FamilyInfluenceItem item in GameDataController.FamilyInfluenceItem_Data)
        {
            // Padding entries are instantiated too, so they take up a slot in their row.
            GameObject gameobj = Instantiate(item.obj_pre, tfContent);
            // IDs below 1001 are treated as padding, like the entries ChangeDataSequence adds, and
            // get no references and no click handler.
            if (item.ID >= 1001)
            {
                item.objItem = gameobj;

                // These lookups depend on the prefab hierarchy. Child 0 is the background, holding
                // the icon at its child 0 and the name Text under its child 1. Child 1 is the
                // button.
                item.img_bg = gameobj.transform.GetChild(0).GetComponent<Image>();
                item.icon = gameobj.transform.GetChild(0).GetChild(0).GetComponent<Image>();
                item.txName = gameobj.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>();
                item.btn = gameobj.transform.GetChild(1).GetComponent<Button>();

                item.icon.sprite = dicIcon[item.iconName];
                // The lambda captures this iteration's item, so each button opens its own entry.
                item.btn.onClick.AddListener(() => { ShowItemMsg(item); });

                item.txName.text = item.name;
                // UpdateIcon uses this material to gray out items that are still at level 0.
                item.mt_Gray = mt_Gray;
            }
        }

        // Index 0 is the chain head, because the reordering never swaps the first row; UpdateIcon
        // recurses along nextLeaf from there.
        GameDataController.FamilyInfluenceItem_Data[0].UpdateIcon();
    }

    /// <summary>
    /// 改变数据顺序
    /// </summary>
    private void ChangeDataSequence()
    {
        int index = 0;
        bool changeLevel = true;

        // The list is padded to a full last row only when that row would be laid out reversed.
        // Example: 17 items give less = 2 and count = 5 full rows. Since 5 is odd, the partial row
        // is row 5, a reversed row, so 3 - 2 = 1 entry is added to make 18. With 7 items, count =
        // 2 is even and nothing is added.
        int less = GameDataController.FamilyInfluenceItem_Data.Count % 3;
        int fillValue = 0;




        if (less != 0)
        {
            int count = (GameDataController.FamilyInfluenceItem_Data.Count - less) / 3;

            if (count % 2 == 1)
            {
                fillValue = 3 - less;

                for (int i = 0; i < fillValue; i++)
                {

                    FamilyInfluenceItem item = new FamilyInfluenceItem();
                    // Padding IDs run 0, 1, 2, all below 1001, which is how later code tells them
                    // apart.
                    item.ID = i;
                    GameDataController.FamilyInfluenceItem_Data.Add(item);
                }
            }
        }



        // Links items into a chain in their current list order, before the row swaps below. The
        // unlock order therefore stays the data order even though the layout changes.
        for (int i = 0; i < GameDataController.FamilyInfluenceItem_Data.Count; i++)
        {

            // The first padding entry ends the chain. The last real item's nextLeaf, which was set
            // to this entry one step earlier, is cleared.
            if (GameDataController.FamilyInfluenceItem_Data[i].ID < 1001)
            {
                GameDataController.FamilyInfluenceItem_Data[i - 1].nextLeaf = null;
                break;
            }
            else
            {
                // The head gets only a nextLeaf and the last item only a formerLeaf; the head's
                // formerLeaf is never set here.
                if (i == 0)
                {
                    GameDataController.FamilyInfluenceItem_Data[0].nextLeaf = GameDataController.FamilyInfluenceItem_Data[i + 1];
                }
                else if (i == GameDataController.FamilyInfluenceItem_Data.Count - 1)
                {
                    GameDataController.FamilyInfluenceItem_Data[i].formerLeaf = GameDataController.FamilyInfluenceItem_Data[i - 1];
                }
                else
                {
                    GameDataController.FamilyInfluenceItem_Data[i].formerLeaf = GameDataController.FamilyInfluenceItem_Data[i - 1];
                    GameDataController.FamilyInfluenceItem_Data[i].nextLeaf = GameDataController.FamilyInfluenceItem_Data[i + 1];
                }
            }
        }



        int dataCount = GameDataController.FamilyInfluenceItem_Data.Count;
        for (int i = 0; i < dataCount; i++)
        {

            // index counts 0, 1, 2 within each row of three, so this block runs once per row, with
            // adjustCount at the row's first item.
            if (index == 0)
            {

                // Prefabs are chosen by slot in the row. The third slot takes preItem2, while the
                // first and middle slots take preItem1 on forward rows and preItem3 on reversed
                // rows. Padding entries take preItem5. The bounds checks cover a short last row.
                if ((adjustCount + 2) < dataCount)
                {
                    if (GameDataController.FamilyInfluenceItem_Data[adjustCount + 2].ID < 1001)
                    {
                        GameDataController.FamilyInfluenceItem_Data[adjustCount + 2].obj_pre = preItem5;
                    }
                    else
                    {
                        GameDataController.FamilyInfluenceItem_Data[adjustCount + 2].obj_pre = preItem2;
                    }
                }
                if ((adjustCount + 1) < dataCount)
                {
                    if (GameDataController.FamilyInfluenceItem_Data[adjustCount + 1].ID < 1001)
                    {
                        GameDataController.FamilyInfluenceItem_Data[adjustCount + 1].obj_pre = preItem5;
                    }
                    else
                    {
                        if (changeLevel)
                        {
                            GameDataController.FamilyInfluenceItem_Data[adjustCount + 1].obj_pre = preItem1;
                        }
                        else
                        {
                            GameDataController.FamilyInfluenceItem_Data[adjustCount + 1].obj_pre = preItem3;
                        }
                    }
                }




                if (changeLevel)
                {
                    GameDataController.FamilyInfluenceItem_Data[adjustCount].obj_pre = preItem1;
                }
                else
                {
                    GameDataController.FamilyInfluenceItem_Data[adjustCount].obj_pre = preItem3;
                }


                if ((adjustCount + 2) < dataCount)
                {
                    // On reversed rows the first and third items trade places, together with the
                    // prefabs already assigned. Example: row 1 holds indices 3, 4, 5. Item 3
                    // (preItem3) moves to slot 5 and item 5 (preItem2) moves to slot 3, so the row
                    // reads right to left.
                    if (!changeLevel)
                    {
                        FamilyInfluenceItem tempItem = GameDataController.FamilyInfluenceItem_Data[adjustCount];
                        GameDataController.FamilyInfluenceItem_Data[adjustCount] = GameDataController.FamilyInfluenceItem_Data[adjustCount + 2];
                        GameDataController.FamilyInfluenceItem_Data[adjustCount + 2] = tempItem;
                    }
                }




                // Rows alternate: row 0 forward, row 1 reversed, row 2 forward, and so on.
                changeLevel = !changeLevel;
            }
            index++;
            adjustCount++;
            if (index == 3)
            {
                index = 0;



            }

        }

        // Items flagged tag_lastOne get preItem4 in place of whatever their row slot chose.
        foreach (FamilyInfluenceItem item in GameDataController.FamilyInfluenceItem_Data)
        {
            if (item.tag_lastOne)
            {
                item.obj_pre = preItem4;
            }
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void RefreshUI()
    {
        // Redraws the icons and backgrounds of the whole chain by recursing from the head.
        GameDataController.FamilyInfluenceItem_Data[0].UpdateIcon();
    }


    /// <summary>
    /// 显示科学点数
    /// </summary>
    public void ShowSciencePoint()
    {
        m_GameStrartController.ShowSciencePoint();
        m_GameStrartController.ShowDiamond();
    }

    /// <summary>
    /// 显示Item信息
    /// </summary>
    /// <param name="item"></param>
    private void ShowItemMsg(FamilyInfluenceItem item)
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        // Items with treeID 1 at level 0 need no unlocked predecessor and go straight to the
        // confirmation panel.
        if (item.treeID == 1 && item.curLevel == 0)
        {
            curItem = item;
            txSelect_title.text = string.Format(LanguageController.GetText("tx_code_upFamilyInfluenceHint"), item.logic, item.name);
            txSelect_cost.text = item.cost + "";
            objSelect.SetActive(true);
        }
        else
        {


            // Any level above 0 counts as fully unlocked. The hint goes through the science tree
            // controller's message list.
            if (item.curLevel > 0)
            {
                string str = string.Format(LanguageController.GetText("tx_code_maxFamilyInfluenceHint"), item.logic, item.name);
                m_scienceTreeController.listOtherMsg.Add(str);
                m_scienceTreeController.ShowHit();
            }
            else
            {
                // The predecessor in the chain must be unlocked first. This reads formerLeaf,
                // which is set for every chained item after the head.
                if (item.formerLeaf.curLevel < 1)
                {
                    string str = string.Format(LanguageController.GetText("tx_code_canFamilyInfluenceHint"), item.logic, item.name);
                    m_scienceTreeController.listOtherMsg.Add(str);
                    m_scienceTreeController.ShowHit();
                }
                else
                {

                    curItem = item;
                    txSelect_title.text = string.Format(LanguageController.GetText("tx_code_upFamilyInfluenceHint"), item.logic, item.name);
                    txSelect_cost.text = item.cost + "";
                    objSelect.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 购买
    /// </summary>
    public void Buy()
    {
        LocalSelfJsonData localData = PlayerPrfsTools.PlayData;

        // Uses curItem as last set by ShowItemMsg. A cost equal to the balance is allowed and
        // leaves 0 points.
        if (curItem.cost <= localData.sciencePoint)
        {
            localData.sciencePoint -= curItem.cost;
            m_scienceTreeController.ShowSciencePoint();

            // The saved levels live in a JSON string. It is parsed, the leaf matching markID is
            // raised one level, and the result is written back and saved before the in-memory
            // level changes.
            FamilyInfluenceItem_Root upElementRoot = JsonUtility.FromJson<FamilyInfluenceItem_Root>(localData.familyInfItemCurLevel);

            FamilyInfluenceItem_leaf upElement = FileController.FindFamilyInfluenceLeaf(ref upElementRoot, curItem.markID);

            upElement.curLevel++;

            localData.familyInfItemCurLevel = JsonUtility.ToJson(upElementRoot);


            PlayerPrfsTools.Instance.SaveUserData(localData);




            // The in-memory level is raised separately so that UpdateIcon and later checks see the
            // unlock without reloading.
            curItem.curLevel++;

            // Applies the unlock effect registered through SetItemSpecialEvent.
            curItem.ActSpecialEvent();

            RefreshUI();

            GameSoundController._instance.PlayTalentUp();
        }
        else
        {
            // On a shortfall no data changes. These flags ask the science tree controller to show
            // the not-enough hint and open the store on the Talent tab.
            m_scienceTreeController.tag_NotEnough = true;
            m_scienceTreeController.tag_ShowStore = true;
            m_scienceTreeController.tabType = TabType_OutLine.Talent;

            m_scienceTreeController.ShowHit();
        }

        // This runs on both branches, so the displayed points and diamonds match the balance and
        // the confirmation panel closes.
        ShowSciencePoint();
        objSelect.SetActive(false);
    }

    /// <summary>
    /// 取消
    /// </summary>
    public void Cancel()
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        objSelect.SetActive(false);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// 设置物品特殊效果
    /// </summary>
    public void SetItemSpecialEvent()
    {
        // Handlers are added with +=, so this guard keeps repeat calls from stacking duplicates
        // that would fire an effect several times.
        if (!tag_setSpecialEvent)
        {
            tag_setSpecialEvent = true;

            foreach (FamilyInfluenceItem item in GameDataController.FamilyInfluenceItem_Data)
            {
                item.m_FamilyInfluenceSpecialEvent = this.m_FamilyInfluenceSpecialEvent;
                item.SetSpecialEvent();
            }
        }

    }

    /// <summary>
    /// 激活物品效果
    /// </summary>
    public void ActItemSpecialEvent()
    {
        // Replays the effects of every item already at level 1 or more, such as after levels are
        // loaded.
        foreach (FamilyInfluenceItem item in GameDataController.FamilyInfluenceItem_Data)
        {
            if (item.curLevel > 0)
            {
                item.ActSpecialEvent();
            }
        }
    }

    /// <summary>
    /// 返还点数
    /// </summary>
    public void ReturnPoint()
    {
        LocalSelfJsonData localData = PlayerPrfsTools.PlayData;

        // Runs only when the saved tree version differs from the current one. It ends by storing
        // the current version, so it refunds at most once per version change.
        if (localData.scienceTreeVersion != GameDataController.scienceTreeVersion)
        {
            FamilyInfluenceItem_Root inElementRoot = JsonUtility.FromJson<FamilyInfluenceItem_Root>(localData.familyInfItemCurLevel);


            for (int i = 0; i < GameDataController.FamilyInfluence_DeleteLeaves_Datas.Count; i++)
            {
                FamilyInfluenceItem_leaf theItem = FileController.FindFamilyInfluenceLeaf(ref inElementRoot, GameDataController.FamilyInfluence_DeleteLeaves_Datas[i].markID);
                int cost = 0;
                // Each leveled leaf refunds its cost once, whatever its level. Example: removed
                // leaves costing 5 and 8, both at level 1, add 13 points.
                if (theItem.curLevel != 0)
                {
                    cost += GameDataController.FamilyInfluence_DeleteLeaves_Datas[i].cost;
                }
                localData.sciencePoint += cost;
                // Refunded leaves are dropped from the saved tree as well.
                inElementRoot.listAllLeaves.Remove(theItem);
            }


            // Current items are refunded and removed the same way, and their in-memory level is
            // reset, so every node becomes locked again.
            for (int i = 0; i < GameDataController.FamilyInfluenceItem_Data.Count; i++)
            {
                FamilyInfluenceItem_leaf theItem = FileController.FindFamilyInfluenceLeaf(ref inElementRoot, GameDataController.FamilyInfluenceItem_Data[i].markID);
                int cost = 0;
                if (theItem.curLevel != 0)
                {
                    cost += GameDataController.FamilyInfluenceItem_Data[i].cost;
                }
                localData.sciencePoint += cost;
                inElementRoot.listAllLeaves.Remove(theItem);
                GameDataController.FamilyInfluenceItem_Data[i].ResetLevel();
            }


            localData.scienceTreeVersion = GameDataController.scienceTreeVersion;

            // The trimmed tree is written back, so none of the refunded leaves remain in the save.
            localData.familyInfItemCurLevel = JsonUtility.ToJson(inElementRoot);


            PlayerPrfsTools.Instance.SaveUserData(localData);
        }
    }

    /// <summary>
    /// 刷新科学点
    /// </summary>
    public void RefreshSciencePoint()
    {
        m_scienceTreeController.ShowSciencePoint();
    }

}
/// <summary>
/// 家族势力条目
/// </summary>
public class FamilyInfluenceItem
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;

    public string property = string.Empty;
    public string logic = string.Empty;
    public string name = string.Empty;
    public string iconName = string.Empty;
    /// <summary>
    /// 标签ID
    /// </summary>
    public int markID;
    /// <summary>
    /// 解锁成本
    /// </summary>
    public int cost;

    /// <summary>
    /// 树ID
    /// </summary>
    public int treeID = -1;
    /// <summary>
    /// 当前等级
    /// </summary>
    public int curLevel;

    /// <summary>
    /// 自身背景Img组件
    /// </summary>
    public Image img_bg;
    /// <summary>
    /// UpdateIcon switches img_bg between these two sprites depending on whether nextLeaf is
    /// unlocked.
    /// </summary>
    public Sprite spDefaultBg;
    public Sprite spActivetBg;
    /// <summary>
    /// 预制体类型
    /// </summary>
    public GameObject obj_pre;



    /// <summary>
    /// 数据条目对象
    /// </summary>
    public GameObject objItem;
    /// <summary>
    /// 图标
    /// </summary>
    public Image icon;
    /// <summary>
    /// Applied to icon while curLevel is 0; the controller's Init sets it.
    /// </summary>
    public Material mt_Gray;
    /// <summary>
    /// 文字名称
    /// </summary>
    public Text txName;
    /// <summary>
    /// 按钮
    /// </summary>
    public Button btn;
    /// <summary>
    /// 是否最后一个
    /// </summary>
    public bool tag_lastOne = false;

    /// <summary>
    /// 前驱节点
    /// </summary>
    public FamilyInfluenceItem formerLeaf;
    /// <summary>
    /// 后继节点
    /// </summary>
    public FamilyInfluenceItem nextLeaf;

    /// <summary>
    /// 特殊事件对象
    /// </summary>
    public FamilyInfluenceSpecialEvent m_FamilyInfluenceSpecialEvent;

    /// <summary>
    /// 特殊事件处理
    /// </summary>
    public delSpecial delSpecialEvent;
    /// <summary>
    /// Signature of the special-event handlers that FamilyInfluenceSpecialEvent.GetSpecialEvent
    /// adds to delSpecialEvent by item ID.
    /// </summary>
    public delegate void delSpecial(FamilyInfluenceItem item);


    /// <summary>
    /// 设置特殊效果(激活方法预存）
    /// </summary>
    public void SetSpecialEvent()
    {
        // Asks the shared FamilyInfluenceSpecialEvent to subscribe the handler for this item's ID.
        // m_FamilyInfluenceSpecialEvent has to be assigned first, as SetItemSpecialEvent does.
        m_FamilyInfluenceSpecialEvent.GetSpecialEvent(this);
    }

    /// <summary>
    /// 激活特殊效果
    /// </summary>
    public void ActSpecialEvent()
    {

        // Items with no subscribed handler do nothing here.
        if (delSpecialEvent != null)
        {
            delSpecialEvent(this);
        }
    }

    /// <summary>
    /// 更新图标
    /// </summary>
    public void UpdateIcon()
    {

        // The item's own icon looks normal once unlocked and uses the gray material while still at
        // level 0.
        if (curLevel > 0)
        {
            icon.material = null;
        }
        else
        {
            icon.material = mt_Gray;
        }

        // The background reflects the next item's state and turns active once that item is
        // unlocked. The last item in the chain keeps its background unchanged.
        if (nextLeaf != null)
        {
            if (nextLeaf.curLevel > 0)
            {
                img_bg.sprite = spActivetBg;
            }
            else
            {
                img_bg.sprite = spDefaultBg;
            }

            // Recurses down the chain, so one call on the head redraws every linked item;
            // recursion depth equals the chain length.
            nextLeaf.UpdateIcon();
        }
    }
    /// <summary>
    /// 重置等级
    /// </summary>
    public void ResetLevel()
    {
        // Only the in-memory level is reset; the caller handles the saved level.
        curLevel = 0;
    }
}
