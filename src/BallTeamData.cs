/*
 * Holds one football team's state. The copy constructor merges a team template with the shared
 * BallTeamConfigData. UpdateChampionNum rolls this year's expected league finish from the five
 * ratings, and UpdateTeamValue prices the team from those ratings and that finish, so its value
 * reflects the most recent champion_Num. Advertising and ticket income are drawn fresh on every
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 球队数据
/// </summary>
public class BallTeamData
{
    public int ID;
    public string teamName = string.Empty;//球队名称
    public float coach_data_01;//教练
    public float attack_data_02;//前场
    public float midfield_data_03;//中场
    public float defense_data_04;//后场
    public float environment_data_05;//环境
    public long buyMoney;//买入价格
    public long saleMoney;//卖出价格
    public int teamCount;//球队总数
    public float champion_K;//冠军队K值
    public string league_Name = string.Empty;//队伍所属联赛
    public List<float> result_valuation_list = new List<float>();//五种指数最终值
    public int champion_Num = 20;//冠军队值

    //球队各数据波动系数 A B C D E
    public float A_stats = 0.2f;//教练
    public float B_stata = 1;//前锋
    public float C_stats = 0.8f;//中场
    public float D_stats = 0.5f;//后场
    public float E_stats = 0;//环境

    //球队估值相关系数
    public float A_money = 2.2f;//影响系数
    public long P_money = 500000;//常数
    public float N_money = 0;//数值修正
    public float M_money = 0.2f;//影响冠军队的身价
    public float Q_money = 0;//影响系数

    public LeagueType league_Type;//联赛类型

    public long upMoney = 500000;//科技升级需要的资金
    public List<int> upRateList = new List<int>();//科技升级概率列表

    public BallTeamData()
    {
    }
    
    public BallTeamData(BallTeamData t_BallTeamData, BallTeamConfigData t_BallTeamConfigData)
    {
        teamName = t_BallTeamData.teamName;
        coach_data_01 = t_BallTeamData.coach_data_01;
        attack_data_02 = t_BallTeamData.attack_data_02;
        midfield_data_03 = t_BallTeamData.midfield_data_03;
        defense_data_04 = t_BallTeamData.defense_data_04;
        environment_data_05 = t_BallTeamData.environment_data_05;
        buyMoney = t_BallTeamData.buyMoney;
        saleMoney = t_BallTeamData.saleMoney;
        teamCount = t_BallTeamData.teamCount;
        champion_K = t_BallTeamData.champion_K;
        league_Name = t_BallTeamData.league_Name;
        // The list is shared with the template rather than copied, so a change made through either
        // object shows in both.
        result_valuation_list = t_BallTeamData.result_valuation_list;
        champion_Num = t_BallTeamData.champion_Num;
        upMoney = t_BallTeamData.upMoney;
        league_Type = t_BallTeamData.league_Type;

        // This replaces the upMoney copied from the template a few lines above.
        upMoney = t_BallTeamConfigData.upMoney;
        A_stats = t_BallTeamConfigData.A_stats;
        B_stata = t_BallTeamConfigData.B_stata;
        C_stats = t_BallTeamConfigData.C_stats;
        D_stats = t_BallTeamConfigData.D_stats;
        E_stats = t_BallTeamConfigData.E_stats;

        A_money = t_BallTeamConfigData.A_money;
        N_money = t_BallTeamConfigData.N_money;
        P_money = t_BallTeamConfigData.P_money;
        Q_money = t_BallTeamConfigData.Q_money;
        M_money = t_BallTeamConfigData.M_money;

        // Shared by reference with the config object, not copied.
        upRateList = t_BallTeamConfigData.upRateList;
    }

    /// <summary>
    /// 进入下一年更新身价
    /// </summary>
    public void UpdateNextYear()
    {
        UpdateTeamValue();
    }

    /// <summary>
    /// 更新冠军队数目值
    /// </summary>
    public void UpdateChampionNum()
    {
        // Each rating is scaled by a random factor within plus or minus its coefficient. With the
        // defaults, coach swings by ±20%, attack by ±100%, and environment (E_stats 0) never
        // varies.
        float allValue = coach_data_01 * (1 + A_stats * Random.Range(-1f, 1f))
                        + attack_data_02 * (1 + B_stata * Random.Range(-1f, 1f))
                        + midfield_data_03 * (1 + C_stats * Random.Range(-1f, 1f))
                        + defense_data_04 * (1 + D_stats * Random.Range(-1f, 1f))
                        + environment_data_05 * (1 + E_stats * Random.Range(-1f, 1f));
                        
        if (allValue >= champion_K)
        {
            champion_Num = 1;
        }
        else
        {
            // A shortfall against champion_K becomes a rank, rounded up. For example, champion_K
            // 100, allValue 75 and teamCount 20 give (1 − 0.75) × 20 = 5.
            champion_Num = (int)Mathf.Ceil((1 - (allValue / champion_K)) * teamCount);
        }
    }

    /// <summary>
    /// 更新球队身价 买入价格
    /// </summary>
    public void UpdateTeamValue()
    {
        // Computes (P·ΣA^(rating−N) + Q) × (1 + M·(1 − 2·champion_Num/teamCount)). With M 0.2 and
        // teamCount 20, rank 1 gives a factor of 1.18 and rank 20 gives 0.8. A teamCount of 0
        // makes the factor infinite, and Convert.ToInt64 then throws.
        buyMoney = System.Convert.ToInt64(((P_money * (Mathf.Pow(A_money, coach_data_01 - N_money) + Mathf.Pow(A_money, attack_data_02 - N_money) + Mathf.Pow(A_money, midfield_data_03 - N_money) + Mathf.Pow(A_money, defense_data_04 - N_money) + Mathf.Pow(A_money, environment_data_05 - N_money)) + Q_money) * (1 + M_money * (1 - 2f * champion_Num / teamCount))));
        saleMoney = buyMoney;
    }

    /// <summary>
    /// 赞助商的收入
    /// </summary>
    /// <returns></returns>
    public long GetADIncome()
    {
        long adMoney = 0;
        // Sponsor income is one fifteenth of P_money times (the attack, midfield and defense
        // powers plus Q_money), scaled randomly between 0.8 and 1.2.
        adMoney = System.Convert.ToInt64(1d / 15 * (P_money * (Mathf.Pow(A_money, attack_data_02 - N_money) + Mathf.Pow(A_money, midfield_data_03 - N_money) + Mathf.Pow(A_money, defense_data_04 - N_money) + Q_money)) * Random.Range(0.8f, 1.2f));
        return adMoney;
    }

    /// <summary>
    /// 球票的收入
    /// </summary>
    /// <returns></returns>
    public long GetTicketsIncome()
    {
        long adMoney = 0;
        // Ticket income uses only the environment rating. With the defaults and environment 1,
        // 500,000 × 2.2 / 20 = 55,000, so the result falls between 44,000 and 55,000.
        adMoney = System.Convert.ToInt64(1d / 20 * (P_money * (Mathf.Pow(A_money, environment_data_05 - N_money) + Q_money)) * Random.Range(0.8f, 1f));
        return adMoney;
    }
}
