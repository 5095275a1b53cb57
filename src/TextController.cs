/*
 * Types the introduction text into text_Obj one character at a time, with a sound for each, after
 * a one-second delay. Two seconds after the last character it sets the flag that IsEnd reports.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextController : MonoBehaviour {
    public Text text_Obj;
    public float letterPause = 0.05f;
    private bool isEnd;
    private string m_text;

    // Use this for initialization
    void Start () {
        text_Obj.text = string.Empty;
    }

    /// <summary>
    /// Characters are appended to what is already shown, so Start's clearing must have run first.
    /// </summary>
    public void StartTextShow()
    {
        m_text = LanguagePackage.introduce_text;
        StartCoroutine(TypeText());
    }
	
    IEnumerator TypeText()
    {
        yield return new WaitForSeconds(1);
        foreach (var letter in m_text.ToCharArray())
        {
            text_Obj.text += letter;
            GameSoundController._instance.PlayTextShowSound();
            yield return new WaitForSeconds(letterPause);
        }
        yield return new WaitForSeconds(2);
        isEnd = true;
    }

    public bool IsEnd() {
        return isEnd;
    }
}
