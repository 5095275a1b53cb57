using LitJson;

public static class JsonTools {

    /// <summary>
    /// Jsondata与Json的转换{"a":["b",{"t":"y"}]}
    /// </summary>
    /// <returns>The data to json.</returns>
    /// <param name="funcName">Func name.</param>
    /// <param name="funcValue">Func value.</param>
    public static string JsonDataToJson(string funcName, JsonData funcValue) {
        JsonData jsDadRoot;
        JsonData jsDataArray = new JsonData();
        jsDataArray.Add(funcName);
        jsDataArray.Add(funcValue);
        jsDadRoot = jsDataArray;
        return JsonMapper.ToJson(jsDadRoot);
    }

    public static string StrToJson(string funcName, string funcValue) {
        return "[\""+funcName +"\"," + funcValue + "]";
    }

    public static JsonData JsonToJsonData(string json) {
        return JsonMapper.ToObject(json);
    }

    /// <summary>
    /// 获取方法名
    /// </summary>
    /// <returns>The func jsondata.</returns>
    /// <param name="json">Json.</param>
    public static string GetFuncName(string json) {
        return json.Split('"')[1];
    }

    /// <summary>
    /// 获取方法体
    /// </summary>
    /// <returns>The func body.</returns>
    /// <param name="json">Json.</param>
    public static string GetFuncBody(string json) {
        int first=json.IndexOf('{');
        int end=json.Length - 1;
        string funcBody =json.Substring(first,end - first);
        return funcBody;
    }
}
