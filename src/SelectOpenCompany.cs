/*
 * Dialog for giving a child money to start or fund a company. ShowSelectTabel sets the range from
 * 1,000,000 up to the player's cash, or exactly 1,000,000 when cash is lower. The input and slider
 * handlers keep both controls inside that range. AffirmInvest transfers the amount and, on the
 * first investment, switches the child into Company mode.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class SelectOpenCompany : MonoBehaviour
{
    public Text txSelectTabelTitle;
    public InputField input_UI;
    public Slider m_slider_UI;
    public GameObject objHint;
    public Text hint_UI;

    Child curChild;//当前被帮助孩子

    Player m_Player;

    /// <summary>
    /// count is the upper limit of the range, and current_Count is the amount being confirmed.
    /// </summary>
    long count;
    long current_Count;

    public void ShowSelectTabel(Child child, Player m_Player)
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        curChild = child;
        this.m_Player = m_Player;
        if (m_Player.money < 1000000)
        {
            count = 1000000;
        }
        else
        {
            count = m_Player.money;
        }
        m_slider_UI.maxValue = count;

        m_slider_UI.value = 1000000L;
        input_UI.text = 1000000 + "";
        txSelectTabelTitle.text = LanguageController.GetText("tx_code_childGive") + child.name;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Clamps the typed amount into the range 1,000,000 to count. With less than 1,000,000 in cash,
    /// count is 1,000,000, so the not-enough-money hint is shown instead. The panel closes either
    /// way.
    /// </summary>
    public void AffirmInvest()
    {
        current_Count = System.Convert.ToInt64(input_UI.text);
        if (current_Count >= count)
        {
            current_Count = count;
        }
        if (current_Count <= 1000000)
        {
            current_Count = 1000000;
        }
        if (m_Player.money < current_Count)
        {
            GameSoundController._instance.PlayEventBadSound();
            hint_UI.text = LanguageController.GetText("tx_code_NotEnoughMoney_tip");
            objHint.SetActive(true);
        }
        else
        {
            GameSoundController._instance.PlayCostMoneySound();
            m_Player.money -= current_Count;
            curChild.asset += current_Count;
            // Only the first investment changes the mode. It zeroes the salary, sets the
            // new-company flag, clears the work and break flags, and recomputes the training cost
            // through GetGrowUpData and UpdateGrowUpMoney. Later investments only add to the
            // asset.
            if (curChild.growUpMode != ChildGrowUpMode.Company)
            {
                curChild.tag_newCompany = true;
                curChild.growUpMode = ChildGrowUpMode.Company;
                curChild.GetGrowUpData();
                curChild.annualSalary = 0;
                curChild.m_ChildMsgItem_Pre.UpdateGrowUpMoney();
                curChild.tag_newWork = false;
                curChild.tag_companyBreak = false;
                GameHintController._instance.ShowHintText();
            }

            curChild.m_ChildMsgItem_Pre.RefreshMsg();
        }
        gameObject.SetActive(false);
    }

    public void CancelInvest()
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// An empty field becomes 1,000,000 before parsing. The text is clamped, but the slider
    /// receives the parsed value as typed; a value above count is held down by the slider's
    /// maxValue.
    /// </summary>
    public void OnEndEdit()
    {
        if (input_UI.text == string.Empty)
        {
            input_UI.text = 1000000 + string.Empty;
        }
        long val = System.Convert.ToInt64(input_UI.text);
        if (val >= count)
        {
            input_UI.text = count + string.Empty;
        }
        if (val < 1000000)
        {
            input_UI.text = 1000000 + string.Empty;
        }
        m_slider_UI.value = val;
    }
    /// <summary>
    /// Rounds the slider value to a whole amount, clamps it into the range, and writes it back to
    /// both the slider and the input field.
    /// </summary>
    public void sliderValueChangeEvent()
    {
        long val = System.Convert.ToInt64(m_slider_UI.value);
        if (val <= 1000000)
        {
            val = 1000000;
        }
        if (val > count)
        {
            val = count;
        }
        m_slider_UI.value = val;
        input_UI.text = val + string.Empty;
    }
}
