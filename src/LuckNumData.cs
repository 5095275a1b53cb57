using UnityEngine;

/// <summary>
/// 幸运值
/// </summary>
public class LuckNumData
{
    public int Id;
    public string quality;  //品质
    public int white;       //白色下界
    public int green;       //绿色下界
    public int blue;        //蓝色下界
    public int purple;      //紫色下界
    public int origin;      //橙色下界
}
