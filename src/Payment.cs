/*
 * Holds three types used by the shop screens: Payment_Button shows and hides a panel,
 * InHospitalRate is a plain record of an id, hp and rate, and Payment_Car runs the purchase of car
 * entries. Payment_Car's SetButton builds one button per entry in
 * GameDataController.Payment_Car_Datas. A click calls Pay(str, m), which refuses while the player
 * is ill and otherwise stores the chosen entry in curCar and fills the confirm dialog. The confirm
 * button's Pay() then charges CurCostMoney, adds the car to the knapsack and applies its effects.
 * Init must run first so that m_Player is set.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// 游戏开始时读取购物表格json数据
/// 还有这个按钮脚本，位于开局按钮上
/// 功能：加载购物按钮并添加点击事件
/// </summary>
public class Payment_Button : MonoBehaviour
{
    public Sprite normal_Sprite;
    public Sprite click_Sprite;
    public GameObject control_Obj;
    public Image objContent;
    public Sprite Content_NormalImg;
    public Sprite Content_HighlightImg;
    private Image m_Image;
    private void Start()
    {
        m_Image = gameObject.GetComponent<Image>();
    }
    public void OnClickHide()
    { 
        // A Y scale of 0 hides the panel while it stays active, and OnClickShow restores scale 1;
        // both also swap sprites so the button and its content show the current state.
        control_Obj.transform.localScale = new Vector3(1f, 0f, 1f);
        m_Image.sprite = normal_Sprite;
        objContent.sprite = Content_NormalImg;
    }
    public void OnClickShow()
    {
        control_Obj.transform.localScale = new Vector3(1f, 1f, 1f);
        m_Image.sprite = click_Sprite;
        objContent.sprite = Content_HighlightImg;
    }
}

/// <summary>
/// 配合HospitalRate表格中的Rate做出的偏向中间的概率分布方法
/// 数据仓库
/// </summary>
public class InHospitalRate
{
    public int ID;
    public int hp;
    public int rate;
}

/// <summary>
/// 购物类型之一1001 车管局脚本
/// 其实不是车管局的全部逻辑，而是逻辑里车管局的逻辑（笑）
/// </summary>
public class Payment_Car : MonoBehaviour, IPayment
{
    [HideInInspector]
    public string name = "Car";
    /// <summary>
    /// Base price multiplier; the player's car discount, in percent, is subtracted from it in
    /// CurCostMoney.
    /// </summary>
    public double discount = 1;

    private Player m_Player;
    public GameObject objRecreation;//运动系统脚本中使用
    public Text cost_UI;//本次消费总费用
    public GameObject ObjBG;//现实提示框
    public GameObject notEnough_Obj;//金钱不足提示
    public GameObject notNeed_Obj;
    public Text notNeed_Text;


    public Text txItem;//提示已购买物品
    public Text txProperty;//提示购买物品会对属性产生的影响
    public GameObject objBg_Mask;//遮罩
    public GameObject objNotEnough;//钱数不足提示窗口
    public GameObject objRedPoint;//新物品插入后显示的红点
    public GameObject objKnapsackRedPoint;//背包按钮上的红点

    /// <summary>
    /// Accumulates every charge until ClearTotalValues resets it.
    /// </summary>
    public long TotalValues; //此次累加值
    private Payment_Car_Data curCar; //当前点击的车本相关数据

    public long CurCostMoney
    {
        get
        {
            // Each read recomputes the price from curCar and the player's current discount, so
            // curCar must already be set by ShowDetailMsg. Example: discount 1 and discountForCar
            // 20 give a factor of 0.8, so a 50000 car costs 40000.
            double dic = discount - m_Player.discountForCar / 100d;
            // Convert.ToInt64 rounds to the nearest whole number, for example 12345 × 0.85 =
            // 10493.25 becomes 10493.
            return System.Convert.ToInt64(curCar.money * dic);
        }
    }

    public void Init()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }
    /// <summary>
    /// 点完取消之后
    /// </summary>
    public void Cancel()
    {
        ObjBG.SetActive(false);
        objBg_Mask.SetActive(false);
    }

    /// <summary>
    /// 点击付款按钮处理方法
    /// </summary>
    public void Pay()
    {
        //钱不够--------点击物品提示，付钱不够的提示
        if (m_Player.money < CurCostMoney)
        {
            // Too little money: failure sound, the dialog closes and the not-enough window opens.
            // Nothing is charged and the mask stays on.
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            ObjBG.SetActive(false);
            objNotEnough.SetActive(true);
        }
        else//钱足够
        {
            //车管局授权
            GameSoundController._instance.PlayCostMoneySound();
            // The car enters the knapsack with the price computed now, before the money is
            // deducted.
            m_Player.knapsackController.AddKnapsack_Payment_CarMsg(curCar, CurCostMoney);
            // The entry's integer dateSucceeRate is converted to a float for the roll weighting.
            m_Player.m_Payment_Recreation_RollFere.ReaddNullFereWeight(System.Convert.ToSingle(curCar.dateSucceeRate));
            objRedPoint.SetActive(true);
            objKnapsackRedPoint.SetActive(true);
            //可以买之后的扣钱
            m_Player.money -= CurCostMoney;
            //可以买之后记录年账
            m_Player.SetYearCount();
            // The same price is added to the running total that GetTotalValues reports.
            TotalValues += CurCostMoney;
            //可以买之后对属性做出影响
            m_Player.ChangeReputation(curCar.reputarion);
            m_Player.ChangeHealth(curCar.health);
            m_Player.UpdateHealthIcon();
            //关闭动态提示框与遮罩
            objBg_Mask.SetActive(false);
            ObjBG.SetActive(false);

            //通知iso红色气流
            Dictionary<int, List<IKnapsack_Payment>> dic = m_Player.knapsackController.GetKnapsackDictionary("Car");
            // Only when the car knapsack holds a list under key 1002 is that list's length passed
            // to the achievement check.
            if (dic.ContainsKey(1002))
            {
                List<IKnapsack_Payment> temList = dic[1002];
                int count = temList.Count;
                AchievementController.Instance.RedWhirlwind(count);
            }

            GameHintController._instance.ShowHintText();
        }
    }
    /// <summary>
    /// 备注：注意这里检测疾病，并没有弹出属性影响框
    /// 备注2：猜测,弹出属性影响框的代码合并到了这里
    /// </summary>
    /// <param name="str">传入不应该使用,仅保留参数</param>
    /// <param name="m">是点击购买的那一本属性实体的下标</param>
    public void Pay(string str, int m)
    {
        #region 染病不让买
        // While the player is ill, the dialog never opens and an illness hint with the current
        // illness time is shown instead.
        if (GameDataController.isill == true)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        #endregion

        // The mask is turned on and the dialog text is filled before the dialog itself is shown.
        objBg_Mask.SetActive(true);//打开方法
        ShowDetailMsg(m);
        //打开动态页面
        ObjBG.SetActive(true);
    }

    /// <summary>
    /// 点击后提示框上提示信息的方法
    /// </summary>
    /// <param name="prd"></param>
    /// <returns></returns>
    private string CheckProperty(Payment_Car_Data prd)
    {
        string _txTip = string.Empty;
        if (prd.reputarion != 0)
        {
            if (prd.reputarion > 0)
            {
                _txTip += string.Format(LanguageController.GetText("tx_code_paymentReputationAdd"), prd.reputarion);
            }
            else
            {
                _txTip += string.Format(LanguageController.GetText("tx_code_paymentReputation"), prd.reputarion);
            }

        }
        if (prd.health != 0)
        {
            if (prd.health > 0)
            {
                _txTip += string.Format(LanguageController.GetText("tx_code_paymentHealthAdd"), prd.health);
            }
            else
            {
                _txTip += string.Format(LanguageController.GetText("tx_code_paymentHealth"), prd.health);
            }
        }
        if (prd.childRollProperty != 0)
        {
            if (prd.childRollProperty > 0)
            {
                _txTip += string.Format(LanguageController.GetText("tx_code_paymentChildPropertyAdd"), prd.childRollProperty);
            }
            else
            {
                _txTip += string.Format(LanguageController.GetText("tx_code_paymentChildProperty"), prd.childRollProperty);
            }
        }
        if (prd.dateSucceeRate != 0)
        {
            if (prd.dateSucceeRate > 0)
            {
                _txTip += string.Format(LanguageController.GetText("tx_code_paymentMeetRateAdd"), prd.dateSucceeRate);
            }
            else
            {
                _txTip += string.Format(LanguageController.GetText("tx_code_paymentMeetRate"), prd.dateSucceeRate);
            }
        }
            return _txTip;
    }
    /// <summary>
    /// 弹出消费提示框上的信息
    /// </summary>
    /// <param name="prd">此参数来源于Json表内的指定数据</param>
    private void SetCurrentValue(Payment_Car_Data prd)
    {
        curCar = prd;
    }

    /// <summary>
    /// 展示某个属性实体的消费详细（显示与隐藏）
    /// </summary>
    /// <param name="m">点击的某个属性实体的下标</param>
    private void ShowDetailMsg(int m)
    {
        //备注: SetCurrentValue 方法 是从属性的Data类里获取的数据，然后赋值给curCar
        SetCurrentValue(GameDataController.Payment_Car_Datas[m]);
        string tip = string.Format(LanguageController.GetText("tx_code_paymentBuyGoods"), GameDataController.Payment_Car_Datas[m].name);
        txItem.text = tip;
        string tax = string.Format(LanguageController.GetText("tx_code_paymentBuyGoodsCost"), CurCostMoney);
        cost_UI.text = tax;

        txProperty.text = CheckProperty(GameDataController.Payment_Car_Datas[m]);
    }

    /// <summary>
    /// 根据Json表生成按钮的方法
    /// 并且给按钮添加一个点击事件处理方法,点击事件处理方法中调用了Pay(these.name)
    /// 所以主要逻辑还是走Pay(str,m)里了
    /// </summary>
    /// <param name="obj">预制体</param>
    public void SetButton(GameObject obj)
    {
        // Buttons live under the first child of the first child of the first child of this object,
        // so the hierarchy must have that depth.
        Transform parent = gameObject.transform.GetChild(0).GetChild(0).GetChild(0);
        foreach (Transform i in parent)
        {
            // The old buttons are destroyed at the end of the frame, so they briefly coexist with
            // the new ones.
            Destroy(i.gameObject);
        }
        for (int i = 0; i < GameDataController.Payment_Car_Datas.Count; i++)
        {
            GameObject temp = GameObject.Instantiate(obj, parent);
            temp.transform.GetChild(0).GetComponent<Text>().text = GameDataController.Payment_Car_Datas[i].name;
            GameDataController.Payment_Car_Datas[i].objBtn = temp;
            //备注:将属性实体挨着其Json里的名称全拉个遍定义好Button，每个Button内部带一个点击事件
            //在点击事件内有一个记录btn上名称的参数，最终目的为了同我们定义的常量做比较
            var str = GameDataController.Payment_Car_Datas[i].name.Trim();
            // A fresh copy per iteration is needed because a C# for loop shares i across
            // iterations; capturing i directly would give every button the final count.
            var m = i;
            temp.GetComponent<Button>().onClick.AddListener(() => { Pay(str, m); });
            temp.GetComponent<Button>().onClick.AddListener(GameSoundController._instance.PlayOnClickButtonSound);
            // Buttons at odd indexes are mirrored around Y. Their label gets the same 180° turn,
            // so the two turns add up to 360° and the text reads normally.
            if (i % 2 == 1)
            {
                temp.transform.localRotation = Quaternion.Euler(0, 180, 0);
                temp.transform.GetChild(0).localRotation = Quaternion.Euler(0, 180, 0);
            }
            // obj and objBtn both refer to the same clone.
            GameDataController.Payment_Car_Datas[i].obj = temp;

            //数据加载完毕后先隐藏
            if (!GameDataController.Payment_Car_Datas[i].tag_show)
            {
                // Hidden entries are still created and indexed, so m stays aligned with
                // Payment_Car_Datas.
                temp.SetActive(false);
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
