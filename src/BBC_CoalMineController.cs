/*
 * Runs the coal mine market screen. Init clears old entries, then a coroutine spawns one
 * BBC_CoalMine and one hidden introduction panel per configured mine, a tenth of a second apart,
 * and finally sets the starting price and risk. NextYear rolls a new price and risk and passes the
 * price to every mine, while Income totals earnings from owned mines. Buy and sale requests share
 * one deal panel whose button handler is rebuilt on each request; refusals go to a tip panel
 * instead. Mines join m_CoalMineList only as the coroutine runs, so calls made right after Init
 * see a partial list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBC_CoalMineController : MonoBehaviour
{
    public Transform parent_Transform;
    public Text price_Text;
    public Text risk_coal_Text;
    public GameObject coalMine_obj;
    public GameObject introduce_obj;
    public GameObject deal_Obj;
    public GameObject tip_Obj;

    private BBC_CoalMineDeal m_CoalMineDeal;
    private BBC_CoalMineTip m_BBC_CoalMineTip;

    private Player m_Player;
    private int price;//煤炭指数
    private int coalRisk;//煤矿风险k值

    private List<BBC_CoalMine> m_CoalMineList = new List<BBC_CoalMine>();

    /// <summary>
    /// These flags limit the purchase record and the closure record to their first occurrence, and
    /// Init resets both.
    /// </summary>
    private bool isFirst = true;
    private bool isFirstCloseMine = true;

    // Start is called before the first frame update
    public void Start()
    {
        // The buy and sale handlers below use these cached panel components, so they rely on Start
        // having run.
        m_CoalMineDeal = deal_Obj.GetComponent<BBC_CoalMineDeal>();
        m_BBC_CoalMineTip = tip_Obj.GetComponent<BBC_CoalMineTip>();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(Player m_Player)
    {
        this.m_Player = m_Player;
        isFirst = true;
        isFirstCloseMine = true;
        // Stops a spawn coroutine left from an earlier Init, so it cannot keep adding mines to the
        // list that is cleared below.
        StopAllCoroutines();
        foreach (Transform child in parent_Transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        m_CoalMineList.Clear();
        StartCoroutine(IEInit());
    }

    IEnumerator IEInit()
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < GameDataController.m_CoalMineData_list.Count; i++)
        {
            GameObject mine = GameObject.Instantiate(coalMine_obj, parent_Transform);
            GameObject introduce = GameObject.Instantiate(introduce_obj, parent_Transform);

            introduce.SetActive(false);

            BBC_CoalMine tmp_mine = mine.GetComponent<BBC_CoalMine>();
            // Each mine gets its own CoalMineData, merged from its template and the global config,
            // along with the introduction panel spawned next to it.
            CoalMineData t_CoalMineData = new CoalMineData(GameDataController.m_CoalMineData_list[i], GameDataController.m_CoalMineConfigData);
            tmp_mine.Init(this, introduce, t_CoalMineData);
            m_CoalMineList.Add(tmp_mine);
            yield return new WaitForSeconds(0.1f);
        }

        price = GameDataController.m_CoalMineConfigData.P_money;
        coalRisk = CoalMineData.GetCoalMineRisk();

        price_Text.text = price.ToString();
        risk_coal_Text.text = GetRiskDescribe(coalRisk);
    }

    /// <summary>
    /// 下一年事件
    /// </summary>
    public void NextYear()
    {
        int old_price = price;
        // The price and risk are rolled before the mines update, so every mine sees this year's
        // price.
        price = CoalMineData.NextYearPrice(price);
        coalRisk = CoalMineData.GetCoalMineRisk();
        for (int i = 0; i < m_CoalMineList.Count; i++)
        {
            m_CoalMineList[i].NextYear(m_Player, price);
        }
        risk_coal_Text.text = GetRiskDescribe(coalRisk);
        price_Text.text = price.ToString();
    }

    /// <summary>
    /// 收入
    /// </summary>
    public void Income()
    {
        long income = 0;
        for (int i = 0; i < m_CoalMineList.Count; i++)
        {
            if (m_CoalMineList[i].GetIfhasBuy())
            {
                income += m_CoalMineList[i].Income(m_Player, price);
            }
        }

        // The health cost of 5 applies only in years when the owned mines earned something.
        if (income >0)
        {
            string hintStr = string.Format(LanguageController.GetText("tx_code_MineIncomTip"), income);
            GameHintController._instance.ShowBBCIncome(hintStr, BBCHint.BBC_Normal, true);
            m_Player.ChangeHealth(-5);
        }
    }

    /// <summary>
    /// 获取煤炭指数
    /// </summary>
    /// <returns></returns>
    public int GetCoalMinePrice()
    {
        return price;
    }

    /// <summary>
    /// 获取煤矿风险K值
    /// </summary>
    /// <returns></returns>
    public int GetCoalMineCoalRisk()
    {
        return coalRisk;
    }

    /// <summary>
    /// 购买煤矿
    /// </summary>
    /// <param name="t_CoalMine"></param>
    public void BuyCoalMineEvent(BBC_CoalMine t_CoalMine)
    {
        // A sick player cannot trade, so a hint is shown and neither panel opens.
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }

        if (t_CoalMine.GetIfhasBuy())
        {
            deal_Obj.SetActive(false);
            
            tip_Obj.SetActive(true);
            m_BBC_CoalMineTip.Init(TipType.Cocal_HasBuy);
        }
        else
        {
            deal_Obj.SetActive(true);
            tip_Obj.SetActive(false);
            m_CoalMineDeal.Init(t_CoalMine, DealType.buy);
            // Clearing the listeners first leaves exactly one handler. Without this, a later
            // request would also buy the mine from an earlier one.
            m_CoalMineDeal.buyButton.onClick.RemoveAllListeners();
            m_CoalMineDeal.buyButton.onClick.AddListener(() =>
            {
                BuyCoalMine(t_CoalMine);
                GameSoundController._instance.PlayOnClickButtonSound();
            });
        }
    }

    public void BuyCoalMine(BBC_CoalMine t_CoalMine)
    {
        CoalMineData t_tileData = t_CoalMine.GetData();
        long coalMine_value = t_tileData.coalMine_value;
        // A mine that was owned before costs 1.5 times its value to buy back; for example, 40,000
        // becomes 60,000.
        if (t_CoalMine.GetIfHadBuy())
        {
            coalMine_value = System.Convert.ToInt64(coalMine_value * 1.5);
        }
        // The money check and the deduction both use the adjusted price. If the player cannot pay,
        // the deal panel is swapped for the not-enough-money tip.
        if (m_Player.money >= coalMine_value)
        {
            m_Player.money = m_Player.money - coalMine_value;
            GameSoundController._instance.PlayCostMoneySound();
            t_CoalMine.BuySuccess();
            if (isFirst)
            {
                FirstBuyRecord(t_CoalMine);
                isFirst = false;
            }
            deal_Obj.SetActive(false);
        }
        else
        {
            deal_Obj.SetActive(false);
            
            tip_Obj.SetActive(true);
            m_BBC_CoalMineTip.Init(TipType.NotEnoughMoney);
        }
    }

    /// <summary>
    /// 出售煤矿
    /// </summary>
    /// <param name="t_CoalMine"></param>
    public void SaleCoalMineEvent(BBC_CoalMine t_CoalMine)
    {
        if (GameDataController.isill)
        {
            GameHintController._instance.ShowIsill(m_Player.GetCurrentillTime());
            GameHintController._instance.ShowHintText();
            GameSoundController._instance.PlayOnClickButtonFailedSound();
            return;
        }

        if (t_CoalMine.GetIfhasBuy())
        {
            deal_Obj.SetActive(true);
            tip_Obj.SetActive(false);
            m_CoalMineDeal.Init(t_CoalMine, DealType.sale);
            m_CoalMineDeal.saleButton.onClick.RemoveAllListeners();
            m_CoalMineDeal.saleButton.onClick.AddListener(() =>
            {
                SaleCoalMine(t_CoalMine);
                GameSoundController._instance.PlayOnClickButtonSound();
            });
        }
        else
        {
            deal_Obj.SetActive(false);
            
            tip_Obj.SetActive(true);
            m_BBC_CoalMineTip.Init(TipType.DontHave);
        }

    }

    void SaleCoalMine(BBC_CoalMine t_CoalMine)
    {
        CoalMineData t_tileData = t_CoalMine.GetData();
        // A sale refunds the current value at the base rate, without the 1.5 buy-back factor.
        m_Player.money = m_Player.money + t_tileData.coalMine_value;
        GameSoundController._instance.PlayAddMoneySound();
        t_CoalMine.SaleSuccess();
        deal_Obj.SetActive(false);
    }


    void FirstBuyRecord(BBC_CoalMine t_CoalMine)
    {
        string recordStr = string.Format(LanguageController.GetText("tx_code_BuyMineRecord"), GameDataController.year, t_CoalMine.GetData().name);
        m_Player.addPlayerRecord(recordStr);
        AchievementController.Instance.CoalBoss(true);
        GameHintController._instance.ShowHintText();
    }

    /// <summary>
    /// 第一次关闭煤矿
    /// </summary>
    public void FirstCoalCloseRecord(BBC_CoalMine t_CoalMine)
    {
        if (isFirstCloseMine)
        {
            isFirstCloseMine = false;
            string recordStr = string.Format(LanguageController.GetText("tx_code_CloseMineRecord"), GameDataController.year, t_CoalMine.GetData().name);
            m_Player.addPlayerRecord(recordStr);
        }
    }

    /// <summary>
    /// 获取总资产数
    /// </summary>
    /// <returns></returns>
    public long GetTotalMoney()
    {
        // Sums the current values of owned mines only. A mine whose CoalMineData set its value to
        // 0, such as a closed or exhausted one, adds nothing.
        long total = 0;
        for (int i = 0; i < m_CoalMineList.Count; i++)
        {
            if (m_CoalMineList[i].GetIfhasBuy())
            {
                total = total + m_CoalMineList[i].GetData().coalMine_value;
            }
        }

        return total;
    }

    public void ResetCoalMine()
    {
        // Does the same teardown as Init but spawns nothing afterwards.
        StopAllCoroutines();
        foreach (Transform child in parent_Transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        m_CoalMineList.Clear();
    }

    public void CloseAllIntroduce(BBC_CoalMine t_CoalMine)
    {
        for (int i = 0; i < m_CoalMineList.Count; i++)
        {
            // Closes the introduction of every mine except the given one, so only that one can
            // stay open.
            if (t_CoalMine != m_CoalMineList[i])
            {
                m_CoalMineList[i].CloseMyIntroduce();
            }
        }
    }

    /// <summary>
    /// 获取风险描述
    /// </summary>
    /// <param name="risk"></param>
    /// <returns></returns>
    string GetRiskDescribe(int risk)
    {
        // The default text also covers negative risk. The bands are 6 wide: 0–5, 6–11, 12–17,
        // 18–23, and 24 and above; for example, 14 gives tx_code_Risk_03.
        string describe = LanguageController.GetText("tx_code_Risk_01");

        if (risk >= 0 && risk < 6)
        {
            describe = LanguageController.GetText("tx_code_Risk_01");
        }
        else if (risk >= 6 && risk < 12)
        {
            describe = LanguageController.GetText("tx_code_Risk_02");
        }
        else if (risk >= 12 && risk < 18)
        {
            describe = LanguageController.GetText("tx_code_Risk_03");
        }
        else if (risk >= 18 && risk < 24)
        {
            describe = LanguageController.GetText("tx_code_Risk_04");
        }
        else if (risk >= 24)
        {
            describe = LanguageController.GetText("tx_code_Risk_05");
        }


        return describe;
    }

    /// <summary>
    /// 是否显示界面数值
    /// </summary>
    /// <param name="state"></param>
    public void ShowObj(bool state)
    {
        if (state)
        {
            // Hides the screen by flattening its x scale to 0 instead of deactivating it, so the
            // GameObject stays active and its coroutines keep running.
            gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(0, 1, 1);
        }
    }
}
