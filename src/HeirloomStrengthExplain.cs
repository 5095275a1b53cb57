/*
 * Shows the heirloom explanation text each time it is enabled, with full-width commas turned into
 * ASCII commas.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeirloomStrengthExplain : MonoBehaviour
{

    public Text txContent;
    private string strContent = string.Empty;

    private void OnEnable()
    {
        strContent = LanguagePackage.HeirloomExplain;
        WriteContent();
    }

    private void WriteContent()
    {
        txContent.text = strContent.Replace('，', ',');
    }
}
