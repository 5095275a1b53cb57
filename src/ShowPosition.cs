/*
 * Every frame, logs this object's name, world position and local position, plus its distance to
 * target when one is assigned.
 */
using UnityEngine;

public class ShowPosition : MonoBehaviour {
    public GameObject target;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log(transform.name);
        Debug.Log("position"+transform.position);
        Debug.Log("localPosition" + transform.localPosition);

        if (target != null) {
            float distance = Vector3.Distance(transform.position, target.transform.position);
            Debug.Log(transform.name + "与" + target.name + "距离为 " + distance);
        }
	}
}
