/*
 * Trait data for a school plus the grade needed to enter it.
 */
using LitJson;
using UnityEngine;

public class SchoolData : ChildPropertyData
{
    public int entranceGrade;
    public SchoolData()
    {

    }
}
