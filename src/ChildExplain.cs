/*
 * Shows the help text for the children panel each time it is enabled. It replaces the built-in
 * Chinese text with LanguagePackage.ChildExplain and turns full-width commas into ASCII ones.
 */
using LitJson;
using UnityEngine;

public class ChildExplain : MonoBehaviour
{
    public UnityEngine.UI.Text txContent;

    string strContent = "性格：  \r\n3个不同性格，逐年解锁发现，不同伴侣遗传的性格各不相同。\r\n先天性格影响子女的人格属性加成，包括现实型、研究型、艺术型、社会型、企业型、传统型6类。\r\n    \r\n培养：  \r\n请根据经济状况，选择每个子女每年的培养花费。\r\n后天培养会影响子女人格属性、能力倾向。\r\n    \r\n教育/就业/创业：  \r\n子女升学结果、就业、创业情况由人格倾向属性决定。教育、就业、创业同时会影响子女人格属性。";
    private void OnEnable()
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        strContent = LanguagePackage.ChildExplain;
        WriteContent();
    }


    void WriteContent()
    {
        txContent.text = strContent.Replace('，', ',');
    }
}
