/*
 * Hides a parent red-dot indicator once none of the child indicators in listObj are active, and
 * can clear them all.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckDetailRedPointShow : MonoBehaviour {
    public GameObject objSelfRedPoint;
    public List<GameObject> listObj = new List<GameObject>();
	void Start () {
        
    }

    /// <summary>
    /// Only ever hides objSelfRedPoint; it never turns it back on.
    /// </summary>
    public void CheckRedPointActive() {
        int number = 0;
        for(int i=0;i<listObj.Count;i++) {
            if (listObj[i].activeSelf) {
                number++;
            }
        }
        if (number == 0) {
            objSelfRedPoint.SetActive(false);
        }
    }
    /// <summary>
    /// Needs at least one entry in listObj.
    /// </summary>
    public void FirstRedPointSetFalse() {
        listObj[0].SetActive(false);
    }
    public void ResetRedPoint() {
        foreach(GameObject obj in listObj) {
            obj.SetActive(false);
        }
        objSelfRedPoint.SetActive(false);
    }
}
