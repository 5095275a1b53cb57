/*
 * A person the player can marry when the knapsack's Car dictionary has at least one entry under
 * key 1008. Marriage sets a 0.8 discount on the car payment, and divorce sets it back to 1. She
 * appears once the player's total money reaches 3000000.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Appointment_Ps_MaterialGirl : Appointment_Person
{
    /// <summary>
    /// 联想
    /// </summary>
    public override void Associate()
    {
    }

    /// <summary>
    /// 结婚
    /// </summary>
    public override void Marry()
    {
        UIController.AppointmentSpecialEventForEveryYear += ChangeDefaultPropertyEveryYear;

        foreach (IPayment item in m_Player.paymentController.listPayment)
        {
            // The as-cast gives null for other payment types, so only Payment_Car items named
            // "Car" get the discount.
            if (item as Payment_Car != null)
            {
                Payment_Car newCar = item as Payment_Car;
                if (newCar.name == "Car")
                {
                    newCar.discount = 0.8;
                }
            }
        }

        objRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    
    public override bool MarryCondition()
    {
        Dictionary<int, List<IKnapsack_Payment>> mapCar = m_Player.knapsackController.GetKnapsackDictionary("Car");
        // Checks the key first, so a missing entry returns false instead of throwing.
        if (mapCar.ContainsKey(1008))
        {
            List<IKnapsack_Payment> listCar = mapCar[1008];
            if (listCar.Count >= 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 离婚
    /// </summary>
    public override void Divorce()
    {
        UIController.AppointmentSpecialEventForEveryYear -= ChangeDefaultPropertyEveryYear;
        SetHideOnDivorcing();
        foreach (IPayment item in m_Player.paymentController.listPayment)
        {
            if (item as Payment_Car != null)
            {
                Payment_Car newCar = item as Payment_Car;
                if (newCar.name == "Car")
                {
                    // Sets the discount to 1 whatever its value was before the marriage.
                    newCar.discount = 1;
                }
            }
        }
    }

    public override void CheckAppearCondition()
    {
        if (tag_Show)
            return;

        // Uses GetTotalMoney rather than money; the hint shows once until tag_Show is cleared.
        if (m_Player.GetTotalMoney() >= 3000000)
        {
            tag_Show = true;

            objAppointmentRedPoint.SetActive(true);

            string hintMsg = string.Format(LanguageController.GetText("tx_code_MeetPersonDefaultTip"), name);

            GameHintController._instance.ShowAppointmentHidePersonEventHint(hintMsg, true);

            objBtn.transform.SetSiblingIndex(0);
            objBtn.SetActive(true);
        }
    }

    // =====================================================================================
    /// <summary>
    /// 重置数据
    /// </summary>
    public override void ResetData()
    {
        ResetDefaultData();
    }
}
