/*
 * Holds one dwelling-house table entry: id, name, price, reputation and health changes, ranking,
 * roll modifiers, a visibility flag and the created objects.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// 动态加载购物的数据仓库：居住地（属房本）
/// </summary>
public class Payment_DwellingHouse_Data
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
