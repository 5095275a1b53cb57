/*
 * Drives the panel for selling one industry. It shows how many lots of 100 units the player may
 * sell, keeps a slider and an input field in step, and previews income and total proceeds. SetData
 * and Init must run before the panel is enabled, because OnEnable reads data and the player that
 * Init finds. OnClickSaleIndustry converts lots to units and passes the sale to
 * Player.SaleIndustry.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class SaleIndustryController : MonoBehaviour
{

    public Image industryTypeImage_UI;
    
    public InputField input_UI;
    public Text hint_UI;
    public Text hintTotal_UI;

    public Slider m_slider_UI;

    private Sprite industryType_Sprite;
    private RectTransform m_RectTransform;


    public GameObject canSeal;
    public GameObject cantSeal;
    private bool ifCanSeal = false;

    private Industry_Type data;
    private Player m_Player;
    /// <summary>
    /// count is the most lots the player can sell, that is holdings / p_K. current_Count is the
    /// amount being sold, in units once multiplied.
    /// </summary>
    private long count;
    private long current_Count;

    /// <summary>
    /// Lot size: the slider and the input count lots of 100 units.
    /// </summary>
    private int p_K = 100;
    public void Init()
    {
        // Needs an object tagged Player that has a Player component; OnEnable and the price maths
        // use this reference.
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

        if (industryTypeImage_UI != null)
        {
            m_RectTransform = industryTypeImage_UI.GetComponent<RectTransform>();
        }

    }

    private void OnEnable()
    {
        ifCanSeal = false;
        // A sale is offered only when the player holds some of this industry; otherwise only the
        // icon and cantSeal are shown.
        if (m_Player.GetIndustryTotalCountByNo(data.GetIndustryNo()) == 0)
            ifCanSeal = false;
        else
            ifCanSeal = true;

        if (ifCanSeal)
        {
            canSeal.SetActive(true);
            cantSeal.SetActive(false);

            input_UI.text = 0 + string.Empty;
            if (data)
            {
                industryType_Sprite = data.industryImage_UI.sprite;
                industryTypeImage_UI.sprite = industryType_Sprite;
                // Sizes the image to the full pixel size of the sprite's texture.
                m_RectTransform.sizeDelta = new Vector2(industryType_Sprite.texture.width, industryType_Sprite.texture.height);

                if (m_Player)
                {
                    // Integer division drops partial lots: 250 units give a count of 2, so 50
                    // units cannot be sold here. The slider starts at the maximum.
                    count = m_Player.GetIndustryTotalCountByNo(data.GetIndustryNo()) / p_K;
                    m_slider_UI.maxValue = count;
                    m_slider_UI.value = count;
                    input_UI.text = count + string.Empty;
                }

                //计算价格等
                double price = Convert.ToDouble(data.GetPrice());
                double per = Convert.ToDouble(m_Player.GetIndustryPerPrice(data.GetIndustryNo()));
                // reduce is the gain over the per-unit price from GetIndustryPerPrice. When it is
                // positive, get adds the sealIndustryUpRate bonus and income subtracts that cost:
                // 2 lots, price 30, per 20 and rate 10 give reduce 2000, get 6600 and income 2600.
                // Otherwise the hint shows reduce itself and the total has no bonus: price 15
                // gives reduce -1000 and total 3000.
                long reduce = Convert.ToInt64(count * p_K * (price - per));
                if (reduce > 0)
                {
                    long get = Convert.ToInt64(count * p_K * price * ((100d + m_Player.sealIndustryUpRate) / 100d));
                    long income = get - Convert.ToInt64(count * p_K * per);
                    hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + income.ToString("N0");
                    hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + get.ToString("N0");
                }
                else
                {
                    hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + (reduce).ToString("N0");
                    hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + Convert.ToInt64(count * p_K * price).ToString("N0");
                }
            }
        }
        else
        {
            industryType_Sprite = data.industryImage_UI.sprite;
            industryTypeImage_UI.sprite = industryType_Sprite;
            m_RectTransform.sizeDelta = new Vector2(industryType_Sprite.texture.width, industryType_Sprite.texture.height);
            canSeal.SetActive(false);
            cantSeal.SetActive(true);
        }
    }

    
    
    /// <summary>
    /// 输入改变时的事件
    /// </summary>
    public void OnEndEdit()
    {
        if(input_UI.text == string.Empty){
            input_UI.text = 0 + string.Empty;       
        }    

        long currentValue;
        // A failed TryParse leaves currentValue at 0, matching the reset text. The value is then
        // clamped to 0..count, so 9 with a count of 2 becomes 2.
        if (!long.TryParse(input_UI.text, out currentValue))
        {
            input_UI.text = 0 + string.Empty;
        }
        if (currentValue >= count)
        {
            currentValue = count;
            input_UI.text = count + string.Empty;
        }
        if (currentValue < 0)
        {
            currentValue = 0;
            input_UI.text = 0 + string.Empty;
        }
        // Keeps the slider equal to the edited amount; the preview below repeats OnEnable's
        // formulas for that amount.
        m_slider_UI.value = currentValue;
        

        //计算价格等
        double price = Convert.ToDouble(data.GetPrice());
        double per = Convert.ToDouble(m_Player.GetIndustryPerPrice(data.GetIndustryNo()));
        long reduce = Convert.ToInt64(currentValue * p_K * (price - per));
        if (reduce > 0)
        {
            long get = Convert.ToInt64(currentValue * p_K * price * ((100d + m_Player.sealIndustryUpRate) / 100d));
            long income = get - Convert.ToInt64(currentValue * p_K * per);
            hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + income.ToString("N0");
            hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + get.ToString("N0");
        }
        else
        {

            hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + (reduce).ToString("N0");
            hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + Convert.ToInt64(currentValue * p_K * price).ToString("N0");
        }

    }
    
    /// <summary>
    /// 卖出产业
    /// </summary>
    public void OnClickSaleIndustry()
    {
        // long.Parse throws on text that is not a whole number. The amount is clamped to count,
        // and zero or less closes the panel with the fail sound and sells nothing.
        current_Count = long.Parse(input_UI.text);
        if (current_Count >= count)
        {
            current_Count = count;
        }
        if (current_Count <= 0)
        {
            current_Count = 0;
            this.gameObject.SetActive(false);

            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }

        // Converts lots to units: 2 lots sell 200 units.
        current_Count *= p_K;
        double price = Convert.ToDouble(data.GetPrice());
        // A sale at a profit is paid at the raised price the panel shows (talent: sealIndustryUpRate).
        if (price > Convert.ToDouble(m_Player.GetIndustryPerPrice(data.GetIndustryNo())))
            price *= (100d + m_Player.sealIndustryUpRate) / 100d;
        // On success, the industry's count display, health (-1) and UpdateillTime are updated and
        // a hint is shown; either way the panel closes.
        if(m_Player.SaleIndustry(data.GetIndustryNo(), current_Count, price))
        {
            data.UpdateIndustryCountUI();

            m_Player.ChangeHealth(-1);
            m_Player.UpdateillTime();

            GameSoundController._instance.PlayAddMoneySound();

            this.gameObject.SetActive(false);
            GameHintController._instance.ShowHintText();
        }
        else
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            this.gameObject.SetActive(false);
        }

    }

    public void SetData(Industry_Type t_Data)
    { 
        data = t_Data;
    }

    public Industry_Type GetData()
    { 
        return data;
    }

    public void sliderValueChangeEvent()
    {
        // Convert.ToInt64 rounds to the nearest whole lot, with halves going to even. Writing it
        // back snaps the slider to whole values before the text and the preview are refreshed.
        long currentValue = Convert.ToInt64(m_slider_UI.value);
        m_slider_UI.value = currentValue;
        input_UI.text = currentValue + string.Empty;


        //计算价格等
        double price = Convert.ToDouble(data.GetPrice());
        double per = Convert.ToDouble(m_Player.GetIndustryPerPrice(data.GetIndustryNo()));
        long reduce = Convert.ToInt64(currentValue * p_K * (price - per));
        if (reduce > 0)
        {
            long get = Convert.ToInt64(currentValue * p_K * price * ((100d + m_Player.sealIndustryUpRate) / 100d));
            long income = get - Convert.ToInt64(currentValue * p_K * per);
            hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + income.ToString("N0");
            hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + get.ToString("N0");
        }
        else
        {

            hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + (reduce).ToString("N0");
            hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + Convert.ToInt64(currentValue * p_K * price).ToString("N0");
        }
    }
}
