/*
 * One challenge entry: data fields (ID, name, sort, min and max bounds, word), UI references that
 * ChallengeController.Init fills in, and tag_hasChallenge for the one-attempt rule.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeItem
{
    public GameObject objItem;
    public Image img_btnBg;
    public Text txName;
    public Button btn;
    public Material mt_Gray;
    public bool tag_hasChallenge;

    public int ID;
    public string name;
    public string sort;
    public ChallengeSort sortEnum;
    public long min;
    public long max;
    public string word;

    /// <summary>
    /// Clearing the material shows the button without the gray effect.
    /// </summary>
    public void UpdateMsg()
    {
        img_btnBg.material = null;
    }
}
