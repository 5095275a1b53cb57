/*
 * Challenge panel. Init builds one button row for each entry in
 * GameDataController.Challenge_Item_Datas and wires each row to ShowResult. Challenges stay
 * blocked until ShowOpenMsg charges 1,000,000 money and sets tag_openChallenge. Each item can then
 * be tried once and is passed to ChallengeResult, with the outcome coming back through
 * CompareResult. One loss sets tag_fail and blocks further attempts, while winning every item adds
 * a player record and shows objAllWin.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeController : MonoBehaviour
{
    public Player m_Player;

    public Button btnOpenChallenge;
    public Text txOpenBtn;

    public GameObject preItem;
    public Transform tfContent;
    public Material mt_Gray;

    public GameObject objSelect;
    public GameObject objResult;
    public GameObject objHint;
    public Text txHint;
    public Button btnHint;
    public Button btnClose;

    ChallengeItem curItem;

    public bool tag_init;

    public ChallengeResult m_ChallengeResult;

    public GameObject objAllWin;

    //二期挑战物品新增字段
    public Text testBtn;
    public bool tag_testWin;
    public GameObject objSelectTable;
    /// <summary>
    /// Wins since the last RefreshUI, compared with the item count to detect a full sweep.
    /// </summary>
    int successCount;
    public bool tag_openChallenge;
    public bool tag_fail;

    private void OnEnable()
    {
        //二期挑战物品新增逻辑
        if (tag_openChallenge)
        {
            txOpenBtn.text = LanguageController.GetText("tx_code_ChallengeIsOpen");
        }
        else
        {
            txOpenBtn.text = LanguageController.GetText("tx_code_openChallenge");
        }
        // The label mirrors the must-win toggle that MustWin flips.
        if (tag_testWin)
        {
            testBtn.text = "必赢\n(开)";
        }
        else
        {
            testBtn.text = "必赢\n(关)";
        }

    }


    public void Init()
    {
        tag_init = true;
        // Old rows are destroyed first, so calling Init again does not stack duplicates; Destroy
        // takes effect at the end of the frame.
        foreach (Transform item in tfContent)
        {
            Destroy(item.gameObject);
        }

        foreach (var item in GameDataController.Challenge_Item_Datas)
        {
            // The prefab must hold the name Text at child 0/0 and the Image and Button together on
            // child 1.
            GameObject obj = Instantiate(preItem, tfContent);
            item.objItem = obj;
            item.txName = obj.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            item.img_btnBg = obj.transform.GetChild(1).GetComponent<Image>();
            item.btn = obj.transform.GetChild(1).GetComponent<Button>();
            // Since C# 5 each foreach iteration has its own item, so every listener opens its own
            // entry.
            item.btn.onClick.AddListener(delegate { ShowResult(item); });
           


            item.txName.text = item.name;
            item.mt_Gray = mt_Gray;
            // Rows start gray; ShowOpenMsg clears the material once challenges are opened.
            item.img_btnBg.material = item.mt_Gray;
            

            
        }
    }
    //二期挑战物品新增逻辑
    public void OpenChallengeSelect()
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        objSelectTable.SetActive(true);
    }

    /// <summary>
    /// 重置挑战完成状态
    /// </summary>
    public void RefreshUI()
    {
        //二期挑战
        successCount = 0;
        objAllWin.SetActive(false);

        // Every item is grayed again and its once-only flag cleared, and the open button becomes
        // clickable again.
        foreach (var item in GameDataController.Challenge_Item_Datas)
        {
            item.img_btnBg.material = item.mt_Gray;
            item.tag_hasChallenge = false;
        }
        btnOpenChallenge.interactable = true;
        txOpenBtn.text = LanguageController.GetText("tx_code_openChallenge");
    }



    /// <summary>
    /// 显示挑战提示
    /// </summary>
    /// <param name="item"></param>
    void ShowResult(ChallengeItem item)
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        //二期挑战
        if (tag_fail)
        {
            // A previous loss blocks every item, even before the open check.
            txHint.text = LanguageController.GetText("tx_code_ChallengeFail");
            objHint.SetActive(true);
            return;
        }
        if (!tag_openChallenge)
        {
            txHint.text = LanguageController.GetText("tx_code_openChallengeFirst");
            objHint.SetActive(true);
            return;
        }
        
        // tag_hasChallenge limits each item to one attempt until RefreshUI. A repeat gets the
        // repeat hint, and its button is rebound only to close that hint.
        if(!item.tag_hasChallenge)
        {
            item.tag_hasChallenge = true;
            m_ChallengeResult.SetMsg(item);
        }
        else
        {
            GameSoundController._instance.PlayEventBadSound();
            txHint.text = LanguageController.GetText("tx_code_dontChallengeRepeat");
            objHint.SetActive(true);
            btnHint.onClick.RemoveAllListeners();
            btnHint.onClick.AddListener(delegate { CloseHint(true,0); });
        }
    }

    
    public void CompareResult(bool tag_win)
    {
        // Any loss sets tag_fail, which ShowResult checks first.
        if(!tag_win)
        {
            tag_fail = true;
        }
        bool tag_rank = false;
        if (tag_win)
        {
            GameSoundController._instance.PlayAchievemtnShowSound();

            //二期挑战成功次数统计
            successCount++;
            // Full sweep: when successCount equals the item count, a player record with the
            // current year is added and tag_rank is set for TimesFigures below.
            if (successCount == GameDataController.Challenge_Item_Datas.Count)
            {
                txHint.text = LanguageController.GetText("tx_code_ChallengeFirstOne");
                string word = string.Format(LanguageController.GetText("tx_code_ChallengeRecord"), GameDataController.year);
                m_Player.addPlayerRecord(word);
                tag_rank = true;
                objAllWin.SetActive(true);
            }
            else
            {
                txHint.text = LanguageController.GetText("tx_code_ChallengeWin");
            }
            objHint.SetActive(true);
        }
        else
        {
            GameSoundController._instance.PlayEventBadSound();
            txHint.text = LanguageController.GetText("tx_code_ChallengeNextYear");
            objHint.SetActive(true);
        }
        AchievementController.Instance.TimesFigures(tag_rank);
        GameHintController._instance.ShowHintText();
        // Listeners are cleared before adding, so the hint button never fires an earlier result's
        // handler.
        btnHint.onClick.RemoveAllListeners();
        btnHint.onClick.AddListener(delegate { CloseHint(tag_win, successCount); });
    }

    /// <summary>
    /// Hides the hint whichever outcome is passed.
    /// </summary>
    public void CloseHint(bool tag_win,int successCount)
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        if (tag_win)
        {
            objHint.SetActive(false);
        }
        else
        {
            objHint.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        // The panel closes only after a full sweep; otherwise closing returns to the selection
        // view.
        if (successCount== GameDataController.Challenge_Item_Datas.Count)
        {
            gameObject.SetActive(false);
        }
        else
        {
            objSelect.SetActive(true);
        }

    }
    //二期挑战展示开启信息
    public void ShowOpenMsg()
    {
        // Opening costs 1,000,000 money, deducted directly, and removes the gray material from
        // every row.
        if (m_Player.money >= 1000000)
        {
            GameSoundController._instance.PlayOnClickButtonSound();
            m_Player.money -= 1000000;
            tag_openChallenge = true;
            txHint.text = LanguageController.GetText("tx_code_ChallengeOpenTip");
            objHint.SetActive(true);
            btnOpenChallenge.interactable = false;
            txOpenBtn.text = LanguageController.GetText("tx_code_ChallengeIsOpen");
          
            foreach (var item in GameDataController.Challenge_Item_Datas)
            {
                item.img_btnBg.material = null;
                
            }
            
        }
        else
        {
            GameHintController._instance.ShowNotEnough();
        }
    }
    //二期挑战测试必赢开关
    public void MustWin()
    {
        tag_testWin = !tag_testWin;
        if (tag_testWin)
        {
            testBtn.text = "必赢\n(开)";
        }
        else
        {
            testBtn.text = "必赢\n(关)";
        }
    }
}
