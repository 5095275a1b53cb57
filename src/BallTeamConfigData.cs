using System.Collections.Generic;

/// <summary>
/// 球队配置数据
/// </summary>
public class BallTeamConfigData
{
    public long upMoney = 500000;//科技升级需要的资金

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

    public List<int> upRateList = new List<int>();//科技升级概率列表
}
