/*
 * Fills the confirm panel for buying or selling a coal mine. Init shows only the matching button
 * and writes a localized prompt with the mine name and a thousands-grouped price. The controller
 * attaches the button handler after calling Init. A mine that was owned before is quoted at 1.5
 * times its value, the same factor BBC_CoalMineController.BuyCoalMine charges.
 */
using UnityEngine;
using UnityEngine.UI;

public class BBC_CoalMineDeal : MonoBehaviour
{
    public Text HintText;
    public Button buyButton;
    public Button saleButton;

    private string hint_Str = string.Empty;

    public void Init(BBC_CoalMine t_CoalMine, DealType type)
    {
        string price = string.Empty;
        string name = string.Empty;

        switch (type)
        {
            case DealType.buy:
                buyButton.gameObject.SetActive(true);
                saleButton.gameObject.SetActive(false);
                name = t_CoalMine.GetData().name;
                if (t_CoalMine.GetIfHadBuy())
                {
                    // The format "{0:0,0}" groups thousands, so 1234567 shows as 1,234,567; a
                    // value below 10 keeps two digits, so 5 shows as 05.
                    price = string.Format("{0:0,0}", t_CoalMine.GetData().coalMine_value * 1.5f);
                    hint_Str = string.Format(LanguageController.GetText("tx_code_hasbuyMine"), name, price);
                }
                else
                {
                    price = string.Format("{0:0,0}", t_CoalMine.GetData().coalMine_value);
                    hint_Str = string.Format(LanguageController.GetText("tx_code_FirstbuyMine"), name, price);
                }
                HintText.text = hint_Str;
                break;
            case DealType.sale:
                buyButton.gameObject.SetActive(false);
                saleButton.gameObject.SetActive(true);

                price = string.Format("{0:0,0}", t_CoalMine.GetData().coalMine_value);

                name = t_CoalMine.GetData().name;
                // The sale text key takes the price first and the name second, the reverse order
                // of the buy keys.
                hint_Str = string.Format(LanguageController.GetText("tx_code_saleMine"), price, name);
                HintText.text = hint_Str;
                break;
        }
    }

    /// <summary>
    /// Shortens money to a whole count of the largest unit it reaches; for example, 25,000,000
    /// gives "2" followed by the tx_code_unitT text. Any amount below 10,000 returns an empty
    /// string.
    /// </summary>
    string GetStringMoney(long money)
    {
        string temp_oneStr = string.Empty;
        string temp_twoStr = string.Empty;

        if (money >= 100000000)
        {
            temp_oneStr = (int)(money / 100000000) + string.Empty;
            temp_twoStr = LanguageController.GetText("tx_code_unitE");
        }
        else if (money >= 10000000)
        {
            temp_oneStr = (int)(money / 10000000) + string.Empty;
            temp_twoStr = LanguageController.GetText("tx_code_unitT");
        }
        else if (money >= 1000000)
        {
            temp_oneStr = (int)(money / 1000000) + string.Empty;
            temp_twoStr = LanguageController.GetText("tx_code_unitM");
        }
        else if (money >= 10000)
        {
            temp_oneStr = (int)(money / 10000) + string.Empty;
            temp_twoStr = LanguageController.GetText("tx_code_unitW");
        }
        return temp_oneStr + temp_twoStr;
    }
}
