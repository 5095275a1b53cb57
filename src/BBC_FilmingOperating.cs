/*
 * Runs the panel where one film is set up and started. Init must run first: it stores the player,
 * tip, deal popup, toggle controller and filming object that every later method uses, copies the
 * actor data, wires the buttons and builds the actor slots. Pressing start walks a fixed chain of
 * checks and, if all of them pass, opens a confirm popup whose OK calls ConfirmFilming, which
 * locks the inputs and starts filming on the BBC_Filming object. The investment slider calls
 * UpdateInvestNum to set investData, and UpdateFilmFinishUI later shows the finished film's data
 * from that same object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_FilmingOperating : MonoBehaviour
{
    public BBC_FilmDirector director;


    private Player m_Player;
    private BBC_FilmingTip tipObj;
    private BBC_FilmingDeal dealObj;
    private Transform addTypesOfObj;

    public BBC_FilmName s_FilmName;
    public Button StartFilming;
    public Button randomFilmNameBtn;

    public Button addTypesOfBtn;
    public Sprite[] addTypesBtnSprites;
    public Text addTypesOfBtnTip;

    public Button randomDirectorBtn;

    public GameObject ActorPf;
    public Transform actor_Parent;

    public Text tx_InvestNum;

    private ToggleController m_toggleController;

    /// <summary>
    /// Number of actor slots Init creates; only slot 0 starts open and gets an actor.
    /// </summary>
    private int actorNum = 4;
    /// <summary>
    /// Slots that hold an actor. The first slot's CreateNewActor receives this dictionary,
    /// ConfirmFilming hides every slot not among its values, GetUsedActorsData and ResetAll go
    /// through its values, and UpdateFilmFinishUI reads the entry under key 0.
    /// </summary>
    public Dictionary<int, BBC_FilmActor> actorDic = new Dictionary<int, BBC_FilmActor>();
    /// <summary>
    /// Every slot Init instantiated, open or not, in creation order; ConfirmFilming uses it to lock
    /// all of them.
    /// </summary>
    private List<BBC_FilmActor> Allactor = new List<BBC_FilmActor>();

    /// <summary>
    /// New ActorData objects built from the fields of each entry of
    /// GameDataController.m_actorsData, keyed by id; GetTempActorsDataBase hands out this same
    /// dictionary.
    /// </summary>
    private Dictionary<int, ActorData> tempAllActorDataBase = new Dictionary<int, ActorData>();

    public BBC_SelectedType[] selectType;

    public GameObject FinishFilmUI;
    public Text tx_Incomes;
    public Text tx_FilmName_Final;
    public Text[] tx_FilmType_Final;
    public Text tx_Director_Final;
    public Text[] tx_Actors_Final;
    public Text tx_Invest_Final;

    public bool IfNeedReset = false;

    public InvestData oldInvestData;
    /// <summary>
    /// Investment tier in use, one of the entries 1001 to 1005 of
    /// GameDataController.m_InvestDataDic. Init sets 1001, UpdateInvestNum moves it with the
    /// slider, and UpdateFilmFinishUI prints it.
    /// </summary>
    public InvestData investData;

    private BBC_Filming filming;

    /// <summary>
    /// Sets up the panel in a fixed order. References come first, because the listeners and the
    /// slot Init calls below use them; then the actor copy, name, investment, genre, director and
    /// actor slots follow, and the start button is wired last.
    /// </summary>
    public void Init(Player m_Player, BBC_FilmingTip tip, BBC_FilmingDeal deal, ToggleController toggleController, BBC_Filming filming)
    {
        this.m_Player = m_Player;
        this.tipObj = tip;
        this.dealObj = deal;
        this.m_toggleController = toggleController;
        // The add-types button opens the genre chooser by setting this object's scale to one, and
        // the chooser is reached as the toggle controller's grandparent.
        addTypesOfObj = toggleController.transform.parent.parent;
        this.filming = filming;

        FinishFilmUI.gameObject.SetActive(false);

        foreach (KeyValuePair<int, ActorData> data in GameDataController.m_actorsData)
        {

            ActorData acotrData = new ActorData(data.Value.id, data.Value.name, data.Value.quality, data.Value.filmerType, data.Value.ActorData_Dic);
            // Dictionary.Add throws on an id already present, and nothing in this class clears
            // this dictionary, so Init is expected to run once per object.
            this.tempAllActorDataBase.Add(acotrData.id, acotrData);
        }
        s_FilmName.Init();

        // Each button has its listeners removed before one is added, so running Init again leaves
        // a single handler per button.
        randomFilmNameBtn.onClick.RemoveAllListeners();
        randomFilmNameBtn.onClick.AddListener(() =>
        {
            RandomFilmNameBySelectedType();
            GameSoundController._instance.PlayOnClickButtonSound();
        });

        // Starts at the lowest tier before deal.InitInvest receives this panel.
        investData = GameDataController.m_InvestDataDic[1001];
        deal.InitInvest(this, m_Player);
        deal.gameObject.SetActive(true);

        m_toggleController.Init();
        m_toggleController.Ok_Btn.onClick.RemoveAllListeners();
        // Confirming the genre choice refreshes the labels, hides the chooser and picks the button
        // sprite by the number of genres selected. One genre uses sprite 0, two use sprite 1 and
        // three use sprite 2; none, or more than three, falls back to sprite 0.
        m_toggleController.Ok_Btn.onClick.AddListener(() =>
        {
            UpDataSelectedTypeUI();
            m_toggleController.Hide();

            switch (m_toggleController.m_SelectedTogglesDic.Count)
            {
                case 1:
                    addTypesOfBtn.GetComponent<Image>().sprite = addTypesBtnSprites[0];
                    break;
                case 2:
                    addTypesOfBtn.GetComponent<Image>().sprite = addTypesBtnSprites[1];
                    break;
                case 3:
                    addTypesOfBtn.GetComponent<Image>().sprite = addTypesBtnSprites[2];
                    break;
                default:
                    addTypesOfBtn.GetComponent<Image>().sprite = addTypesBtnSprites[0];
                    break;
            }

            // The hint beside the add-types button shows only while no genre is selected.
            if (m_toggleController.m_SelectedTogglesDic.Count > 0)
            {
                addTypesOfBtnTip.gameObject.SetActive(false);
            }
            else
            {
                addTypesOfBtnTip.gameObject.SetActive(true);
            }
            GameSoundController._instance.PlayOnClickButtonCloseSound();
        });
        addTypesOfBtn.onClick.RemoveAllListeners();
        addTypesOfBtn.onClick.AddListener(() =>
        {
            addTypesOfObj.transform.localScale = new Vector3(1, 1, 1);
            GameSoundController._instance.PlayOnClickButtonSound();
        });

        // The director slot is index 0 and gets the same references as the actor slots.
        director.Init(0, m_Player, tip, deal, this);

        actorDic.Clear();
        Allactor.Clear();
        // Slot 0 is created open and filled at once through CreateNewActor; slots 1 to 3 start as
        // NotOpen with no actor.
        for (int i = 0; i < actorNum; i++)
        {
            // Each slot is a new instance of ActorPf under actor_Parent and must carry a
            // BBC_FilmActor component.
            BBC_FilmActor actor = Instantiate(ActorPf, actor_Parent).GetComponent<BBC_FilmActor>();

            ActorState actorState = ActorState.Open;
            if (i >= 1)
            {
                actorState = ActorState.NotOpen;
                actor.Init(i, m_Player, tip, deal, this, actorState);
            }
            else
            {
                actor.Init(i, m_Player, tip, deal, this, actorState);
                actor.CreateNewActor(actorDic, 0);
            }
            Allactor.Add(actor);
        }

        StartFilming.onClick.RemoveAllListeners();
        StartFilming.onClick.AddListener(() =>
        {
            AddStartFilmingListener();
        });
    }

    /// <summary>
    /// Shows the results view from filming.m_finishFilmData, so that data must be filled in first,
    /// and then hides the setup controls.
    /// </summary>
    public void UpdateFilmFinishUI()
    {
        FinishFilmUI.gameObject.SetActive(true);
        tx_FilmName_Final.text = filming.m_finishFilmData.name;

        List<FilmingType> types = filming.m_finishFilmData.filmingTypesList;
        // Shows one genre row per entry and hides the rest; with two genres and three labels, rows
        // 0 and 1 are filled and row 2 is hidden. Hiding acts on each label's parent, which is the
        // whole row.
        for (int i = 0; i < tx_FilmType_Final.Length; i++)
        {
            if (i < types.Count)
            {
                tx_FilmType_Final[i].transform.parent.gameObject.SetActive(true);
                tx_FilmType_Final[i].text = FormatType(types[i]);
            }
            else
            {
                tx_FilmType_Final[i].transform.parent.gameObject.SetActive(false);
            }
        }

        tx_Invest_Final.text = FormatInvestNum(investData);
        tx_Incomes.text = GetStringMoney(filming.m_finishFilmData.incomes);
        tx_Director_Final.text = filming.m_finishFilmData.director.name;
        tx_Director_Final.color = director.QualityColor(filming.m_finishFilmData.director.quality);

        // Actor names come from the live slots, not from the finished-film data, and each is
        // coloured by quality through the slot stored under key 0.
        List<ActorData> usedActorsData = GetUsedActorsData();
        for (int i = 0; i < tx_Actors_Final.Length; i++)
        {
            if (i < usedActorsData.Count)
            {
                tx_Actors_Final[i].transform.parent.gameObject.SetActive(true);
                tx_Actors_Final[i].text = usedActorsData[i].name;
                tx_Actors_Final[i].color = actorDic[0].QualityColor(usedActorsData[i].quality);
            }
            else
            {
                tx_Actors_Final[i].transform.parent.gameObject.SetActive(false);
            }
        }

        StartFilming.gameObject.SetActive(false);
        // Hides children 0 to 4 and child 6 of the first child; child 5 stays visible.
        transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(6).gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds one candidate list per selected genre and passes the lists to BBC_FilmName; with
    /// nothing selected it shows the NotSelect tip instead.
    /// </summary>
    public void RandomFilmNameBySelectedType()
    {
        List<List<string>> randomList = new List<List<string>>();
        List<int> intList = new List<int>(m_toggleController.m_SelectedTogglesDic.Keys);
        foreach (int type in intList)
        {
            // Toggle keys are one-based: key k stands for FilmingType value k minus 1. The
            // Contains check compares list references, so a list already added is not added a
            // second time.
            if (!randomList.Contains(GameDataController.m_FilmTypeToName[(FilmingType)(type - 1)]))
            {
                randomList.Add(GameDataController.m_FilmTypeToName[(FilmingType)(type - 1)]);
            }
        }

        if (randomList.Count > 0)
        {
            s_FilmName.RandomFilmName(randomList);
        }
        else
        {
            tipObj.Init(TipType.NotSelect);
            tipObj.gameObject.SetActive(true);
            GameSoundController._instance.PlayOnClickButtonFailedSound();
        }
    }

    /// <summary>
    /// Start-button handler. The checks run in this order, and the first one that fails shows its
    /// tip, plays the failed sound and stops: empty name, a name already used by a finished film,
    /// no genre, no director, no actor with data, money below zero. The confirm popup opens only
    /// when every check passes.
    /// </summary>
    private void AddStartFilmingListener()
    {
        if (s_FilmName.inputField.text.Equals(string.Empty))
        {
            tipObj.Init(TipType.EnterFilmName);
            tipObj.gameObject.SetActive(true);
            GameSoundController._instance.PlayOnClickButtonFailedSound();
        }
        else
        {
            // String.Equals is used here, so the match is exact and case-sensitive.
            foreach(KeyValuePair<int,BBC_Filming> data in BBC_FilmingController.m_FinishFilmDic)
            {
                if (data.Value.m_finishFilmData.name.Equals(s_FilmName.inputField.text))
                {
                    tipObj.Init(TipType.SameFilmName);
                    tipObj.gameObject.SetActive(true);
                    GameSoundController._instance.PlayOnClickButtonFailedSound();
                    return;
                }              
            }

            if (m_toggleController.m_SelectedTogglesDic.Count <= 0)
            {
                tipObj.Init(TipType.NotSelect);
                tipObj.gameObject.SetActive(true);
                GameSoundController._instance.PlayOnClickButtonFailedSound();
            }
            else
            {
                if (director.GetData() == null)
                {
                    tipObj.Init(TipType.NeedDirector);
                    tipObj.gameObject.SetActive(true);
                    GameSoundController._instance.PlayOnClickButtonFailedSound();
                }
                else
                {
                    if (ifHaveActor())
                    {
                        // Only a negative balance is refused at this step; the chosen investment
                        // is not compared with the money here.
                        if (m_Player.money >= 0)
                        {
                            OpenDealPopup();
                            GameSoundController._instance.PlayOnClickButtonSound();
                        }
                        else
                        {
                            tipObj.Init(TipType.NotEnoughMoney);
                            tipObj.gameObject.SetActive(true);
                            GameSoundController._instance.PlayOnClickButtonFailedSound();
                        }
                    }
                    else
                    {
                        tipObj.Init(TipType.NeedActor);
                        tipObj.gameObject.SetActive(true);
                        GameSoundController._instance.PlayOnClickButtonFailedSound();
                    }
                }
            }
        }
    }

    /// <summary>
    /// True when at least one slot in actorDic holds actor data.
    /// </summary>
    private bool ifHaveActor()
    {
        bool ifHaveActor = false;

        if (GetUsedActorsData().Count > 0)
        {
            ifHaveActor = true;
        }

        return ifHaveActor;
    }

    /// <summary>
    /// Prepares the deal popup for confirmation and replaces its OK and cancel listeners on each
    /// call, so only the handlers from the latest call fire. OK runs ConfirmFilming and then hides
    /// the popup; cancel only hides it.
    /// </summary>
    public void OpenDealPopup()
    {
        dealObj.Init(DealType.askconfirm);
        dealObj.OkButton.onClick.RemoveAllListeners();
        dealObj.OkButton.onClick.AddListener(delegate
        {
            ConfirmFilming();
            dealObj.gameObject.SetActive(false);
        });

        dealObj.cancelButton.onClick.RemoveAllListeners();
        dealObj.cancelButton.onClick.AddListener(() =>
        {
            dealObj.gameObject.SetActive(false);
            GameSoundController._instance.PlayOnClickButtonCloseSound();
        }
        );
    }

    /// <summary>
    /// Calls reset on every slot in actorDic and on the director, then clears IfNeedReset.
    /// </summary>
    public void ResetAll()
    {
        foreach (KeyValuePair<int, BBC_FilmActor> actor in actorDic)
        {
            actor.Value.reset();
        }
        director.reset();
        IfNeedReset = false;
    }

    /// <summary>
    /// Leaves the teardown to filming.DestroyFilming.
    /// </summary>
    public void CancelInvest()
    {
        filming.DestroyFilming();
    }

    /// <summary>
    /// Maps the slider to one of five stops (0, 0.25, 0.5, 0.75 and 1.0), which stand for tiers
    /// 1001 to 1005, and snaps the slider to that stop. The highest tier allowed is found by
    /// checking indices 4 down to 0 of Investment_Amount_Array; the first index i whose value the
    /// money meets gives a cap of tier 1001 plus i. A slider above that cap is set to the cap. The
    /// grow-up sound plays only when the tier changes, and both text fields get the tier text.
    /// </summary>
    public void UpdateInvestNum(Slider InVestSlider, Text deal_InvestNum)
    {
        long[] InvestConfig = GameDataController.m_filmingConfigData.Investment_Amount_Array;

        // Example: the money meets index 2 but not index 3, and the slider is at 0.9. The third
        // branch below treats it as above 0.4, sets the slider to 0.5 and sets the tier to 1003.
        if (m_Player.money >= InvestConfig[4])
        {
            // Each band is 0.2 wide with an inclusive upper bound, so a value of exactly 0.4 gives
            // stop 0.25 and tier 1002.
            if (InVestSlider.value > 0.8f && InVestSlider.value <= 1.0f)
            {
                if (investData != GameDataController.m_InvestDataDic[1005])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 1.0f;
                investData = GameDataController.m_InvestDataDic[1005];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value > 0.6f && InVestSlider.value <= 0.8f)
            {
                if (investData != GameDataController.m_InvestDataDic[1004])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.75f;
                investData = GameDataController.m_InvestDataDic[1004];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value > 0.4f && InVestSlider.value <= 0.6f)
            {
                if (investData != GameDataController.m_InvestDataDic[1003])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.5f;
                investData = GameDataController.m_InvestDataDic[1003];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value > 0.2f && InVestSlider.value <= 0.4f)
            {
                if (investData != GameDataController.m_InvestDataDic[1002])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.25f;
                investData = GameDataController.m_InvestDataDic[1002];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value >= 0.0f && InVestSlider.value <= 0.2f)
            {
                if (investData != GameDataController.m_InvestDataDic[1001])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.0f;
                investData = GameDataController.m_InvestDataDic[1001];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
        }
        else if (m_Player.money >= InvestConfig[3])
        {
            if (InVestSlider.value > 0.6f)
            {
                if (investData != GameDataController.m_InvestDataDic[1004])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.75f;
                investData = GameDataController.m_InvestDataDic[1004];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value > 0.4f && InVestSlider.value <= 0.6f)
            {
                if (investData != GameDataController.m_InvestDataDic[1003])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.5f;
                investData = GameDataController.m_InvestDataDic[1003];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value > 0.2f && InVestSlider.value <= 0.4f)
            {
                if (investData != GameDataController.m_InvestDataDic[1002])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.25f;
                investData = GameDataController.m_InvestDataDic[1002];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value >= 0.0f && InVestSlider.value <= 0.2f)
            {
                if (investData != GameDataController.m_InvestDataDic[1001])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.0f;
                investData = GameDataController.m_InvestDataDic[1001];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
        }
        else if (m_Player.money >= InvestConfig[2])
        {
            if (InVestSlider.value > 0.4f)
            {
                if (investData != GameDataController.m_InvestDataDic[1003])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.5f;
                investData = GameDataController.m_InvestDataDic[1003];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value > 0.2f && InVestSlider.value <= 0.4f)
            {
                if (investData != GameDataController.m_InvestDataDic[1002])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.25f;
                investData = GameDataController.m_InvestDataDic[1002];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value >= 0.0f && InVestSlider.value <= 0.2f)
            {
                if (investData != GameDataController.m_InvestDataDic[1001])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.0f;
                investData = GameDataController.m_InvestDataDic[1001];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
        }
        else if (m_Player.money >= InvestConfig[1])
        {
            if (InVestSlider.value > 0.2f)
            {

                if (investData != GameDataController.m_InvestDataDic[1002])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.25f;
                investData = GameDataController.m_InvestDataDic[1002];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else if (InVestSlider.value >= 0.0f && InVestSlider.value <= 0.2f)
            {
                if (investData != GameDataController.m_InvestDataDic[1001])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.0f;
                investData = GameDataController.m_InvestDataDic[1001];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
        }
        else
        {
            // Below index 1 both branches give the same result, slider at 0 and tier 1001, even
            // when the money is under index 0.
            if (m_Player.money >= InvestConfig[0])
            {
                if (investData != GameDataController.m_InvestDataDic[1001])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.0f;
                investData = GameDataController.m_InvestDataDic[1001];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
            else
            {
                if (investData != GameDataController.m_InvestDataDic[1001])
                {
                    GameSoundController._instance.PlayGrowUpSound();
                }
                InVestSlider.value = 0.0f;
                investData = GameDataController.m_InvestDataDic[1001];
                tx_InvestNum.text = FormatInvestNum(investData);
                deal_InvestNum.text = FormatInvestNum(investData);
            }
        }
    }

    /// <summary>
    /// Fills the three selectType labels from the selected toggle keys, in the dictionary's
    /// enumeration order, converting each key k to FilmingType k minus 1. Labels past the selection
    /// count are cleared and hidden, so at most three genres appear. selectType needs at least
    /// three entries.
    /// </summary>
    public void UpDataSelectedTypeUI()
    {
        List<int> intList = new List<int>(m_toggleController.m_SelectedTogglesDic.Keys);
        int stcount = m_toggleController.m_SelectedTogglesDic.Keys.Count;
        for (int i = 0, loop = 3; i < loop; i++)
        {
            if (i < stcount)
            {
                selectType[i].Init((FilmingType)(intList[i] - 1));
                selectType[i].gameObject.SetActive(true);
            }
            else
            {
                selectType[i].Clear();
                selectType[i].gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Locks the setup once filming starts: the name field and the random-name, destroy,
    /// random-director and add-types controls are disabled or hidden.
    /// </summary>
    public void ConfirmFilming()
    {
        s_FilmName.inputField.enabled = false;
        randomFilmNameBtn.enabled = false;
        randomFilmNameBtn.gameObject.SetActive(false);
        filming.DestroyBtn.gameObject.SetActive(false);

        randomDirectorBtn.enabled = false;
        addTypesOfBtn.enabled = false;

        foreach (BBC_FilmActor actor in Allactor)
        {
            actor.AddActorNameBtn.enabled = false;
            actor.AddActorNameBtn.gameObject.SetActive(false);
            actor.randomActorNameBtn.enabled = false;
            actor.randomActorNameBtn.gameObject.SetActive(false);
            // ContainsValue searches the dictionary's values, so slots not in actorDic are hidden
            // and filled slots stay visible.
            if (!actorDic.ContainsValue(actor))
            {
                actor.gameObject.SetActive(false);
            }
        }

        StartFilming.enabled = false;
        StartFilming.transform.GetChild(0).GetComponent<Text>().text = LanguageController.GetText("tx_code_Filming");

        // The label and the name are set on filming before SetIfStartFilming(true) starts it.
        filming.tx_FilmName.text = LanguageController.GetText("tx_code_Filming");
        filming.filmName = s_FilmName.inputField.text;
        filming.SetIfStartFilming(true);

        GameSoundController._instance.PlayStartFilmingSound();
    }

    /// <summary>
    /// Returns the data of each slot in actorDic whose GetData is not null, in the dictionary's
    /// enumeration order; the list is empty when no slot holds an actor.
    /// </summary>
    public List<ActorData> GetUsedActorsData()
    {
        List<BBC_FilmActor> BBC_FilmActors = new List<BBC_FilmActor>(actorDic.Values);

        List<ActorData> UsedActorsData = new List<ActorData>();
        foreach (BBC_FilmActor BBC_FilmActor in BBC_FilmActors)
        {
            if (BBC_FilmActor.GetData() != null)
            {
                UsedActorsData.Add(BBC_FilmActor.GetData());
            }
        }

        return UsedActorsData;
    }

    /// <summary>
    /// Returns the dictionary itself, not a copy, so changes made by callers are seen by this
    /// panel.
    /// </summary>
    public Dictionary<int, ActorData> GetTempActorsDataBase()
    {
        return this.tempAllActorDataBase;
    }

    /// <summary>
    /// Shows the NotEnoughMoney tip for callers outside this class; it plays the close sound, not
    /// the failed sound.
    /// </summary>
    public void TipNotEnoughMoney()
    {
        tipObj.Init(TipType.NotEnoughMoney);
        tipObj.gameObject.SetActive(true);
        GameSoundController._instance.PlayOnClickButtonCloseSound();
    }

    /// <summary>
    /// Turns tier ids 1001 to 1005 into the localized texts investData1 to investData5; any other
    /// id gives an empty string.
    /// </summary>
    private string FormatInvestNum(InvestData investData)
    {
        string str = string.Empty;

        switch (investData.id)
        {
            case 1001:
                str = LanguageController.GetText("tx_code_investData1");
                break;
            case 1002:
                str = LanguageController.GetText("tx_code_investData2");
                break;
            case 1003:
                str = LanguageController.GetText("tx_code_investData3");
                break;
            case 1004:
                str = LanguageController.GetText("tx_code_investData4");
                break;
            case 1005:
                str = LanguageController.GetText("tx_code_investData5");
                break;
            default:
                break;
        }
        return str;
    }

    /// <summary>
    /// Shortens a sum with the largest unit it reaches, using integer division so the remainder is
    /// dropped. A sum of at least 100000000 uses unitE, 10000000 uses unitT, 1000000 uses unitM and
    /// 10000 uses unitW; smaller sums have no unit. Example: 25300000 reaches 10000000, so it shows
    /// 2 with the unitT text, and 56789 shows 5 with the unitW text.
    /// </summary>
    private string GetStringMoney(long money)
    {
        string NumStr = string.Empty;
        string unit = string.Empty;

        if (money >= 100000000)
        {
            NumStr = ((int)(money / 100000000)) + string.Empty;
            unit = LanguageController.GetText("tx_code_unitE");
        }
        else if (money >= 10000000)
        {
            NumStr = ((int)(money / 10000000)) + string.Empty;
            unit = LanguageController.GetText("tx_code_unitT");
        }
        else if (money >= 1000000)
        {
            NumStr = ((int)(money / 1000000)) + string.Empty;
            unit = LanguageController.GetText("tx_code_unitM");
        }
        else if (money >= 10000)
        {
            NumStr = ((int)(money / 10000)) + string.Empty;
            unit = LanguageController.GetText("tx_code_unitW");
        }
        else
        {
            NumStr = money + string.Empty;
        }
        return NumStr + unit;
    }

    /// <summary>
    /// Maps each genre to its localized text. Some keys do not share the enum name, so Erotic shows
    /// the Adventure text, Plot the Crime text and Terror the SongAndDance text. A value not listed
    /// gives an empty string.
    /// </summary>
    private string FormatType(FilmingType type)
    {
        string str = string.Empty;

        switch (type)
        {
            case FilmingType.Action:
                str = LanguageController.GetText("tx_code_Action");
                break;
            case FilmingType.Comedy:
                str = LanguageController.GetText("tx_code_Comedy");
                break;
            case FilmingType.Erotic:
                str = LanguageController.GetText("tx_code_Adventure");
                break;
            case FilmingType.Plot:
                str = LanguageController.GetText("tx_code_Crime");
                break;
            case FilmingType.Fantasy:
                str = LanguageController.GetText("tx_code_Fantasy");
                break;
            case FilmingType.History:
                str = LanguageController.GetText("tx_code_History");
                break;
            case FilmingType.MartialArts:
                str = LanguageController.GetText("tx_code_MartialArts");
                break;
            case FilmingType.Romance:
                str = LanguageController.GetText("tx_code_Romance");
                break;
            case FilmingType.Science:
                str = LanguageController.GetText("tx_code_Science");
                break;
            case FilmingType.Terror:
                str = LanguageController.GetText("tx_code_SongAndDance");
                break;
            case FilmingType.Suspense:
                str = LanguageController.GetText("tx_code_Suspense");
                break;
            case FilmingType.War:
                str = LanguageController.GetText("tx_code_War");
                break;
        }
        return str;
    }

    /// <summary>
    /// Passes the controller through from the filming object.
    /// </summary>
    public BBC_FilmingController GetBBC_FilmingControl()
    {
        return filming.GetBBC_FilmingController();
    }
}
