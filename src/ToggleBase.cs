/*
 * Links a UI Toggle to a ToggleController by ID: switching on asks to add the ID to the selection,
 * and switching off asks to remove it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleBase : MonoBehaviour
{
    public int ID;
    public Toggle toggle;
    public Text tx_type;
    public ToggleController toggleController;

    public void InitValueChange()
    {
        toggle.onValueChanged.RemoveAllListeners();
        toggle.onValueChanged.AddListener((isOn) =>
        {
            if (isOn)
            {
                toggleController.AddSelectDic(ID);
            }
            else
            {
                toggleController.RemoveSelectDic(ID);
            }
        });
    }
}
