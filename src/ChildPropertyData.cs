/*
 * Holds six personality trait values plus a min, max and name. It is the base for the growth,
 * school, job and company-state data classes, which all share these fields.
 */
using LitJson;
using UnityEngine;

public class ChildPropertyData
{
    public int ID;

    public int investigative;
    public int artistic;
    public int social;
    public int enterprising;
    public int conventional;
    public int realistic;

    public int min;
    public int max;

    public string name = string.Empty;

    public ChildPropertyData()
    {

    }

    /// <summary>
    /// Copies every field except ID, which the clone leaves at 0.
    /// </summary>
    public ChildPropertyData ReturnClone()
    {
        return new ChildPropertyData
        {
            name = name,
            investigative = investigative,
            artistic = artistic,
            social = social,
            enterprising = enterprising,
            conventional = conventional,
            realistic = realistic,
            min = min,
            max = max
        };
    }

    /// <summary>
    /// Adds only the six trait values, in place. min, max, name and ID stay unchanged.
    /// </summary>
    public void AddAnotherData(ChildPropertyData data)
    {
        investigative += data.investigative;
        artistic += data.artistic;
        social += data.social;
        enterprising += data.enterprising;
        conventional += data.conventional;
        realistic += data.realistic;
    }
}
