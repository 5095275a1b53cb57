/*
 * Runs groups of UI tabs, where each tab is a button paired with a content object. TabCtrl_OutLine
 * and TabBtnAndContentController keep a current tab. When a tab is picked, they ask the tab's show
 * and hide conditions, show the picked tab's content and highlight, and hide every other tab.
 * TabBase_OutLine tabs also swap a text color and two Outline components on their first child.
 * TabCtrl_OutLine wires its button click listeners lazily, on the first call to ShowFirstTab or
 * ShowTargetTab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TabBase_OutLine : MonoBehaviour
{
    public TabType_OutLine type;
    public GameObject objRelationCont;
    public Button btn;
    public Image img;
    public Text tx;
    public Color txNormalColor = new Color(0.415f, 0.349f, 0.317f, 1f);
    public Color txHighColor = new Color(1f, 0.349f, 0.094f, 1f);

    /// <summary>
    /// When true, the tab swaps between its own normalSprite and highSprite, and both must be
    /// assigned. When false, it uses the sprites of the controller passed to SetCtrl.
    /// </summary>
    public bool tag_useSelfSprite;
    public Sprite normalSprite;
    public Sprite highSprite;
    [HideInInspector] public TabCtrl_OutLine m_ctrl;

    /// <summary>
    /// Activates the content first, so it stays visible even when the self-sprite check fails and
    /// returns early. In self-sprite mode only the sprite changes; the text color and outlines
    /// change only in controller mode.
    /// </summary>
    public virtual void ShowContent()
    {
        objRelationCont.SetActive(true);
        if (tag_useSelfSprite)
        {
            if (normalSprite == null || highSprite == null)
            {
                Debug.Log("没有同时放入自身常亮和高亮图");
                return;
            }
            img.sprite = highSprite;
        }
        else if (m_ctrl != null)
        {
            img.sprite = m_ctrl.highSprite;
            tx.color = txHighColor;
            // Expects the first child to carry at least two Outline components. Both are turned on
            // here as the highlight and turned off again by HideContent.
            transform.GetChild(0).GetComponents<Outline>()[0].enabled = true;
            transform.GetChild(0).GetComponents<Outline>()[1].enabled = true;
        }
    }

    
    /// <summary>
    /// Hides the content and restores the normal sprite. The text color and outlines are reset in
    /// both sprite modes, unless the self-sprite check returns early.
    /// </summary>
    public virtual void HideContent(bool selfSprite = false)
    {
        objRelationCont.SetActive(false);
        if (tag_useSelfSprite)
        {
            if (normalSprite == null || highSprite == null)
            {
                Debug.Log("没有同时放入自身常亮和高亮图");
                return;
            }
            img.sprite = normalSprite;
        }
        else if (m_ctrl != null)
        {
            img.sprite = m_ctrl.normalSprite;
        }
        tx.color = txNormalColor;
        transform.GetChild(0).GetComponents<Outline>()[0].enabled = false;
        transform.GetChild(0).GetComponents<Outline>()[1].enabled = false;
    }


    public void SetCtrl(TabCtrl_OutLine p_ctrl)
    {
        m_ctrl = p_ctrl;
    }

    //用于判断当前tab是否显示的条件
    public virtual bool ShowCondition(TabBase_OutLine targetTab)
    {
        return true;
    }
    //用于判断是否让当前tab隐藏的条件
    public virtual bool HideCondition(TabBase_OutLine targetTab)
    {
        return true;
    }
}

/// <summary>
/// Refuses to show unless the science tree controller reports that heirloom content can be shown,
/// so ShowTargetTab leaves the current tab in place.
/// </summary>
public class TabBase_OutLine_StoreHeirloom : TabBase_OutLine
{
    public override bool ShowCondition(TabBase_OutLine targetTab)
    {
        bool  ret = GameDataController._instance.m_ScienceTreeController.ShowHeirloom();
        return ret;
    }
}

public class TabCtrl_OutLine : MonoBehaviour
{

    public Sprite normalSprite;
    public Sprite highSprite;
    [HeaderAttribute("请根据实际的页签按钮顺序来放入页签按钮对象(顺序为一的页签务必不能放错)")]
    public List<TabBase_OutLine> btns = new List<TabBase_OutLine>();
    [HideInInspector] public TabBase_OutLine curTab;
    /// <summary>
    /// Filled by Init, which needs a distinct type per tab. ShowTargetTab looks tabs up here by
    /// their type.
    /// </summary>
    public Dictionary<TabType_OutLine, TabBase_OutLine> dicTab = new Dictionary<TabType_OutLine, TabBase_OutLine>();
    private bool tag_init;

    /// <summary>
    /// For each tab, Init hands over this controller, adds a click listener and registers the tab
    /// by type. Running it twice would add a second listener per button and throw on the repeated
    /// keys, which is why both entry points guard it with tag_init.
    /// </summary>
    public virtual void Init()
    {
        foreach (var item in  btns)
        {
            //拿到当前item的Enum类型
            var tem_TabButtonType = item.type;
            
            //将脚本传给每个子物体的btn本身
            item.SetCtrl(this );

            //为每个btn添加监听事件
            item.btn.onClick.AddListener(delegate
            {
                GameSoundController._instance.PlayOnClickButtonSound();
                ShowTargetTab(tem_TabButtonType);
                return;
            });
            // Dictionary.Add throws ArgumentException if two tabs share a type.
            dicTab.Add(item.type, item);
        }
        curTab = btns.Count > 0 ? btns[0] : null;
    }

    /// <summary>
    /// 开启当前页签控制器时的显示处理
    /// </summary>
    public void ShowFirstTab() 
    {
        if (!tag_init)
        {
            tag_init = true;
            Init();
        }
        if (curTab == null)
        {
            Debug.Log(gameObject.name + " 的页签控制器页签按钮List为空，请放入页签按钮");
            return;
        }
        // Shows the first tab and hides the rest directly, without asking ShowCondition or
        // HideCondition.
        for (int i = 0; i < btns.Count; i++)
        {
            if (i == 0)
            {
                btns[i].ShowContent();
            }
            else
            {
                btns[i].HideContent();
            }
        }
        curTab = btns[0];
    }

    /// <summary>
    /// 展示目标分页
    /// </summary>
    public void ShowTargetTab(TabType_OutLine type)
    {
        if (!tag_init)
        {
            tag_init = true;
            Init();
        }

        if (dicTab.Count == 0)
        {
            Debug.Log(gameObject.name + " 的页签控制器页签按钮List为空，请放入页签按钮");
            return;
        }

        // A type with no registered tab throws KeyNotFoundException here. The current tab gets to
        // veto leaving before the target is asked.
        bool hideCon = curTab.HideCondition(dicTab[type]);
        if (!hideCon)
        {
            return;
        }
        bool showCon = dicTab[type].ShowCondition(dicTab[type]);
        // Both conditions must pass. The target is shown and then every other tab is hidden,
        // including the previous one. Picking the current tab again just re-shows it.
        if (hideCon && showCon)
        {
            dicTab[type].ShowContent();
            curTab = dicTab[type];
            for (int i = 0; i < btns.Count; i++)
            {
                if (btns[i] == dicTab[type])
                {
                    continue;
                }
                else
                {
                    btns[i].HideContent();
                }
            }
        }
        else
        {
            return;
        }
    }



}

public class TabCtrl_OutLine_Store : TabCtrl_OutLine
{
    /// <summary>
    /// Repeats the base wiring so that store tabs get the same listeners, controller reference and
    /// dictionary entries.
    /// </summary>
    public override void Init()
    {
        foreach (var item in btns)
        {
            //拿到当前item的Enum类型
            var tem_TabButtonType = item.type;

            //将脚本传给每个子物体的btn本身
            item.SetCtrl(this);

            //为每个btn添加监听事件
            item.btn.onClick.AddListener(delegate
            {
                GameSoundController._instance.PlayOnClickButtonSound();
                ShowTargetTab(tem_TabButtonType);
                return;
            });
            dicTab.Add(item.type, item);
        }
        curTab = btns.Count > 0 ? btns[0] : null;
    }
}



/// <summary>
/// Tab controller for TabButtonBase tabs, whose ShowContent and HideContent report whether their
/// condition allowed the change.
/// </summary>
public class TabBtnAndContentController : MonoBehaviour
{

    public Sprite normalSprite;
    public Sprite highSprite;
    [HeaderAttribute("请根据实际的页签按钮顺序来页签按钮对象(尤其是顺序为一的页签)")]
    public List<TabButtonBase> btns = new List<TabButtonBase>();
    [HideInInspector] public TabButtonBase curTab;

    /// <summary>
    /// ShowCurTab reads curTab, so Start must have run with a non-empty list before the first
    /// switch.
    /// </summary>
    private void Start()
    {
        if (btns.Count != 0)
        {
            curTab = btns[0];
        }
    }
    
    /// <summary>
    /// 开启当前页签控制器 时的显示处理
    /// </summary>
    public void ShowFirstBtn()
    {
        // Expects at least one button, since btns[0] is read afterwards. The return values are
        // ignored here, so a tab whose condition refuses keeps its previous state.
        for (int i = 0; i < btns.Count; i++)
        {
            if (i == 0)
            {
                btns[i].ShowContent();
            }
            else
            {
                btns[i].HideContent();
            }
        }
        curTab = btns[0];
    }
    
    /// <summary>
    /// 展示目标分页，传入该页签按钮TabButtonBase对应的脚本
    /// 展示后会隐藏其他内容，以及隐藏其他运行处理
    /// </summary>
    public virtual void ShowCurTab(TabButtonBase tab)
    {
        //当前切换页面是否被隐藏
        bool hide = curTab.HideContent();
        // A false result means the current tab's HideCondition refused, and nothing is changed.
        if (!hide)
        {
            return;
        }
        //展示的新的页签按钮内容是否显示
        bool show = tab.ShowContent();
        // If the target refuses to show, the tab just hidden is shown again, so one tab stays
        // visible.
        if (!show)
        {
            curTab.ShowContent();
        }
        if (show)
        {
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
    }


}
