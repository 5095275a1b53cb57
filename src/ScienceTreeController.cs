/*
 * Builds and drives the science tree panel: on enable it creates one column per tree group from
 * the static leaf table, links each group's leaves into a chain, and refreshes the point, diamond
 * and family-level displays. Clicking a leaf opens a cost panel through ShowSkillMsg, which stores
 * the leaf in curLeaf. Pay then deducts science points, raises the level in both the saved JSON
 * and memory, and rechecks family-level unlocks. Hints share one text box, and ShowHit chooses
 * what to show from queued unlock messages and shortage flags. ScienceTreeSonData's UpdateIcon,
 * SetSpecialEvent and ActSpecialEvent recurse along nextLeaf, so a call on a tree's first leaf
 * covers the whole tree.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScienceTreeController : MonoBehaviour
{
    /// <summary>
    /// Test switches: when set, the influence or heirloom entry counts as unlocked whatever the
    /// family level.
    /// </summary>
    public bool tag_testInfluence;
    public bool tag_testHeirloom;

    public GameStrartController m_GameStrartController;
    /// <summary>
    /// Family level at or above which the influence entry unlocks; unlockHeirloomLv plays the same
    /// role for the heirloom entry.
    /// </summary>
    public int unlockInfluenceLv = 12;
    public int unlockHeirloomLv = 16;

    public GameObject objTreePre;
    public GameObject objTreeHeadPre;
    public GameObject objTreeSonPre;

    public Sprite leafDefaultBg;
    public Sprite leafHighBg;
    public Sprite leafQuestionMarkIcon;

    /// <summary>
    /// Each key is a treeFatherID that gets its own column in CreateTree. The leaf whose treeSonID
    /// equals the key's value is built from objTreeSonPre, and every other leaf in that group is
    /// built from objTreeHeadPre.
    /// </summary>
    public Dictionary<int, int> dicTreeCount = new Dictionary<int, int>();

    /// <summary>
    /// Set at the end of CreateTree so later enables reuse the built tree instead of rebuilding it.
    /// </summary>
    private bool tag_InitTree;
    /// <summary>
    /// Keyed by treeFatherID. Each list keeps the order of GameDataController.ScienceTree_Datas, so
    /// index 0 is the head of that tree's nextLeaf chain.
    /// </summary>
    private Dictionary<int, List<ScienceTreeSonData>> dicAllTrees = new Dictionary<int, List<ScienceTreeSonData>>();
    private Dictionary<int, ScienceTreeSonData> dicAllLeaves = new Dictionary<int, ScienceTreeSonData>();

    /// <summary>
    /// Leaf whose cost panel is open. ShowSkillMsg sets it, and Pay and Cancel clear it, so Pay
    /// relies on a prior ShowSkillMsg.
    /// </summary>
    private ScienceTreeSonData curLeaf;

    /// <summary>
    /// Ensures each leaf's special event is registered only once, on the first ActScienceTree call.
    /// </summary>
    private bool tag_SetLeafEvent;

    public Transform tfContent;
    public GameObject objCostTable;
    public GameObject objHint;
    public GameObject objHint_adPoint;
    public Text text_adPoint;

    public GameObject objCost;
    public GameObject objCost_Ok;
    public GameObject objCost_Cancel;
    public GameObject objCost_OnlyLook;

    public Text txSkillName;
    public Text txSkillCost;
    public Text txSkillProperty;
    public Text txHint;

    public ScienceTreeSpecialEvent scienceTreeSpecialEvent;
    public StoreCtrl m_StoreCtrl;

    public GameObject objLoading;

    public Pay m_pay;

    public Material mt_Gray;

    [HideInInspector]
    public bool tag_NotEnough;
    public bool tag_NotEnough_diamond;
    public TabType_OutLine tabType;
    [HideInInspector]
    public bool tag_ShowStore;

    public GameObject objFamilyInfluence;
    public GoodsSelect m_GoodsSelect;
    public ScienceTreeTabBtnController m_ScienceTreeTabBtnController;

    public GameObject objFamilyiInfluenceLock;//家族影响力商店解锁
    public GameObject objFamilyiMarketLock;//家族影响力商店解锁
    public GameObject objHeirloomLock;//家传商店解锁

    [HideInInspector]
    public List<string> listOtherMsg = new List<string>();

    public bool tag_showGuid;
    public GameObject objGuid;
    public Button btnGuid;
    public GameStrartController m_GameStartController;

    public Text txFamilyLevel;

    public ScienceTreeTabButtonBase m_ScienceTreeTabButtonBase_heirloom;//家传按钮

    /// <summary>
    /// Each time the panel opens it builds the tree if needed and refreshes the shared displays and
    /// unlock state.
    /// </summary>
    private void OnEnable()
    {
        // The guide overlay appears once per time tag_showGuid is set, because the flag is cleared
        // here.
        if(tag_showGuid)
        {
            tag_showGuid = false;
            objGuid.SetActive(true);
        }
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;

        int sciencePoint = 0;
        if (userData.scienceTreeAdTime == 0 || userData.scienceTreeAdTime == 1)
        {
            sciencePoint = 300;
        }
        else
        {
            sciencePoint = 120;
        }
        // CreateTree returns immediately after its first run, so this builds the UI only on the
        // first enable.
        CreateTree();
        ShowSciencePoint();
        ShowDiamond();
        m_ScienceTreeTabBtnController.ShowFirstBtn();


        CheckUnlockFamilyInfluence();
        CheckUnlockHeirloom();
        ShowFamilyLevel();
    }

    public void CreateTree()
    {
        if (tag_InitTree == true) return;

        // Clears any children already under the content root before the columns are added.
        foreach (Transform tfOld in tfContent)
        {
            Destroy(tfOld.gameObject);
        }

        foreach (int key in dicTreeCount.Keys)
        {

            GameObject objTree = Instantiate(objTreePre, tfContent);
            List<ScienceTreeSonData> listTreeSonData = new List<ScienceTreeSonData>();

            // A leaf belongs to this column when its treeFatherID matches the key. Leaves are
            // added in table order, and that order becomes the chain order.
            for (int i = 0; i < GameDataController.ScienceTree_Datas.Count; i++)
            {
                ScienceTreeSonData sonData = GameDataController.ScienceTree_Datas[i];
                if (sonData.treeFatherID == key)
                {
                    if (sonData.treeSonID != dicTreeCount[key])
                    {
                        GameObject objLeaf = Instantiate(objTreeHeadPre, objTree.transform);
                        sonData.objLeaf = objLeaf;
                        // Both prefabs keep the button and icon on child 0, the name Text under
                        // that child, and the level Text on child 1. The lookups below depend on
                        // that layout.
                        sonData.btn = objLeaf.transform.GetChild(0).GetComponent<Button>();
                    }
                    else
                    {
                        GameObject objLeaf = Instantiate(objTreeSonPre, objTree.transform);
                        sonData.objLeaf = objLeaf;
                        sonData.btn = objLeaf.gameObject.transform.GetChild(0).GetComponent<Button>();

                    }

                    sonData.imgBg = sonData.objLeaf.transform.GetComponent<Image>();
                    sonData.imgIcon = sonData.objLeaf.transform.GetChild(0).GetComponent<Image>();
                    sonData.txSkillName = sonData.objLeaf.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
                    sonData.txLevel = sonData.objLeaf.transform.GetChild(1).GetComponent<Text>();
                    // sonData is declared inside the loop body, so each listener captures its own
                    // leaf.
                    sonData.btn.onClick.AddListener(() => ShowSkillMsg(sonData));

                    // The guide button is wired to the leaf with markID 1004. Pressing it opens
                    // that leaf's panel, re-enables the start button, and saves the guide as
                    // finished.
                    if (sonData.markID == 1004)
                    {
                        btnGuid.onClick.AddListener(() => ShowSkillMsg(sonData));
                        btnGuid.onClick.AddListener(() => m_GameStartController.SetStartBtnEnable());
                        btnGuid.onClick.AddListener(() => SetGuidFinish());
                    }

                    sonData.btn.onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);

                    // Dictionary.Add throws on a repeated key, so every treeID in the table must
                    // be unique.
                    dicAllLeaves.Add(sonData.treeID, sonData);
                    listTreeSonData.Add(sonData);
                }
            }
            // Links neighbours into a doubly linked chain: the first leaf gets only nextLeaf, the
            // last only formerLeaf, and the middle ones both.
            for (int i = 0; i < listTreeSonData.Count; i++)
            {
                if (i == 0)
                {
                    listTreeSonData[0].nextLeaf = listTreeSonData[i + 1];
                }
                else if (i == listTreeSonData.Count - 1)
                {
                    listTreeSonData[i].formerLeaf = listTreeSonData[i - 1];
                }
                else
                {
                    listTreeSonData[i].formerLeaf = listTreeSonData[i - 1];
                    listTreeSonData[i].nextLeaf = listTreeSonData[i + 1];
                }
            }
            int listKey = key;
            dicAllTrees.Add(listKey, listTreeSonData);

            // The column's height is set to the sum of its leaves' heights so the scroll content
            // fits them. For example, three leaves of 120 give a height of 360.
            float leafAllHigh = 0;
            foreach (Transform tfLeaf in objTree.transform)
            {
                leafAllHigh += tfLeaf.GetComponent<RectTransform>().rect.height;
            }

            objTree.GetComponent<RectTransform>().sizeDelta = new Vector2(objTree.GetComponent<RectTransform>().rect.width, leafAllHigh);
        }

        foreach (int key in dicAllTrees.Keys)
        {
            // UpdateIcon recurses through nextLeaf, so calling it on the head refreshes every leaf
            // in the tree.
            dicAllTrees[key][0].UpdateIcon();
        }

        tag_InitTree = true;
    }

    /// <summary>
    /// 进入打开界面时，读取存档版本，如果版本不一致，重新设置版本并将所有点数返回。
    /// </summary>
    public void ReturnPoint()
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;


        if (userData.scienceTreeVersion != GameDataController.scienceTreeVersion)
        {

            // Levels are persisted as JSON in userData.scienceTreeCurLevel and looked up by
            // markID.
            ScienceTree_LeafRoot leafRoot = JsonUtility.FromJson<ScienceTree_LeafRoot>(userData.scienceTreeCurLevel);

            for(int j = 0; j < GameDataController.ScienceTree_DeleteLeaves_Datas.Count; j++)
            {
                ScienceTree_Leaf leafLv = FileController.FindLeaf(ref leafRoot, GameDataController.ScienceTree_DeleteLeaves_Datas[j].markID);
                int addPoint = 0;
                // Refunds the cost of every level bought so far. With curLevel 3 and costs [10,
                // 20, 30, …], it returns 10 + 20 + 30 = 60 points.
                for (int a = 0; a < leafLv.curLevel; a++)
                {
                    addPoint += GameDataController.ScienceTree_DeleteLeaves_Datas[j].listUpCost[a];
                }
                userData.sciencePoint += addPoint;

                // Leaves in the delete table are refunded with their own cost lists and dropped
                // from the saved data.
                leafRoot.listAllLeaves.Remove(leafLv);
            }

            for (int i = 0; i < GameDataController.ScienceTree_Datas.Count; i++)
            {

                ScienceTree_Leaf leafLv = FileController.FindLeaf(ref leafRoot, GameDataController.ScienceTree_Datas[i].markID);
                int addPoint = 0;
                for (int a = 0; a < leafLv.curLevel; a++)
                {
                    addPoint += GameDataController.ScienceTree_Datas[i].listUpCost[a];
                }
                userData.sciencePoint += addPoint;

                // The saved record is removed and the in-memory level reset, so every current leaf
                // restarts at level 0 after the refund.
                leafRoot.listAllLeaves.Remove(leafLv);


                GameDataController.ScienceTree_Datas[i].ResetLevel();
            }

            userData.scienceTreeCurLevel = JsonUtility.ToJson(leafRoot);
            PlayerPrfsTools.Instance.SaveUserData(userData);
        }

    }

    /// <summary>
    /// 显示科技点数量
    /// </summary>
    public void ShowSciencePoint()
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;

        m_GameStrartController.ShowSciencePoint();
    }

    public void ShowDiamond()
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;

        m_GameStrartController.ShowDiamond();
    }

    /// <summary>
    /// 点击技能树显示技能属性信息
    /// </summary>
    /// <param name="stSon"></param>
    private void ShowSkillMsg(ScienceTreeSonData stSon)
    {
        objGuid.SetActive(false);

        curLeaf = stSon;

        // Any leaf other than the first in its tree is view-only while its predecessor is still at
        // level 0. Only the explanation text before the full-width '？' placeholder is shown.
        if (stSon.treeSonID != 1&& stSon.formerLeaf.curLevel == 0)
        {
            objCost.SetActive(false);
            objCost_Ok.SetActive(false);
            objCost_Cancel.SetActive(false);
            objCost_OnlyLook.SetActive(true);
            objCostTable.SetActive(true);
            txSkillName.text = stSon.name;

            txSkillProperty.text = stSon.explanation.Split('？')[0];
        }
        else if (stSon.curLevel == stSon.maxLevel)
        {
            // At max level the '？' placeholder is replaced by the current level's value, taken
            // from listLevelProperty[curLevel - 1], and then formatted into the localized
            // max-level tip.
            string tx_ScienceMaxTip = string.Format(LanguageController.GetText("tx_code_ScienceMaxTip"), stSon.explanation.Replace("？", "<color=#CE0000FF>" + stSon.listLevelProperty[stSon.curLevel - 1]));
            objCost.SetActive(false);
            objCost_Ok.SetActive(false);
            objCost_Cancel.SetActive(false);
            objCost_OnlyLook.SetActive(true);
            objCostTable.SetActive(true);
            txSkillName.text =  stSon.name;

            txSkillProperty.text =tx_ScienceMaxTip;
        }
        else
        {
            objCostTable.SetActive(true);

            txSkillName.text =  stSon.name;

            // listUpCost[n] is the price of going from level n to n + 1, so the shown cost is for
            // the next level.
            txSkillCost.text =string.Empty+stSon.listUpCost[stSon.curLevel]+string.Empty;
            string upAdd = string.Empty;
            // Shows the value change the next level brings. At level 0 the old value is 0; at
            // level 2 with values [5, 10, 15], it shows "10→15".
            if(stSon.curLevel==0){
                 upAdd = "\n<color=#EE6D3AFF>" + 0+"→"+ stSon.listLevelProperty[stSon.curLevel] + "</color>";
            }
            else{
                 upAdd = "\n<color=#EE6D3AFF>" + stSon.listLevelProperty[stSon.curLevel-1]+"→"+ stSon.listLevelProperty[stSon.curLevel] + "</color>";
            }
            txSkillProperty.text =stSon.explanation.Replace("？",upAdd) ;
        }
    }

    public void Pay()
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;
        // On a shortfall nothing is spent. The flags make ShowHit show the not-enough hint with an
        // ad reward, and they queue the talent store for a later ShowHit call.
        if (userData.sciencePoint < curLeaf.listUpCost[curLeaf.curLevel])
        {
            tag_NotEnough = true;
            tag_ShowStore = true;
            tabType = TabType_OutLine.Talent;
            ShowHit();
            objCostTable.SetActive(false);
            curLeaf = null;
            ShowSciencePoint();
            return;
        }

        // Points are deducted on the same userData object that is saved below, so the deduction
        // and the level increase persist together.
        userData.sciencePoint -= curLeaf.listUpCost[curLeaf.curLevel];

        ScienceTree_LeafRoot leafRoot = JsonUtility.FromJson<ScienceTree_LeafRoot>(userData.scienceTreeCurLevel);

        ScienceTree_Leaf leafLv= FileController.FindLeaf(ref leafRoot, curLeaf.markID);

        
        // The saved level and the in-memory curLevel are each incremented once, which keeps them
        // in step.
        leafLv.curLevel++;
        userData.scienceTreeCurLevel = JsonUtility.ToJson(leafRoot);
        PlayerPrfsTools.Instance.SaveUserData(userData);

        curLeaf.curLevel++;
        curLeaf.UpdateIcon();

        curLeaf = null;

        GameSoundController._instance.PlayTalentUp();
        // Cancel resets the cost panel's buttons and hides the hint after a purchase.
        Cancel();


        //家族影响力解锁检测
        FileController.SetFamilyLevel();
        // SetFamilyLevel runs first because the display and every unlock check below read
        // GameDataController.familyLevel.
        ShowFamilyLevel();

        CheckUnlockHeirloom();

        GameDataController._instance.m_QualifyingController.CheckUnlockQualifying();

        CheckUnlockFamilyInfluence();

        ShowSciencePoint();
    }

    /// <summary>
    /// Restores the panel to its purchasable layout (confirm and cancel visible, view-only hidden)
    /// so the next ShowSkillMsg starts from that state.
    /// </summary>
    public void Cancel()
    {
        curLeaf = null;
        objCostTable.SetActive(false);

        objCost.SetActive(true);
        objCost_Ok.SetActive(true);
        objCost_Cancel.SetActive(true);
        objCost_OnlyLook.SetActive(false);
        objHint.SetActive(false);
    }

    /// <summary>
    /// The first call walks every tree to register leaf events. Every call, including the first,
    /// then fires those events along each chain.
    /// </summary>
    public void ActScienceTree()
    {
        if (tag_SetLeafEvent == false)
        {
            tag_SetLeafEvent = true;
            foreach (int key in dicAllTrees.Keys)
            {
                dicAllTrees[key][0].SetSpecialEvent();
            }
        }
        foreach (int key in dicAllTrees.Keys)
        {
            dicAllTrees[key][0].ActSpecialEvent();
        }
    }

    /// <summary>
    /// Shows one hint per call, in priority order: a queued unlock message, then the science-point
    /// shortage, then the diamond shortage. Each case returns, so a pending tag_ShowStore is
    /// handled only by a later call once those are clear.
    /// </summary>
    public void ShowHit()
    {
        objHint_adPoint.SetActive(false);

        if (listOtherMsg.Count != 0)
        {
            txHint.text = listOtherMsg[0];
            objHint.SetActive(true);
            listOtherMsg.RemoveAt(0);

            return;

        }

        if (tag_NotEnough == true)
        {
            tag_NotEnough = false;
            txHint.text = LanguageController.GetText("tx_code_SciencePointNotHint");
            LocalSelfJsonData userData = PlayerPrfsTools.PlayData;
            int sciencePoint = 0;
            // Ad reward shown in the shortage hint: 300 points when scienceTreeAdTime is 0 or 1,
            // otherwise 120.
            if (userData.scienceTreeAdTime == 0 || userData.scienceTreeAdTime == 1)
            {
                sciencePoint = 300;
            }
            else
            {
                sciencePoint = 120;
            }
            text_adPoint.text = "+" + sciencePoint;
            objHint_adPoint.SetActive(true);
            objHint.SetActive(true);
            
            GameSoundController._instance.PlayOnClickButtonFailedSound();

            return;
        }

        if (tag_NotEnough_diamond == true)
        {
            tag_NotEnough_diamond = false;

            txHint.text = LanguageController.GetText("tx_code_heirloomNotEnoughDiamond");
            objHint.SetActive(true);


            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }


        objHint.SetActive(false);

        // The store request is acted on only when tag_TestIOS is set; otherwise the hint is hidden
        // and the request stays pending.
        if (GameDataController._instance.tag_TestIOS == false)
        {
            return;
        }

        if (tag_ShowStore == true)
        {
            tag_ShowStore = false;
            if (tabType == TabType_OutLine.Diamond)
            {
                m_StoreCtrl.ShowStoreDiamond();
            }
            else if (tabType == TabType_OutLine.Talent)
            {
                m_StoreCtrl.ShowStoreTalent();
            }

            objCostTable.SetActive(false);

            return;
        }
    }

    /// <summary>
    /// Counts leaves in the static table that have at least one level.
    /// </summary>
    public int GetScienceTreeUnlockCount()
    {
        int scienctTreeUnlockCount = 0;
        foreach (ScienceTreeSonData stsd in GameDataController.ScienceTree_Datas)
        {
            if (stsd.curLevel > 0)
                scienctTreeUnlockCount++;
        }

        return scienctTreeUnlockCount;
    }

    /// <summary>
    /// Returns true when the influence entry may open: the family level has reached
    /// unlockInfluenceLv, the saved unlock flag is set, or the test switch is on. Otherwise it
    /// shows the locked hint and returns false.
    /// </summary>
    public bool ShowFamilyInfluence()
    {
        int scienctTreeUnlockCount = 0;

        GameSoundController._instance.PlayOnClickButtonSound();
        if (scienctTreeUnlockCount == 0)
        {
            int familyLevel = GameDataController.familyLevel;
            LocalSelfJsonData userData = PlayerPrfsTools.PlayData;
            if (familyLevel >= unlockInfluenceLv || userData.tag_unlockFamilyInfluence || tag_testInfluence)
            {
                return true;
            }
            else
            {
                txHint.text = LanguageController.GetText("tx_code_unlockScienceInfluence");

                objHint.SetActive(true);

                return false;
            }
        }
        else
        {
            return true;
        }

        
    }

    /// <summary>
    /// Like ShowFamilyInfluence, but for the heirloom entry: it returns true when the heirloom test
    /// switch is on, the family level has reached unlockHeirloomLv, or the saved heirloom flag is
    /// set.
    /// </summary>
    public bool ShowHeirloom()
    {

        GameSoundController._instance.PlayOnClickButtonSound();
        if (tag_testHeirloom == true)
        {
            return true;
        }

        int familyLevel = GameDataController.familyLevel;
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;
        if (familyLevel >= unlockHeirloomLv || userData.tag_unlockHeirloom || tag_testHeirloom)
        {
            return true;
        }
        else
        {

            txHint.text = LanguageController.GetText("tx_code_unlockHeirloom");

            objHint.SetActive(true);



            return false;
        }
    }

    /// <summary>
    /// 检查家族影响力点解锁(入口解锁)
    /// </summary>
    public void CheckUnlockFamilyInfluence()
    {
        int familyLevel = GameDataController.familyLevel;
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;
        // Hides or shows both influence lock overlays according to the same three conditions that
        // ShowFamilyInfluence uses.
        if (familyLevel >= unlockInfluenceLv|| tag_testInfluence|| userData.tag_unlockFamilyInfluence)
        {

            objFamilyiInfluenceLock.SetActive(false);
            objFamilyiMarketLock.SetActive(false);
        }
        else
        {
            objFamilyiInfluenceLock.SetActive(true);
            objFamilyiMarketLock.SetActive(true);
        }

        // Once the unlock has been saved, the first-unlock message is never queued again.
        if(userData.tag_unlockFamilyInfluence)
        {
            return;
        }

        // On the first time the level threshold is reached, this queues the unlock message, shows
        // it, and marks the unlock so the next check stops here. The test switch alone does not
        // set the saved flag.
        if (familyLevel >= unlockInfluenceLv)
        {

            string tx_ScienceFirstUnlock = string.Format(LanguageController.GetText("tx_code_unlockFamilyInfluence"));
            listOtherMsg.Add(tx_ScienceFirstUnlock);

            ShowHit();

            userData.tag_unlockFamilyInfluence = true;

        }

        // User data is saved even when nothing changed.
        PlayerPrfsTools.Instance.SaveUserData(userData);

    }
    /// <summary>
    /// 检查家传点解锁(入口解锁)
    /// </summary>
    public void CheckUnlockHeirloom()
    {
        int familyLevel = GameDataController.familyLevel;
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;
        if (familyLevel >= unlockHeirloomLv || tag_testHeirloom|| userData.tag_unlockHeirloom)
        {

            objHeirloomLock.SetActive(false);
        }
        else
        {
            objHeirloomLock.SetActive(true);
        }

        // Mirrors CheckUnlockFamilyInfluence for the heirloom entry and its single lock overlay.
        if (userData.tag_unlockHeirloom)
        {
            return;
        }

        if (familyLevel >= unlockHeirloomLv)
        {

            string tx_ScienceFirstUnlock = string.Format(LanguageController.GetText("tx_code_unlockHeirloomUI"));
            listOtherMsg.Add(tx_ScienceFirstUnlock);

            ShowHit();

            userData.tag_unlockHeirloom = true;
            
        }

        PlayerPrfsTools.Instance.SaveUserData(userData);

    }

    public void CloseTalent()
    {
        // If m_GoodsSelect.Close() returns false, the panel stays open.
        if (m_GoodsSelect.Close() == false)
            return;
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 屏蔽精灵引导
    /// </summary>
    private void SetGuidFinish()
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;

        userData.tag_scienceTreeGuid = true;

        PlayerPrfsTools.Instance.SaveUserData(userData);
    }

    /// <summary>
    /// 打印家族等级
    /// </summary>
    private void ShowFamilyLevel()
    {
        txFamilyLevel.text = GameDataController.familyLevel + string.Empty;
    }

    public void ShowHeirloomTab()
    {
        // Activating the panel runs OnEnable first, and then the heirloom tab is selected over the
        // default one.
        gameObject.SetActive(true);
        m_ScienceTreeTabBtnController.ShowCurTab(m_ScienceTreeTabButtonBase_heirloom);

        GameDataController._instance.m_StoreCtrl.gameObject.SetActive(false);
    }


    /// <summary>
    /// 添加科技点
    /// </summary>
    /// <param name="Num"></param>
	public void TestAddScienceTreePoint(int Num=500)
	{
		// Test helper that adds points, saves them, and refreshes the display; the amount defaults
		// to 500.
		LocalSelfJsonData userData = PlayerPrfsTools.PlayData;

		userData.sciencePoint += Num;

		PlayerPrfsTools.Instance.SaveUserData(userData);
		ShowSciencePoint();
    }


    /// <summary>
    /// 清空科技点
    /// </summary>
    public void TestClearScienceTreePoint()
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;

        userData.sciencePoint = 0;

        PlayerPrfsTools.Instance.SaveUserData(userData);
        ShowSciencePoint();
    }

    /// <summary>
    /// 添加钻石
    /// </summary>
    /// <param name="Num"></param>
    public void TestAddDiamond(int Num = 500)
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;

        userData.diamond += Num;

        PlayerPrfsTools.Instance.SaveUserData(userData);
        ShowDiamond();
    }


    /// <summary>
    /// 清空钻石
    /// </summary>
    public void TestClearDiamond()
    {
        LocalSelfJsonData userData = PlayerPrfsTools.PlayData;

        userData.diamond = 0;

        PlayerPrfsTools.Instance.SaveUserData(userData);
        ShowDiamond();
    }

    /// <summary>
    /// 测试购买科技点
    /// </summary>
    public void TestBuySciencePoint()
    {
        // Simulates a finished purchase of the skill voucher product with a null second argument,
        // then hides the loading overlay.
        m_pay.PuchaseSuccess("voucher_skill_01", null);

        objLoading.SetActive(false);
    }

}

public class ScienceTreePoint
{
    public int ID;
    public long judgeValue;
    public int point;
}

/// <summary>
/// Holds one leaf's table data, UI references, and links to its neighbours in the tree chain.
/// </summary>
public class ScienceTreeSonData
{
    public int ID;
    public int markID;
    public string name;
    public int treeFatherID;
    public int treeSonID;
    public string explanation;
    public int treeID;
    public string normalIconPath;
    public string highIconPath;
    public int maxLevel;
    public int minLevel;
    public int curLevel;

    public Sprite spHighIcon;
    public Sprite spNormalIcon;

    public Sprite spHighBg;
    public Sprite spDefaultBg;
    public Sprite spQuestionMarkIcon;

    public Image imgIcon;
    public Image imgBg;

    public Material mt_Grey;

    public GameObject objLeaf;
    public Button btn;
    public Text txSkillName;
    public Text txLevel;

    public string fieldType;

    public ScienceTreeController scienceTreeController;

    public ScienceTreeSpecialEvent scienceTreeSpecialEvent;

    /// <summary>
    /// listLevelProperty[n - 1] is the value at level n, and listUpCost[n] is the price of reaching
    /// level n + 1.
    /// </summary>
    public ArrayList listLevelProperty = new ArrayList();
    public List<int> listUpCost = new List<int>();

    public ScienceTreeSonData formerLeaf;
    public ScienceTreeSonData nextLeaf;

    /// <summary>
    /// Callback that ActSpecialEvent invokes with this leaf whenever it is non-null.
    /// </summary>
    public delegate void delSpecial(ScienceTreeSonData stc);

    public delSpecial delSpecialEvent;


    /// <summary>
    /// The level label shows "Max" at exactly level 10. A leaf with any level shows its icon with
    /// no material and also lights its predecessor's background; at level 0 the same icon gets the
    /// grey material.
    /// </summary>
    public void UpdateIcon ()
	{
        if (curLevel == 10)
        {
            txLevel.text = "Max";
        }
        else
        {
            txLevel.text = curLevel + string.Empty;
        }

        if (curLevel > 0)
        {
            imgIcon.material = null;
            imgIcon.sprite = spHighIcon;

            if(formerLeaf != null)
                formerLeaf.imgBg.sprite = spHighBg;
        }
        else
        {
            imgIcon.sprite = spHighIcon;

            imgIcon.material = mt_Grey;
        }
        // This leaf's background is lit only when the next leaf has a level. The call then
        // recurses, so one call refreshes the rest of the chain.
        if (nextLeaf!=null)
        {
            if (nextLeaf.curLevel>0)
            {
                imgBg.sprite = spHighBg;
            }
            else
            {
                imgBg.sprite = spDefaultBg;
            }
            
            nextLeaf.UpdateIcon();
        }
    }

    /// <summary>
    /// 重置科技点等级
    /// </summary>
    public void ResetLevel()
    {
        // Changes only the in-memory level; the leaf's UI stays unchanged until UpdateIcon runs.
        curLevel = 0;
    }

    public void SetSpecialEvent ()
	{
        // Asks the shared special-event component to set up this leaf, then moves on to the rest
        // of the chain.
        scienceTreeSpecialEvent.GetSpecialEvent(this);

        if (nextLeaf != null)
        {
            nextLeaf.SetSpecialEvent();
        }
    }

    public void ActSpecialEvent()
    {
        if (delSpecialEvent != null)
            delSpecialEvent(this);

        if (nextLeaf != null)
        {
            nextLeaf.ActSpecialEvent();
        }
    }
}
