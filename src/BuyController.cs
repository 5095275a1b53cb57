/*
 * Purchase dialog for one shop item. The caller supplies an Item_Shop through SetData, and each
 * time the object is enabled the dialog works out the largest quantity the player can both afford
 * and store, then puts that limit into the slider, the input field and the hint text. The slider
 * and the input field keep each other in step. OnClickBuyItem reads the field again, clamps it to
 * the same limit and hands an Item_Pack to the Player. Init must run before the object is enabled,
 * because OnEnable and the buy methods use the Player and guide references it finds by tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyController : MonoBehaviour
{
    public Image nameImage_UI; // 商品名字图片
    public InputField input_UI; //购买数量输入
    public Text hint_UI; //购买提示信息
    public Slider slider_UI; // 数量滑动条
    public GameObject touch_obj;
    public Button close_Btn;
    public Button bg_closeBtn;
    private Sprite item_Sprite;
    private Item_Shop data;
    private Player m_Player;
    /// <summary>
    /// Upper quantity limit for this dialog, set by OnEnable or BuyItemForAppointment; the input,
    /// slider and buy handlers clamp to it.
    /// </summary>
    private long count; // 购买数量
    private long current_Count;
    RectTransform  m_RectTransform;

    private GuidController m_guidController;
     
    public void Init()
    {
        m_Player = (GameObject.FindGameObjectWithTag("Player")).GetComponent<Player>();
        m_guidController = GameObject.FindGameObjectWithTag("guidController").GetComponent<GuidController>();
        if (nameImage_UI!=null)
        {
            m_RectTransform = nameImage_UI.GetComponent<RectTransform>();
        }
    }

     
    void Update()
    {
        
    }
    
    

    private void OnEnable()
    {
        // Reset first, so a dialog opened without data still shows 0.
        input_UI.text = 0 + string.Empty;
        if (data)
        {
            
            // While the stored IsFirst_Record flag is 0 the dialog belongs to the guide: every
            // control is locked and touch_obj is shown, and OnClickBuyItem later advances the
            // guide.
            int value = PlayerPrefs.GetInt("IsFirst_Record", 0);

            if (value == 0)
            {
                
                slider_UI.interactable = false;
                input_UI.interactable = false;
                close_Btn.interactable = false;
                bg_closeBtn.interactable = false;
                touch_obj.SetActive(true);
            }
            else
            {
                input_UI.interactable = true;
                close_Btn.interactable = true;
                slider_UI.interactable = true;
                bg_closeBtn.interactable = true;
                touch_obj.SetActive(false);
            }
            
            
            

            item_Sprite = data.itemNameImage_UI.sprite;
            nameImage_UI.sprite = item_Sprite;
            // The name image is resized to its texture's pixel size, so sprites of different
            // widths are not stretched.
            m_RectTransform.sizeDelta= new Vector2(item_Sprite.texture.width,item_Sprite.texture.height);

           

            if (m_Player)
            {
                if (m_Player.money >= 0)
                {
                    // The affordable amount comes first, then free storage caps it. Example: money
                    // 1000 at price 30 gives 33; with item_MaxCount 100 and 80 already held, the
                    // cap lowers it to 20.
                    count = m_Player.money / data.price;

                    if (m_Player.GetItemCurrentCount() + count > m_Player.item_MaxCount)
                    {
                        count = m_Player.item_MaxCount - m_Player.GetItemCurrentCount();
                    }
                }
                else
                {
                    // Negative money leaves nothing to buy.
                    count = 0;
                }


                // The slider starts at the maximum, so buying without changes takes as much as
                // allowed.
                slider_UI.maxValue = count;
                slider_UI.value = count;
                input_UI.text = count + string.Empty;
            }

            hint_UI.text = string.Format(LanguageController.GetText("tx_code_buyMaxItem_Tip"), count, data.GetData().name);
            // When storage is already full, the capacity hint replaces the max-quantity hint.
            if (m_Player.GetItemCurrentCount() >= m_Player.item_MaxCount)
            {
                hint_UI.text = string.Format(LanguageController.GetText("tx_code_canbuyMaxItem_Tip"),m_Player.item_MaxCount);
            }
        }
        
    }

    
    public void SetData(Item_Shop t_Data)
    {
        data = t_Data;
    }


    public Item_Shop GetData()
    {
        return data;
    }
    public void SetSprite(Sprite t_Sprite)
    {
        item_Sprite = t_Sprite;
    }

    /// <summary>
    /// Runs when editing ends. Empty or unparsable text becomes 0, values at or above count become
    /// count, and negatives become 0; the slider is then moved to the parsed number.
    /// </summary>
    public void OnEndEdit()
    {
        if (input_UI.text == string.Empty)
        {
            input_UI.text = 0 + string.Empty;
        }

        long count;
        // On a parse failure TryParse leaves count at 0, so the slider also goes to 0.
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
        slider_UI.value = count;
    }

    public void OnClickBuyItem()
    {
        int conditionType = -1;
        // Expects the field to hold a whole number; OnEndEdit and sliderValueChangeEvent write
        // only numbers into it.
        current_Count = long.Parse(input_UI.text);
        if (current_Count >= count)
        {
            current_Count = count;
        }

        // Zero or less closes the dialog with the failure sound and returns before the guide step
        // at the end.
        if (current_Count <= 0)
        {
            current_Count = 0;

            gameObject.SetActive(false);
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        
        // conditionType stays -1 when this money check fails, so that case shows the same hint as
        // a -1 result from BuyItemToPack.
        if (m_Player.money >= (current_Count * data.price))
        {
            Item_Pack t_itemPack = new Item_Pack();
            t_itemPack.SetData(data.GetData());
            t_itemPack.count = current_Count; //数量
            t_itemPack.totalMoney = current_Count * data.price; //价格
            t_itemPack.UpdatePerPrice();
            conditionType = m_Player.BuyItemToPack(t_itemPack);
        }


        // 1 means success. Any value other than 1, -1 or -2 goes straight on to the guide step
        // below.
        if (conditionType == 1)
        {
            GameSoundController._instance.PlayCostMoneySound(); //播放购买音效
            m_Player.ChangeHealth(-1); //添加状态（因为打工状态会给状态）
            m_Player.UpdateillTime();
            gameObject.SetActive(false);
            GameHintController._instance.ShowHintText();
        }
        else if (conditionType == -1)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            hint_UI.text = string.Format(LanguageController.GetText("tx_code_buyMaxTypeItem_Tip"),
                m_Player.packItemType_Conut);
        }
        else if (conditionType == -2)
        {
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            hint_UI.text = string.Format(LanguageController.GetText("tx_code_canbuyMaxItem_Tip"),
                m_Player.item_MaxCount);
        }

        // Runs after every attempt that got past the zero check, whether it succeeded or not.
        touch_obj.SetActive(false);
        if (PlayerPrefs.GetInt("IsFirst_Record", 0) == 0)
        {
            m_guidController.GuidNextEvent();
        }
    }

    public void sliderValueChangeEvent()
    {
        // Convert.ToInt64 rounds the float slider value to the nearest whole number, ties to even,
        // so the field always shows an integer.
        long count = System.Convert.ToInt64(slider_UI.value);
        
        if (count <= 0)
        {
            count = 0;
        }

        slider_UI.value = count;
        input_UI.text = count + string.Empty;
    }

    /// <summary>
    /// 指定购买道具
    /// </summary>
    /// <param name="t_data"></param>
    /// <param name="Num"></param>
    public void BuyItemForAppointment(Item_Shop t_data, int Num,bool ifShowHit = true)
    {
        SetData(t_data);
        if (m_Player)
        {
            // The quantity is the smaller of Num and the free storage room. Example: item_MaxCount
            // 100 with 95 held and Num 10 gives 5. If m_Player is null, count keeps its earlier
            // value.
            if ((m_Player.item_MaxCount - m_Player.GetItemCurrentCount()) < Num)
            {
                count = m_Player.item_MaxCount - m_Player.GetItemCurrentCount();
            }
            else
            {
                count = Num;
            }
        }

        if (count == 0)
        {
            if (ifShowHit)
            {
                GameHintController._instance.ShowOtherInformEventHint("仓库已满",false,true,false,HintType_Other.Common);
            }
            return;
        }
        
        
        
        
        
        
        // No money check and no dialog are involved; the pack goes straight to
        // BuyItemToPackForAppointment.
        int conditionType = -1;
        current_Count = count;

        Item_Pack t_itemPack = new Item_Pack();
        t_itemPack.SetData(data.GetData());
        t_itemPack.count = current_Count; //数量
        t_itemPack.totalMoney = current_Count * data.price;//价格
        t_itemPack.UpdatePerPrice();
        conditionType = m_Player.BuyItemToPackForAppointment(t_itemPack);
    }
}
