/*
 * Hides or shows a GameObject by flattening its y scale to 0 or restoring a scale of 1,1,1, so the
 * object stays active; the static versions do the same without needing an instance.
 */
using UnityEngine;

public class ControlShowOrHide : MonoBehaviour {

    public void HideGameObject(GameObject m_gameObject) {
        m_gameObject.transform.localScale = new Vector3(1, 0, 1);
    }

    public void ShowGameObject(GameObject m_gameObject)
    {
        m_gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    public static void S_HideGameObject(GameObject m_gameObject)
    {
        m_gameObject.transform.localScale = new Vector3(1, 0, 1);
    }
    public static void S_ShowGameObject(GameObject m_gameObject)
    {
        m_gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

}
