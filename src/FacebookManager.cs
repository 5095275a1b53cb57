/*
 * Declares a static instance slot, a science-tree hint reference, and the private sharePoint and
 * m_waitObj fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacebookManager : MonoBehaviour
{
    public static FacebookManager instance = null;
    public HintForScienceTreePoint m_HintForScienceTreePoint;
    private int sharePoint;
    private GameObject m_waitObj;
}
