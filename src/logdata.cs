/*
 * Holds one captured log message and its stack trace and draws both as IMGUI labels, so Show only
 * works when called from OnGUI.
 */
using UnityEngine;

public class logdata
{
    public string output = "";
    public string stack = "";

    public static logdata Init(string o, string s)
    {
        return new logdata
        {
            output = o,
            stack = s
        };
    }

    public void Show()
    {
        GUILayout.Label(output);
        GUILayout.Label(stack);
    }
}
