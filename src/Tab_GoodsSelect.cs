/*
 * Goods-selection tab that can only be left when GoodsSelect.Close succeeds, which also saves the
 * selection; showing follows the base rule.
 */
using UnityEngine;

public class Tab_GoodsSelect : ScienceTreeTabButtonBase
{
    public GoodsSelect m_GoodsSelect;
    public override bool ShowCondition(ScienceTreeTabButtonBase targetTab)
    {


        return base.ShowCondition(targetTab);
    }

    public override bool HideCondition(ScienceTreeTabButtonBase targetTab)
    {


        return m_GoodsSelect.Close();
    }
}
