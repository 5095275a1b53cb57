/*
 * Runs one film slot from setup to release. Init zeroes the score factors, wires the slot button
 * to show or hide the operating panel and the destroy button to a confirm dialog, and initializes
 * the operating panel with this slot. After SetIfStartFilming(true), FilmIncome computes box
 * office as the product of six factors, pays the player's share and posts a hint.
 * RecordingFinishFilmData copies the factor fields and box office that FilmIncome filled (the
 * zeros from Init if it runs first), and FilmUpdateNextYear shows that recorded snapshot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_Filming : MonoBehaviour
 {
    public GameObject filmingbg;
    public GameObject finishbg;

    public Button DestroyBtn;
    public Text tx_FilmName;
    public Text tx_FilmName_Final;
    public Text tx_rating;
    public Text tx_boxoffice;
    public BBC_FilmingOperating filmingOperatingObj;
    public string filmName;
    public Sprite[] btnbg;
    private ToggleController toggleController;
    private BBC_FilmingHeatController heatController;
    private BBC_FilmingController filmingController;
    private bool ifStartFilming;
    /// <summary>
    /// Snapshot filled by RecordingFinishFilmData and read by FilmUpdateNextYear.
    /// </summary>
    public FinishFilmingData m_finishFilmData;
    private long m_boxOffice;
    /// <summary>
    /// Director, cast, performance and market-match factors; zero after Init and rewritten by
    /// CalcFilmBoxOffice on each FilmIncome.
    /// </summary>
    private float directF1;
    private float actorsF2;
    private float performanceF3;
    private float marketMatchF4;
    private Player m_Player;
    public float t_wordofMouth;
    




    /// <summary>
    /// 初始化电影视图
    /// </summary>
    public void Init(Player m_Player, BBC_FilmingOperating operating, BBC_FilmingTip tip, BBC_FilmingDeal deal, ToggleController toggleController, 
        BBC_Filming filming, BBC_FilmingHeatController heatController, BBC_FilmingController filmingController)
    {
        this.m_Player = m_Player;
        performanceF3 = 0;
        m_boxOffice = 0;
        directF1 = 0;
        actorsF2 = 0;
        marketMatchF4 = 0;
        ifStartFilming = false;
        this.filmingController = filmingController;
        this.heatController = heatController;
        this.toggleController = toggleController;
        tx_FilmName.text = LanguageController.GetText("tx_code_ReadyFilming");
        filmingOperatingObj = operating;
        // The slot starts with btnbg[1], the same image ChangeOperatingPopup sets when it shows
        // the panel.
        transform.GetChild(1).GetComponent<Image>().sprite = btnbg[1];

        transform.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.GetComponent<Button>().onClick.AddListener(delegate {
            ChangeOperatingPopup();
            GameSoundController._instance.PlayOnClickButtonSound();
        });
        // The operating panel gets a reference to this slot along with the shared tip, deal and
        // toggle objects.
        filmingOperatingObj.Init(m_Player, tip, deal,toggleController,this);

        DestroyBtn.onClick.RemoveAllListeners();
        DestroyBtn.onClick.AddListener(delegate {
            ResetDealPopup(deal);
            GameSoundController._instance.PlayOnClickButtonSound();
        });
    }




    /// <summary>
    /// Toggles on the panel's own active state, and child 0's visibility and child 1's sprite
    /// follow it; the slot needs at least two children and btnbg at least two sprites.
    /// </summary>
    public void ChangeOperatingPopup()
    {
        if (filmingOperatingObj.gameObject.activeSelf)
        {
            filmingOperatingObj.gameObject.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).GetComponent<Image>().sprite = btnbg[0];
        }
        else
        {
            filmingOperatingObj.gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).GetComponent<Image>().sprite = btnbg[1];
        }
    }



    //当电影投拍时，记录数据
    public void RecordingFinishFilmData(int id)
    {
        FinishFilmingData m_TempFinishFilmData = new FinishFilmingData();
        m_TempFinishFilmData.ID = id;
        m_TempFinishFilmData.name = filmName;
        m_TempFinishFilmData.investment_Amount = filmingOperatingObj.investData.investNum;
        int tempFilmType = toggleController.m_SelectedTogglesDic.Count;
        List<int> TempFilmTypeList = new List<int>(toggleController.m_SelectedTogglesDic.Keys);
        List<FilmingType> realTypeList = new List<FilmingType>();
        foreach (int type in TempFilmTypeList)
        {
            // Toggle keys sit one above the FilmingType values, so key 1 maps to enum value 0; the
            // factor methods apply the same shift.
            realTypeList.Add((FilmingType)type - 1);
        }
        m_TempFinishFilmData.filmingTypesList = realTypeList;
        m_TempFinishFilmData.director = filmingOperatingObj.director.GetData();
        List<ActorData> m_TempActorList = filmingOperatingObj.GetUsedActorsData();
        m_TempFinishFilmData.actorList = m_TempActorList;
        m_TempFinishFilmData.boxOffice = m_boxOffice;
        // Income is box office times incomesNum truncated to long, the same formula FilmIncome
        // used to pay the player.
        m_TempFinishFilmData.incomes = (long)(m_boxOffice * GameDataController.m_filmingConfigData.incomesNum);
        // Word of mouth is F1·F2·F3 only, without the market and investment factors; the rating is
        // that value looked up through FormatRating and parsed back to float.
        m_TempFinishFilmData.wordOfMouth = directF1 * actorsF2 * performanceF3;
        m_TempFinishFilmData.rating = float.Parse(FormatRating(directF1 * actorsF2 * performanceF3));
        m_finishFilmData = m_TempFinishFilmData;
    }

    /// <summary>
    /// 计算并得到票房收益
    /// </summary>
    public void FilmIncome()
    {
        // Each call recomputes box office with fresh random F3 and F4, so repeated calls yield
        // different sums and pay out every time.
        if (ifStartFilming)
        {
            m_boxOffice = CalcFilmBoxOffice();
            long filmIncome = (long)(m_boxOffice * GameDataController.m_filmingConfigData.incomesNum);
            string rating = FormatWordofMouth(directF1 * actorsF2 * performanceF3);
            m_Player.money += (long)filmIncome;

            string strIncomsText;
            // Format arguments in order: film name, word-of-mouth text, box office grade, box
            // office with unit, income with unit.
            strIncomsText = string.Format(LanguageController.GetText("tx_code_FilmIncomes"), filmName, rating, FormatBoxOffice(m_boxOffice), 
                GetStringMoney(m_boxOffice), GetStringMoney(filmIncome));
            
            GameHintController._instance.ShowBBCIncome(strIncomsText, BBCHint.BBC_Normal, true);
        }
        else
        {
            Debug.Log(filmName + "还未开拍");
        }
    }

    /// <summary>
    /// 下一年的过程
    /// </summary>
    public void FilmUpdateNextYear()
    {
        //1、视图隐藏、显示
        filmingbg.gameObject.SetActive(false);
        // Reads m_finishFilmData, so RecordingFinishFilmData must already have run for this slot;
        // the rating is shown with one decimal.
        tx_FilmName.text = filmName;
        finishbg.gameObject.SetActive(true);
        tx_FilmName_Final.text = filmName;
        tx_rating.text = m_finishFilmData.rating.ToString("f1");
        tx_boxoffice.text = GetStringMoney(m_finishFilmData.boxOffice);
        //2、最终操作界面重置
        filmingOperatingObj.UpdateFilmFinishUI();
    }

    public bool IfStartFilming()
    {
        return ifStartFilming;
    }


    public void SetIfStartFilming(bool flag)
    {
        ifStartFilming = flag;
    }


    //销毁操作
    public void ResetDealPopup(BBC_FilmingDeal dealObj)
    {
        //初始化操作窗口
        dealObj.Init(DealType.reset);

        // Handlers are replaced each time the dialog opens, so only this slot's actions remain on
        // its buttons.
        dealObj.OkButton.onClick.RemoveAllListeners();
        dealObj.OkButton.onClick.AddListener(delegate {
            DestroyFilming();
            dealObj.gameObject.SetActive(false);
            GameSoundController._instance.PlayOnClickButtonSound();
        });

        dealObj.cancelButton.onClick.RemoveAllListeners();
        dealObj.cancelButton.onClick.AddListener(delegate {
            dealObj.gameObject.SetActive(false);
            GameSoundController._instance.PlayOnClickButtonCloseSound();
        });
    }

    /// <summary>
    /// 销毁电影
    /// </summary>
    public void DestroyFilming()
    {
        // The controller is reset before the panel and this slot are destroyed; Unity's Destroy
        // takes effect at the end of the frame, so the remaining lines still run.
        filmingController.ResetFilming();
        Destroy(filmingOperatingObj.gameObject);
        Destroy(gameObject);
    }


    /// <summary>
    /// 计算电影预期票房
    /// </summary>
    private long CalcFilmBoxOffice()
    {
        // F1 to F4 are kept in fields for later reads, and F5 and F6 are computed inline. Example:
        // F1 1.2, F2 1.0, F3 1.05, F4 0.9, F5 2 and F6 1,000,000 give 2,268,000. F4 and F6 have no
        // lower floor, unlike F1, F2 and F5.
        CalcDirectorF1();
        CalcActorF2();
        CalcExertF3();
        CalcMarketF4();
        long boxOffice = (long)(directF1 * actorsF2 * performanceF3 * marketMatchF4 * CalcMarketF5() * CalcInvesF6());
        m_boxOffice = boxOffice;
        return m_boxOffice;
    }

    //根据导演的执导能力值获得系数
    private void CalcDirectorF1()
    {
        float tempDirectorF1 = 0;
        int tempFilmType = toggleController.m_SelectedTogglesDic.Count;
        List<int> tempFilmTypeList = new List<int>(toggleController.m_SelectedTogglesDic.Keys);
        float averageNum = 0;
        float sumNum = 0;
        for (int i = 0; i < tempFilmType; i++)
        {
             // Sums the director's ability over the selected types; at least one type has to be
             // selected, since the sum is divided by the count.
             sumNum += filmingOperatingObj.director.GetData().DirectorData_Dic[(FilmingType)tempFilmTypeList[i] - 1];
        }
        averageNum = sumNum / tempFilmType;
        // Cubic around an ability of 50: an average of 50 gives exactly B1, 80 gives K1·0.027 +
        // B1, and 20 gives B1 − K1·0.027; the result is floored at 0.01.
        tempDirectorF1 = GameDataController.m_filmingConfigData.directK1 * Mathf.Pow(averageNum / 100 - 0.5f, 3) + GameDataController.m_filmingConfigData.directB1;
        directF1 = Mathf.Max(0.01f,tempDirectorF1);
    }

    //演员表合理性系数
    private void CalcActorF2()
    {
        float tempActorF2 = 0;
        int tempFilmType = toggleController.m_SelectedTogglesDic.Count;
        List<int> tempFilmTypeList = new List<int>(toggleController.m_SelectedTogglesDic.Keys);
        List<ActorData> m_TempActorList = filmingOperatingObj.GetUsedActorsData();
        int Num = m_TempActorList.Count;

        float tempAverage = 0;
        float sumS = 0;
        foreach (ActorData actor in m_TempActorList)
        {
            float tempAverageK = 0;
            float tempSumS = 0;
            for (int i = 0; i < tempFilmType; i++)
            {
                tempSumS += actor.ActorData_Dic[(FilmingType)tempFilmTypeList[i] - 1];
            }
            // Each actor's ability is averaged over the selected types, and those averages are
            // then averaged over the cast, which needs at least one actor.
            tempAverageK = tempSumS / tempFilmType;
            sumS = sumS + tempAverageK;
        }
        tempAverage = sumS / Num;
        // Cast size scales the average by (1 + Num·N2) before the cubic. An average of 60 with
        // three actors and N2 0.1 gives 78, so the cubed term is 0.28³ ≈ 0.022; the result is
        // floored at 0.01.
        tempActorF2 = GameDataController.m_filmingConfigData.actorK2 * Mathf.Pow(tempAverage * (1 + Num * GameDataController.m_filmingConfigData.actorN2) / 100 - 0.5f, 3) + GameDataController.m_filmingConfigData.actorB2;
        actorsF2 = Mathf.Max(0.01f, tempActorF2);
    }

    //演技浮动系数
    private void CalcExertF3()
    {
        // Float Random.Range includes both ends, so performance varies from 0.9 to 1.1.
        performanceF3 = Random.Range(0.9f, 1.1f);
    }

    //市场匹配度系数
    private void CalcMarketF4()
    {
        float tempMarketF4 = 0;

        float tempAverageNum = 0;
        float tempSumNum = 0;
        int toggleNum = toggleController.m_SelectedTogglesDic.Count;
        List<int> tempToggleList = new List<int>(toggleController.m_SelectedTogglesDic.Keys);
        for (int i = 0; i < toggleNum; i++)
        {
            tempSumNum += heatController.filmHeatData.FilmHeatDic[(FilmingType)tempToggleList[i] - 1];
        }
        tempAverageNum = tempSumNum / toggleNum;
        // With average heat h, the base is K4·(B4 + 13 − h) and the random spread is ±N4·(1 −
        // h/13). An h of 13 gives exactly K4·B4, while 6.5 gives K4·(B4 + 6.5) times a factor
        // between 1 − 0.5·N4 and 1 + 0.5·N4.
        tempMarketF4 = GameDataController.m_filmingConfigData.matker_MatchK4 *
                   (GameDataController.m_filmingConfigData.matker_MatchB4 + 13 - tempAverageNum) * 
                   (1 + GameDataController.m_filmingConfigData.matker_MatchN4 * Random.Range(tempAverageNum / 13 - 1, 1 - tempAverageNum / 13));
        marketMatchF4 = tempMarketF4;
    }

    //市场规模系数
    private float CalcMarketF5()
    {
        float tempMarketF5 = 0;
        // Scales with the controller's total box office and is floored at 0.01.
        tempMarketF5 = filmingController.l_totalBoxOffice * GameDataController.m_filmingConfigData.market_modulusN5 * GameDataController.m_filmingConfigData.market_modulusK5;
        tempMarketF5 = Mathf.Max(0.01f, tempMarketF5);
        return tempMarketF5;
    }

    //投资金额系数
    private float CalcInvesF6()
    {
        float tempInvesF6 = 0;
        // Linear in the invested amount, so zero investment gives zero box office.
        tempInvesF6 = filmingOperatingObj.investData.investNum * GameDataController.m_filmingConfigData.investN6;
        return tempInvesF6;
    }

    /// <summary>
    /// 将口碑转化为文本评价
    /// </summary>
    public string FormatWordofMouth(float wordofMouth)
    {
        string szMouthMsg = string.Empty;

        // Comparisons are strict, so a value of exactly 23.0 gets the third text, not the second.
        if (wordofMouth > 42.0f)
        {
            szMouthMsg = LanguageController.GetText("tx_code_rating1");
        }
        else if (wordofMouth > 23.0f)
        {
            szMouthMsg = LanguageController.GetText("tx_code_rating2");
        }
        else if (wordofMouth > 9.0f)
        {
            szMouthMsg = LanguageController.GetText("tx_code_rating3");
        }
        else if (wordofMouth > 5.0f)
        {
            szMouthMsg = LanguageController.GetText("tx_code_rating4");
        }
        else
        {
            szMouthMsg = LanguageController.GetText("tx_code_rating5");
        }

        return szMouthMsg;
    }

    /// <summary>
    /// 将票房转化为文本评价
    /// </summary>
    public string FormatBoxOffice(long boxoffice)
    {
        string szGrade = string.Empty;
        // Thresholds are strict, so exactly 1,000,000,000 gets the fourth grade.
        if (boxoffice > 20000000000)
        {
            szGrade = LanguageController.GetText("tx_code_boxOffice1");
        }
        else if (boxoffice > 5000000000)
        {
            szGrade = LanguageController.GetText("tx_code_boxOffice2");
        }
        else if (boxoffice > 1000000000)
        {
            szGrade = LanguageController.GetText("tx_code_boxOffice3");
        }
        else if (boxoffice > 200000000)
        {
            szGrade = LanguageController.GetText("tx_code_boxOffice4");
        }
        else
        {
            szGrade = LanguageController.GetText("tx_code_boxOffice5");
        }
        return szGrade;
    }

    /// <summary>
    /// 将口碑转化为电影评分
    /// </summary>
    public string FormatRating(float wordofMouth)
    {
        float ratingValue = 1.1f;

        // Expects entries in ascending key order. It keeps the value of the last key below the
        // score, stops at the first key above it, and takes an equal key's value directly. With
        // keys 5, 10 and 20, a score of 12 takes key 10's value, and a score below the first key
        // keeps 1.1.
        foreach (KeyValuePair<float, float> OddsRatingKeyValue in GameDataController.m_FilmRatingDic)
        {
            if (wordofMouth > OddsRatingKeyValue.Key)
            {
                ratingValue = OddsRatingKeyValue.Value;
            }
            else if (wordofMouth < OddsRatingKeyValue.Key)
            {
                break;
            }
            else if (wordofMouth == OddsRatingKeyValue.Key)
            {
                ratingValue = OddsRatingKeyValue.Value;
                break;
            }
        }
        return ratingValue.ToString();
    }

    //将钱数量关联好单位
    private string GetStringMoney(long money)
    {
        string szMoney = string.Empty;
        string szUnit = string.Empty;
        // Picks the largest unit the amount reaches and truncates: 350,000,000 gives 3 followed by
        // the unitE text, 25,000,000 gives 2 followed by the unitT text, and amounts under 10,000
        // get no unit.
        if (money >= 100000000)
        {
            szMoney = (int)(money / 100000000) + string.Empty;
            szUnit = LanguageController.GetText("tx_code_unitE");
        }
        else if (money >= 10000000)
        {
            szMoney = (int)(money / 10000000) + string.Empty;
            szUnit = LanguageController.GetText("tx_code_unitT");
        }
        else if (money >= 1000000)
        {
            szMoney = (int)(money / 1000000) + string.Empty;
            szUnit = LanguageController.GetText("tx_code_unitM");
        }
        else if (money >= 10000)
        {
            szMoney = (int)(money / 10000) + string.Empty;
            szUnit = LanguageController.GetText("tx_code_unitW");
        }
        else
        {
            szMoney = money + string.Empty;
        }
        return szMoney + szUnit;
    }

    public BBC_FilmingController GetBBC_FilmingController()
    {
        return filmingController;
    }
}
