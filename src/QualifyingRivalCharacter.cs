/// <summary>
/// 排位对手身份. One row of QualifyingRivalCharacter_data.
/// </summary>
public class QualifyingRivalCharacter
{
    public int ID;
    public string levelName = string.Empty;
    public Qualifying_BigLevel bigLv;
    public Qualifying_SmallLevel smallLv;
    public long initMoneyCoefficient;//初始资产系数
    /// <summary>
    /// initMoneyMin and initMoneyMax are the low and high ends of a rival's starting-asset range,
    /// held as int while initMoneyCoefficient above is a long.
    /// </summary>
    public int initMoneyMin;
    public int initMoneyMax;
    public float rushMin;
    public float rushMax;
    public float exRushMin;
    public float exRushMax;
    public int rushIncomeID;//冲刺时的收益表ID
    public int keepIncomeID;//平稳时的收益表ID
    /// <summary>
    /// retiredMin and retiredMax are the low and high ends of the rival's retirement age.
    /// </summary>
    public int retiredMin;//退休年龄
    public int retiredMax;
}
