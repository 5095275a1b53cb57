/*
 * Keeps the child toggles by ID and lets at most three be selected at once, coloring a selected
 * toggle's text white and the others black. A fourth selection is switched back off with a tip and
 * a failure sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToggleController : MonoBehaviour
{
    public Dictionary<int, ToggleBase> m_AllTogglesDic = new Dictionary<int, ToggleBase>();
    public Dictionary<int, ToggleBase> m_SelectedTogglesDic = new Dictionary<int, ToggleBase>();
    public Button Ok_Btn;
    public BBC_FilmingTip m_FilmingTip;

    public void Init()
    {
        // Selections are cleared before isOn is reset, so handlers left from an earlier Init reach
        // RemoveSelectDic with an empty selection and return at once.
        m_AllTogglesDic.Clear();
        m_SelectedTogglesDic.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each child needs a ToggleBase; for a repeated ID the first child is kept in the
            // dictionary, though every child is still reset and wired.
            var m_Toggle = transform.GetChild(i).GetComponent<ToggleBase>();
            if (!m_AllTogglesDic.ContainsKey(m_Toggle.ID))
            {
                m_AllTogglesDic.Add(m_Toggle.ID, m_Toggle);
            }

            m_Toggle.toggle.isOn = false;
            m_Toggle.InitValueChange();
        }

        foreach (var m_Toggle in m_AllTogglesDic)
        {
            m_Toggle.Value.tx_type.color = Color.black;
        }
    }

    /// <summary>
    /// 添加选中字典
    /// </summary>
    /// <param name="id"></param>
    public void AddSelectDic(int id)
    {
        ToggleBase m_Toggle;
        if (m_AllTogglesDic.TryGetValue(id, out m_Toggle))
        {
            if (m_SelectedTogglesDic.Count >= 3)
            {
                //当理想大于三个的时候
                if (m_Toggle.toggle.isOn)
                {
                    // Turning it off fires RemoveSelectDic, which does nothing because the ID was
                    // never added.
                    m_Toggle.toggle.isOn = false;
                    m_FilmingTip.gameObject.SetActive(true);
                    m_FilmingTip.Init(TipType.OnlyThree);
                    GameSoundController._instance.PlayOnClickButtonFailedSound();
                    return;
                }
            }            
        }

        if (m_SelectedTogglesDic.Count < 3)
        {
            if (m_AllTogglesDic.TryGetValue(id, out m_Toggle) && !m_SelectedTogglesDic.ContainsKey(id))
            {
                // Checking isOn skips calls made while the toggle is off.
                if (m_Toggle.toggle.isOn)
                {
                    m_SelectedTogglesDic.Add(m_Toggle.ID, m_Toggle);
                    m_Toggle.tx_type.color = Color.white;
                    GameSoundController._instance.PlayOnClickButtonSound();
                }
            }
        }
    }

    /// <summary>
    /// 移除选中字典
    /// </summary>
    /// <param name="id"></param>
    public void RemoveSelectDic(int id)
    {
        if (m_SelectedTogglesDic.Count <= 0)
        {
            return;
        }
        ToggleBase m_Toggle;
        if (m_AllTogglesDic.TryGetValue(id, out m_Toggle) && m_SelectedTogglesDic.ContainsKey(id))
        {
            // Removes only a selected ID whose toggle is really off.
            if (!m_Toggle.toggle.isOn)
            {
                m_SelectedTogglesDic.Remove(m_Toggle.ID);
                m_Toggle.tx_type.color = Color.black;
                GameSoundController._instance.PlayOnClickButtonCloseSound();
            }
        }
    }
    /// <summary>
    /// 隐藏物体
    /// </summary>
    public void Hide()
    {
        // Scales the grandparent's x to 0, hiding the panel while it stays active.
        transform.parent.parent.localScale=new Vector3(0,1,1);
    }
}
