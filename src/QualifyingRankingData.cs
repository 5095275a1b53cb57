/// <summary>
/// 排位排名奖励. One row of QualifyingRanking_data, keyed by rankNum (9 = ran away).
/// </summary>
public class QualifyingRankingData
{
    public int ID;
    public int rankNum;//名次
    public int changePoint;//积分变化
    public string comment = string.Empty;
    public string word = string.Empty;
    public float talentPointRewardRate;//天赋点奖励倍率
    public string iconName = string.Empty;
    public int qingtongProtect;//青铜保护
    public int baiyinProtect;//白银保护
}
