/*
 * Implements the payment interface with empty Pay and SetButton bodies. Only the player lookup and
 * the total counter do anything, and nothing in this class adds to TotalValues.
 */
using UnityEngine;
using UnityEngine.UI;
public class Payment_Family : MonoBehaviour, IPayment
{
    private Player m_Player;

    public long TotalValues;//总付款

    public void ClearTotalValues()
    {
        TotalValues = 0L;
    }

    public long GetTotalValues()
    {
        return TotalValues;
    }

    public void Init()
    {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }
    public void Pay()
    {
    }
    public void Pay(string str, int m)
    {
    }
    public void SetButton(GameObject obj)
    {
    }
}
