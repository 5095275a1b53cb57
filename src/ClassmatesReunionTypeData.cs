/*
 * Holds one reunion comparison type: ID, name, ranking criterion, weight and rate.
 */
using UnityEngine;

/// <summary>
/// 生存比拼各个类型的成员信息
/// </summary>
public class ClassmatesReunionTypeData
{
    public int ID;
    public string name;
    public ClassmatesReunionSort sort;
    public int weight;
    public int rate;
}
