/*
 * The game's glue to the ad SDK: holds the scene objects that SDkManager's ad rewards and hints
 * use, hands itself to SDkManager.Init so the SDK's event hooks are set, and forwards banner
 * visibility.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADManager : MonoBehaviour
{
    public static ADManager Instance;

    public HintForScienceTreePoint m_HintForScienceTreePoint;
    public ScienceTreeController m_ScienceTreeController;
    public StartADManager m_StartADManager;

    public GameObject objCache;// shown while no video is ready and one is being loaded
    public GameObject objOutsideHit;
    public GameObject objScienceHit;
    public GameObject objWatchADAddMoney;

    public Text txOutsideHit;
    public Text txScienceHit;
    public Text txWatchADGetSciencePoint;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// SDkManager registers its listener in its own Awake; Init must run before any ad is shown.
    /// </summary>
    void Start()
    {
        SDkManager.Instance.Init(this);
    }

    public void SetBannerVisibility(bool isVisibility)
    {
        SDkManager.Instance.SetBannerVisibility(isVisibility);
    }
}
