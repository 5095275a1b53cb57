/*
 * On Start, makes the Image ignore clicks on pixels whose alpha is below 0.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FitButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Image Icon = GetComponent<Image>();
        Icon.alphaHitTestMinimumThreshold = 0.1F;
    }
}
