/*
 * Runs the sell dialog for one knapsack item. Init and SetData must run before the object is
 * enabled, because OnEnable uses the player, the RectTransform and the item. OnEnable checks
 * whether the item's name appears in the shop list, which allows a sale at the shop price.
 * Otherwise a sale at half the item's current price is allowed only when allowGoodsSealByHalfPrice
 * is set. OnEnable also fills the slider, the input field and the profit hints. OnEndEdit and
 * sliderValueChangeEvent keep the slider and input in step and recompute the hints.
 * OnClickSealItem performs the sale and advances the sell tutorial.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SealController : MonoBehaviour
{

	public Image nameImage_UI;
	public InputField input_UI;
	public Text hint_UI;
    public Text hintTotal_UI;
	public Slider slider_UI;

	Sprite item_Sprite;

	RectTransform m_RectTransform;

	public GameObject canSeal;
	public GameObject cantSeal;
	public GameObject touch_obj;

	public UnityEngine.UI.Button close_Btn;
	public UnityEngine.UI.Button bg_closeBtn;


	public ShopController shopController;

	/// <summary>
	/// ifCanSeal is true when the item was found in the shop list. sealPrice is the per-unit price
	/// taken from the shop or from the item data.
	/// </summary>
	bool ifCanSeal;
	int sealPrice;
	Item_Pack m_pack_Data;

	Player m_Player;

	/// <summary>
	/// count is the quantity held and the upper limit of the slider. current_Count is the quantity
	/// actually sold on click.
	/// </summary>
	long count;
	long current_Count;

    GuidController m_guidController;


	public void Init()
	{
		m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        m_guidController = GameObject.FindGameObjectWithTag("guidController").GetComponent<GuidController>();

		if (nameImage_UI != null)
		{
			m_RectTransform = nameImage_UI.GetComponent<RectTransform>();
		}

	}



	void Update()
	{
	}


	void OnEnable()
	{
		ifCanSeal = false;
		touch_obj.SetActive(false);
		// The first shop item with the same name supplies the price.
		for (int i = 0; i < shopController.GetMShopItems().Count; i++)
		{
			if (m_pack_Data.GetData().name == shopController.GetMShopItems()[i].GetData().name)
			{
				sealPrice = shopController.GetMShopItems()[i].price;
				ifCanSeal = true;
				break;
			}
		}

		//变卖按钮设为可点击状态
		input_UI.interactable = true;
		close_Btn.interactable = true;
		slider_UI.interactable = true;
        bg_closeBtn.interactable = true;


		//关闭触摸
		touch_obj.SetActive(false);




		if (ifCanSeal)
		{
			//检测物品变卖引导
			int hasIntroduced = PlayerPrefs.GetInt("IsFirst_Record", 0);
			if (hasIntroduced == 0)
			{

				slider_UI.interactable = false;
				input_UI.interactable = false;
				close_Btn.interactable = false;
                bg_closeBtn.interactable = false;


				touch_obj.SetActive(true);

			}


			canSeal.SetActive(true);
			cantSeal.SetActive(false);
			input_UI.text = 0 + string.Empty;
			if (m_pack_Data)
			{
				item_Sprite = m_pack_Data.itemNameImage_UI.sprite;
				nameImage_UI.sprite = item_Sprite;
				// Sizes the name image to its sprite's texture in pixels.
				m_RectTransform.sizeDelta = new Vector2(item_Sprite.texture.width, item_Sprite.texture.height);


				if (m_Player)
				{
					// The slider and input start at the full held quantity.
					count = m_pack_Data.count;
					slider_UI.maxValue = count;
					slider_UI.value = count;
					input_UI.text = count + string.Empty;
				}

				// The profit for selling everything is count × sealPrice - totalMoney. Only a
				// positive profit shows the sealItemUpRate bonus. For example, 10 units at 100
				// with rate 20 give a total of 10 × 100 × 1.2 = 1,200 and a profit of 1,200 -
				// totalMoney.
				long profit = Convert.ToInt64(count * sealPrice - m_pack_Data.totalMoney);
				if (profit > 0)
				{

					long priceTotal_middle = Convert.ToInt64(count * sealPrice * ((100 + m_Player.sealItemUpRate) / 100f));
					
					long raisedProfit = priceTotal_middle - m_pack_Data.totalMoney;

					hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + raisedProfit.ToString("N0");


                    hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + priceTotal_middle.ToString("N0");

				}
				else
				{
					hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + profit.ToString("N0");

					hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + Convert.ToInt64(count * sealPrice).ToString("N0");
				}
			}

		}
		else
		{
			// Non-shop items are priced at half their current price, and no sealItemUpRate bonus
			// is shown here: 10 units at 50 display 250.
			if (GameDataController.allowGoodsSealByHalfPrice)
			{
				canSeal.SetActive(true);
				cantSeal.SetActive(false);

				input_UI.text = 0 + string.Empty;
				for (int i = 0; i < GameDataController.itemDatas.Count; i++)
				{
					if (m_pack_Data.GetData().name == GameDataController.itemDatas[i].name)
					{
						sealPrice = GameDataController.itemDatas[i].GetCurrentPrice();
						break;
					}
				}
				if (m_pack_Data)
				{
					item_Sprite = m_pack_Data.itemNameImage_UI.sprite;
					nameImage_UI.sprite = item_Sprite;
					m_RectTransform.sizeDelta = new Vector2(item_Sprite.texture.width, item_Sprite.texture.height);

					if (m_Player)
					{
						count = m_pack_Data.count;
						slider_UI.maxValue = count;
						slider_UI.value = count;
						input_UI.text = count + string.Empty;
					}

					long profit = Convert.ToInt64(count * sealPrice * 0.5f - m_pack_Data.totalMoney);
					hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + profit.ToString("N0");
				    hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + Convert.ToInt64(count * sealPrice * 0.5f).ToString("N0");
				}
			}
			else
			{
				// The item can't be sold: only the image and the cantSeal panel are shown.
				item_Sprite = m_pack_Data.itemNameImage_UI.sprite;
				nameImage_UI.sprite = item_Sprite;
				m_RectTransform.sizeDelta = new Vector2(item_Sprite.texture.width, item_Sprite.texture.height);

				canSeal.SetActive(false);
				cantSeal.SetActive(true);
			}
		}






	}



	public void OnEndEdit()
	{
		//如果是空
		if (input_UI.text == string.Empty)
		{
			input_UI.text = 0 + string.Empty;
		}
		long temp;
		// On failure, TryParse sets temp to 0, so the checks below continue with 0.
		if (!long.TryParse(input_UI.text, out temp))
		{
			input_UI.text = 0 + string.Empty;
		}

		//如果大于最大值
		if (temp >= count)
		{
			temp = count;
			input_UI.text = count + string.Empty;
		}
		//如果小于0
		if (temp < 0)
		{
			temp = 0;
			input_UI.text = 0 + string.Empty;
		}

		slider_UI.value = temp;



		long profit = 0;
		if (ifCanSeal)
		{
			// The profit uses the per-unit purchase price, so the hint is based on the quantity
			// being sold, not the whole stack.
			profit = Convert.ToInt64(temp * (sealPrice - m_pack_Data.GetPerPrice()));
		}
		else
		{
			profit = Convert.ToInt64(temp * (sealPrice * 0.5f - m_pack_Data.GetPerPrice()));
		}
		if (profit > 0)
		{

			// With positive profit, the bonus percentage is applied to the unit price. On the
			// non-shop path that price is first halved and rounded by Convert.ToInt64, which
			// rounds ties to even, so a price of 25 becomes 12.
			long priceTotal_middle = Convert.ToInt64(temp * (ifCanSeal ? sealPrice : Convert.ToInt64(sealPrice * 0.5f)) * ((100 + m_Player.sealItemUpRate) / 100f));

			long raisedProfit = priceTotal_middle - Convert.ToInt64(temp * m_pack_Data.GetPerPrice());

				hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + raisedProfit.ToString("N0");



                hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + priceTotal_middle.ToString("N0");
		
		}
		else
		{
			hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + profit.ToString("N0");

			hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + (ifCanSeal ? temp * sealPrice : Convert.ToInt64(temp * sealPrice * 0.5f)).ToString("N0");
		
		}

	}

	public void OnClickSealItem()
	{
		// int.Parse throws on text that is not a valid int; OnEndEdit and the slider handler
		// normally leave a number in the field.
		current_Count = int.Parse(input_UI.text);
		if (current_Count >= count)
		{
			current_Count = count;
		}
		// Selling zero closes the dialog with the failure sound and returns early, skipping the
		// touch_obj reset and the tutorial step.
		if (current_Count <= 0)
		{
			current_Count = 0;
            this.gameObject.SetActive(false);
			GameSoundController._instance.PlayOnClickButtonFailedSound();
			return;
		}
		if (ifCanSeal)
		{
			if (m_Player.SealItem(m_pack_Data.GetData().name, current_Count, sealPrice))
			{
				long sealPriceoffset = Convert.ToInt64(sealPrice - m_pack_Data.GetPerPrice());
				// The reputation bonus is granted once per item name, and only when the unit price
				// exceeds the per-unit cost; listItemName records which names have already earned
				// it.
				if (!m_Player.listItemName.Contains(m_pack_Data.GetData().name) && sealPriceoffset > 0)
				{
					m_Player.listItemName.Add(m_pack_Data.GetData().name);

					m_Player.ChangeReputation(GameDataController._instance.sealShopItemAddReputation);
				}
				GameSoundController._instance.PlayAddMoneySound();
				// Each successful sale costs 1 health and updates the ill time.
				m_Player.ChangeHealth(-1);
				m_Player.UpdateillTime();
                this.gameObject.SetActive(false);
				GameHintController._instance.ShowHintText();
			}
			else
			{
				GameSoundController._instance.PlayOnClickButtonFailedSound();
				this.gameObject.SetActive(false);
			}


		}
		else
		{
			// If the item is neither in the shop nor allowed at half price, no sale happens and
			// the dialog stays open.
			if (GameDataController.allowGoodsSealByHalfPrice)
			{
				// Halved and rounded the same way as in the hints, so 25 becomes 12.
				long sealPrice_middle = Convert.ToInt64(sealPrice * 0.5f);

				if (m_Player.SealItem(m_pack_Data.GetData().name, current_Count, sealPrice_middle))
				{
					long sealPriceoffset = Convert.ToInt64(sealPrice * 0.5f - m_pack_Data.GetPerPrice());
					if (!m_Player.listItemName.Contains(m_pack_Data.GetData().name) && sealPriceoffset > 0)
					{
						m_Player.listItemName.Add(m_pack_Data.GetData().name);

						m_Player.ChangeReputation(GameDataController._instance.sealShopItemAddReputation);
					}
					GameSoundController._instance.PlayAddMoneySound();
					m_Player.ChangeHealth(-1);
					m_Player.UpdateillTime();
					this.gameObject.SetActive(false);
					GameHintController._instance.ShowHintText();
				}
				else
				{
					GameSoundController._instance.PlayOnClickButtonFailedSound();
					this.gameObject.SetActive(false);
				}

			}
		}

		touch_obj.SetActive(false);


		// The tutorial advances after any non-zero attempt, whether the sale succeeded or failed.
		int hasIntroduced = PlayerPrefs.GetInt("IsFirst_Record", 0);
		if (hasIntroduced == 0)
		{
            m_guidController.GuidNextEvent();
		}

	}

	public void SetData(Item_Pack t_pack_Data)
	{
		m_pack_Data = t_pack_Data;
	}
	public Item_Pack GetData()
	{
		return m_pack_Data;
	}

	public void sliderValueChangeEvent()
	{
		// Snaps the slider to a whole number of units and mirrors it into the input field.
		long _temp = Convert.ToInt64(slider_UI.value);
		slider_UI.value = _temp;
		input_UI.text = _temp + string.Empty;

		if (ifCanSeal)
		{
			long profit = Convert.ToInt64(_temp * (sealPrice - m_pack_Data.GetPerPrice()));
			if (profit > 0)
			{

				long priceTotal_middle = Convert.ToInt64(_temp * sealPrice * ((100 + m_Player.sealItemUpRate) / 100f));

				long raisedProfit = priceTotal_middle - Convert.ToInt64(_temp * m_pack_Data.GetPerPrice());

				hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + raisedProfit.ToString("N0");

                hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + priceTotal_middle.ToString("N0");
				
			}
			else
			{
				hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + profit.ToString("N0");

				hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + Convert.ToInt64(_temp * sealPrice).ToString("N0");
			}
		}
		else
		{
			// The half-price path shows profit and total without the sealItemUpRate bonus, even
			// when the profit is positive.
			hint_UI.text = LanguageController.GetText("tx_code_saleIncome") + Convert.ToInt64(_temp * (sealPrice * 0.5f - m_pack_Data.GetPerPrice())).ToString("N0");

			hintTotal_UI.text = LanguageController.GetText("tx_code_saleGet") + Convert.ToInt64(_temp * sealPrice * 0.5f).ToString("N0");
		}

	}
}
