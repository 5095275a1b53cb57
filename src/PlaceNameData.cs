/*
 * A place name with a numeric ID.
 */
using LitJson;
using UnityEngine;

public class PlaceNameData
{
    public int ID;
    public string name;
    public PlaceNameData()
    {

    }
}
