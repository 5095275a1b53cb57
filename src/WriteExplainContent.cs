/*
 * On every enable, shows the language package's explanation text, with full-width commas swapped
 * for ASCII commas.
 */
using UnityEngine;
using UnityEngine.UI;

public class WriteExplainContent : MonoBehaviour {

    public Text txContent;
    string strContent = "";

    void OnEnable()
    {
        strContent = LanguagePackage.strExplain;
        WriteContent();
    }
    void WriteContent()
    {
        txContent.text = strContent.Replace('，', ',');
    }
}
