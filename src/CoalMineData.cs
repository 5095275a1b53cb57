/*
 * Models one coal mine's output, value and accident risk. The copy constructor merges a mine
 * template with CoalMineConfigData and builds cumulative event weights. Init then rolls the risk,
 * real reserves, value and a unique name. NextYear revalues the mine, counts a ban down, or leaves
 * a closed mine frozen. Income mines part of the stock and marks the mine over once it is empty.
 * Static helpers roll the shared coal price and the yearly risk from the global config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CoalMineData
{
    /// <summary>
    /// Records names already given out by Init; the list is static, so names stay unique across
    /// every instance.
    /// </summary>
    public static List<string> nameList = new List<string>();
    public int id;
    public string name = string.Empty;
    public long reserves;//储量
    public float Vix;
    public CoalMineStats m_state = CoalMineStats.normal;
    public int A_risk;
    public int B_risk;
    public int P_money;
    public float K_1;
    public float K_2;
    public int N_1 = -15;
    public int N_2 = 15;
    public int coalRisk_K_min;
    public int coalRisk_K_max;

    public float cost_K = 0.1f;//成本

    public long reserves_real;//实际储量
    public long incomeYear;//年收入
    public int costYear;//年数
    public int risk;//风险值

    public CoalMineExploitStats m_CoalMineExploitStats;//开采状态

    public ExploitState current_ExploitState = new ExploitState();
    public List<ExploitState> m_ExploitState = new List<ExploitState>();

    public CoalMine_Event m_CoalMine_Event;

    private List<int> riskEvent_Rate_List = new List<int>();//煤矿风险事件概率列表

    public long coalMine_value;//煤矿价格

    private string[] name_01 = new string[0];
    private string[] name_02 = new string[0];

    public CoalMineData()
    {
        name_01 = LanguagePackage.name_01;
        name_02 = LanguagePackage.name_02;
    }

    public CoalMineData(CoalMineData t_CoalMineData, CoalMineConfigData t_CoalMineConfigData)
    {
        name_01 = LanguagePackage.name_01;
        name_02 = LanguagePackage.name_02;

        m_ExploitState.Clear();

        id = t_CoalMineData.id;
        name = t_CoalMineData.name;
        reserves = t_CoalMineData.reserves;
        Vix = t_CoalMineData.Vix;

        A_risk = t_CoalMineConfigData.A_risk;
        B_risk = t_CoalMineConfigData.B_risk;
        P_money = t_CoalMineConfigData.P_money;
        K_1 = t_CoalMineConfigData.K_1;
        K_2 = t_CoalMineConfigData.K_2;
        N_1 = t_CoalMineConfigData.N_1;
        N_2 = t_CoalMineConfigData.N_2;
        cost_K = t_CoalMineConfigData.cost_K;
        // The exploit state list is shared with the config object rather than copied, and
        // ChangeState picks entries from it by index.
        m_ExploitState = t_CoalMineConfigData.m_ExploitState;
        coalRisk_K_min = t_CoalMineConfigData.cocalRisk_K_min;
        coalRisk_K_max = t_CoalMineConfigData.cocalRisk_K_max;

        // Builds running totals of event_K; for example, weights 50, 30 and 20 give 50, 80 and
        // 100. SwitchRiskEvent maps a 0–99 roll onto these bands.
        riskEvent_Rate_List.Clear();//煤矿风险事件概率列表
        int rate = 0;
        for (int i = 0; i < GameDataController.m_CoalMine_Event_list.Count; i++)
        {
            rate = rate + GameDataController.m_CoalMine_Event_list[i].event_K;
            riskEvent_Rate_List.Add(rate);
        }
    }

    public void Init()
    {
        // Risk is A_risk plus the truncated product of B_risk and a random fraction of Vix. For
        // example, A 5 and B 10 with a roll of 0.3 give 5 + 3 = 8.
        risk = A_risk + (int)(B_risk * UnityEngine.Random.Range(0f, Vix));
        // The real reserves are the template reserves scaled by 0.5 to 1.5. The reserves field is
        // set to the same figure; Income uses it as the base for output and never reduces it,
        // while reserves_real shrinks.
        reserves_real = System.Convert.ToInt64(reserves * UnityEngine.Random.Range(0.5f, 1.5f));
        reserves = reserves_real;
        // For example, 1000 × 500 × 0.1 gives a value of 50,000.
        coalMine_value = System.Convert.ToInt64(reserves_real * P_money * cost_K);

        // The loop runs only while the name is empty, so a mine whose template already had a name
        // keeps it and adds nothing to nameList.
        while (name == string.Empty)
        {
            string tmp = string.Empty;
            int index_01 = UnityEngine.Random.Range(0, name_01.Length);
            int index_02 = UnityEngine.Random.Range(0, name_02.Length);
            tmp = name_01[index_01] + name_02[index_02] + "煤矿";
            if (!nameList.Contains(tmp))
            {
                name = tmp;
                nameList.Add(tmp);
            }
        }
    }

    /// <summary>
    /// 下一年
    /// </summary>
    public void NextYear(int new_coalPrice)
    {
        // A closed mine is frozen, keeping the value and event that SwitchRiskEvent left on it.
        if (m_state == CoalMineStats.close)
        {
            return;
        }

        if (m_state == CoalMineStats.banned)
        {
            if (m_CoalMine_Event != null)
            {
                // SwitchRiskEvent added one to the year, so a 2-year event stores 3 and the mine
                // returns to normal on the third NextYear call.
                m_CoalMine_Event.year--;
                if (m_CoalMine_Event.year <= 0)
                {
                    m_CoalMine_Event = null;
                    m_state = CoalMineStats.normal;
                }
            }
            else
            {
                m_state = CoalMineStats.normal;
            }

            // A mine that leaves its ban this year is revalued at the new price straight away.
            coalMine_value = System.Convert.ToInt64(reserves_real * new_coalPrice * cost_K);
        }
        else if (m_state == CoalMineStats.normal)
        {
            coalMine_value = System.Convert.ToInt64(reserves_real * new_coalPrice * cost_K);
        }
        else if (m_state == CoalMineStats.over)
        {
            coalMine_value = 0;
        }
    }

    /// <summary>
    /// 收入
    /// </summary>
    public long Income(int price)
    {
        if (m_state == CoalMineStats.normal)
        {
            // Output is output_K times the fixed base reserves, ±10%. For example, 1000 at 0.1
            // gives 90 to 110 per year until reserves_real runs out.
            long day_coalMine = System.Convert.ToInt32(current_ExploitState.output_K * reserves * UnityEngine.Random.Range(0.9f, 1.1f));
            long income = 0;
            long o_reserves = reserves_real - day_coalMine;

            // When the output would empty the stock, only the remaining amount is sold and the
            // mine becomes over, so later calls return 0.
            if (o_reserves > 0)
            {
                income = day_coalMine * price;
                reserves_real = o_reserves;
            }
            else
            {
                income = reserves_real * price;
                reserves_real = 0;
                m_state = CoalMineStats.over;
            }
            return income;

        }
        return 0;
    }


    /// <summary>
    /// 预估数据
    /// </summary>
    /// <param name="price"></param>
    public void UpdateEstimatedData(int price)
    {
        if (m_state == CoalMineStats.normal)
        {
            // Uses the same output formula as Income without the random factor, so the estimate
            // sits at the middle of the possible yield.
            long day_coalMine = System.Convert.ToInt32(current_ExploitState.output_K * reserves);
            long income = 0;
            long o_reserves = reserves_real - day_coalMine;

            if (o_reserves > 0)
            {
                income = day_coalMine * price;
                incomeYear = income;//年收入
                if (day_coalMine == 0)
                {
                    costYear = 0;
                }
                else
                {
                    // Gives the years left, rounded up: 1050 remaining at 100 a year gives 11. The
                    // branch above makes zero output give 0 instead.
                    costYear = (int)Mathf.Ceil((float)reserves_real / day_coalMine);//开采年数
                }
            }
            else
            {
                income = reserves_real * price;
                incomeYear = income;
                costYear = 1;
            }
        }
        else
        {
            incomeYear = 0;//年收入
            costYear = 0;
        }
    }

    /// <summary>
    /// 煤矿风险事件
    /// </summary>
    public bool RiskEvent(int coalRisk)
    {
        bool flag = false;
        if (m_state == CoalMineStats.normal)
        {
            // Adds the global risk, the mine's own risk and the exploit risk into a percentage.
            // For example, 10 + 8 + 5 = 23 means rolls 0–22 trigger an event, and a total of 100
            // or more always does.
            int value = coalRisk + risk + current_ExploitState.risk_K;
            int index = UnityEngine.Random.Range(0, 100);
            if (index < value)
            {
                SwitchRiskEvent();
                flag = true;
            }
            else
            {
                flag = false;
            }
        }

        return flag;
    }

    /// <summary>
    /// 切换风险事件
    /// </summary>
    void SwitchRiskEvent()
    {
        // With totals 50, 80 and 100, a roll of 65 picks event 1. A roll at or above the last
        // total matches no band and falls back to event 0.
        int new_value = UnityEngine.Random.Range(0, 100);
        int event_index = -1;
        for (int i = 0; i < riskEvent_Rate_List.Count; i++)
        {
            if (i == 0)
            {
                if (new_value >= 0 && new_value < riskEvent_Rate_List[i])
                {
                    event_index = i;
                    break;
                }
            }
            else
            {
                if (new_value >= riskEvent_Rate_List[i - 1] && new_value < riskEvent_Rate_List[i])
                {
                    event_index = i;
                    break;
                }
            }
        }

        if (event_index == -1)
        {
            event_index = 0;
        }
        

        // When there are no events, this is skipped and the mine stays unchanged.
        if (event_index >= 0 && event_index < riskEvent_Rate_List.Count)
        {
            m_CoalMine_Event = new CoalMine_Event(GameDataController.m_CoalMine_Event_list[event_index]);
            // A year value of 100 marks a permanent closure, which zeroes the value so that
            // NextYear no longer changes it.
            if (m_CoalMine_Event.year == 100)
            {
                m_state = CoalMineStats.close;
                coalMine_value = 0;
            }
            else
            {
                m_CoalMine_Event.year++;
                m_state = CoalMineStats.banned;
            }
        }
    }

    /// <summary>
    /// 预估下一年煤炭指数
    /// </summary>
    public static int NextYearPrice(int price)
    {
        float k_1 = GameDataController.m_CoalMineConfigData.K_1;
        float k_2 = GameDataController.m_CoalMineConfigData.K_2;
        int n_1 = GameDataController.m_CoalMineConfigData.N_1;
        int n_2 = GameDataController.m_CoalMineConfigData.N_2;
        // The new price is (price + a random int in [N_1, N_2)) × (1 + a random float between K_1
        // and K_2). For example, (500 + 10) × 1.04 = 530.4, which becomes 530.
        price = System.Convert.ToInt32((price + UnityEngine.Random.Range(n_1, n_2)) * (1 + UnityEngine.Random.Range(k_1, k_2)));
        return price;
    }

    /// <summary>
    /// 获取煤矿风险事件K值
    /// </summary>
    public static int GetCoalMineRisk()
    {
        int min = GameDataController.m_CoalMineConfigData.cocalRisk_K_min;
        int max = GameDataController.m_CoalMineConfigData.cocalRisk_K_max;
        // The integer Random.Range excludes max, so the result lies between min and max − 1.
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// 更改状态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeState(CoalMineExploitStats state)
    {

        // The five exploit states map in order to list entries 0–4, and the config list must hold
        // the entry the chosen state uses.
        m_CoalMineExploitStats = state;
        switch (state)
        {
            case CoalMineExploitStats.state_01:
                current_ExploitState = m_ExploitState[0];
                break;
            case CoalMineExploitStats.state_02:
                current_ExploitState = m_ExploitState[1];
                break;
            case CoalMineExploitStats.state_03:
                current_ExploitState = m_ExploitState[2];
                break;
            case CoalMineExploitStats.state_04:
                current_ExploitState = m_ExploitState[3];
                break;
            case CoalMineExploitStats.state_05:
                current_ExploitState = m_ExploitState[4];
                break;
        }
    }
}
