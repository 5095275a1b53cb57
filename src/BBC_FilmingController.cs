/*
 * Runs the player's film-making panel. Init rebuilds the panel with a single invest button and
 * rolls a starting market box office. Clicking that button checks illness, the final-year
 * confirmation and money before it spawns a film card and its operating panel. While a film is
 * current, Income books its results into the shared finished-film table and the achievements.
 * NextYear refreshes the box-office and heat displays, then frees the slot and shows the invest
 * button again. Income has to run before NextYear in a year, because NextYear clears the current
 * film once its filming has started.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class BBC_FilmingController : MonoBehaviour
{
    public Transform parent_Transform;
    public GameObject filmBtnPf;
    public GameObject filmingPf;
    public GameObject investBtnPf;
    public Text tx_TotalBoxOffice;
    public Image img_TotalBoxOffice;

    public long l_totalBoxOffice;
    long l_lastYeartotalBoxOffice;

    public BBC_FilmingHeatController FilmingHeatController;

    /// <summary>
    /// Static, so it is shared by every instance of this component; Init and ResetBBCFilming are
    /// what empty it. Keys are each film's recorded ID.
    /// </summary>
    public static Dictionary<int, BBC_Filming> m_FinishFilmDic = new Dictionary<int, BBC_Filming>();

    public ToggleController toggleController;

    public Sprite[] TotalBoxOfficeSprites;

    public BBC_DirectorShow directorShow;

    GameObject investBtn;

    Player m_Player;

    BBC_Filming nowOperatingFilm;

    int Id;

    bool isFirst;

    public GameObject deal_Obj;
    public GameObject tip_Obj;
    public BBC_FilmingDeal m_FilmingDeal;
    public BBC_FilmingTip m_FilmingTip;

    public bool ifNeedTips;

    public void Init(Player m_Player)
    {
        isFirst = true;
        Id = 0;
        this.m_Player = m_Player;
        nowOperatingFilm = null;
        investBtn = null;
        m_FinishFilmDic.Clear();
        FilmingHeatController.Init();

        m_FilmingDeal.ResetToggle();
        // Destroy takes effect only at the end of the frame, so childCount stays fixed during this
        // loop and every index stays valid. The old children are still siblings when the button
        // below is created, which is why it is moved last.
        for (int i = 0; i < parent_Transform.childCount; i++)
        {
            Destroy(parent_Transform.GetChild(i).gameObject);
        }

        investBtn = Instantiate(investBtnPf, parent_Transform);
        investBtn.transform.SetAsLastSibling();
        investBtn.GetComponentInChildren<Button>().onClick.RemoveAllListeners();
        investBtn.GetComponentInChildren<Button>().onClick.AddListener(delegate ()
        {
            AddInvestBtnListener();
            GameSoundController._instance.PlayOnClickButtonSound();
        });

        //更新总票房
        l_totalBoxOffice = (long)(GameDataController.m_filmingConfigData.totalBoxOffice * (1f + UnityEngine.Random.Range(GameDataController.m_filmingConfigData.totalBoxOffice_min, GameDataController.m_filmingConfigData.totalBoxOffice_max) / 100f));
        // Config base scaled by a random percent: a base of 500 with a roll of 10 gives 500 * 1.10
        // = 550. Last year starts equal, so the first comparison shows a change only if
        // UpdateTotalBoxOfficeData runs before it.
        l_lastYeartotalBoxOffice = l_totalBoxOffice;
        tx_TotalBoxOffice.text = l_totalBoxOffice + "亿";
    }

    public void ResetBBCFilming()
    {
        nowOperatingFilm = null;
        m_FinishFilmDic.Clear();
    }

    void AddInvestBtnListener()
    {
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }
        // In the player's final year a confirmation comes first and the money check moves into its
        // OK handler; other years check at once. Both compare against the first
        // Investment_Amount_Array entry and deduct nothing here.
        if (GameDataController.year == m_Player.year_Max)
        {
            //提示
            m_FilmingDeal.Init(DealType.askconfirmAge70);
            // The dialog is shared, and each new film also receives it in investBtnEvent, so old
            // handlers are cleared before new ones are added.
            m_FilmingDeal.OkButton.onClick.RemoveAllListeners();
            m_FilmingDeal.OkButton.onClick.AddListener(delegate () {
                //钱够不够
                if (m_Player.money >= GameDataController.m_filmingConfigData.Investment_Amount_Array[0])
                {
                    investBtnEvent();
                    GameSoundController._instance.PlayOnClickButtonSound();
                }
                else
                {
                    m_FilmingDeal.gameObject.SetActive(false);
                    m_FilmingTip.gameObject.SetActive(true);
                    m_FilmingTip.Init(TipType.NotEnoughMoney);
                }

            });
            m_FilmingDeal.cancelButton.onClick.RemoveAllListeners();
            m_FilmingDeal.cancelButton.onClick.AddListener(delegate ()
            {
                m_FilmingDeal.gameObject.SetActive(false);
                GameSoundController._instance.PlayOnClickButtonCloseSound();
            });

        }
        else
        {
            //钱够不够
            if (m_Player.money >= GameDataController.m_filmingConfigData.Investment_Amount_Array[0])
            {
                investBtnEvent();

            }
            else
            {
                m_FilmingTip.gameObject.SetActive(true);
                m_FilmingTip.Init(TipType.NotEnoughMoney);
            }
        }

    }

    /// <summary>
    /// Puts the film card and its operating panel under the same parent and hides the invest button
    /// until ResetFilming. The card goes into its own Init twice, as itself and as
    /// nowOperatingFilm, which are the same object here.
    /// </summary>
    void investBtnEvent()
    {
        GameObject ob = Instantiate(filmBtnPf, parent_Transform);
        BBC_Filming filming = ob.GetComponent<BBC_Filming>();

        nowOperatingFilm = filming;

        GameObject go = Instantiate(filmingPf, parent_Transform);
        BBC_FilmingOperating operating = go.GetComponent<BBC_FilmingOperating>();
        filming.Init(m_Player, operating, m_FilmingTip, m_FilmingDeal, toggleController,nowOperatingFilm, FilmingHeatController, this);
        investBtn.gameObject.SetActive(false);
    }

    public void NextYear()
    {
        UpdateTotalBoxOfficeUI();

        FilmingHeatController.UpdateNextYearUI();

        if (nowOperatingFilm != null)
        {
            // A film that has not started filming stays current into later years; only a started
            // film is advanced, logged if it is the first, and released.
            if (nowOperatingFilm.IfStartFilming())
            {
                nowOperatingFilm.FilmUpdateNextYear();
                //记录玩家第一部电影
                if (isFirst)
                {
                    FirstBuyRecord(nowOperatingFilm.m_finishFilmData);
                    isFirst = false;
                }
                ResetFilming();
            }
        }


    }

    public void ResetFilming()
    {
        nowOperatingFilm = null;
        investBtn.gameObject.SetActive(true);
        investBtn.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Rolls this year's value from last year's: 600 with a roll of -5 gives 600 * 0.95 = 570. Last
    /// year's value is left alone so that UpdateTotalBoxOfficeUI can still compare the two.
    /// </summary>
    public void UpdateTotalBoxOfficeData()
    {
        //用上一年的总票房乘以一个波动值
        l_totalBoxOffice = (long) (l_lastYeartotalBoxOffice * (1f + UnityEngine.Random.Range(GameDataController.m_filmingConfigData.totalBoxOffice_min, GameDataController.m_filmingConfigData.totalBoxOffice_max) / 100f));

    }

    private void UpdateTotalBoxOfficeUI()
    {
        // Sprite 1 marks a rise and sprite 2 a fall; with 600 last year and 570 now, sprite 2
        // shows. Equal values hide the icon.
        if (l_totalBoxOffice > l_lastYeartotalBoxOffice)
        {
            img_TotalBoxOffice.sprite = TotalBoxOfficeSprites[1];
            img_TotalBoxOffice.gameObject.SetActive(true);
        }
        else if (l_totalBoxOffice < l_lastYeartotalBoxOffice)
        {
            img_TotalBoxOffice.sprite = TotalBoxOfficeSprites[2];
            img_TotalBoxOffice.gameObject.SetActive(true);
        }
        else
        {
            img_TotalBoxOffice.gameObject.SetActive(false);
        }

        l_lastYeartotalBoxOffice = l_totalBoxOffice;

        tx_TotalBoxOffice.text = l_totalBoxOffice + "亿";
    }

    public void UpdateFilmHeatDataIncomes()
    {
        FilmingHeatController.UpdateFilmHeatNextYear();
    }


    public void Income()
    {
        if (nowOperatingFilm != null)
        {
            if (nowOperatingFilm.IfStartFilming())
            {
                nowOperatingFilm.FilmIncome();

                // The counter rises before recording, so the first finished film gets 1.
                // Dictionary.Add throws if the recorded ID is already a key.
                Id++;
                //记录本部电影
                nowOperatingFilm.RecordingFinishFilmData(Id);
                m_FinishFilmDic.Add(nowOperatingFilm.m_finishFilmData.ID, nowOperatingFilm);

                AchievementController.Instance.BoxofficeChampion(nowOperatingFilm.m_finishFilmData.boxOffice);
                AchievementController.Instance.Artist(nowOperatingFilm.m_finishFilmData.boxOffice, nowOperatingFilm.m_finishFilmData.rating);
                AchievementController.Instance.Kingofrottentablets(nowOperatingFilm.m_finishFilmData.boxOffice, nowOperatingFilm.m_finishFilmData.rating);
            }

        }
    }

    /// <summary>
    /// Hides the object by collapsing its x scale to 0 instead of deactivating it, so the object
    /// and its components stay active while unseen.
    /// </summary>
    public void ShowObj(bool state)
    {
        if (state)
        {
            gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(0, 1, 1);
        }
    }

    void FirstBuyRecord(FinishFilmingData data)
    {
        // The localized template is filled with the current year, the film's name and its box
        // office run through GetStringMoney, and the result is appended to the player's record.
        string str = string.Format(LanguageController.GetText("tx_code_FilmRecord"), GameDataController.year, data.name, GetStringMoney(data.boxOffice));
        m_Player.addPlayerRecord(str);
    }

    /// <summary>
    /// Picks the largest threshold the amount reaches and truncates with integer division.
    /// 250,000,000 gives "2" plus the tx_code_unitE text, 35,000 gives "3" plus the tx_code_unitW
    /// text, and anything under 10,000 comes back as the plain number with no unit.
    /// </summary>
    string GetStringMoney(long money)
    {
        string money_Str = string.Empty;
        string unit_Str = string.Empty;

        if (money >= 100000000)
        {
            money_Str = (int) (money / 100000000) + string.Empty;
            unit_Str = LanguageController.GetText("tx_code_unitE");
        }
        else if (money >= 10000000)
        {
            money_Str = (int) (money / 10000000) + string.Empty;
            unit_Str = LanguageController.GetText("tx_code_unitT");
        }
        else if (money >= 1000000)
        {
            money_Str = (int)(money / 1000000) + string.Empty;
            unit_Str = LanguageController.GetText("tx_code_unitM");
        }
        else if (money >= 10000)
        {
            money_Str = (int)(money / 10000) + string.Empty;
            unit_Str = LanguageController.GetText("tx_code_unitW");
        }
        else
        {
            money_Str = money + string.Empty;
        }
       
        return money_Str + unit_Str;
    }

}
