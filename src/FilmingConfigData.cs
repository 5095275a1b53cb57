/*
 * Holds the tuning numbers for filming: investment amounts, box office bounds, draw costs and the
 * parameters of the director, actor, match, market and investment formulas.
 */
using UnityEngine;

public class FilmingConfigData
{
    /// <summary>
    /// Starts with five zeroed investment amounts until it is filled.
    /// </summary>
    public long[] Investment_Amount_Array = new long[5];
    public float totalBoxOffice_min;
    public float totalBoxOffice_max;
    public long totalBoxOffice;
    public long randomDirectorCost;
    public long randomActorCost;
    public float renownNum;
    public float incomesNum;
    public int createActorCost;

    //导演公式参数
    public int directK1;
    public int directB1;

    //演员公式参数
    public int actorK2;
    public float actorB2;
    public float actorN2;

    /// <summary>
    /// 拍电影匹配参数
    /// </summary>
    public float matker_MatchK4;
    public int matker_MatchB4;
    public float matker_MatchN4;

    /// <summary>
    /// 市场系数 的公式参数
    /// </summary>
    public float market_modulusK5;
    /// <summary>
    /// 市场系数 的公式参数
    /// </summary>
    public float market_modulusN5;

    /// <summary>
    /// 投资额比例 的公式参数
    /// </summary>
    public float investN6;
    /// <summary>
    /// Used by FilmHeatData as the maximum random change of a genre's heat in one year.
    /// </summary>
    public int BoxOfficeFloat = 5;
}
