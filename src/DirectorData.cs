/*
 * Director record built on FilmerData; the full constructor fills the inherited fields, keeps the
 * caller's FilmingType-to-int dictionary by reference and marks the director unused.
 */
using System.Collections.Generic;

public class DirectorData : FilmerData
{
    public Dictionary<FilmingType, int> DirectorData_Dic = new Dictionary<FilmingType, int>();

    public DirectorData()
    {
    }

    public DirectorData(int id, string name, string quality, FilmerType type, Dictionary<FilmingType, int> DirectorData_Dic)
    {
        this.id = id;
        this.name = name;
        this.quality = quality;
        filmerType = type;
        this.DirectorData_Dic = DirectorData_Dic;
        ifUsed = false;
    }
}
