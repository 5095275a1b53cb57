/*
 * Holds one recreation entry's name, price, reputation and health changes, roll modifiers, name
 * enum and button.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class Payment_Recreation_Data
{
	public string name;
    public long money;
    public int reputarion;
    public int health;
    public GameObject objBtn;
    public Payment_RecreationName m_payment_Recreation_Name;
    public int childRollProperty;
    public int dateSucceeRate;
}
