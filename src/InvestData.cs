/// <summary>
/// Holds an investment option's amount, luck bonus and market value.
/// </summary>
public class InvestData
{
    public int id;
    public long investNum;
    public int luckyNum;
    public float marketNum;
}
