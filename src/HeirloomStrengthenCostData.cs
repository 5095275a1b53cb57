/*
 * Holds one row of strengthen prices, read by property count.
 */
using UnityEngine;

public class HeirloomStrengthenCostData
{
    public int ID;
    public int level;
    public int talentCost;
    public int diamondCost;
}
