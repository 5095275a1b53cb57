/*
 * Each time the object is enabled, fills the text with the qualifying explanation, turning
 * full-width commas into ASCII commas.
 */
using UnityEngine;
using UnityEngine.UI;

public class WriteQualityingExplain : MonoBehaviour
{
    public Text txContent;

    string strContent = string.Empty;

    private void OnEnable()
    {
        strContent = LanguagePackage.QualifyingExplain;

        WriteContent();
    }

    void WriteContent()
    {
        txContent.text = strContent.Replace('，', ',');
    }
}
