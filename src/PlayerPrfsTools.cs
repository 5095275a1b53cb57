/*
 * Saves and loads the player's save data as JSON in PlayerPrefs. A lazily created singleton
 * provides the methods, and the static PlayData field holds the live save object that the other
 * classes read and change. SaveUserData replaces PlayData with the object it is given and writes
 * it under the LocalSelfData key at once.
 */
using UnityEngine;
using System;

public class PlayerPrfsTools
{
    private static PlayerPrfsTools instance;
    private PlayerPrfsTools () { }

    /// <summary>
    /// Created on first access, with no locking.
    /// </summary>
    public static PlayerPrfsTools Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerPrfsTools ();
            }
            return instance;
        }
    }

    /// <summary>
    /// 静态写入数据。将PlayData写入到PlayData
    /// </summary>
    public static LocalSelfJsonData PlayData = new LocalSelfJsonData ();

    /// <summary>
    /// 将  Json字符串 转成 格式数据
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    /// <param name="str">数据</param>
    /// <returns></returns>
    public T PlayerPrfsStringToObject<T> (string str)
    {
        // str is the PlayerPrefs key, not JSON. Its stored text is parsed into a new T.
        string content = PlayerPrefs.GetString(str);

        T objectDataInfo = UnityEngine.JsonUtility.FromJson<T>(content);

        return objectDataInfo;
    }

    /// <summary>
    /// Json文件转化成Json字符串
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    /// <param name="strTarget">目标变量命名</param>
    /// <param name="content">数据</param>
    public void ObjectToPlayerPrfsString<T> (string strTarget, T content)
    {
        // Serialises content with JsonUtility, stores it under strTarget and flushes PlayerPrefs
        // right away.
        var str = UnityEngine.JsonUtility.ToJson(content);
        PlayerPrefs.SetString(strTarget, str);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 写入传家宝记录
    /// </summary>
    public void WriteHeirloomTreasureData(LocalSelfJsonData ls = null)
    {
        // With no argument, the shared PlayData receives the current heirloom list and is saved.
        if (ls == null)
        {
            ls = PlayData;
        }

        TreasureList tre = new TreasureList();
        tre.listTreasureState = GameDataController.m_curHeirloomTreasureData;
        ls.heirloomState = tre;
        SaveUserData(ls);
    }

    /// <summary>
    /// 获取本地存档数据
    /// </summary>
    public void GetUserData()
    {
        string logStr = PlayerPrefs.GetString("LocalSelfData");

        try
        {
            // If parsing throws, the exception is logged and PlayData keeps its earlier object.
            PlayData = JsonUtility.FromJson<LocalSelfJsonData>(logStr);

        }
        catch (Exception e)
        {
            Debug.Log(e);
        }


    }

    /// <summary>
    /// 保存存档到手机
    /// </summary>
    /// <param name="t_PlayData"></param>
    public void SaveUserData(LocalSelfJsonData t_PlayData)
    {
        // Replaces the shared PlayData before saving, so later readers see the object that was
        // passed in.
        PlayData = t_PlayData;

        string s = JsonUtility.ToJson(PlayData);
        PlayerPrefs.SetString("LocalSelfData", s);
        PlayerPrefs.Save();
    }
}
