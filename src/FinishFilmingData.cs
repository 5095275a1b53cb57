/*
 * Holds the record of one finished film: its investment, director, genres, actors and results such
 * as box office, income and rating.
 */
using System.Collections.Generic;

public class FinishFilmingData
{
    public int ID;
    public string name;
    /// <summary>
    /// 投资经费
    /// </summary>
    public long investment_Amount;
    public DirectorData director;
    public List<FilmingType> filmingTypesList = new List<FilmingType>();
    public List<ActorData> actorList = new List<ActorData>();
    public long boxOffice;
    public float wordOfMouth;
    public long incomes;
    public float rating;
}
