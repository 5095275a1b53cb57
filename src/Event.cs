/*
 * Holds plain data for an event: its text, hint category, display flags, good-or-bad flag and
 * sound flag.
 */
using UnityEngine;

public class Event
{
    //通告事件台专用表达
    public string text;
    public BBCHint hint_type;
    public bool tag_showChallengeBtn;
    public bool tag_showChildSchoolOrWorkHint;
    public bool tag_showHeirloomTreasureSkill;
    //其他位置的事件文本为了不报错
    public HintType_Other type;
    public bool isGoodEvent=true;
    public bool ifPlaySound=true;//播放对应音效
}
