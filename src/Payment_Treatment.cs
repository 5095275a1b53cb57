/*
 * Prices and charges a hospital visit through two copies of one popup flow. Treat, Pay and Cancel
 * drive one set of panels, and TreatForOutsideButton, PayForOutside and CancelForOutside drive the
 * set opened from the main page. A treat call shows a not-needed message when
 * GameDataController.isill is set or health is at least 100; otherwise it prices the visit from
 * the current year. The pay call then charges the stored Cost, adds to treatTimes on the
 * Appointment_Ps_NurseSister entry and closes the popup. Init must run before either pay call,
 * because it looks up the player and that entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class Payment_Treatment : MonoBehaviour, IPayment {
	private Player m_Player;

    public Text cost_UI;
    public GameObject hospitalBG_Obj;
    public GameObject notEnough_Obj;
    public GameObject notNeed_Obj;
    public Text notNeed_Text;
    public GameObject objBg_OtherMask;
    public GameObject objBg_Mask;

    public GameObject objHospital_Outside; //医院界面
    public GameObject objNotEnough_Outside; //钱不足提示界面
    public GameObject objNotNeed_Outside; //医院界面里治疗不足提示界面
    public GameObject objBg_Outside; //医院界面里的确认取消按钮的父界面
    public GameObject objBg_Mask_Outside; //医院界面的遮罩
    public GameObject objBg_OtherMask_Outside; //医院界面里治疗不足提示界面和钱不足提示界面的遮罩
    public Text txCost_UI_Outside;   //医院费用
    public Text txNotNeed_Outside;   //不需要治疗的提示

    public string name = "Treatment";

    //已经花了多少钱，用于统计
    public long TotalValues;

    //医院的计算公式系数
    private float C = 1.12f;
    private int B = 15;
    private int A = 1000;

    private long cost;

    //折扣，代价的乘数
    public double discount = 1;

	private Appointment_Ps_NurseSister ap_NurseSister;


    /// <summary>
    /// The setter stores the undiscounted price and the getter applies discount on every read,
    /// rounding to the nearest whole value. With a discount of 0.5, a stored 1120 is shown and
    /// charged as 560, and a discount changed between the treat and pay calls changes the charge.
    /// </summary>
    public long Cost
    {
        set
        {
            cost = value;
        }
        get
        {
            return System.Convert.ToInt64(cost*discount);
        }
    }

	/// <summary>
	/// Init this instance.
	/// </summary>
    public void Init()
    {
		m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		ap_NurseSister = GameDataController.Appointment_Persons_Datas[2004] as Appointment_Ps_NurseSister;
    }

	void OnEnable()
	{
		
	}


    /// <summary>
    /// 确定花钱
    /// </summary>
    public void Pay()
    {
		// Cost still holds the value set by the last treat call, and this check uses it with the
		// current discount.
		if (m_Player.money >= Cost)
		{
			m_Player.Hospital(Cost);

			ap_NurseSister.treatTimes++;
			ap_NurseSister.CheckAppearCondition();

			GameSoundController._instance.PlayCostMoneySound();
			Cancel();
			GameHintController._instance.ShowHintText();
		}
		else
		{
			GameSoundController._instance.PlayOnClickButtonFailedSound();
			// When money is short, the price panel is swapped for the not-enough panel above the
			// second mask, and the main mask stays up until Cancel.
			objBg_OtherMask.SetActive(true);
			hospitalBG_Obj.SetActive(false);
            notEnough_Obj.SetActive(true);
            notNeed_Obj.SetActive(false);
		}
    }

    /// <summary>
    /// Pay the specified str and m.
    /// </summary>
    /// <param name="str">String.</param>
    /// <param name="m">M.</param>
    public void Pay(string str, int m)
    {
    }

    /// <summary>
    /// 点了'找医生'，弹出花钱的界面
    /// </summary>
    public void Treat()
    {
        objBg_Mask.SetActive(true);
		// An ongoing illness blocks the visit before any price is computed, so Cost keeps its
		// previous value.
		if (GameDataController.isill)
		{
            notNeed_Text.text = LanguageController.GetText("tx_code_duringHospital");
            objBg_OtherMask.SetActive(true);
			notNeed_Obj.SetActive(true);
			hospitalBG_Obj.SetActive(false);
            notEnough_Obj.SetActive(false);
            return;
		}
		if (m_Player.GetHealth() < 100)
		{
			// The price before discount is A * C^(year - B): 1000 at year 15, 1120 at year 16, and
			// 892 at year 14 after the cast truncates.
			Cost = (long)(A * Mathf.Pow(C, GameDataController.year - B));
            string s = string.Format(LanguageController.GetText("tx_appointcost"), Cost);
			cost_UI.text = s;
			hospitalBG_Obj.SetActive(true);
            notEnough_Obj.SetActive(false);
            notNeed_Obj.SetActive(false);
		}
		else
		{
            notNeed_Text.text = LanguageController.GetText("tx_code_notNeedHospital");
            objBg_OtherMask.SetActive(true);
            notNeed_Obj.SetActive(true);
            hospitalBG_Obj.SetActive(false);
            notEnough_Obj.SetActive(false);
		}
    }

    public void Cancel()
    {
		notEnough_Obj.SetActive(false);
        notNeed_Obj.SetActive(false);
		hospitalBG_Obj.SetActive(false);
        objBg_Mask.SetActive(false);
        objBg_OtherMask.SetActive(false);
	}

	//以下是点击主页中的‘医院’按钮，触发的脚本：

    /// <summary>
    /// 确定花钱
    /// </summary>
    public void PayForOutside()
    {
		if (m_Player.money >= Cost)
		{
			m_Player.Hospital(Cost);

			ap_NurseSister.treatTimes++;
			ap_NurseSister.CheckAppearCondition();

			GameSoundController._instance.PlayCostMoneySound();
			CancelForOutside();
			GameHintController._instance.ShowHintText();
			// Unlike Pay, the main-page path also calls SetYearCount after a successful charge.
			m_Player.SetYearCount();
		}
		else
		{
			GameSoundController._instance.PlayOnClickButtonFailedSound();
			objBg_OtherMask_Outside.SetActive(true);
			objNotEnough_Outside.SetActive(true);
            objNotNeed_Outside.SetActive(false);
		}
    }

    /// <summary>
    /// 点了'找医生'，弹出花钱的界面
    /// </summary>
    public void TreatForOutsideButton()
    {
		// Unlike Treat, the priced branch here leaves objBg_Outside untouched. The blocking
		// branches hide it, and only CancelForOutside turns it back on.
		objHospital_Outside.SetActive(true);
        GameSoundController._instance.PlayOnClickButtonSound();
		if (GameDataController.isill)
		{
            objBg_OtherMask_Outside.SetActive(true);
			txNotNeed_Outside.text = LanguageController.GetText ("tx_code_duringHospital");
			objBg_Outside.SetActive(false);
			objNotNeed_Outside.SetActive(true);
			objNotEnough_Outside.SetActive(false);
            return;
		}
		if (m_Player.GetHealth() < 100)
		{
			Cost = (long)(A * Mathf.Pow(C, GameDataController.year - B));
            string s = string.Format(LanguageController.GetText("tx_appointcost"), Cost) ;
			txCost_UI_Outside.text = s;
			objNotEnough_Outside.SetActive(false);
            objNotNeed_Outside.SetActive(false);
		}
		else
		{
            objBg_OtherMask_Outside.SetActive(true);
			txNotNeed_Outside.text = LanguageController.GetText("tx_code_notNeedHospital");
			objBg_Outside.SetActive(false);
			objNotNeed_Outside.SetActive(true);
			objNotEnough_Outside.SetActive(false);
		}
    }

    /// <summary>
    /// 看完病，点取消按钮或者确定按钮，会触发这个函数，用于隐藏弹出界面
    /// </summary>
    public void CancelForOutside()
    {
        // Resets the outside popup to its starting layout, so the next TreatForOutsideButton opens
        // with the confirm buttons visible.
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        objHospital_Outside.SetActive(false);
		objNotEnough_Outside.SetActive(false);
        objNotNeed_Outside.SetActive(false);
        objBg_Outside.SetActive(true);
        objBg_OtherMask_Outside.SetActive(false);
	}

	public void SetButton(GameObject obj)
	{
	}

	/// <summary>
	/// 获取总共花了多少钱
	/// </summary>
	/// <returns>The total values.</returns>
	public long GetTotalValues()
	{
		return TotalValues;
	}


	/// <summary>
	/// 清空总共花了多少钱。
	/// </summary>
	public void ClearTotalValues()
	{
		// Zeroed when PaymentController.ClearPaymentTotalValues calls ClearTotalValues on every
		// item.
		TotalValues = 0;
	}
}
