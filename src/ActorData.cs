/*
 * Actor record built on FilmerData; the full constructor fills the inherited fields, keeps the
 * caller's FilmingType-to-int dictionary by reference and marks the actor unused.
 */
using System.Collections.Generic;

public class ActorData : FilmerData
{
    public Dictionary<FilmingType, int> ActorData_Dic = new Dictionary<FilmingType, int>();

    public ActorData()
    {
    }

    public ActorData(int id, string name, string quality, FilmerType type, Dictionary<FilmingType, int> ActorData_Dic)
    {
        this.id = id;
        this.name = name;
        this.quality = quality;
        filmerType = type;
        this.ActorData_Dic = ActorData_Dic;
        ifUsed = false;
    }
}
