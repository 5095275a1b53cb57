/*
 * Defines tab buttons that link a Button and Image to a content object and swap its sprite between
 * a normal and a highlighted state. TabButtonBase gates both changes on overridable conditions and
 * returns whether the change happened. Tab_LocalTop and Tab_WorldTop recolor text and toggle
 * outlines instead of activating content. When they are shown through their controller, they tell
 * a TopController which leaderboard panel to display.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabButtonBase : MonoBehaviour
{
    /// <summary>
    /// 页签所关联的物体
    /// </summary>
    public GameObject objRelationCont;
    public Button btn;
    public Image img;
    public Sprite normalSprite;
    public Sprite highSprite;

    public TabBtnAndContentController m_TabBtnAndContentController;

    /// <summary>
    /// Activates the content only if ShowCondition allows it. Passing true uses this tab's own
    /// highSprite; otherwise the controller's highSprite is used, if one is set. Returns false,
    /// with nothing changed, when the condition refuses.
    /// </summary>
    public bool ShowContent(bool selfSprite = false)
    {
        if (ShowCondition())
        {
            objRelationCont.SetActive(true);
            if (selfSprite)
            {
                img.sprite = highSprite;
            }
            else if (m_TabBtnAndContentController != null)
            {
                img.sprite = m_TabBtnAndContentController.highSprite;
            }
            return true;
        }
        return false;

    }

    /// <summary>
    /// Mirror of ShowContent: it deactivates the content and applies the normal sprite, returning
    /// false untouched if HideCondition refuses.
    /// </summary>
    public bool HideContent(bool selfSprite = false)
    {
        if (HideCondition())
        {
            objRelationCont.SetActive(false);
            if (selfSprite)
            {
                img.sprite = normalSprite;
            }
            else if (m_TabBtnAndContentController != null)
            {
                img.sprite = m_TabBtnAndContentController.normalSprite;
            }
            return true;
        }
        return false;

    }

    //用于判断当前tab是否显示的条件
    public virtual bool ShowCondition()
    {
        return true;
    }
    //用于判断是否让当前tab隐藏的条件
    public virtual bool HideCondition()
    {
        return true;
    }
}


/// <summary>
/// Leaderboard tab whose content is the local or challenge panel of a TopController rather than
/// objRelationCont.
/// </summary>
public class Tab_LocalTop : ScienceTreeTabButtonBase
{
    public TopController m_TopController;
    /// <summary>
    /// Only the controller-sprite path turns the text white, enables the two Outline components on
    /// the first child and asks m_TopController to show local data. The selfSprite path changes
    /// only the sprite.
    /// </summary>
    public override void ShowContent(bool selfSprite = false)
    {
        if (selfSprite)
        {
            img.sprite = highSprite;
        }
        else if (m_TabBtnAndContentController != null)
        {

            img.sprite = m_TabBtnAndContentController.highSprite;
            tx.color = new Color(1f, 1f, 1f, 1f);
            transform.GetChild(0).GetComponents<Outline>()[0].enabled = true;
            transform.GetChild(0).GetComponents<Outline>()[1].enabled = true;

            m_TopController.ShowLocalData();
        }

    }

    public override void HideContent(bool selfSprite = false)
    {
        if (selfSprite)
        {
            img.sprite = normalSprite;
        }
        else if( m_TabBtnAndContentController != null)
        {
            img.sprite = m_TabBtnAndContentController.normalSprite;
        }
        // The dark text color and disabled outlines are applied whichever sprite path ran.
        tx.color = new Color(0.267f, 0.224f, 0.224f, 1f);
        transform.GetChild(0).GetComponents<Outline>()[0].enabled = false;
        transform.GetChild(0).GetComponents<Outline>()[1].enabled = false;
    }
}

/// <summary>
/// Same pattern as Tab_LocalTop, but showing it switches the TopController to the world leaderboard
/// panel.
/// </summary>
public class Tab_WorldTop : ScienceTreeTabButtonBase
{
    public TopController m_TopController;
    public override void ShowContent(bool selfSprite = false)
    {
        if (selfSprite)
        {
            img.sprite = highSprite;
        }
        else if (m_TabBtnAndContentController != null)
        {
            img.sprite = m_TabBtnAndContentController.highSprite;
            tx.color = new Color(1f, 1f, 1f, 1f);
            transform.GetChild(0).GetComponents<Outline>()[0].enabled = true;
            transform.GetChild(0).GetComponents<Outline>()[1].enabled = true;

            m_TopController.ShowWorldData();
        }

    }

    public override void HideContent(bool selfSprite = false)
    {
        if (selfSprite)
        {
            img.sprite = normalSprite;
        }
        else if (m_TabBtnAndContentController != null)
        {
            img.sprite = m_TabBtnAndContentController.normalSprite;
        }
        tx.color = new Color(0.267f, 0.224f, 0.224f, 1f);
        transform.GetChild(0).GetComponents<Outline>()[0].enabled = false;
        transform.GetChild(0).GetComponents<Outline>()[1].enabled = false;

    }
}
