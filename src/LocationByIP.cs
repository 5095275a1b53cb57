/*
 * Looks up the player's province from their IP address. Start runs a coroutine that fetches the
 * public IP from url, sends it to the location service, and parses the JSON reply into localData
 * with LitJson. The province goes into the static currentLocation, which GetProvince returns and
 * which stays empty until the lookup succeeds. Exceptions from either step are printed and not
 * rethrown. Awake stores this component in the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocationByIP : MonoBehaviour {
    public static LocationByIP instance;
    private localData m_localData = null;
    public static string currentLocation = string.Empty;
    public string url = "http://www.3322.org/dyndns/getip";
    public string localUrl_01 = "http://api.map.baidu.com/location/ip?ip=";

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () 
    {
        StartCoroutine(GetPlayerLocal());
	}

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 返回省份
    /// </summary>
    public string GetProvince()
    {
        return currentLocation;
    }

    public IEnumerator GetPlayerLocal()
    {
        // Waiting one frame lets Start return before any request is made.
        yield return null;


        WWW www = new WWW(url);
        yield return www;
        string ip = string.Empty;
        try
        {
            string str = www.text;
            // Only the first line of the reply is taken as the IP; any exception here is printed,
            // and the lookup below still runs with whatever ip holds.
            string[] strArr = str.Split('\n');
            ip = strArr[0];
        }
        catch (System.Exception e)
        {
            print(e);
        }
        string localUrl_02 = "&ak=YOUR_BAIDU_MAP_AK&coor=bd09ll";
        string localUrl = localUrl_01 + ip + localUrl_02;
        WWW www_local = new WWW(localUrl);
        yield return www_local;
        try
        {
            string str2 = www_local.text;
            // LitJson fills localData's public fields by matching JSON key names, so the classes
            // below must mirror the shape of the reply.
            m_localData = LitJson.JsonMapper.ToObject<localData>(str2);//利用插件把json字符串转换成对象
            if (m_localData != null)
            {
                // A missing content or address_detail throws here and is caught below, leaving
                // currentLocation unchanged.
                currentLocation = m_localData.content.address_detail.province;//获取的是省
            }
        }
        catch (System.Exception e)
        {
            print(e);
        }
    }
}
//下面的类是根据json字符串而对应创建的，null是json字符串中的没有提供初始化的字符串，小括号是json字符串中的值。
public class localData
{
    public string address;//"当前定位的大致地址"
    public Content content;
    public int status;//"返回结果状态值， 成功返回0"

    public localData()
    {

    }
}

[System.Serializable]
public class Content//"经过坐标转换后的经纬度"
{
    public string address;//"当前定位的大致地址"
    public Address_Detail address_detail;
    public Point point;

}

public class Address_Detail
{
    public string city = null;
    public int city_code=0;
    public string district = null;
    public string province  = string.Empty;
    public string street = null;
    public string street_number = null;
}

public class Point
{
    public string x = null;
    public string y = null;
}
