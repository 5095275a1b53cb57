/*
 * Science tree tab whose showing depends on the result of ScienceTreeController.ShowHeirloom,
 * while hiding follows the base tab rule unchanged.
 */
using UnityEngine;

public class Tab_Heirloom : ScienceTreeTabButtonBase
{
    public ScienceTreeController m_ScienceTreeController;
    public override bool ShowCondition(ScienceTreeTabButtonBase targetTab)
    {

        return m_ScienceTreeController.ShowHeirloom();
    }

    public override bool HideCondition(ScienceTreeTabButtonBase targetTab)
    {


        return base.HideCondition(targetTab);
    }
}
