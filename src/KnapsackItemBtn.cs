/*
 * A tab button for the bag screen. On click it clears the previous tab's red point, registers
 * itself as the current tab, hides every tab's content and shows its own. It then highlights
 * itself, hides its own red point and rechecks the detail red point.
 */
using UnityEngine;
public class KnapsackItemBtn : MonoBehaviour
{
    public KnapsackController m_KnapsackController;
    public ButtonListSetUIController m_ButtonListSetUIController;
    public CheckDetailRedPointShow m_CheckDetailRedPointShow;
    public GameObject objContent;
    public GameObject objRedPoint;

    void OnEnable()
    {

    }
    public void ItemButtonEvent()
    {
        GameSoundController._instance.PlayOnClickButtonSound();
        m_KnapsackController.HideCurTabRedPoint();
        m_KnapsackController.SetCurTab(this);
        m_KnapsackController.KnapsackItemHide();
        objContent.SetActive(true);
        m_ButtonListSetUIController.SetHighLightExceptMe(this.gameObject);
        HideRedPoint();
        m_CheckDetailRedPointShow.CheckRedPointActive();
    }
    /// <summary>
    /// 隐藏背包红点
    /// </summary>
    public void HideRedPoint()
    {
        objRedPoint.SetActive(false);
    }
}
