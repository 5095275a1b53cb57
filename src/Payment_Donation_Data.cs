/*
 * Holds one donation entry's name, price, reputation and health changes, and its button.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// 动态加载购物的数据仓库：慈善（属讲座）
/// </summary>
public class Payment_Donation_Data
{
	public string name;
    public long money;
    public int reputarion;
    public int health;
    public GameObject objBtn;
}
