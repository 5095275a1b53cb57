/*
 * Waits for two events that can come in either order, the splash ending (DoStart) and the data
 * load finishing (EnterGame). Each event sets its own flag, and the menu opens only when the
 * second one arrives. Meanwhile Start waits for the language table and disables the start button,
 * which ShowMenu enables again.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 加载界面：闪屏结束后显示，FileController读完所有数据表后离开加载界面，进入菜单
/// </summary>
public class GameLoadingController : MonoBehaviour
{
    //加载界面
    public GameObject objLoading;

    private bool tag_start;//闪屏是否已结束
    private bool tag_loadFinished;//数据是否已加载完成

    //加载开始：语言表读入后（提示要用它），先比对存档的天赋树版本（随后的加载会改写它），并锁住菜单按钮，菜单显示时放开
    IEnumerator Start()
    {
        // Polls once per frame until the language table has entries.
        while (LanguagePackage.language.Count == 0)
        {
            yield return null;
        }
        GameDataController._instance.m_GameStrartController.SetStartBtnUnenable();
    }

    /// <summary>
    /// 闪屏结束时调用：数据还没加载完就显示加载界面，加载完了直接进菜单
    /// </summary>
    public void DoStart()
    {
        tag_start = true;
        if (tag_loadFinished)
        {
            ShowMenu();
        }
        else
        {
            objLoading.SetActive(true);
        }
    }

    /// <summary>
    /// FileController加载完所有数据后调用：闪屏已结束就进菜单，否则等闪屏结束
    /// </summary>
    public void EnterGame()
    {
        tag_loadFinished = true;
        if (tag_start)
        {
            ShowMenu();
        }
    }

    //隐藏加载界面，显示开始菜单（GameStrartController所在的菜单面板）
    private void ShowMenu()
    {
        objLoading.SetActive(false);
        GameDataController._instance.m_GameStrartController.transform.parent.gameObject.SetActive(true);
        GameDataController._instance.m_GameStrartController.SetStartBtnEnable();
        GameDataController._instance.m_GameStrartController.ShowSciencePoint();
    }
}
