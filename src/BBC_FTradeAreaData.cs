/*
 * Holds an area's starting figures; the live share starts as marketShare_default times
 * marketShare_coefficient, e.g. 5 × 1,000,000 = 5,000,000.
 */
using UnityEngine;

public class BBC_FTradeAreaData : MonoBehaviour
{
    //地区原始数据
    public string name = string.Empty;//地区名
    public AreaType areaType;//地区类型
    public int ID;//历史遗留，可以不用管
    public float upRate_default;//默认涨幅
    public int upRate_min;//最小涨幅
    public int upRate_max;//最大涨幅
    public long marketShare_default;//默认地区资产
    //资产调整系数，现在使用的是，默认地区资产*系数。这么做是为了方便拿捏地区资产的数量级
    public long marketShare_coefficient;
    public int competition_default;

    public void Init()
    {
    }
}
