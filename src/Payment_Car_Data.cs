/*
 * Holds one car entry's table values, such as price, reputation and health changes and roll
 * modifiers, plus the objects created for it.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;


public class Payment_Car_Data
{
    public int ID;
	public string name;
    public long money;
    public int reputarion;
    public int health;
    public GameObject objBtn;
    public int ranking = 0;
    public GameObject obj;
    public int childRollProperty;
    public int dateSucceeRate;
    public bool tag_show = true;
}
