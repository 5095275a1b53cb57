/*
 * Base behaviour for one tab button. Showing or hiding it toggles the linked content object, swaps
 * the background sprite and restyles the label colour and the two Outline components on the first
 * child. Subclasses override ShowCondition and HideCondition to block a switch; both return true
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScienceTreeTabButtonBase : MonoBehaviour
{

    /// <summary>
    /// 关联的内容框
    /// </summary>
    public GameObject objRelationCont; 

    //显示/隐藏背景
    public Image img;

    public Text tx;

    public Sprite normalSprite;//以下两个sprite会优先使用

    public Sprite highSprite;

    public ScienceTreeTabBtnController m_TabBtnAndContentController;//以下两个sprite会在没有上一个sprite情况下使用


    /// <summary>
    /// 显示页签按钮及内容
    /// </summary>
    public virtual void ShowContent(bool selfSprite = false)
    {
        objRelationCont.SetActive(true);

        // With selfSprite the button's own sprites are used; otherwise the controller's sprites
        // are used. When showing, the highlight colour and outlines are applied only on the
        // controller path.
        if (selfSprite)
        {
            img.sprite = highSprite;
        }
        else
        {
            if (m_TabBtnAndContentController != null)
            {
                img.sprite = m_TabBtnAndContentController.highSprite;

                tx.color = new Color(1f, 0.349f, 0.094f, 1f);
                
                // Requires the first child to carry at least two Outline components; with fewer,
                // the index access throws.
                this.transform.GetChild(0).GetComponents<Outline>()[0].enabled = true;
                this.transform.GetChild(0).GetComponents<Outline>()[1].enabled = true;
            }
        }

    }

    /// <summary>
    /// 隐藏页签按钮及内容
    /// </summary>
    public virtual void HideContent(bool selfSprite = false)
    {
        objRelationCont.SetActive(false);

        if (selfSprite)
        {
            img.sprite = normalSprite;
        }
        else
        {
            if (m_TabBtnAndContentController != null)
            {
                img.sprite = m_TabBtnAndContentController.normalSprite;
            }
        }
        // The colour and outline reset runs on both sprite paths, even when no controller is set.
        tx.color = new Color(0.415f, 0.349f, 0.317f, 1f);
        this.transform.GetChild(0).GetComponents<Outline>()[0].enabled = false;
        this.transform.GetChild(0).GetComponents<Outline>()[1].enabled = false;
    }

    /// <summary>
    /// 当前页签的显示条件
    /// </summary>
    /// <returns></returns>
    public virtual bool ShowCondition(ScienceTreeTabButtonBase targetTab)
    {
        return true;
    }

    /// <summary>
    /// 当前页签的隐藏条件
    /// </summary>
    /// <returns></returns>
    public virtual bool HideCondition(ScienceTreeTabButtonBase targetTab)
    {
        return true;
    }



}
