/*
 * A science-tree tab that can refuse to be left. Switching to the influence or influence-mark tab
 * is allowed only if ShowFamilyInfluence returns true, and switching to the heirloom tab only if
 * ShowHeirloom returns true. Any other target is allowed, and showing this tab is never blocked.
 */
using UnityEngine;

public class Tab_ScienceTree : ScienceTreeTabButtonBase
{
    public ScienceTreeController m_ScienceTreeController;

    public ScienceTreeTabButtonBase InfluenceTab;

    public ScienceTreeTabButtonBase InfluenceMarkTab;

    public ScienceTreeTabButtonBase HeirloomTab;


    public override bool ShowCondition(ScienceTreeTabButtonBase targetTab = null)
    {   
        return true;
    }

    public override bool HideCondition(ScienceTreeTabButtonBase targetTab = null)
    {
        if (targetTab == InfluenceTab || targetTab == InfluenceMarkTab)
        {
            return m_ScienceTreeController.ShowFamilyInfluence();
        }

        if (targetTab == HeirloomTab) {
            return m_ScienceTreeController.ShowHeirloom();
        }

        return true;
    }

}
