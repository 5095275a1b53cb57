/*
 * Trait data for a job plus its ID, category, current and former earnings, and level value.
 */
using LitJson;
using UnityEngine;

public class JobData : ChildPropertyData
{
    public int jobID;
    public CharactorSort charactorSort;
    public long earning;
    public long formerEarning;

    public float levelValue;
    public JobData()
    {

    }
}
