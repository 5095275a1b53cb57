/// <summary>
/// 排位对手收益率. One row of QualifyingRivalIncomeRate_data: three chances, each with the range of
/// the yearly income rate it gives.
/// </summary>
public class QualifyingRivalIncomeRate
{
    public int ID;
    public float rate1;
    public float incomeRateMin_rate1;
    public float incomeRateMax_rate1;
    public float rate2;
    public float incomeRateMin_rate2;
    public float incomeRateMax_rate2;
    public float rate3;
    public float incomeRateMin_rate3;
    public float incomeRateMax_rate3;
}
