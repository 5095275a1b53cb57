/*
 * Trait data for one training level plus its yearly cost.
 */
using LitJson;
using UnityEngine;

public class GrowUpData : ChildPropertyData
{
    public long cost;
    public GrowUpData()
    {

    }

}
