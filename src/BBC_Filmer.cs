/*
 * Base for a film's hired roles: Init stores the id, player, tip, deal and operating panels that
 * subclasses use, OpenDealPopup is an empty hook to override, and QualityColor maps a quality
 * string to a text colour.
 */
using UnityEngine;
using UnityEngine.UI;


public class BBC_Filmer : MonoBehaviour
{
    public int id = 0;
    protected BBC_FilmingTip tipObj;
    protected BBC_FilmingDeal dealObj;
    protected Player m_Player;
    protected BBC_FilmingOperating operating;

    public virtual void Init(int id, Player Player, BBC_FilmingTip tip, BBC_FilmingDeal deal, BBC_FilmingOperating operating)
    {
        this.id = id;
        m_Player = Player;
        tipObj = tip;
        dealObj = deal;
        this.operating = operating;
    }
    public virtual void OpenDealPopup()
    {

    }
    
    /// <summary>
    /// Five quality strings have fixed colours; any other string gets new Color(), which is all
    /// zero and therefore fully transparent.
    /// </summary>
    public virtual Color QualityColor(string quality)
    {
        switch (quality)
        {
            case "橙":
                return new Color32(244,101,0,255);
            case "紫":
                return new Color32(116,49,141,255);
            case "蓝":
                return new Color32(52,112,181,255);
            case "绿":
                return new Color32(50,147,78,255);
            case "白":
                return new Color32(54,46,43,255);
            default:
                return new Color();
        }
    }
}
