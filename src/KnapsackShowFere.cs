/*
 * Shows the player's spouse in the bag and handles divorce and a limited number of tries at
 * conceiving. SetMsg runs on enable and toggles the spouse widgets depending on whether
 * Player.fere is null. MakeClose uses up a try only when an attempt fails. A success sets
 * tag_pregnancy, which stops ShowSelectTable from opening the divorce choice, and disables the
 * button. UpdateData refills the tries; ResetData does the same and also clears the pregnancy
 * flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 背包个体显示
/// </summary>
/// 
public class KnapsackShowFere : MonoBehaviour
{
    private Player m_Player;
    public Image imgTouxiang;
    public Text txNoOne;
    public Text txFereWords;
    public Text txFereProperty;
    public GameObject objBtnFereName;//解除婚姻记录相关
    public GameObject objDivorce;
    public GameObject objBg_Mask;
    public GameObject objFereWords;
    public GameObject objFereProperty;
    public GameObject objFereName;//配偶显示相关按钮与显示
    public Text txFereName;
    public Button btn_makeClose;
    public Text txMakeClose;
    public ChildController m_ChildController;
    public bool tag_pregnancy = false;//隐藏婚姻按钮当备孕
    public bool tag_initMakeCloseText = false;//初始化备孕的次数文字
    /// <summary>
    /// Only failures reduce this; UpdateData and ResetData set it back to 3.
    /// </summary>
    private int makeCloseNum = 3;//备孕的次数
    //leaveFere
    public GameObject objSelectTable;
    public Text txSelectTitle;
    public GameObject objHint;
    public Text txHint;

    void Awake()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }
    void OnEnable()
    {
        SetMsg();
    }
    private void SetMsg()
    {
        if (m_Player.fere == null)
        {//无配偶情况
            txNoOne.gameObject.SetActive(true);
            objBtnFereName.SetActive(false);
            objFereName.SetActive(false);
            objFereWords.gameObject.SetActive(false);
            objFereProperty.gameObject.SetActive(false);
            btn_makeClose.gameObject.SetActive(false);
        }
        else
        {
            txNoOne.gameObject.SetActive(false);
            imgTouxiang.sprite = m_Player.fere.spHead;
            txFereName.text = m_Player.fere.name;
            txFereWords.text = m_Player.fere.afterMarriageWords;
            // Only the text before the first '(' is shown, so "abc(def)" shows "abc"; without a
            // '(' the whole string is used.
            txFereProperty.text = m_Player.fere.afterMarriagePropertyWords.Split('(')[0];
            objBtnFereName.SetActive(true);
            objFereName.SetActive(true);
            objFereWords.gameObject.SetActive(true);
            objFereProperty.gameObject.SetActive(true);
            btn_makeClose.gameObject.SetActive(true);
            // The tries text is written only once here; after that MakeClose, UpdateData and
            // ResetData keep it current.
            if (!tag_initMakeCloseText)
            {
                tag_initMakeCloseText = true;
                txMakeClose.text = string.Format(LanguageController.GetText("tx_code_makeClose"), makeCloseNum);
            }
        }
    }
    /// <summary>
    /// 离婚
    /// </summary>
    public void Divorce()
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        // The record is built from fere.name before fere is cleared, because the spouse can no
        // longer be reached afterwards.
        string record = string.Format(LanguageController.GetText("tx_code_BreakUpRecord"), GameDataController.year, m_Player.fere.name);
        m_Player.addPlayerRecord(record);
        m_Player.fere.curGoodFeeling = 99;
        SolveChildrenProblem();
        //根据策划文档17年11月16号规划，删除离婚中转，直接进行离婚和界面的数据变化
        m_Player.fere.Divorce();
        // Clearing fere makes the next SetMsg show the no-spouse state; the widgets are also
        // hidden right away below.
        m_Player.fere = null;
        txNoOne.gameObject.SetActive(true);
        objDivorce.SetActive(false);
        objBtnFereName.SetActive(false);
        objFereName.SetActive(false);
        objFereWords.gameObject.SetActive(false);
        objFereProperty.gameObject.SetActive(false);
        btn_makeClose.gameObject.SetActive(false);
    }
    private void SolveChildrenProblem()
    {
    }
    public void MakeClose()
    {//备孕
        // Needs at least one house type owned. This check and the tries check both return before
        // any try is spent.
        if (m_Player.knapsackController.dic_DwellingHouse.Count <= 0)
        {
            GameSoundController._instance.PlayEventBadSound();
            txHint.text = LanguageController.GetText("tx_code_haveHouse");
            objHint.SetActive(true);
            return;
        }
        if (makeCloseNum <= 0)
        {
            GameSoundController._instance.PlayEventBadSound();
            txHint.text = LanguageController.GetText("tx_code_makeCloseLimit");
            objHint.SetActive(true);
            return;
        }
        // A success does not spend a try; instead it disables the button until UpdateData or
        // ResetData enables it again.
        if (CheckMakeCloseSuccess())
        {//备孕成功
            GameSoundController._instance.PlayAchievemtnShowSound();
            tag_pregnancy = true;
            if (m_Player.tag_mustpregnant)
            {//必孕
                GameHintController._instance.ShowOtherInformEventHint("", true, true, false, HintType_Other.TreasureSkill);
                GameHintController._instance.ShowHintText();
            }
            else
            {
                txHint.text = LanguageController.GetText("tx_code_makeCloseSuccess");
                objHint.SetActive(true);
            }
            btn_makeClose.enabled = false;
            txMakeClose.text = LanguageController.GetText("tx_code_inPregancy");
        }
        else
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            // Uses the same 3-child cap as CheckMakeCloseSuccess, so the hint explains the failure
            // when the cap caused it.
            if (m_ChildController.allChilds.Count >= 3)
            {
                txHint.text = LanguageController.GetText("tx_code_childNumlimit");
            }
            else
            {
                txHint.text = LanguageController.GetText("tx_code_nothingHappen");
            }
            // Each failure costs one try; at 0 the early return above blocks further attempts.
            makeCloseNum--;
            txMakeClose.text = string.Format(LanguageController.GetText("tx_code_makeClose"), makeCloseNum);
            objHint.SetActive(true);
        }
    }
    //备孕算法检测
    private bool CheckMakeCloseSuccess()
    {
        // Three or more children always fail, even with tag_mustpregnant set, because this check
        // comes first.
        if (m_ChildController.allChilds.Count >= 3)
        {//孩子数量超标
            return false;
        }
        if (m_Player.tag_mustpregnant)
        {//宗庙保佑
            return true;
        }
        //计算获准备孕的概率
        float k = -0.005f;
        float b = 0.38f;
        // The chance falls by 0.005 per year from 0.38: year 20 gives 0.28 and year 60 gives 0.08.
        // From year 72 on, the 0.02 floor applies.
        float rate = k * GameDataController.year + b;  //概率公式
        float min = 0.02f; //最小概率
        // Despite its name, max is the chance after the floor, kept at 0.02 or above by Mathf.Max.
        float max = Mathf.Max(rate, min);
        // The float overload of Random.Range can return either bound; the attempt succeeds when r
        // is below the chance.
        float r = UnityEngine.Random.Range(0.0f, 1.0f);
        if (r < max)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 更新备孕次数
    /// </summary>
    public void UpdateData()
    {
        // Refills the tries and enables the button again, but leaves tag_pregnancy unchanged.
        btn_makeClose.enabled = true;
        makeCloseNum = 3;
        txMakeClose.text = string.Format(LanguageController.GetText("tx_code_makeClose"), makeCloseNum);
    }
    public void ShowSelectTable()
    {
        // While pregnant, a hint is shown instead of the divorce choice.
        if (tag_pregnancy)
        {
            txHint.text = LanguageController.GetText("tx_code_pregancyDontDivorce");
            objHint.SetActive(true);
        }
        else
        {
            string words = LanguageController.GetText("tx_ui_leaveFere");
            txSelectTitle.text = words;
            objSelectTable.SetActive(true);
        }
    }
    /// <summary>
    /// 重置数据
    /// </summary>
    public void ResetData()
    {
        tag_pregnancy = false;
        btn_makeClose.enabled = true;
        makeCloseNum = 3;
        txMakeClose.text = string.Format(LanguageController.GetText("tx_code_makeClose"), makeCloseNum);
    }
}
