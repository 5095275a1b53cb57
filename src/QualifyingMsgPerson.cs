/// <summary>
/// 排位榜上的一个人: the player or a rival.
/// </summary>
public class QualifyingMsgPerson
{
    public string name = string.Empty;
    public string province = string.Empty;
    public long asset;//总资产
    public int rankNum;//名次
    public bool tag_isPlayer;
}
