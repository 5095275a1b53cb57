/*
 * Prints an analytics event name to the console and forwards it to Umeng.
 */
using UnityEngine;

public class UMengManager : MonoBehaviour
{
    /// UMeng事件统计
    public static void PostEvent(string eventName)// 事件名称
    {
        print(eventName);
        Umeng.Analytics.Event(eventName);
    }

}
