/*
 * Swaps the Image sprite of each listed button so that the given button shows normalSprite and
 * every other one highSprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一组页签按钮的显示：被点中的按钮用常亮图，其余按钮用高亮图
/// </summary>
public class ButtonListSetUIController : MonoBehaviour
{
    public Sprite normalSprite;

    public Sprite highSprite;

    [Header("请根据实际的按钮顺序来添加按钮对象(尤其是第一个按钮)")]
    public List<GameObject> btns = new List<GameObject>();

    //只留第一个按钮为点中状态
    public void LeaveTheFirst()
    {
        // An empty list is left alone; otherwise the first entry becomes the selected one.
        if (btns.Count != 0)
        {
            SetHighLightExceptMe(btns[0]);
        }
    }

    //除了自己，其余按钮都设为高亮
    public void SetHighLightExceptMe(GameObject me)
    {
        foreach (GameObject item in btns)
        {
            // Each button needs an Image component; passing an object that is not in the list
            // leaves every listed button on highSprite.
            item.GetComponent<Image>().sprite = item == me ? normalSprite : highSprite;
        }
    }
}
