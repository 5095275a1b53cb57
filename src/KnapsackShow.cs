/*
 * Lists owned items for one bag category. On enable it gets the category's dictionary from the
 * player's controller using the kp name, then keeps one row per stack. A row is created when the
 * stack's first entry has no button yet; otherwise only its count text is refreshed. The first
 * call after creation or after ResetData also clears old rows from the container.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 背包个体显示
/// </summary>
/// 
public class KnapsackShow : MonoBehaviour
{
    private Player m_Player;
    private Transform tfContent;
    private Dictionary<int, List<IKnapsack_Payment>> dicTemp;
    [Header("需要获取的背包物品类型")]
    public Knapsack_Payment kp;
    public GameObject knapsackMsgPre;//信息预置
    public Text txNoOne;
    //是否是第一次
    public bool tag_First = true;

    void Awake()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }
    void OnEnable()
    {
        SetMsg();
    }
    public void SetMsg()
    {
        if (tag_First)
        {
            tag_First = false;
            // The container sits three levels down under first children, so the prefab layout must
            // keep that path.
            tfContent = transform.GetChild(0).GetChild(0).GetChild(0);//显示自身容器
            dicTemp = m_Player.knapsackController.GetKnapsackDictionary(kp.ToString());//获取具体的数据结构
            // Unity delays Destroy until later in the frame, so removing children inside this loop
            // does not disturb the iteration.
            foreach (Transform tf in tfContent)//容器子物体清理
            {
                Destroy(tf.gameObject);
            }
            if (dicTemp.Count > 0)
            {
                txNoOne.gameObject.SetActive(false);//隐藏文字
                foreach (List<IKnapsack_Payment> item in dicTemp.Values)
                {
                    if (item[0].objBtn == null)
                    {
                        // The click handler captures this stack's live list and dictionary, so the
                        // sale dialog sees copies added later.
                        GameObject gb = Instantiate(knapsackMsgPre, tfContent);
                        item[0].objBtn = gb;//记录
                        item[0].objBtn.GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            m_Player.knapsackController.SetShowSaleMsg(dicTemp, item);
                        });
                        item[0].ks = this;
                        gb.transform.GetChild(0).GetComponent<Text>().text = item[0].name;//物品名字
                        // The count text is X followed by the number of copies, e.g. X2 for a list
                        // of two.
                        gb.transform.GetChild(1).GetComponent<Text>().text = "X" + item.Count.ToString();//物品数量
                    }
                    else
                    {
                        item[0].objBtn.transform.GetChild(1).GetComponent<Text>().text = "X" + item.Count.ToString();//物品数量
                    }
                }
            }
            else
            {
                txNoOne.gameObject.SetActive(true);//显示文字
            }
        }
        else
        {//非第一次
            // Same row logic as above, without fetching the dictionary again or clearing the
            // container.
            if (dicTemp.Count > 0)
            {
                txNoOne.gameObject.SetActive(false);//隐藏文字
                foreach (List<IKnapsack_Payment> item in dicTemp.Values)
                {
                    if (item[0].objBtn == null)
                    {
                        GameObject gb = Instantiate(knapsackMsgPre, tfContent);
                        item[0].objBtn = gb;//记录
                        item[0].objBtn.GetComponent<Button>().onClick.AddListener(delegate ()
                        {
                            m_Player.knapsackController.SetShowSaleMsg(dicTemp, item);
                        });
                        item[0].ks = this;
                        gb.transform.GetChild(0).GetComponent<Text>().text = item[0].name;//物品名字
                        gb.transform.GetChild(1).GetComponent<Text>().text = "X" + item.Count.ToString();//物品数量
                    }
                    else
                    {
                        item[0].objBtn.transform.GetChild(1).GetComponent<Text>().text = "X" + item.Count.ToString();//物品数量
                    }
                }
            }
            else
            {
                txNoOne.gameObject.SetActive(true);//显示文字
            }
        }
    }
    /// <summary>
    /// 重置数据
    /// </summary>
    public void ResetData()
    {
        tag_First = true;
    }
}
