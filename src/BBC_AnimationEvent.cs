/*
 * ShowButton reveals BBC_button, and AnimationOver deactivates this GameObject.
 */
using GameLibrary;
using UnityEngine;

public class BBC_AnimationEvent : MonoBehaviour
{
    public GameObject BBC_button;

    public void ShowButton()
    {
        BBC_button.SetActive(true);
    }

    public void AnimationOver()
    {
        gameObject.SetActive(false);
    }
}
