/*
 * Drives one reusable dialog that has two layouts: hint text with OK and cancel buttons, or an
 * investment slider with an amount label and invest and cancel buttons. Each Init overload first
 * switches back to the hint layout if the investment one is showing, then fills in localized text;
 * the callers attach the OK and cancel handlers themselves. InitInvest switches to the investment
 * layout and wires every one of its own handlers. The dialog also holds a show-tips flag that
 * ResetToggle turns back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class BBC_FilmingDeal : MonoBehaviour {

    public BBC_FilmingOperating nowoperating;

    public Text HintText;

    public Button OkButton;
    public Button cancelButton;
    /// <summary>
    /// Separate from cancelButton; the code here sets only its enabled state, which is off for the
    /// reset prompt and for the investment layout.
    /// </summary>
    public Button cancelBtn;

    public Button InvestBtn;
    public Button cancelInvestBtn;

    public GameObject invest;
    public Text tx_invest;
    public Slider InVestSlider;

    bool ifNeedTip = true;

    string hint_Str = string.Empty;

    void Awake()
    {

    }


    public void Init(DealType type)
    {
        // Restores the hint layout only when InitInvest last left the investment layout showing.
        if (invest.gameObject.activeSelf)
        {
            invest.gameObject.SetActive(false);
            InvestBtn.gameObject.SetActive(false);
            OkButton.gameObject.SetActive(true);
            cancelButton.gameObject.SetActive(true);

        }

        HintText.gameObject.SetActive(true);

        switch (type)
        {
            case DealType.reset:
                // A Button component that is disabled stops reacting to clicks, so this button
                // cannot dismiss the reset prompt.
                cancelBtn.enabled = false;
                gameObject.SetActive(true);
                HintText.text = string.Format(LanguageController.GetText("tx_code_ResetAllData"), new object[0]);
                break;
            case DealType.askconfirm:
                cancelBtn.enabled = true;
                gameObject.SetActive(true);
                HintText.text = string.Format(LanguageController.GetText("tx_code_CofirmFilming"), new object[0]);
                break;
            case DealType.askconfirmAge70:
                cancelBtn.enabled = true;
                gameObject.SetActive(true);
                HintText.text = string.Format(LanguageController.GetText("tx_code_CofirmFilmingAge70"), new object[0]);
                break;
        }
    }

    /// <summary>
    /// The slider starts at 0, and each change calls UpdateInvestNum on the operating panel with
    /// the slider and the label.
    /// </summary>
    public void InitInvest(BBC_FilmingOperating operating, Player m_Player)
    {
        nowoperating = operating;
        invest.gameObject.SetActive(true);
        InvestBtn.gameObject.SetActive(true);
        OkButton.gameObject.SetActive(false);
        cancelButton.gameObject.SetActive(false);

        HintText.gameObject.SetActive(false);

        cancelBtn.enabled = false;

        InVestSlider.value = 0;
        tx_invest.text = LanguageController.GetText("tx_code_investData1");

        InVestSlider.onValueChanged.RemoveAllListeners();
        InVestSlider.onValueChanged.AddListener(delegate (float value) {
            nowoperating.UpdateInvestNum(InVestSlider,tx_invest);
        });

        InvestBtn.onClick.RemoveAllListeners();
        // Deducts whatever investData.investNum holds at the moment of the click, not the amount
        // it held when the dialog opened.
        InvestBtn.onClick.AddListener(delegate () {
            m_Player.money -= nowoperating.investData.investNum;
            GameSoundController._instance.PlayCostMoneySound();
            gameObject.SetActive(false);
        });

        cancelInvestBtn.onClick.RemoveAllListeners();
        // Cancelling calls CancelInvest on the operating panel before the dialog closes.
        cancelInvestBtn.onClick.AddListener(delegate () {
            nowoperating.CancelInvest();
            gameObject.SetActive(false);
            GameSoundController._instance.PlayOnClickButtonCloseSound();
        });
    }

    public void Init(BBC_FilmDirector director)
    {
        if (invest.gameObject.activeSelf)
        {
            invest.gameObject.SetActive(false);
            InvestBtn.gameObject.SetActive(false);
            OkButton.gameObject.SetActive(true);
            cancelButton.gameObject.SetActive(true);

        }

        HintText.gameObject.SetActive(true);

        string cost_Str = string.Empty;
        cancelBtn.enabled = true;
        gameObject.SetActive(true);
        // N0 adds group separators and no decimals for the current culture, e.g. 1234567 becomes
        // 1,234,567 under an English culture.
        cost_Str = director.CalcRandomDirectorCost().ToString("N0");
        HintText.text = string.Format(LanguageController.GetText("tx_code_RandomDirector"), cost_Str);
    }

    public void Init(BBC_FilmActor actor, ActorOperating type,bool showToggle = true)
    {
        if (invest.gameObject.activeSelf)
        {
            invest.gameObject.SetActive(false);
            InvestBtn.gameObject.SetActive(false);
            OkButton.gameObject.SetActive(true);
            cancelButton.gameObject.SetActive(true);

        }

        HintText.gameObject.SetActive(true);

        cancelBtn.enabled = true;
        string cost_Str = string.Empty;

        // Only Random shows a cost, and Create shows a fixed text. Any other value leaves the
        // dialog's visibility and text as they were, although the layout above has already been
        // reset.
        switch (type)
        {
            case ActorOperating.Random:
                gameObject.SetActive(true);
                cost_Str = actor.CalcRandomActorCost().ToString("N0");
                HintText.text = string.Format(LanguageController.GetText("tx_code_RandomActor"), cost_Str);
                break;
            case ActorOperating.Create:
                gameObject.SetActive(true);
                HintText.text = string.Format(LanguageController.GetText("tx_code_CreateActor"), new object[0]);
                break;
        }
    }

    void ChangeNeedTip(bool value)
    {
        // Inverted, so a toggle value of true turns tips off.
        ifNeedTip = !value;
    }

    public bool GetIfNeedTip()
    {
        return ifNeedTip;
    }

    public void ResetToggle()
    {
        ifNeedTip = true;
    }
}
