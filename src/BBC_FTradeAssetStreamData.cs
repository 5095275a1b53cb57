/*
 * Asset-flow table row: minimum growth-rate gap and the outflow rate it triggers.
 */
using UnityEngine;

public class BBC_FTradeAssetStreamData
{
    public int ID;
    public double upRateDifference;
    public double assetOutRate;
}
