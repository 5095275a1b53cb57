/*
 * Animation-event target: when ShowChallengeButton fires, the top button object is hidden and the
 * challenge button object is shown in its place.
 */
using UnityEngine;
using UnityEngine.UI;

public class Challenge_AnimationEvent : MonoBehaviour
{
    public GameObject objRedPoint;
    public GameObject objTopButton;
    public GameObject objChallengeButton;
    public TopController m_TopController;
    public Text txTopLocal;

    public GameObject objTopTitle;
    public GameObject objChanllegeTitle;

    /// <summary>
    /// 显示Challenge挑战按钮
    /// </summary>
    public void ShowChallengeButton()
    {
        objTopButton.SetActive(false);
        objChallengeButton.SetActive(true);
    }
}
