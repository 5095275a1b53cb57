/*
 * Hides objTarget once it has been enabled for limitTime seconds, summed from Time.deltaTime in
 * Update. Each OnEnable restarts the count.
 */
using UnityEngine;

public class AutoDisappear : MonoBehaviour
{
    public GameObject objTarget;
    public float limitTime;
    float calTime;

    //声明计算时间事件
    delegate void delCalTime();
    event delCalTime calTimeEvent;

    private void OnEnable()
    {
        calTimeEvent = null;
        calTime = 0;
        calTimeEvent += CalTime;
    }

    void Update()
    {
        if (calTimeEvent != null) { calTimeEvent(); }
    }
    private void OnDisable()
    {
        calTimeEvent = null;
        calTime = 0;
    }
    void CalTime()
    {
        // Hides on the first frame where the sum has reached limitTime. At a steady 0.02 s per
        // frame, a limitTime of 1 takes about 50 frames.
        if (calTime < limitTime) { calTime += Time.deltaTime; }
        else
        {
            calTime = 0;
            calTimeEvent -= CalTime;
            objTarget.SetActive(false);
        }
    }
}
