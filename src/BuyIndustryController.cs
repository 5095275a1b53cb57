/*
 * Purchase dialog for an industry. After SetData supplies an Industry_Type, OnEnable fills the
 * dialog according to the industry's state. An open industry lets the player choose how many lots
 * of p_K units to buy, up to what their money covers. A closed one shows a fixed founding size,
 * its cost and the expected income and timing. OnClickBuyIndustry converts the chosen lots into
 * units, charges through Player.BuyIndustry and, for a first founding, also updates counters,
 * saved data and achievements; Init must run first to find the Player.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyIndustryController : MonoBehaviour
{
    public Image industryTypeImage_UI; // 商品名字图片
    public InputField input_UI; //购买数量输入
    public Text hint_UI; //购买提示信息
    public Text hintTime_UI; //购买提示信息
    public Slider m_slider_UI; // 数量滑动条
    private Sprite industryType_Sprite;
    RectTransform m_RectTransform; // 图片宽高

    public GameObject notEnough_UI;
    public GameObject industry_Buy_UI;

    public GameObject slider_UI;
    private Industry_Type data;
    private Player m_Player;
    private long count; // 购买数量
    private long current_Count;

    /// <summary>
    /// Units per lot: the dialog counts in lots and multiplies by this before pricing and buying.
    /// </summary>
    private int p_K = 100;


    public void Init()
    {
        m_Player = (GameObject.FindGameObjectWithTag("Player")).GetComponent<Player>();
        if (industryTypeImage_UI!=null)
        {
            m_RectTransform = industryTypeImage_UI.GetComponent<RectTransform>();
        }
    }

     
    void Update()
    {
        
    }

    private void OnEnable()
    {
        // Every opening starts on the buy panel and hides any earlier not-enough panel.
        notEnough_UI.SetActive(false);
        industry_Buy_UI.SetActive(true);
        if (data.GetCurrentState() == IndustryState.open)
        {
            slider_UI.SetActive(true);
            input_UI.interactable = true;
            input_UI.text = 0 + string.Empty;
            if (data)
            {
                industryType_Sprite = data.industryImage_UI.sprite;
                industryTypeImage_UI.sprite = industryType_Sprite;

                m_RectTransform.sizeDelta= new Vector2(industryType_Sprite.texture.width,industryType_Sprite.texture.height);

                double p_price = System.Convert.ToDouble(data.GetPrice());
                if (m_Player)
                {
                    // Units affordable first, then whole lots. Example: money 50,000 at price 12.5
                    // is 4000 units, so 40 lots.
                    count = (long) (m_Player.money / p_price) / p_K;
                    if (count <= 0)
                    {
                        count = 0;
                    }
                    m_slider_UI.maxValue = count;
                    m_slider_UI.value = count;
                    input_UI.text = count + string.Empty;
                }

                hint_UI.text = string.Format(LanguageController.GetText("tx_code_canbuyMaxIndustry_Tip"), count.ToString("N0"));
                hintTime_UI.text = string.Empty;
            }
        }

        // Closed means not yet founded. The amount is fixed, so the slider is hidden and the field
        // is locked.
        if (data.GetCurrentState() == IndustryState.close)
        {
            slider_UI.SetActive(false);
            input_UI.interactable = false;
            input_UI.text = 0 + string.Empty;
            if (data)
            {
                industryType_Sprite = data.industryImage_UI.sprite;
                industryTypeImage_UI.sprite = industryType_Sprite;
                
                m_RectTransform.sizeDelta= new Vector2(industryType_Sprite.texture.width,industryType_Sprite.texture.height);

                if (m_Player)
                {
                    // Founding size in lots, since createCount is in units. Example: createCount
                    // 1000 gives 10 lots, and at price 20 the cost below is 10 × 100 × 20 =
                    // 20,000.
                    count = data.GetData().createCount/p_K;
                    input_UI.text = count + string.Empty;
                }

                double p_price = System.Convert.ToDouble(data.GetPrice());
                long need_money = System.Convert.ToInt64(count*p_K * p_price);

                hint_UI.text = LanguageController.GetText("tx_code_firstCreateIndustry")+need_money.ToString("N0");
                float tempMin = GetIncome();
                if (data.GetData().m_IndustryName== IndustryName.XinPianChang)
                {
                    // Integer Random.Range excludes its upper bound, so the freeze time is 7 to
                    // 13. It is written back into the industry data, and the hint text used here
                    // takes only the income.
                    int practicalTime = Random.Range(7,14);
                    data.GetData().freezeTime =practicalTime;
                    hintTime_UI.text = string.Format(LanguageController.GetText("tx_code_RandomtimeIncomeIndustry"), tempMin);
                }
                else
                {
                    hintTime_UI.text = string.Format(LanguageController.GetText("tx_code_timeIncomeIndustry"), data.GetData().freezeTime, tempMin);
                }
                
                
                
            }
        }
    }
    
    /// <summary>
    /// Income shown in the founding hint: base income plus the player's industryRateOfReturn. When
    /// m_Player.fere is non-null with ID 2008, it is cast to Appointment_Ps_FinancialGiant and its
    /// IndustryIncomeAdding is added too.
    /// </summary>
    private float GetIncome()
    {
        float elem = data.GetData().income;
        if ( m_Player.fere!=null &&  m_Player.fere.ID==2008)
        {
            Appointment_Ps_FinancialGiant t_ps =m_Player.fere as Appointment_Ps_FinancialGiant;
            elem = elem + t_ps.IndustryIncomeAdding + System.Convert.ToSingle(m_Player.industryRateOfReturn);
            return elem;
        }
        elem = elem + System.Convert.ToSingle(m_Player.industryRateOfReturn);
        return elem;
    }

    public void SetData(Industry_Type t_Data)
    {
        data = t_Data;
    }


    public Industry_Type GetData()
    {
        return data;
    }

    /// <summary>
    /// Clamps the same way as the shop dialog's OnEndEdit, in lots; the slider takes the parsed
    /// number.
    /// </summary>
    public void OnEndEdit()
    {
        if (input_UI.text == string.Empty)
        {
            input_UI.text = 0 + string.Empty;
        }

        long count;
        if (!long.TryParse(input_UI.text, out count))
        {
            input_UI.text = 0 + string.Empty;
        }
        if (count >= this.count)
        {
            input_UI.text = this.count + string.Empty;
        }

        if (count < 0)
        {
            input_UI.text = 0 + string.Empty;
        }

        m_slider_UI.value = count;
    }

    public void OnClickBuyIndustry()
    {
        current_Count = long.Parse(input_UI.text);
        // Clamped to the lot limit set in OnEnable. For a closed industry that limit is the
        // founding size, so the value in the locked field is used.
        if (current_Count >= this.count)
        {
            current_Count = this.count;
        }

        if (current_Count <= 0)
        {
            current_Count = 0;

            gameObject.SetActive(false);
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        
        // An industry the player already owns is refused here. The error text depends on
        // allowCreateCompanyCount (1 to 3) and is empty for any other value.
        if (m_Player.ifHasIndustry(data.GetIndustryNo()))
        {
            string value = string.Empty;

            switch (GameDataController._instance.allowCreateCompanyCount)
            {
                case 1:
                    value = LanguageController.GetText("tx_code_oneIndustry");
                    break;
                case 2:
                    value = LanguageController.GetText("tx_code_twoIndustry");
                    break;
                case 3:
                    value = LanguageController.GetText("tx_code_threeIndustry");
                    break;
                default:
                    break;
            }

            GameHintController._instance.ShowError(value);
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            gameObject.SetActive(false);
            return;
        }

        // Lots become units before pricing. Example: 5 lots at price 12.5 are 500 units costing
        // 6250.
        current_Count = current_Count * p_K;
        double price = System.Convert.ToDouble(data.GetPrice());
        long need_money = (long)(current_Count * price); //购买花费的钱
        // A cost of 0 or less shows the not-enough panel while the buy panel stays visible.
        if (need_money > 0)
        {
            if (m_Player.money >= need_money)
            {
                m_Player.BuyIndustry(data.GetIndustryNo(), current_Count, price, data.GetCurrentState());
                // A closed state at this point means this purchase founds the industry. It is
                // counted as a creation in process data, saved local data and achievements, and it
                // costs an extra ChangeHealth(-9).
                if (data.GetCurrentState() == IndustryState.close)
                {
                    //又加的账，剧情统计为了不影响之前代码
                    //玩家第一次创建
                    GameProcessData.Instance.createIndustryTimes++;
                    //上报玩家创业数据
                    LocalSelfJsonData t_localSelfJsonData = PlayerPrfsTools.PlayData;
                    t_localSelfJsonData.createIndustryTimes++;
                    PlayerPrfsTools.Instance.SaveUserData(t_localSelfJsonData);
                    
                    AchievementController.Instance.CreateIndustry(); // 成就系统数据统计、
                    m_Player.RecordOpenCompany(data.GetData().name);
                    m_Player.ChangeHealth(-9); // 花费状态
                }


                // Applied to every successful purchase, so a founding totals -10.
                m_Player.ChangeHealth(-1); // 添加状态（因为打工状态会给状态）
                m_Player.UpdateillTime();

                data.UpdateIndustryCountUI();
                GameSoundController._instance.PlayCostMoneySound(); //播放购买音效
                gameObject.SetActive(false);
            }
            else
            {
                GameSoundController._instance.PlayOnClickButtonFailedSound();
                notEnough_UI.SetActive(true);
                industry_Buy_UI.SetActive(false);
            }
        }
        else
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            notEnough_UI.SetActive(true);
        }
        // Reached on every path that gets past the early returns above.
        GameHintController._instance.ShowHintText();
    }

    public void sliderValueChangeEvent()
    {
        // Same slider-to-field sync as the shop dialog; the value is a lot count.
        long count = System.Convert.ToInt64(m_slider_UI.value);
        if (count <= 0)
        {
            count = 0;
        }

        m_slider_UI.value = count;
        input_UI.text = count + string.Empty;
    }
}
