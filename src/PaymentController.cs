/*
 * Keeps the payment items and their UI in step. IPayment instances added with AddPaymentItem are
 * initialised, given button objects and cleared of their totals as a group. The pay-item
 * GameObjects and the button list are reset so that only the first entry shows. Init can run many
 * times, but it initialises the items only on its first run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 付费的驱动脚本
/// </summary>
public class PaymentController : MonoBehaviour {

	public Payment_EasterEgg payment_EasterEgg;


    /// <summary>
    /// The tag init finished.
    /// </summary>
    private bool tag_InitFinished;

	//用来控制button的界面显示
	public ButtonListSetUIController btnUIController;

	//判定是否需要调用ButtonListSetUIController类里的btnOnlyLeaveFirst()方法
	public bool tag_resetButtonUI;

    public List<IPayment> listPayment = new List<IPayment>();


    [Header("请根据实际的支出项目排序来对集合进行添加")]
    public List<GameObject> listPayItem = new List<GameObject>();

	void OnEnable()
	{
	}

    public void AddPaymentItem(IPayment p)
    {
        // Items are kept in the order they are added, and every broadcast below walks them in that
        // order.
        listPayment.Add(p);
    }

    /// <summary>
    /// 这个方法会在UIController脚本的‘玩法面板’启用函数中调用的。
    /// </summary>
    public void Init()
    {
		// The UI reset runs before the guard, so every call restores the first-only layout, even
		// after the items are initialised.
		btnUIController.LeaveTheFirst();
        PayItemOnlyLeaveFirst();
        if(tag_InitFinished)
        {
            return;
        }

        tag_InitFinished = true;
        // Reached only once per instance, so each IPayment.Init runs a single time however often
        // the panel reopens.
        foreach (IPayment p in listPayment)
        {
            p.Init();
        }
    }

    /// <summary>
    /// 最初的状态
    /// </summary>
    public void PayItemSetFalse()
    {
        foreach (GameObject go in listPayItem)
        {
            if(go != null)
            {
                go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 只显示第一个支出项目
    /// </summary>
    public void PayItemOnlyLeaveFirst()
    {
        bool tag_LeaveOne = true;
		foreach (GameObject go in listPayItem)
		{
			// The flag flips on the first non-null entry and null entries are skipped, so [null,
			// A, B] shows A and hides B.
			if(go != null && tag_LeaveOne)
			{
				tag_LeaveOne = false;
				go.SetActive(true);
			}
			else if(go != null)
			{
				go.SetActive(false);
			}
		}
		btnUIController.LeaveTheFirst();
    }

	/// <summary>
	/// Sets the button.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void SetButton(GameObject obj)
	{
        foreach (IPayment p in listPayment)
        {
            p.SetButton(obj);
        }
	}

    /// <summary>
    /// 清空每个支出项目的总花费。
    /// 被childEducationController脚本中的EndGame_TotalEductionSpentOption方法触发。
    /// </summary>
    public void ClearPaymentTotalValues()
    {
        foreach (IPayment p in listPayment)
        {
            p.ClearTotalValues();
        }
    }
}
