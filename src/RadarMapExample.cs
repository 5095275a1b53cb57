/*
 * Feeds a list of single-float data points into a SpringGUI radar map. Init stores the list and
 * injects it. Refresh re-injects the stored list only when it is non-empty. DoOnDestroy tears the
 * map down and clears the reference, so Init and Refresh must not follow it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RMExampleData
{
    public RMExampleData(float value)
    {
        this.value = value;
    }

    public float value { get; set; }
}


public class RadarMapExample : MonoBehaviour
{
    public SpringGUI.RadarMap RadarMap1;

    private IList<RMExampleData> radarfour = new List<RMExampleData>();


    public void Init(IList<RMExampleData> radarfour)
    {
        this.radarfour = radarfour;
        RadarMap1.Inject<RMExampleData>(radarfour);
    }

    public void Refresh()
    {
        if (radarfour.Count > 0)
        {
            RadarMap1.Inject<RMExampleData>(radarfour);
        }
    }
    
    public void DoOnDestroy()
    {
        RadarMap1.My_OnDestroy();
        RadarMap1 = null;
    }
}
