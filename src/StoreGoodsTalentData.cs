public class StoreGoodsTalentData {
    /// <summary>
    /// 唯一ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 固定值(获取的天赋点数)
    /// </summary>
    public int fixedValue;
    /// <summary>
    /// 额外值(额外获取的天赋点数)
    /// </summary>
    public int exValue;
    /// <summary>
    /// 价格
    /// </summary>
    public int cost;
    /// <summary>
    /// 显示角标
    /// </summary>
    public bool tag_showCornerMark;
    /// <summary>
    /// 角标上的文本
    /// </summary>
    public string strCornerMark;
    /// <summary>
    /// 钻石图标名称
    /// </summary>
    public string iconName;
    /// <summary>
    /// 商品代码
    /// </summary>
    public string goodsCode;
}
