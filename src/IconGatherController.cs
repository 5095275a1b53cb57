/*
 * Builds name-keyed lookups from the inspector-assigned sprite and texture lists; SetAllDicIcon
 * fills both dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Icon收集控制器
/// </summary>
public class IconGatherController : MonoBehaviour
{

    //源数据
    //-----------题目小图
    public List<Sprite> listIcon_Qualifying = new List<Sprite>();
    //-----------题目长图
    public List<Texture2D> listShare_Qualifying = new List<Texture2D>();


    //数据字典
    //-----------题目小图
    public Dictionary<string, Sprite> dicIcon_Qualifying = new Dictionary<string, Sprite>();
    //-----------题目长图
    public Dictionary<string, Texture2D> dicShare_Qualifying = new Dictionary<string, Texture2D>();


    /// <summary>
    /// Call once: Dictionary.Add throws ArgumentException on an existing key, so a second call, or
    /// two assets sharing a name, fails.
    /// </summary>
    public void SetAllDicIcon()
    {
        SetDicIcon_Challenge();
        SetDicShare_Challenge();
    }

    private void SetDicIcon_Challenge()
    {
        for (int i = 0; i < listIcon_Qualifying.Count; i++)
        {
            Sprite icon = this.listIcon_Qualifying[i];
            // Null slots in the list are skipped rather than added.
            if (icon != null)
            {
                dicIcon_Qualifying.Add(icon.name, icon);
            }
        }
    }

    private void SetDicShare_Challenge()
    {
        for (int i = 0; i < listShare_Qualifying.Count; i++)
        {
            Texture2D icon = this.listShare_Qualifying[i];
            if (icon != null)
            {
                // Keyed by the texture's asset name, the same name lookups must use.
                dicShare_Qualifying.Add(icon.name, icon);
            }
        }
    }

}
