/*
 * Keeps the ranking of heat for each film genre, together with its on-screen list. Init builds
 * fresh FilmHeatData and one card per FilmingType in rank order, and UpdateFilmHeatNextYear
 * advances the data. UpdateNextYearUI compares each genre's rank with last year's to set an arrow,
 * then reorders the cards to match. The card dictionary must hold every genre found in
 * FilmHeatDic.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class BBC_FilmingHeatController : MonoBehaviour
{
    public Transform parent_trans;
    public FilmHeatData filmHeatData;

    public BBC_FilmHeat filmHeatPf;

    /// <summary>
    /// 电影热度(界面显示用)
    /// </summary>
    public Dictionary<FilmingType, BBC_FilmHeat> BBC_FilmHeatDic = new Dictionary<FilmingType, BBC_FilmHeat>();

    /// <summary>
    /// 初始化电影热度
    /// </summary>
    public void Init()
    {
        //创建热度类型数据
        filmHeatData = new FilmHeatData();
        //清空电影热度数据
        BBC_FilmHeatDic.Clear();
        for (int i = 0; i < parent_trans.childCount; i++)
        {
            Destroy(parent_trans.GetChild(i).gameObject);
        }

        //创建电影热度数据初始化
        this.filmHeatData.Init();

        //创建电影热度预设体
        FilmingType type = FilmingType.Action;
        // Counts the names in FilmingType; the Action value serves only to reach the enum type.
        int count = System.Enum.GetNames(type.GetType()).Length;
        for (int j = 0; j < count; j++)
        {
            BBC_FilmHeat filmHeat = Instantiate(filmHeatPf, parent_trans).GetComponent<BBC_FilmHeat>();
            // Heat values act as ranks, so card j shows the genre whose value is j + 1. Ranks must
            // run from 1 to count with no gaps. A miss yields the default pair, and a second miss
            // makes Add throw on a repeated key.
            KeyValuePair<FilmingType, float> ss = filmHeatData.FilmHeatDic.FirstOrDefault(q => q.Value == (j + 1));
            filmHeat.BBC_FilmHeatPfUpdate((int)ss.Value, ss.Key, 0, true);

            BBC_FilmHeatDic.Add(ss.Key, filmHeat);
        }

    }

    /// <summary>
    /// 每年
    /// </summary>
    public void UpdateFilmHeatNextYear()
    {
        this.filmHeatData.UpdateFilmHeatNextYear();
    }

    public void UpdateNextYearUI()
    {
        if (filmHeatData.FilmHeatDicLastYear.Count > 0)
        {
            foreach (var ss in filmHeatData.FilmHeatDic)
            {
                // A smaller number is a better rank, so a value below last year's counts as a
                // rise: 4 last year and 2 now gives a rise, arrow index 1.
                if (ss.Value < filmHeatData.FilmHeatDicLastYear[ss.Key])
                {
                    this.BBC_FilmHeatDic[ss.Key].filmHeatState = FilmHeatState.rise;
                    this.BBC_FilmHeatDic[ss.Key].BBC_FilmHeatPfUpdate((int)ss.Value, ss.Key, 1, false);
                }
                else if (ss.Value > filmHeatData.FilmHeatDicLastYear[ss.Key])
                {
                    this.BBC_FilmHeatDic[ss.Key].filmHeatState = FilmHeatState.decline;
                    this.BBC_FilmHeatDic[ss.Key].BBC_FilmHeatPfUpdate((int)ss.Value, ss.Key, 2, false);
                }
                else
                {
                    this.BBC_FilmHeatDic[ss.Key].filmHeatState = FilmHeatState.constant;
                    this.BBC_FilmHeatDic[ss.Key].BBC_FilmHeatPfUpdate((int)ss.Value, ss.Key, 0, false);
                }
            }
        }

        //修正热度排名
        foreach (var ss in BBC_FilmHeatDic)
        {
            // Moves each card to its displayed rank minus one, so rank 1 goes to the top. Moving a
            // card shifts its neighbours, so the same pass runs twice to settle any cards the
            // first pass displaced. int.Parse throws if the label is not a number.
            int siblingIndex = int.Parse(ss.Value.tx_filmTypeNum.text) - 1;
            if (parent_trans.transform.GetChild(siblingIndex).GetComponent<BBC_FilmHeat>() != ss.Value)
            {
                ss.Value.transform.SetSiblingIndex(int.Parse(ss.Value.tx_filmTypeNum.text) - 1);
            }
        }
        foreach (var ss in BBC_FilmHeatDic)
        {
            int siblingIndex = int.Parse(ss.Value.tx_filmTypeNum.text) - 1;
            if (parent_trans.transform.GetChild(siblingIndex).GetComponent<BBC_FilmHeat>() != ss.Value)
            {
                ss.Value.transform.SetSiblingIndex(int.Parse(ss.Value.tx_filmTypeNum.text) - 1);
            }
        }

    }

}
