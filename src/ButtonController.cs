/*
 * Keeps a static reference to the instance that woke last and switches the interactable flag of
 * every button in its inspector list at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏内操作按钮的总开关：开局时全部开启，游戏结束时全部关闭
/// </summary>
public class ButtonController : MonoBehaviour
{
    public static ButtonController _instance;

    [Header("游戏内需要统一开关的按钮")]
    public List<Button> listButton = new List<Button>();

    void Awake()
    {
        // Set in Awake so other objects can reach it through _instance from their Start.
        _instance = this;
    }

    //开启所有按钮
    public void OpenAllButton()
    {
        SetAllButton(true);
    }

    //关闭所有按钮
    public void CloseAllButton()
    {
        SetAllButton(false);
    }

    private void SetAllButton(bool value)
    {
        foreach (Button item in listButton)
        {
            item.interactable = value;
        }
    }
}
