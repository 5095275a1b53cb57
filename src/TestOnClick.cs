/*
 * A left mouse press toggles auto-clicking. While it is on, every interval seconds of real time
 * the next button in listBtn has its onClick invoked, wrapping back to the first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TestOnClick : MonoBehaviour {
    public List<Button> listBtn;
    public float interval = 1.5f;

    private float t1;
    private float t2;
    private int count;
    public bool tag_BeginOnClick; 

    public void ShowBtnA() {
        Debug.Log("A");
    }

    public void ShowBtnB() {
        Debug.Log("B");
    }

    private void Update() {
        if(Input.GetMouseButtonDown(0)) {
            SetTestTag();
        }
        if (listBtn.Count != 0 && tag_BeginOnClick) {
            t2 = Time.realtimeSinceStartup;
            // t1 starts at 0, so the first invoke fires at once if more than interval seconds have
            // passed since startup.
            if (t2 - t1 > interval) {
                listBtn[count].onClick.Invoke();
                count++;
                if (count == listBtn.Count) {
                    count = 0;
                }
                t1 = t2;
            }
        }
    }

    private void SetTestTag() {
        tag_BeginOnClick = !tag_BeginOnClick;
    }
}
