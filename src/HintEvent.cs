/*
 * Carries one queued hint: its text, whether it is good news, whether it plays a sound, and which
 * handler category it belongs to.
 */
using UnityEngine;


public class HintEvent
{

    public string text;
    public BBCHint hint_type;
    public bool isGoodEvent = true;
    public bool ifPlaySound = true;
    public bool tag_showChallengeBtn;


    /// <summary>
    /// 添加对炼金游戏中其他提示种类的添加
    /// </summary>
    /// 默认为通用
    public HintType_GameOther type_gameOther;

    /// <summary>
    /// 添加对主页面炼金游戏中其他提示种类的添加
    /// </summary>
    /// 默认为通用
    public HintType_MainOther type_mainOther;

    public HintEvent()
    {
    }

}
