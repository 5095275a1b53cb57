/*
 * Base class for each person the player can date and marry. It holds the person's texts, affection
 * range, yearly after-marriage changes and UI objects. Subclasses supply the per-person rules:
 * appearance, marriage condition, marriage and divorce effects, and reset. They subscribe
 * ChangeDefaultPropertyEveryYear to a yearly UIController event on marriage, remove it on divorce,
 * and reset through ResetDefaultData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class Appointment_Person
{
    public Player m_Player;
    public GameObject objBtn;

    public int ID;
    public string name;
    public string appearWords;
    public bool tag_Marry;
    public string rejectionWords;
    public string afterMarriagePropertyWords;
    public string afterMarriageWords;
    public int curGoodFeeling;
    public int goodFeeling_Max;
    public int goodFeeling_Min;

    public long afterMarriage_Money;
    public int afterMarriage_Health;
    public int afterMarriage_Reputation;
    public GameObject objRedPoint;
    public GameObject objKnapsackRedPoint;
    public GameObject objAppointmentRedPoint;
    public bool tag_Show = true;
    public string strHeadSpritePath;
    public Sprite spHead;
    public float rollWeight;
    public float rollRate;
    public string meetWords;
    public List<int> listCharacterNum = new List<int>();
    public List<Child> children = new List<Child>();

    private long associateCost;
    /// <summary>
    /// 联想成本
    /// </summary>
    public long AssociateCost
    {
        get {
            // Example: associateCost 1000 and discountForAssociate 20 give j 0.8 and a cost of
            // 800. Convert.ToInt64 rounds to the nearest value, with halves going to even.
            double j = (100d - m_Player.discountForAssociate) / 100d;

            return System.Convert.ToInt64(associateCost * j);
        }
        set { associateCost = value; }
    }

    public bool tag_BelongFamilyInfluence;

    public bool tag_belongHeirloom;

    /// <summary>
    /// 结婚后每年变动的数值，包括钱数，健康和声望
    /// </summary>
    public void ChangeDefaultPropertyEveryYear()
    {
        m_Player.money += afterMarriage_Money;
        m_Player.SetYearCount();
        m_Player.ChangeReputation(afterMarriage_Reputation);

        // While the player is ill, the health change and icon update are skipped, but money and
        // reputation still change.
        if (!GameDataController.isill)
        {
            m_Player.ChangeHealth(afterMarriage_Health);

            // Icon bands are 80 and up high, 40–79 middle and 1–39 low. At 0 or below the icon is
            // left unchanged.
            if (m_Player.GetHealth() >= 80)
            {
                m_Player.imgHealthIcon.sprite = m_Player.sprHealth_High;
            }
            else if (m_Player.GetHealth() >= 40)
            {
                m_Player.imgHealthIcon.sprite = m_Player.sprHealth_Middle;
            }
            else if (m_Player.GetHealth() >= 1)
            {
                m_Player.imgHealthIcon.sprite = m_Player.sprHealth_Low;
            }
        }
    }

    /// <summary>
    /// 绑定此脚本，方便取用相关数据
    /// </summary>
    public void SetMyself()
    {
        // A static slot, so only one person is current at a time.
        AppointmentController.curPerson = this;
    }

    /// <summary>
    /// 联想
    /// </summary>
    public abstract void Associate();

    /// <summary>
    /// 改变好感度，上升或下降
    /// </summary>
    public void ChangeGoodFeelingUp()
    {
        // Random.Range over ints excludes its max, so the +1 makes goodFeeling_Max reachable. For
        // example, min -3 and max 5 draw from -3 to 5.
        int x = UnityEngine.Random.Range(goodFeeling_Min, goodFeeling_Max + 1);
        curGoodFeeling += x;

        // Unmarried affection is capped at 99. Once married it is set to 100 whatever was drawn.
        if (!tag_Marry)
        {
            if (curGoodFeeling >= 99)
            {
                curGoodFeeling = 99;
            }
        }
        else if (tag_Marry)
        {
            curGoodFeeling = 100;
        }

        // Sets a floor of 0 after a negative draw.
        if (curGoodFeeling <= 0)
        {
            curGoodFeeling = 0;
        }

        // The button's second child is expected to hold the Text that shows affection.
        objBtn.transform.GetChild(1).GetComponent<Text>().text = curGoodFeeling + string.Empty;
    }

    /// <summary>
    /// 结婚
    /// </summary>
    public abstract void Marry();
    /// <summary>
    /// 结婚条件
    /// </summary>
    public abstract bool MarryCondition();
    /// <summary>
    /// 离婚
    /// </summary>
    public abstract void Divorce();

    /// <summary>
    /// 设置为 离婚中 的属性
    /// </summary>
    public void SetHideOnDivorcing()
    {
        objBtn.SetActive(false);
        m_Player.fere = null;
    }

    /// <summary>
    /// 检查是否满足出现条件
    /// </summary>
    public abstract void CheckAppearCondition();

    /// <summary>
    /// 重置数据
    /// </summary>
    public abstract void ResetData();

    /// <summary>
    /// 重置 Default 属性
    /// </summary>
    public void ResetDefaultData()
    {
        tag_Marry = false;
        curGoodFeeling = 0;
        if (objBtn != null)
        {
            objBtn.transform.GetChild(1).GetComponent<Text>().text = curGoodFeeling + string.Empty;
        }

        // Only persons whose appearWords is exactly "defalut" stay visible after a reset. All
        // others are hidden and tag_Show is cleared, so their CheckAppearCondition can show them
        // again.
        if (appearWords != "defalut")
        {
            tag_Show = false;
            if (objBtn != null)
            {
                objBtn.SetActive(false);
            }
        }
    }
}
