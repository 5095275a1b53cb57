/*
 * Science tree tab that adds no conditions of its own: both showing and hiding defer to the base
 * tab rules.
 */
using UnityEngine;

public class Tab_Influence : ScienceTreeTabButtonBase
{
    public override bool ShowCondition(ScienceTreeTabButtonBase targetTab)
    {


        return base.ShowCondition(targetTab);
    }

    public override bool HideCondition(ScienceTreeTabButtonBase targetTab)
    {


        return base.HideCondition(targetTab);
    }

}
