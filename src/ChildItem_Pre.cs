/*
 * Drives one child's button row in the list. Init stores the controller and child, writes the
 * name, age and sex, and wires the click to ChildController.ShowOnlyOneMsg, which opens or closes
 * the matching detail row.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChildItem_Pre : MonoBehaviour
{
    Child child;
    public Button btn;
    public Text name_text;
    public Text age;
    public Text sex;
    public GameObject msgBg;

    [HideInInspector]
    public ChildController m_ChildController;
    public void Init(Child child, ChildController m_ChildController)
    {
        this.m_ChildController = m_ChildController;
        SetChild(child);
        SetMsg();
        SetBtnEvent();
    }
    public void SetChild(Child child)
    {
        this.child = child;
    }

    public void SetMsg()
    {
        name_text.text = child.name;
        age.text = child.age + "岁";
        sex.text = child.sex;
    }

    public void SetBtnEvent()
    {
        // Clearing the listeners first means calling SetBtnEvent again still leaves a single click
        // handler.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            m_ChildController.ShowOnlyOneMsg(child);
        });
    }

}
