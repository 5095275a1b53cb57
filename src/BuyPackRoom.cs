/*
 * Dialog for buying extra capacity. item_MaxCount is split into its hundreds (item_MaxCount / 100)
 * and its remainder (item_MaxCount % 100). OnEnable derives from these the headroom left, the
 * slider's starting point and a unit price that doubles with each hundreds step. The input field
 * holds only the extra units, while the slider shows the owned remainder plus those units.
 * OnClickBuy charges through Player.BuyPackRoom and refreshes the PackControl that Init finds by
 * tag.
 */
using UnityEngine;
using UnityEngine.UI;


public class BuyPackRoom : MonoBehaviour
{
    public InputField m_Input_UI;
    public Text m_Hint_UI;

    public GameObject m_notEnough_UI;
    public GameObject buy_UI;
    public Slider slider_UI; // 数量滑动条


    PackControl m_PackControl;
    Player m_Player;
    private long c_count; //当前默认解锁数量
    private long perPackPrice = 10000; //背包价格

    private long m_count = 100; //可购买数量

    public void Init()
    {
        m_Player = (GameObject.FindGameObjectWithTag("Player")).GetComponent<Player>();
        m_PackControl = (GameObject.FindGameObjectWithTag("pack")).GetComponent<PackControl>();
    }

    private void OnEnable()
    {
        m_Input_UI.text = "0";
        // At hundreds value 9 the slider ends at 99, otherwise at 100, and m_count is the room
        // from the remainder up to that end. Example: item_MaxCount 250 gives c_count 50, m_count
        // 50 and perPackPrice 10000 × 2^1 = 20,000.
        if (m_Player.item_MaxCount / 100 == 9)
        {
            slider_UI.maxValue = 99;
            m_count = 99 - m_Player.item_MaxCount % 100;
        }
        else
        {
            slider_UI.maxValue = 100;
            m_count = 100 - m_Player.item_MaxCount % 100;
        }
        
        c_count = m_Player.item_MaxCount % 100;
        slider_UI.value = c_count;

        perPackPrice = (long) (10000 * Mathf.Pow(2, (m_Player.item_MaxCount / 100 - 1)));

        m_Hint_UI.text = LanguageController.GetText("tx_code_defaultBuyPack");

        m_notEnough_UI.SetActive(false);

        buy_UI.SetActive(true);

        
    }


    public void OnEndEdit()
    {
        if (m_Input_UI.text == string.Empty)
        {
            m_Input_UI.text = 0 + string.Empty;
        }

        long input_Count = System.Convert.ToInt64(m_Input_UI.text);
        long p_price = input_Count * perPackPrice;

        // Affordability here is measured against GetTotalMoney(); the amount is then kept between
        // 0 and m_count.
        if (p_price > m_Player.GetTotalMoney())
        {
            input_Count = System.Convert.ToInt64(m_Player.GetTotalMoney() / perPackPrice);
        }

        if (input_Count < 0)
            input_Count = 0;

        if (input_Count > m_count)
        {
            input_Count = m_count;
        }

        m_Input_UI.text = input_Count +
                          string.Empty;
        // The slider is absolute, so it sits at the owned remainder plus the new amount.
        slider_UI.value = System.Convert.ToInt32(c_count + input_Count);

        p_price = input_Count * perPackPrice;
        // The hint shows the cost divided by 10000 with integer division.
        m_Hint_UI.text = string.Format(LanguageController.GetText("tx_code_costBuyPack"), p_price / 10000);
    }


    /// <summary>
    /// 购买按钮
    /// </summary>
    public void OnClickBuy()
    {
        // The field holds only the extra amount, so the cost is that amount times the current unit
        // price.
        long P_count = System.Convert.ToInt64(m_Input_UI.text);
        long m_cost = P_count * perPackPrice;
        if (m_Player.money < m_cost)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            m_notEnough_UI.SetActive(true);
            buy_UI.SetActive(false);
            
        }
        else
        {
            GameSoundController._instance.PlayCostMoneySound(); //购买成功音效
            m_Player.BuyPackRoom(P_count, perPackPrice);
            

            m_PackControl.UpdatePackCount();

            gameObject.SetActive(false);
        }
        
    }


    /// <summary>
    /// silder滑动条事件
    /// </summary>
    public void sliderValueChangeEvent()
    {
        long count = 0;

        long p_count = System.Convert.ToInt64(slider_UI.value);

        // Slider positions at or below c_count snap back to it. Example: c_count 50, price 20,000,
        // money 100,000, dragged to 80: 30 units would cost 600,000, so the slider drops to 50 + 5
        // = 55, the field shows 5 and the hint shows 10.
        if (p_count <= c_count)
        {
            slider_UI.value = System.Convert.ToInt32(c_count);
            return;
        }
        
        if ((p_count - c_count) * perPackPrice > m_Player.money)
        {
            count = System.Convert.ToInt64(m_Player.money / perPackPrice) + c_count;
        }
        else
        {
            count = p_count;
        }

        if (count < c_count)
        {
            count = c_count;
        }

        slider_UI.value = System.Convert.ToInt32(count);

        count = count - c_count;
        m_Input_UI.text = count + string.Empty;


        long p_price = count * perPackPrice;
        m_Hint_UI.text = string.Format(LanguageController.GetText("tx_code_costBuyPack"), p_price / 10000);
    }
}
