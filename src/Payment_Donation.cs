/*
 * Runs the donation purchase flow. SetButton makes one button per entry in
 * GameDataController.Payment_Donation_Datas. A click calls Pay(str, m), which refuses while the
 * player is ill; otherwise it copies the entry's name, price, reputation and health into private
 * fields and shows the confirm dialog. Pay() charges CurCostMoney if the player has enough money,
 * applies the stored effects and adds the charge to TotalValues. Pay(), on either outcome, and
 * Cancel both reset the stored fields, so each confirmation needs a fresh selection.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// 慈善系脚本
/// </summary>
public class Payment_Donation : MonoBehaviour, IPayment
{
    [HideInInspector]
    public string name = "Donation";
    public double discount = 1;
    private Player m_Player;

    public GameObject objDonation;
    public Text cost_UI;//本次消费总费用
    public GameObject ObjBG;//现实提示框
    public GameObject notEnough_Obj;//金钱不足提示
    public GameObject notNeed_Obj;
    public Text notNeed_Text;

    public Text txItem;//提示已购买物品
    public Text txProperty;//提示购买物品会对属性产生的影响
    public GameObject objBg_Mask;//遮罩
    public GameObject objNotEnough;//钱数不足提示窗口

    public long TotalValues; //此次累加值

    //以下见 Payment_Car_System
    private long curCostMoney;
    private string curName = string.Empty;
    private int curReputation;
    private int curHealth;
    private long defaultCost = 0;

    public long CurCostMoney
    {
        get
        {
            // The setter stores the raw price and the getter applies discount with rounding, for
            // example 10000 × 0.9 = 9000. After a reset it reads 0.
            return System.Convert.ToInt64(curCostMoney * discount);
        }
        set
        {
            curCostMoney = value;
        }
    }

    public void Init()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }
    public void Cancel()
    {
        // Clears the staged selection and closes the dialog, the mask and the not-enough prompt.
        CurCostMoney = 0;
        defaultCost = 0;
        curReputation = 0;
        curHealth = 0;
        curName = string.Empty;
        ObjBG.SetActive(false);
        objBg_Mask.SetActive(false);
        notEnough_Obj.SetActive(false);
        GameSoundController._instance.PlayOnClickButtonCloseSound();
    }

    public void Pay()
    {
        //金钱不足
        if (m_Player.money < CurCostMoney)
        {
            // Too little money: failure sound, the dialog closes and the not-enough window opens,
            // with no charge.
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            ObjBG.SetActive(false);
            objNotEnough.SetActive(true);

            // The selection is cleared even on failure, so the player must pick the entry again.
            CurCostMoney = 0;
            defaultCost = 0;
            curReputation = 0;
            curHealth = 0;
            curName = string.Empty;
        }
        else//金钱充足
        {
            GameSoundController._instance.PlayCostMoneySound();
            //可以买之后的扣钱
            m_Player.money -= CurCostMoney;
            //可以买之后记录年账
            m_Player.SetYearCount();
            // The price is added to the running total after the money is deducted; both use the
            // same discounted value.
            TotalValues += CurCostMoney;
            //可以买之后对属性做出影响
            m_Player.ChangeReputation(curReputation);
            m_Player.ChangeHealth(curHealth);
            m_Player.UpdateHealthIcon();
            // Resetting after the effects are applied keeps a second Pay() from charging or
            // applying them again.
            CurCostMoney = 0;
            defaultCost = 0;
            curReputation = 0;
            curHealth = 0;
            curName = string.Empty;
            //关闭动态提示框与遮罩
            objBg_Mask.SetActive(false);
            ObjBG.SetActive(false);

            GameHintController._instance.ShowHintText();
        }
    }
    /// <summary>
    /// 这个方法和准确的来说，是处理非调用方法的逻辑，其实和数据仓库的添加到机化没进任何关系
    /// </summary>
    /// <param name="str">传入参数为了做一些逻辑判断的视图判断公示</param>
    public void Pay(string str, int m)
    {
        #region 染病不让买
        if (GameDataController.isill == true)
        {            
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        #endregion

        objBg_Mask.SetActive(true);//打开方法
        ShowDetailMsg(m);
        //打开动态页面
        ObjBG.SetActive(true);
    }  

    /// <summary>
    /// 展示某个属性实体的消费详细（显示与隐藏）
    /// </summary>
    /// <param name="m">点击的某个属性实体的下标</param>
    private void ShowDetailMsg(int m)
    {
        SetCurrentValue(GameDataController.Payment_Donation_Datas[m]);
        // Unlike the car flow, these prompts are built from fixed text rather than
        // LanguageController keys.
        txItem.text = "您要消费“" + GameDataController.Payment_Donation_Datas[m].name + "”吗？";
        // N0 adds group separators and no decimals, for example 1234567 becomes "1,234,567" in a
        // culture that uses commas.
        cost_UI.text = "您将要花费 " + CurCostMoney.ToString("N0");
        txProperty.text = CheckProperty(GameDataController.Payment_Donation_Datas[m]);
    }

    /// <summary>
    /// 点击后提示框上提示信息的方法
    /// </summary>
    /// <param name="prd"></param>
    /// <returns></returns>
    private string CheckProperty(Payment_Donation_Data prd)
    {
        string _txTip = string.Empty;
        if (prd.reputarion != 0)
        {
            if (prd.reputarion > 0)
            {
                // Each effect adds its own phrase and a trailing space. Negative values are
                // negated after the "减" wording, so reputation -5 gives "名声减5 ".
                _txTip += "名声加" + prd.reputarion + " ";
            }
            else
            {
                _txTip += "名声减" + (-prd.reputarion) + " ";
            }
        }
        if (prd.health != 0)
        {
            if (prd.health > 0)
            {
                _txTip += "健康加" + prd.health + " ";
            }
            else
            {
                _txTip += "健康减" + (-prd.health) + " ";
            }
        }
        return _txTip;
    }

    /// <summary>
    /// 弹出消费提示框上的信息
    /// </summary>
    /// <param name="prd"></param>
    private void SetCurrentValue(Payment_Donation_Data prd)
    {
        //按钮点击后将数值暂存
        curName = prd.name;
        // The raw table price goes into curCostMoney; the discount is applied only when
        // CurCostMoney is read.
        CurCostMoney = prd.money;
        defaultCost = prd.money;
        curReputation = prd.reputarion;
        curHealth = prd.health;
    }

    /// <summary>
    /// 根据Json表生成按钮的方法
    /// 并且给按钮添加一个点击事件处理方法,点击事件处理方法中调用了Pay(these.name)
    /// 所以主要逻辑还是走Pay(str,m)里了
    /// </summary>
    public void SetButton(GameObject obj)
    {
        Transform parent = gameObject.transform.GetChild(0).GetChild(0).GetChild(0);
        foreach (Transform i in parent)
        {
            Destroy(i.gameObject);
        }
        for (int i = 0; i < GameDataController.Payment_Donation_Datas.Count; i++)
        {
            GameObject temp = GameObject.Instantiate(obj, parent);
            temp.transform.GetChild(0).GetComponent<Text>().text = GameDataController.Payment_Donation_Datas[i].name;
            GameDataController.Payment_Donation_Datas[i].objBtn = temp;
            //备注:将属性实体挨着其Json里的名称全拉个遍定义好Button，每个Button内部带一个点击事件
            //在点击事件内有一个记录btn上名称的参数，最终目的为了同我们定义的常量做比较
            var str = GameDataController.Payment_Donation_Datas[i].name.Trim();
            var m = i;
            temp.GetComponent<Button>().onClick.AddListener(() => { Pay(str, m); });
            temp.GetComponent<Button>().onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);
            // Odd-index buttons are mirrored, and their label is turned back so the text reads
            // normally.
            if (i % 2 == 1)
            {
                temp.transform.localRotation = Quaternion.Euler(0, 180, 0);
                temp.transform.GetChild(0).localRotation = Quaternion.Euler(0, 180, 0);
            }

        }
    }

    /// <summary>
    /// 与存储信息相关的方法
    /// </summary>
    /// <returns></returns>
    public long GetTotalValues()
    {
        // The total and its reset are exposed for the IPayment interface.
        return TotalValues;
    }
    public void ClearTotalValues()
    {
        TotalValues = 0;
    }
}
