/*
 * Holds the coal mine settings that each CoalMineData copies, and that the static price and risk
 * helpers read. Each ExploitState gives one mining level's output and risk factors.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoalMineConfigData
{
    public int A_risk;
    public int B_risk;
    public int P_money;
    public float K_1;
    public float K_2;
    public int N_1 = -15;
    public int N_2 = 15;
    public float cost_K = 0.1f;
    public int cocalRisk_K_min;
    public int cocalRisk_K_max;

    public List<ExploitState> m_ExploitState = new List<ExploitState>();

}

public class ExploitState
{
    public float output_K;//产量k值
    public int risk_K;//风险K值
    public string exploit_nam = string.Empty;
}
