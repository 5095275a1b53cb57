using UnityEngine;

/// <summary>
/// 传家宝属性参数
/// </summary>
[System.Serializable]
public class HeirloomCurProperty
{
    public double value;//数值
    public string prefix;//前缀
    public string suffix;//后缀
    public double coefficient;//最小值 = 锁定的值* 品质系数
    public HeirloomPropertyType type;//属性类型
    public HeirloomPropertyLevel level;//属性级别
    public bool tag_isChose;
}

/// <summary>
/// 传家宝属性
/// </summary>
public class HeirloomPropertyData
{
    public int ID;
    public string introduction;
    public int copperMin;
    public int copperMax;
    public int silverMin;
    public int silverMax;
    public int goldMin;
    public int goldMax;
    public string prefix;//前缀
    public string suffix;//后缀
    public int weight;//属性权重
    public int rate;//占比
    public double coefficient;//系
    public HeirloomPropertyType type;//属性类型
}
