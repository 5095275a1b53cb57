/*
 * Remark table row; GetRemark compares the asset change against money and shows remark.
 */
using UnityEngine;

public class BBC_FTradeMarketShareChangeRemark
{
    public int ID;
    public long money_default;
    public long money_coefficient;
    public long money;
    public string remark = string.Empty;
}
