/*
 * Shows each sprite in m_list on m_Image for waitTime seconds in order, then calls DoStart on the
 * loading controller and deactivates itself; an empty list goes straight to loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SplashScreenManager : MonoBehaviour {
    public List<Sprite> m_list;
    public Image m_Image;
    public GameLoadingController m_GameLoading;
    public float waitTime = 2f;

    // Use this for initialization
    void Start() {
        StartCoroutine(EnterGame());
    }

    IEnumerator EnterGame() {
        for (int i = 0; i < m_list.Count; i++) {
            m_Image.sprite = m_list[i];
            yield return new WaitForSeconds(waitTime);
        }
        m_GameLoading.DoStart();
        gameObject.SetActive(false);
    }
}
