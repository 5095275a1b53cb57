/*
 * Steps through a four-panel first-time guide. Each GuidNextEvent call shows the panel for the
 * current step and advances stepNum, and the fifth call hides the guide and marks the first run as
 * finished in PlayerPrefs. Click_Event clears all panels before advancing, while closeGuid hides
 * them without changing the step.
 */
using UnityEngine;

public class GuidController : MonoBehaviour
{
    public GameObject guid_01;
    public GameObject guid_02;
    public GameObject guid_03;
    public GameObject guid_04;

    /// <summary>
    /// The next step to show: 1 to 4 each pick a panel and 5 finishes. After finishing it is 0,
    /// which sends later calls to the default branch, where they only hide the guide again.
    /// </summary>
    private int stepNum = 1;
    void Update()
    {
        
    }
    void Start()
    {
        guid_01.SetActive(false);
        guid_02.SetActive(false);
        guid_03.SetActive(false);
        guid_04.SetActive(false);
    }

    public void GuidNextEvent()
    {
        switch (stepNum)
        {
            case 1:
                guid_01_Event();
                stepNum++;
                break;
            case 2:
                guid_02_Event();
                stepNum++;
                break;
            case 3:
                guid_03_Event();
                stepNum++;
                break;
            case 4:
                guid_04_Event();
                stepNum++;
                break;
            case 5:
                this.gameObject.SetActive(false);
                stepNum = 0;
                // Writes IsFirst_Record only while it is still 0; GameStrartController reads it in
                // Start to skip the intro and the guide.
                int tIsFirst_Record=PlayerPrefs.GetInt("IsFirst_Record", 0);
                if (tIsFirst_Record == 0)
                {
                    tIsFirst_Record = 1;
                    PlayerPrefs.SetInt("IsFirst_Record", tIsFirst_Record);
                }
                break;
            default:
                this.gameObject.SetActive(false);
                stepNum = 0;
                break;
        }
    }


    void guid_01_Event()
    {
        this.gameObject.SetActive(true);
        guid_01.SetActive(true);
        guid_02.SetActive(false);
        guid_03.SetActive(false);
        guid_04.SetActive(false);
    }

    void guid_03_Event()
    {
        this.gameObject.SetActive(true);
        guid_01.SetActive(false);
        guid_02.SetActive(false);
        guid_03.SetActive(true);
        guid_04.SetActive(false);
    }

    void guid_02_Event()
    {
        this.gameObject.SetActive(true);
        guid_01.SetActive(false);
        guid_02.SetActive(true);
        guid_03.SetActive(false);
        guid_04.SetActive(false);
    }

    void guid_04_Event()
    {
        this.gameObject.SetActive(true);
        guid_01.SetActive(false);
        guid_02.SetActive(false);
        guid_03.SetActive(false);
        guid_04.SetActive(true);
    }

    public void Click_Event()
    {
        this.gameObject.SetActive(true);
        guid_01.SetActive(false);
        guid_02.SetActive(false);
        guid_03.SetActive(false);
        guid_04.SetActive(false);
        GuidNextEvent();
    }

    public void closeGuid()
    {
        guid_01.SetActive(false);
        guid_02.SetActive(false);
        guid_03.SetActive(false);
        guid_04.SetActive(false);
    }
}
