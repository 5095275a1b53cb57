/*
 * A person the player can marry while year is 35 or less. Marriage sets a 0.6 discount on the
 * treatment payment, and divorce sets it back to 1. She appears with a 33% chance per check, or
 * for certain once the player has been to hospital.
 */
using UnityEngine;
using UnityEngine.UI;

public class Appointment_Ps_NurseSister : Appointment_Person
{
    public int treatTimes;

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
            // Only Payment_Treatment items named "Treatment" are changed.
            if (item as Payment_Treatment != null)
            {
                Payment_Treatment newCar = item as Payment_Treatment;
                if (newCar.name == "Treatment")
                {
                    newCar.discount = 0.6;
                }
            }
        }

        objRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);
    }

    
    public override bool MarryCondition()
    {
        if(GameDataController.year <= 35)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 离婚
    /// </summary>
    public override void Divorce()
    {
        UIController.AppointmentSpecialEventForEveryYear -= ChangeDefaultPropertyEveryYear;

        foreach (IPayment item in m_Player.paymentController.listPayment)
        {
            if (item as Payment_Treatment != null)
            {
                Payment_Treatment newCar = item as Payment_Treatment;
                if (newCar.name == "Treatment")
                {
                    // The float 1f widens to the double 1.0.
                    newCar.discount = 1f;
                }
            }
        }

        SetHideOnDivorcing();
    }

    public override void CheckAppearCondition()
    {
        if (tag_Show)
            return;

        int a = UnityEngine.Random.Range(0, 100);
        // a runs from 0 to 99, so a<33 covers 33 of 100 draws. A goToHospitalTimes of 1 or more
        // shows her whatever the draw.
        if (a<33 || GameProcessData.Instance.goToHospitalTimes >= 1)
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
        // Clears treatTimes as well as the shared defaults.
        treatTimes = 0;
        ResetDefaultData();
    }
}
