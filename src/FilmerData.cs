/// <summary>
/// 导演和演员的基类
/// </summary>
public class FilmerData
{
    public int id;
    public string name;
    public string quality;
    public FilmerType filmerType;
    /// <summary>
    /// Both constructors leave this false; the parameterless one relies on the default value, and
    /// the full one sets it explicitly.
    /// </summary>
    public bool ifUsed;

    public FilmerData()
    {
    }

    public FilmerData(int id, string name, string quality, FilmerType type)
    {
        this.id = id;
        this.name = name;
        this.quality = quality;
        filmerType = type;
        ifUsed = false;
    }
}
