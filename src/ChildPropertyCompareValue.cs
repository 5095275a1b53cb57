/*
 * Pairs a float score with a CharactorSort category. UpdateValue changes only the score.
 */
using LitJson;
using UnityEngine;

public class ChildPropertyCompareValue
{
    public float value;
    public CharactorSort charactorSort;
    public ChildPropertyCompareValue(float _value, CharactorSort _charactorSort)
    {
        value = _value;
        charactorSort = _charactorSort;
    }

    public void UpdateValue(float _value)
    {
        value = _value;
    }
}
