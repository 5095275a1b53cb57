/*
 * Lets the player draw a random director for a film by spending money, and each paid draw doubles
 * the next price. Init copies every director from GameDataController into a private table keyed by
 * id and wires the name button to OpenDealPopup. The popup's random button computes a luck score
 * that selects an id range. RandomDirector then draws from that range, marks the pick in the
 * table, charges the player, and refreshes both the name label and the popup. GetData hands the
 * current pick to the film, and reset frees the picks and clears the label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


 
public class BBC_FilmDirector : BBC_Filmer {

    public BBC_DirectorShow directorShow;
    public Text tx_DirectorName;
    public Button randomDirectorNameBtn;

    /// <summary>
    /// Current pick, null until the first successful draw; OpenDealPopup and RandomDirector branch
    /// on null to tell a first draw from a redraw.
    /// </summary>
    private DirectorData directorData;
    /// <summary>
    /// Pick replaced by the latest redraw, kept so its ifUsed mark can be cleared here and in
    /// reset.
    /// </summary>
    private DirectorData LastDirectorData;
    /// <summary>
    /// Private table of directors keyed by id; its ifUsed flags record which directors this
    /// instance holds.
    /// </summary>
    private Dictionary<int, DirectorData> tempAllDirectorDataBase = new Dictionary<int, DirectorData>();
    private long randomDirectorCost;
    /// <summary>
    /// Number of paid draws; drives the doubling in CalcRandomDirectorCost.
    /// </summary>
    private int randomDirectorTimes;

    public int testLuckNum;
    public int testID = 1001;

    public override void Init(int id, Player  Player, BBC_FilmingTip tip, BBC_FilmingDeal deal, BBC_FilmingOperating operating)
    {
        base.Init(id, Player, tip, deal, operating);
        directorShow = operating.GetBBC_FilmingControl().directorShow;
        // Each entry becomes a new DirectorData object, so ifUsed marks set later land on these
        // objects rather than on the entries in m_directorsData.
        foreach (KeyValuePair<int, DirectorData> KeyValue in GameDataController.m_directorsData)
        {
            DirectorData tempDirectorDataBase = new DirectorData(KeyValue.Value.id, KeyValue.Value.name, KeyValue.Value.quality, KeyValue.Value.filmerType, KeyValue.Value.DirectorData_Dic);
            tempAllDirectorDataBase.Add(tempDirectorDataBase.id, tempDirectorDataBase);
        }
        directorData = null;
        LastDirectorData = null;
        randomDirectorTimes = 0;
        randomDirectorCost = GameDataController.m_filmingConfigData.randomDirectorCost;
        // Until a director is drawn, the label shows a localized prompt in grey italic. UpdateUI
        // replaces the text and colour, and the random button listener switches the style to
        // normal.
        tx_DirectorName.text = LanguageController.GetText("tx_code_DirectorBtnTip");
        tx_DirectorName.fontStyle = FontStyle.Italic;
        tx_DirectorName.color = new Color32(126,123,119,255);
        // Listeners are cleared first so a repeated Init leaves just one handler on the button.
        randomDirectorNameBtn.onClick.RemoveAllListeners();
        randomDirectorNameBtn.onClick.AddListener(delegate {
            AddBtnListener();
        });
    }

    public void AddBtnListener()
    {
        OpenDealPopup();
        GameSoundController._instance.PlayOnClickButtonSound();
    }
    

    public override void OpenDealPopup()
    {
        directorShow.gameObject.SetActive(true);
        // The popup is initialized with the current price only before the first draw.
        if (directorData == null)
        {
            directorShow.Init(CalcRandomDirectorCost());
        }
        // Affordability is checked when the popup opens, and the listener chosen here stays until
        // the popup is opened again.
        if (m_Player.money >= CalcRandomDirectorCost() )
        {
            directorShow.randombtn.onClick.RemoveAllListeners();
            directorShow.randombtn.onClick.AddListener(delegate {
                tx_DirectorName.fontStyle = FontStyle.Normal;
                // Luck thresholds are always read from entry 1001 of the luck table.
                LuckNumData tempLuckNumData = GameDataController.m_LuckyNumDataDic[1001];
                int currentRandomLuckNum = 0;
                int appointmentIdleoNum;
                if (GameDataController._instance.m_AppointmentController.IfUsedThreeLineIdol())
                {
                    appointmentIdleoNum = 5;
                }
                else
                {
                    appointmentIdleoNum = 0;
                }
                // Integer Random.Range excludes the upper bound, so the roll is 0 to 100. Example:
                // roll 60, invest luck 10, reputation 50 times renownNum 0.2 gives 10, plus 5 for
                // the idol appointment, for a total of 85. The reputation part is truncated to
                // int.
                currentRandomLuckNum = UnityEngine.Random.Range(0, 101) + operating.investData.luckyNum 
                    + (int)(m_Player.GetReputation() * GameDataController.m_filmingConfigData.renownNum) + appointmentIdleoNum;
                // Tiers are tested from the highest down, and the first threshold met picks the id
                // range; a score below white draws nothing and charges nothing.
                if (currentRandomLuckNum >= tempLuckNumData.origin)
                {
                    RandomDirector(1001, 1020);
                }
                else if (currentRandomLuckNum >= tempLuckNumData.purple)
                {
                    RandomDirector(2001, 2021);
                }
                else if (currentRandomLuckNum >= tempLuckNumData.blue)
                {
                    RandomDirector(3001, 3012);
                }
                else if (currentRandomLuckNum >= tempLuckNumData.green)
                {
                    RandomDirector(4001, 4011);
                }
                else if (currentRandomLuckNum >= tempLuckNumData.white)
                {
                    RandomDirector(5001, 5011);
                }
            });
        }
        else
        {
            // Without enough money when the popup opened, the random button only shows the
            // not-enough-money tip.
            directorShow.randombtn.onClick.RemoveAllListeners();
            directorShow.randombtn.onClick.AddListener(delegate {
                tipObj.gameObject.SetActive(true);
                tipObj.Init(TipType.NotEnoughMoneyToRandomDirector);
                GameSoundController._instance.PlayOnClickButtonSound();
            });
        }
        
    }


    /// <summary>
    /// Price doubles per paid draw, as base cost times 2 to the number of draws; a base of 1000
    /// after 3 draws gives 8000.
    /// </summary>
    public long CalcRandomDirectorCost()
    {
        long realRandmDirectorCost = randomDirectorCost * (long)Mathf.Pow(2, randomDirectorTimes);
        return realRandmDirectorCost;
    }

    
    /// <summary>
    /// Draws from ids min to max minus one, since integer Random.Range excludes max; every id in
    /// that span has to be a key in the table or the lookup throws.
    /// </summary>
    public void RandomDirector(int min, int max)
    {
        if (m_Player.money >= CalcRandomDirectorCost())
        {
            if (m_Player.money >= CalcRandomDirectorCost())
            {
                if (directorData == null)
                {
                    // The first draw takes any id in range and marks it used.
                    directorData = tempAllDirectorDataBase[Random.Range(min, max)];
                    tempAllDirectorDataBase[directorData.id].ifUsed = true;
                }
                else
                {
                    LastDirectorData = directorData;
                    // The current pick is still marked used, so this redraws at least once and
                    // keeps drawing until it lands on an unmarked director in the range; the
                    // previous pick cannot come back on this draw.
                    while (directorData.ifUsed)
                    {
                        directorData = tempAllDirectorDataBase[Random.Range(min, max)];
                    }

                    // The previous pick is unmarked only after the new one is found, freeing it
                    // for later draws.
                    tempAllDirectorDataBase[LastDirectorData.id].ifUsed = false;
                    tempAllDirectorDataBase[directorData.id].ifUsed = true;
                }
                UpdateUI();
                // The player is charged at the current price before randomDirectorTimes grows, so
                // the popup then shows the doubled price for the next draw.
                m_Player.money -= CalcRandomDirectorCost();
                GameSoundController._instance.PlayCostMoneySound();
                operating.IfNeedReset = true;
                operating.oldInvestData = operating.investData;
                randomDirectorTimes++;
                directorShow.UpdateDirectorName(directorData.name, directorData.quality);
                directorShow.UpdateRandomCost(CalcRandomDirectorCost());
                directorShow.UpdateDirectorValues(directorData);
            }
            else
            {
                tipObj.gameObject.SetActive(true);
                tipObj.Init(TipType.NotEnoughMoney);
                GameSoundController._instance.PlayOnClickButtonFailedSound();
            }
        }
        else
        {
            tipObj.gameObject.SetActive(true);
            tipObj.Init(TipType.NotEnoughMoneyToRandomDirector);
            GameSoundController._instance.PlayOnClickButtonFailedSound();
        }

    }

    public void UpdateUI()
    {
        tx_DirectorName.text = directorData.name;
        tx_DirectorName.color = QualityColor(directorData.quality);
    }

    public DirectorData GetData()
    {
        return directorData;
    }

    /// <summary>
    /// Clears both marks so those directors can be drawn again, and empties the label;
    /// randomDirectorTimes is left as is, so the price keeps its doubling.
    /// </summary>
    public void reset()
    {
        if (LastDirectorData != null)
        {
            tempAllDirectorDataBase[LastDirectorData.id].ifUsed = false;
        }
        if (directorData != null)
        {
            tempAllDirectorDataBase[directorData.id].ifUsed = false;
        }
        tx_DirectorName.text = string.Empty;
        directorData = null;
        LastDirectorData = null;
    }
}
