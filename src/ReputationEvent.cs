/*
 * Serializable record pairing an ID with reputation, money and text.
 */
using UnityEngine;

[System.Serializable]
public class ReputationEvent 
{
    public int ID;
    public int reputation;
    public long money;

    public string words;

}
