/*
 * Sets the message text and shows the panel in one call.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class HintForChildSchoolOrWork : MonoBehaviour
{
    public Text tx;

    public HintForChildSchoolOrWork()
    {

    }

    public void SetMsg(string str)
    {
        tx.text = str;
        gameObject.SetActive(true);
    }
}
