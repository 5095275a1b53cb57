/*
 * SendPurchase has an empty body, so calls to it do nothing here.
 */
using UnityEngine;

public class TDAnalytics : MonoBehaviour {
    /// <summary>
    /// 道具消费事件统计( 32个汉字或者64个英文字母 )
    /// </summary>
    public static void SendPurchase(string item, int itemNumber, double priceInVirtualCurrency) {
    }
}
