/*
 * Keeps one tab of a group active. ShowCurTab first asks the current tab whether it may be left
 * and then asks the target whether it may be shown. It then shows the target and hides every other
 * tab in btns. The order of btns matters, because element 0 is the default tab for both Start and
 * ShowFirstBtn.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScienceTreeTabBtnController : MonoBehaviour
{
    public Sprite normalSprite;

    public Sprite highSprite;

    [Header("请根据实际的页签按钮顺序来页签按钮对象(尤其是顺序为一的页签)")]
    public List<ScienceTreeTabButtonBase> btns = new List<ScienceTreeTabButtonBase>();

    [HideInInspector]
    public ScienceTreeTabButtonBase curTab;

    void Start()
    {
        if (btns.Count != 0)
        {
            // Only records the first tab as current; no visibility is changed here.
            curTab = btns[0];
        }
    }

    //显示第一个,顺序为一的页签按钮
    public void ShowFirstBtn()
    {
        // Passing false makes each button take its sprites from this controller. Unlike Start,
        // this method indexes btns[0] without checking Count.
        for (int i = 0; i < btns.Count; i++)
        {

            if (i == 0)
            {
                btns[i].ShowContent(false);
            }
            else
            {
                btns[i].HideContent(false);
            }

        }
        curTab = btns[0];
    }

    /// <summary>
    /// 显示对应的按钮页签及关联的内容框
    /// </summary>
    /// <param name="tab"></param>
    public void ShowCurTab(ScienceTreeTabButtonBase tab)
    {

        // The click sound plays before the checks, so it sounds even when the switch is refused.
        GameSoundController._instance.PlayOnClickButtonSound();

        //先根据当前页签的隐藏条件判断当前页签是否可以被隐藏
        bool ifHideCurTab = curTab.HideCondition(tab);

        //如果不满足当前页签的隐藏条件，则通知方法直接结束
        if (!ifHideCurTab)
        {
            return;
        }

        //再根据目标页签的显示条件判断目标页签是否可以显示
        bool ifShowCurTab = tab.ShowCondition(tab);

        //如果当前页签可以被隐藏且目标页签可被显示，则隐藏当前页签及内容框，显示目标页签及内容框
        if (ifHideCurTab && ifShowCurTab)
        {
            // The target is shown before the others are hidden. If the target is already current,
            // it is simply shown again.
            tab.ShowContent();
            curTab = tab;

            for (int i = 0; i < btns.Count; i++)
            {
                if (btns[i] == tab)
                {
                    continue;
                }
                btns[i].HideContent();
            }
        }
        else
        {
            return;
        }

    }


}
