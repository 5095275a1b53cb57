/*
 * Keeps a heat rank for every filming genre and the ranks of the year before. Init gives each
 * genre a distinct random rank from 1 to the number of genres. UpdateFilmHeatNextYear saves the
 * current ranks, adds random noise to each one, then ranks them again as 1 to the number of
 * genres. Both methods read every genre by casting 0 to count − 1 to FilmingType.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Linq;

public class FilmHeatData
{
    public Dictionary<FilmingType, float> FilmHeatDic = new Dictionary<FilmingType, float>();
    public Dictionary<FilmingType, float> FilmHeatDicLastYear = new Dictionary<FilmingType, float>();

    public FilmHeatData()
    { }

    public void Init()
    {
        FilmHeatDic.Clear();

        FilmingType type = FilmingType.Action;
        // The genre count is the number of names in the FilmingType enum.
        int count = Enum.GetNames(type.GetType()).Length;

        // Shuffles 1..count by sorting on new GUIDs, giving a random permutation. Example: with
        // three genres the result could be [2, 3, 1].
        int[] array = Enumerable.Range(1, count).OrderBy(t => Guid.NewGuid()).Take(count).ToArray();

        for (int i = 0; i < count; i++)
        {
            // Add throws on a duplicate key, which is why the dictionary is cleared first.
            FilmHeatDic.Add((FilmingType)i, array[i]);
        }

        FilmHeatDic = FilmHeatDic.OrderBy(objDic => objDic.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

    }


    //更新下一年的热度
    public void UpdateFilmHeatNextYear()
    {
        // Saves this year's ranks before they are changed.
        FilmHeatDicLastYear.Clear();

        foreach (var data in FilmHeatDic)
        {
            FilmHeatDicLastYear.Add(data.Key, data.Value);
        }

        FilmingType type = FilmingType.Action;
        int count = Enum.GetNames(type.GetType()).Length;

        for (int i = 0; i < count; i++)
        {
            try
            {
                if (FilmHeatDic.TryGetValue((FilmingType)i,out float value))
                {
                    // Adds noise uniform in [−BoxOfficeFloat, BoxOfficeFloat] (±5 by default) to
                    // the rank, so genres with nearby ranks may swap places.
                    float num = value + UnityEngine.Random.Range(-1f, 1f) * GameDataController.m_filmingConfigData.BoxOfficeFloat;
                    FilmHeatDic[(FilmingType)i] = num;

                }
                else
                {
                    throw new Exception("FilmHeatDic字典Key不存在");
                }

            }
            catch (Exception ex)
            {
                Debug.LogError(ex.Message);
                // The error is logged and then rethrown, so a missing genre stops the update.
                throw;
            }


        }

        // Sorts by noisy value, lowest first, and then gives ranks 1..count in that order.
        // Example: values 3.4, 0.2 and 4.1 become ranks 2, 1 and 3.
        FilmHeatDic = FilmHeatDic.OrderBy(objDic => objDic.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

        List<FilmingType> types = new List<FilmingType>(FilmHeatDic.Keys);
        for (int i = 0; i < types.Count; i++)
        {
            FilmHeatDic[types[i]] = i + 1;
        }
    }
}
