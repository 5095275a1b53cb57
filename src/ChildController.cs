/*
 * Keeps the player's list of children and the scrollable panel that shows them. When the knapsack
 * panel raises its pregnancy flag, CheckPregnancy creates one or two Child objects, caps the
 * family at three, and passes the newborns to SetChildName. Once their names are confirmed there,
 * SetUI builds a button row and a hidden detail row for each new child and refreshes the others.
 * Yearly updates, removal, reset, and the training-cost totals used by ChildMsgItem_Pre and
 * StudyOrWork all work from the same allChilds list.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChildController : MonoBehaviour
{
    public Player m_Player;
    public KnapsackShowFere m_KnapsackShowFere;
    public SetChildName m_SetChildName;

    /// <summary>
    /// Holds every child in birth order. CheckPregnancy appends, so the newest children are last,
    /// and SetUI's reordering depends on that.
    /// </summary>
    public List<Child> allChilds = new List<Child>();

    public GameObject preChildBtn;
    public GameObject preChildMsg;
    public Transform tfContent;

    public GameObject objHint;
    public Text txHint;

    public GameObject objNoChild;

    public SelectOpenCompany m_SelectOpenCompany;
    public Child curSelectChild;

    /// <summary>
    /// Stays false until SetUI has cleared whatever rows sat under tfContent. ResetData sets it
    /// back so the next SetUI wipes the panel again.
    /// </summary>
    bool tag_init = false;

    public GameObject objChildRedPoint;
    public GameObject objKnapsackRedPoint;

    /// <summary>
    /// Built one character per newborn in CheckPregnancy: "0" for a child whose childSex is "Man"
    /// and "1" otherwise, so a boy followed by a girl gives "01". SetChildName maps it to its title
    /// text.
    /// </summary>
    string sexCombination = string.Empty;
    /// <summary>
    /// Does nothing unless the pregnancy flag is set. It clears that flag before the family-size
    /// check, so a pregnancy at three children is used up without a birth. For example, with two
    /// children and a twin roll, Mathf.Min(2, 3 - 2) gives one birth. Newborns join allChilds at
    /// once but get their UI only after SetChildName confirms their names and calls SetUI.
    /// </summary>
    public void CheckPregnancy()
    {
        if (m_KnapsackShowFere.tag_pregnancy)
        {
            sexCombination = string.Empty;
            m_KnapsackShowFere.tag_pregnancy = false;
            int childCount = GetOneOrTwo();
            if (allChilds.Count >= 3)
            {
                return;
            }
            childCount = Mathf.Min(childCount, 3 - allChilds.Count);
            List<Child> childs = new List<Child>();
            for (int i = 0; i < childCount; i++)
            {
                Child tempChild = new Child();
                tempChild.Init(m_Player);
                if (tempChild.childSex == "Man")
                {
                    sexCombination += "0";
                }
                else
                {
                    sexCombination += "1";
                }
                allChilds.Add(tempChild);
                childs.Add(tempChild);
            }
            m_SetChildName.SetWriteNameUI(childs, sexCombination, m_Player);
            GameHintController._instance.ShowSetChildNameEventHint();
        }
    }
    /// <summary>
    /// Returns 2 when Random.Range(0, 100) lands on 0 to 4, a 5 in 100 chance of twins, and 1
    /// otherwise.
    /// </summary>
    int GetOneOrTwo()
    {
        int num = 1;
        int ranNum = UnityEngine.Random.Range(0, 100);
        if (ranNum < 5)
        {
            num = 2;
        }
        return num;
    }
    public int GetChildCount()
    {
        return allChilds.Count;
    }







    /// <summary>
    /// Can be called repeatedly. Children flagged tag_createUI only get their cost and text
    /// refreshed. The others get a new button row and a hidden detail row from the prefabs, and
    /// both rows are linked back onto the Child.
    /// </summary>
    public void SetUI()
    {
        if (!tag_init)
        {
            tag_init = true;
            // Runs on the first call or after ResetData, and destroys every row under tfContent,
            // including rows of children no longer in allChilds.
            foreach (Transform item in tfContent)
            {
                Destroy(item.gameObject);
            }
        }
        if (allChilds.Count == 0)
        {
            objNoChild.SetActive(true);
        }
        else
        {
            objNoChild.SetActive(false);
        }
        int createUI_Num = 0;
        foreach (var child in allChilds)
        {
            if (child.tag_createUI)
            {
                child.m_ChildMsgItem_Pre.UpdateGrowUpMoney();
                child.m_ChildMsgItem_Pre.RefreshMsg();
            }
            else
            {
                createUI_Num++;
                GameObject btnItem = Instantiate(preChildBtn, tfContent);
                ChildItem_Pre tempChildItem = btnItem.GetComponent<ChildItem_Pre>();
                GameObject msgItem = Instantiate(preChildMsg, tfContent);
                ChildMsgItem_Pre tempMsgItem = msgItem.GetComponent<ChildMsgItem_Pre>();
                tempChildItem.Init(child, this);
                tempMsgItem.Init(child, this, m_Player);
                msgItem.SetActive(false);
                child.m_ChildItem_Pre = tempChildItem;
                child.m_ChildMsgItem_Pre = tempMsgItem;
                child.tag_createUI = true;
            }
        }
        // Moves newly built rows to the top. Each SetSiblingIndex(0) pushes the earlier moves
        // down, so moving the detail row first leaves the button above it. With two new children
        // the second-to-last is moved last, which gives: its button, its detail, then the last
        // child's button and detail. With three or more new rows no reordering happens.
        if (createUI_Num == 1)
        {
            Child child = allChilds[allChilds.Count - 1];
            child.m_ChildMsgItem_Pre.transform.SetSiblingIndex(0);
            child.m_ChildItem_Pre.transform.SetSiblingIndex(0);
        }
        else if (createUI_Num == 2)
        {
            Child child = allChilds[allChilds.Count - 1];
            child.m_ChildMsgItem_Pre.transform.SetSiblingIndex(0);
            child.m_ChildItem_Pre.transform.SetSiblingIndex(0);
            child = allChilds[allChilds.Count - 2];
            child.m_ChildMsgItem_Pre.transform.SetSiblingIndex(0);
            child.m_ChildItem_Pre.transform.SetSiblingIndex(0);
        }
    }

    /// <summary>
    /// Works as an accordion. Clicking the selected child toggles its detail row and highlight, and
    /// clicking another child opens that one and closes all others. curSelectChild stays set when
    /// its row is toggled closed, so the next click on the same child reopens it.
    /// </summary>
    public void ShowOnlyOneMsg(Child child)
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        if (child == curSelectChild)
        {
            child.m_ChildItem_Pre.msgBg.SetActive(!child.m_ChildItem_Pre.msgBg.gameObject.activeSelf);
            child.m_ChildMsgItem_Pre.gameObject.SetActive(!child.m_ChildMsgItem_Pre.gameObject.activeSelf);
        }
        else
        {
            foreach (var item in allChilds)
            {
                if (item == child)
                {
                    curSelectChild = item;
                    item.m_ChildMsgItem_Pre.gameObject.SetActive(true);
                    item.m_ChildItem_Pre.msgBg.SetActive(true);
                }
                else
                {
                    item.m_ChildMsgItem_Pre.gameObject.SetActive(false);
                    item.m_ChildItem_Pre.msgBg.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Advances every child one year. This method does not touch the rows; SetUI refreshes them.
    /// </summary>
    public void NextYear()
    {
        foreach (var child in allChilds)
        {
            child.NextYear();
        }
    }

    /// <summary>
    /// Only destroys the two rows. Removing the child from allChilds is a separate call to
    /// RemoveChild.
    /// </summary>
    public void DestoryChildUI(Child target)
    {
        Destroy(target.m_ChildItem_Pre.gameObject);
        Destroy(target.m_ChildMsgItem_Pre.gameObject);
    }
    public void RemoveChild(Child target)
    {
        allChilds.Remove(target);
    }

    /// <summary>
    /// Empties the list and lets SetUI destroy every existing row and show the no-child object.
    /// </summary>
    public void ResetData()
    {
        allChilds.Clear();
        tag_init = false;
        SetUI();
    }

    /// <summary>
    /// Sums CurCost for every child except the given one. Passing null sums all children, which is
    /// how CanGrowUpAllChildren gets the full total. For example, costs of 30000, 50000 and 20000,
    /// excluding the second child, give 50000.
    /// </summary>
    public long GetAllOtherChildrenGrowUpCost(Child child)
    {
        long allCost = 0;
        foreach (var item in allChilds)
        {
            if (item == child)
            {
                continue;
            }
            allCost += item.CurCost;
        }
        return allCost;
    }

    /// <summary>
    /// Returns true when the combined training cost fits in GetTotalMoney or is zero. For example,
    /// costs totalling 80000 against 70000 of money give false.
    /// </summary>
    public bool CanGrowUpAllChildren()
    {
        bool tag = false;
        long costToTest = GetAllOtherChildrenGrowUpCost(null);
        if (costToTest <= m_Player.GetTotalMoney())
        {
            tag = true;
        }
        if (costToTest == 0)
        {
            tag = true;
        }
        return tag;
    }

    /// <summary>
    /// One try wraps the whole loop, so an exception stops the loop at that child and is only
    /// printed. The hint and both red points are still shown afterwards.
    /// </summary>
    public void BecomePoorestGrowUp(string str)
    {
        // 让所有孩子训练模式归零
        try
        {
            foreach (var child in allChilds)
            {
                child.BecomePoorestGrowUp();
            }
        }
        catch (System.Exception ex)
        {
            print(ex);
        }
        GameHintController._instance.ShowOtherInformEventHint(str, false, true, false, HintType_Other.Common);
        objChildRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    /// <summary>
    /// Returns the largest asset among the children, or 0 when there are no children or no child's
    /// asset is positive.
    /// </summary>
    public long GetHighestChildAsset()
    {
        long highestAsset = 0;
        foreach (var child in allChilds)
        {
            if (child.asset > highestAsset)
            {
                highestAsset = child.asset;
            }
        }
        return highestAsset;
    }
}
