/*
 * Destroys the GameObject holding this component when Destroy_self is called; Unity removes it at
 * the end of the frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroySelf : MonoBehaviour {

    public void Destroy_self() {
        Destroy(gameObject);
    }

}
