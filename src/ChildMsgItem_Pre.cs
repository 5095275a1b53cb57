/*
 * Drives one child's detail row: trait names with age-based masks, education, assets, income, and
 * a scrollbar that sets the yearly training level. Init links the row to its child and controller,
 * and RefreshMsg updates the text each time ChildController.SetUI runs. UpdateGrowUpMoney turns
 * the scrollbar position into a training state, first limiting it to what the player can afford
 * after the other children's costs. The chosen state is written into the Child together with its
 * GrowUpData row, which is where the cost shown on the row comes from.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChildMsgItem_Pre : MonoBehaviour
{
    Player m_Player;
    Child child;
    public Text name;
    public Text age;
    public Text sex;
    public Text txCharacter1;
    public Text txCharacter2;
    public Text txCharacter3;
    public GameObject objCharacter1Mask;
    public GameObject objCharacter2Mask;
    public GameObject objCharacter3Mask;
    public Text summary;
    public Text txEduBg;
    public GameObject objAsset;
    public Text asset;
    public Text annualSalary;

    public Scrollbar scb;
    public Text txGrowUpMoney;
    public Button btn_investment;

    [HideInInspector]
    public ChildController m_ChildController;

    bool tag_init = false;

    /// <summary>
    /// The last training state reported, so the sound plays only when the state actually changes.
    /// </summary>
    int curSliderState = 0;
    void SetChild(Child child, Player m_Player)
    {
        this.child = child;
        this.m_Player = m_Player;
    }
    public void Init(Child child, ChildController m_ChildController, Player m_Player)
    {
        this.m_ChildController = m_ChildController;
        SetChild(child, m_Player);
        child.btn_investment = btn_investment;
        InitMsg();
    }
    /// <summary>
    /// Amounts here use GetMontyWord's unit-of-10000 form, while RefreshMsg later shows full
    /// numbers. A scrollbar value of 1 means the cheapest state, 0.
    /// </summary>
    public void InitMsg()
    {
        txCharacter1.text = child.Character1.name;
        txCharacter2.text = child.Character2.name;
        txCharacter3.text = child.Character3.name;
        summary.text = string.Empty;
        asset.text = LanguageController.GetText("tx_code_childtotalMoney") + GetMontyWord(child.asset);
        annualSalary.text = LanguageController.GetText("tx_code_childIncome") + GetMontyWord(child.annualSalary);
        scb.value = 1f;
        txGrowUpMoney.text = GetMontyWord(child.CurCost);
        btn_investment.onClick.AddListener(() =>
        {
            m_ChildController.m_SelectOpenCompany.ShowSelectTabel(child, m_Player);
        });
    }

    /// <summary>
    /// The trait masks lift at exactly age 3, 8 and 13, so this must run in that year. Nothing here
    /// hides them again.
    /// </summary>
    public void RefreshMsg()
    {
        if (child.age == 13)
        {
            objCharacter3Mask.SetActive(false);
        }
        else if (child.age == 8)
        {
            objCharacter2Mask.SetActive(false);
        }
        else if (child.age == 3)
        {
            objCharacter1Mask.SetActive(false);
        }
        CheckEduBg();
        summary.text = child.summary;
        asset.text = LanguageController.GetText("tx_code_childtotalMoney") + child.asset.ToString("N0");
        annualSalary.text = LanguageController.GetText("tx_code_childIncome") + child.annualSalary.ToString("N0");
    }

    /// <summary>
    /// Only the Domestic and Foreign modes show a degree. The other listed modes clear the text.
    /// </summary>
    void CheckEduBg()
    {
        switch (child.growUpMode)
        {
            case ChildGrowUpMode.None:
                txEduBg.text = string.Empty;
                break;
            case ChildGrowUpMode.GrowUp:
                txEduBg.text = string.Empty;
                break;
            case ChildGrowUpMode.Domestic:
                CheckEduLevel();
                break;
            case ChildGrowUpMode.Foreign:
                CheckEduLevel();
                break;
            case ChildGrowUpMode.Work:
                txEduBg.text = string.Empty;
                break;
            case ChildGrowUpMode.Company:
                txEduBg.text = string.Empty;
                break;
            default:
                break;
        }
    }

    void CheckEduLevel()
    {
        // curUniversityState is compared as text: 0, 1 and 2 map to the undergraduate, master and
        // doctor labels. Any other value leaves the previous text.
        switch (child.curUniversityState.ToString())
        {
            case "0":
                txEduBg.text = LanguageController.GetText("tx_code_childUndergraduate");
                break;
            case "1":

                txEduBg.text = LanguageController.GetText("tx_code_childMaster");
                break;
            case "2":
                txEduBg.text = LanguageController.GetText("tx_code_childdoctor");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The top of the scrollbar (1) is state 0 and the bottom (0) is state 6. The first chain finds
    /// the first state whose GetJudgeCost exceeds GetTotalMoney and pushes the scrollbar up just
    /// inside the band of the state below it. For example, if money covers state 3 but not 4 and
    /// the scrollbar sits at 0.3, it moves to 0.5, which the second chain maps to state 3. If every
    /// state up to 6 is affordable, the scrollbar stays where it is.
    /// </summary>
    public void UpdateGrowUpMoney()
    {
        int growUpState = -1;
        if (m_Player.GetTotalMoney() < GetJudgeCost(1))
        {
            if (scb.value < 1f)
            {
                scb.value = 1f;
            }
        }
        else if (m_Player.GetTotalMoney() < GetJudgeCost(2))
        {
            if (scb.value < 0.82f)
            {
                scb.value = 0.83f;
            }
        }
        else if (m_Player.GetTotalMoney() < GetJudgeCost(3))
        {
            if (scb.value < 0.65f)
            {
                scb.value = 0.66f;
            }
        }
        else if (m_Player.GetTotalMoney() < GetJudgeCost(4))
        {
            if (scb.value < 0.49f)
            {
                scb.value = 0.5f;
            }
        }
        else if (m_Player.GetTotalMoney() < GetJudgeCost(5))
        {
            if (scb.value < 0.31f)
            {
                scb.value = 0.33f;
            }
        }
        else if (m_Player.GetTotalMoney() < GetJudgeCost(6))
        {
            if (scb.value < 0.15f)
            {
                scb.value = 0.16f;
            }
        }
        // The bands are open intervals: exactly 0 is state 6, (0, 0.2) is 5, (0.2, 0.4) is 4,
        // (0.4, 0.6) is 3, (0.6, 0.7) is 2, (0.7, 0.9) is 1, and exactly 1 is state 0.
        if (scb.value == 0)
        {
            growUpState = 6;
        }
        else if (scb.value > 0 && scb.value < 0.2)
        {
            growUpState = 5;
        }
        else if (scb.value > 0.2 && scb.value < 0.4)
        {
            growUpState = 4;
        }
        else if (scb.value > 0.4 && scb.value < 0.6)
        {
            growUpState = 3;
        }
        else if (scb.value > 0.6 && scb.value < 0.7)
        {
            growUpState = 2;
        }
        else if (scb.value > 0.7 && scb.value < 0.9)
        {
            growUpState = 1;
        }
        else if (scb.value == 1)
        {
            growUpState = 0;
        }
        if (curSliderState != growUpState)
        {
            GameSoundController._instance.PlayGrowUpSound();
            curSliderState = growUpState;
        }
        SetGrowUpState(growUpState);
    }

    /// <summary>
    /// stateNum indexes GameDataController.GrowUp_Data directly. The shown cost is then read back
    /// through Child.CurCost, so the text follows the chosen row's data.
    /// </summary>
    void SetGrowUpState(int stateNum)
    {
        child.growUpState = stateNum;
        child.curGrowUpData = GameDataController.GrowUp_Data[stateNum];
        txGrowUpMoney.text = GetMontyWord(child.CurCost);
    }

    /// <summary>
    /// The money needed for this child at state num plus the other children's current costs. For
    /// example, state 2 costing 20000 with siblings costing 30000 gives 50000.
    /// </summary>
    long GetJudgeCost(int num)
    {
        long moneyTotal = 0;
        moneyTotal = GameDataController.GrowUp_Data[num].cost + m_ChildController.GetAllOtherChildrenGrowUpCost(child);
        return moneyTotal;
    }

    /// <summary>
    /// Divides as integers before flooring, so 1,234,567 becomes 123 followed by the localized unit
    /// text.
    /// </summary>
    string GetMontyWord(long num)
    {
        string w = Mathf.Floor((float)(num / 10000)) + LanguageController.GetText("tx_code_unitW");
        return w;
    }

    /// <summary>
    /// Swaps the training scrollbar for the asset panel. The income line appears only in Work mode.
    /// </summary>
    public void HideScrollbar()
    {
        scb.gameObject.SetActive(false);
        objAsset.SetActive(true);
        if (child.growUpMode == ChildGrowUpMode.Work)
        {
            annualSalary.gameObject.SetActive(true);
        }
        else
        {
            annualSalary.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Setting the scrollbar to 1 makes UpdateGrowUpMoney choose state 0, the cheapest.
    /// </summary>
    public void BecomePoorestGrowUp()
    {
        scb.value = 1;
        UpdateGrowUpMoney();
    }
}
