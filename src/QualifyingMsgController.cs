/*
 * Runs the rank table of one game: seven rivals plus the player. Each rival gets a random asset,
 * rush value and retirement age from the rival character of the player's level. NextYear grows
 * each working rival's asset by a rate drawn from a rush or keep income table, then ranks and
 * redraws all rows. After the player retires, CheckAllRetireAge keeps stepping years until every
 * rival has retired. The final table comes from OrderAndShow, or from OrderAndShowNoFullGame when
 * the player left early.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class QualifyingMsgController : MonoBehaviour
{
    public Transform tfContent;
    public GameObject objPersonPre;                     //一行：排名、名字、省份、资产

    //对手人数：加上玩家共8人，对应排名表的1..8名
    private const int rivalCount = 7;
    //提前退休(未跑完全程)的玩家排名，排名表中显示为逃跑
    private const int runAwayRankNum = 9;

    //玩家保持年龄的一年，对手也不增加年龄
    [HideInInspector]
    public bool tag_keepAge;

    /// <summary>
    /// 对手：显示信息与各自的性格、年龄
    /// </summary>
    private class Rival
    {
        public QualifyingMsgPerson person;
        public float rush;              //莽撞值(百分比)：每年以此概率用冲刺收益表，否则用保守收益表
        public bool tag_exRush;         //资产达到临界值后已追加过额外莽撞值
        public int age;
        public int retireAge;
    }

    private QualifyingRivalCharacter character;
    private List<Rival> listRivals = new List<Rival>();
    private List<QualifyingMsgPerson> listPersons = new List<QualifyingMsgPerson>();
    private QualifyingMsgPerson playerPerson = new QualifyingMsgPerson();

    /// <summary>
    /// 按玩家当前段位的对手性格生成对手
    /// </summary>
    public void Init(QualifyingSmallLevel lv)
    {
        // The character must match both the big level of lv's parent and lv's own small level.
        character = GameDataController.dicRivalCharacter.Values.FirstOrDefault(c => c.bigLv == lv.fatherLevel.bigLevel && c.smallLv == lv.smallLevel);
        listRivals.Clear();
        listPersons.Clear();
        tag_keepAge = false;

        // A fresh player entry on each Init; UpdatePlayerPerson fills it in when ranking.
        playerPerson = new QualifyingMsgPerson();
        playerPerson.tag_isPlayer = true;
        listPersons.Add(playerPerson);

        for (int i = 0; i < rivalCount; i++)
        {
            Rival rival = new Rival();
            rival.person = new QualifyingMsgPerson();
            rival.person.name = GetRandom(GameDataController.QualifyingPersonLastName_Data) + GetRandom(GameDataController.QualifyingPersonFirstName_Data);
            rival.person.province = GetRandom(GameDataController.QualifyingProvinceName_Data);
            // An integer drawn between initMoneyMin and initMoneyMax, both included, times the
            // coefficient; e.g. 5 to 10 with coefficient 10000 gives 50000 to 100000 in steps of
            // 10000.
            rival.person.asset = Random.Range(character.initMoneyMin, character.initMoneyMax + 1) * character.initMoneyCoefficient;
            rival.rush = Random.Range(character.rushMin, character.rushMax);
            // Ages start at GameDataController.year, and a rival counts as retired once age
            // reaches retireAge.
            rival.age = GameDataController.year;
            rival.retireAge = Random.Range(character.retiredMin, character.retiredMax + 1);
            listRivals.Add(rival);
            listPersons.Add(rival.person);
        }
    }

    /// <summary>
    /// 未退休的对手过一年：按莽撞值抽收益表，再按表抽收益率(百分比)
    /// </summary>
    public void NextYear()
    {
        foreach (Rival rival in listRivals)
        {
            // NextYear leaves a retired rival's asset and age unchanged.
            if (rival.age >= rival.retireAge)
            {
                continue;
            }
            // rush is a percentage: with rush 30, about 30 rolls in 100 use the rush table.
            int incomeID = Random.Range(0f, 100f) < rival.rush ? character.rushIncomeID : character.keepIncomeID;
            float rate = GetIncomeRate(GameDataController.dicQualifyingRivalIncomeRateData[incomeID]);
            // rate is a percentage: an asset of 1,000,000 at rate 12.5 gains 125,000, and the cast
            // drops any fraction.
            rival.person.asset += (long)(rival.person.asset * rate / 100f);

            // The extra rush is added at most once per rival, in the first year its asset reaches
            // the threshold.
            if (!rival.tag_exRush && rival.person.asset >= GameDataController._instance.AddExRushValueStandard)
            {
                rival.tag_exRush = true;
                rival.rush += Random.Range(character.exRushMin, character.exRushMax);
            }
            if (!tag_keepAge)
            {
                rival.age++;
            }
        }
        tag_keepAge = false;
        OrderAndShow();
    }

    //三档收益率按权重抽一档，再在该档的范围内取值
    private float GetIncomeRate(QualifyingRivalIncomeRate data)
    {
        // E.g. with weights 50, 30 and 20, r below 50 takes band one, 50 to 80 takes band two, and
        // the rest takes band three.
        float r = Random.Range(0f, data.rate1 + data.rate2 + data.rate3);
        if (r < data.rate1)
        {
            return Random.Range(data.incomeRateMin_rate1, data.incomeRateMax_rate1);
        }
        if (r < data.rate1 + data.rate2)
        {
            return Random.Range(data.incomeRateMin_rate2, data.incomeRateMax_rate2);
        }
        return Random.Range(data.incomeRateMin_rate3, data.incomeRateMax_rate3);
    }

    private string GetRandom(List<string> list)
    {
        return list[Random.Range(0, list.Count)];
    }

    /// <summary>
    /// 玩家退休后，对手未全部退休时每次再过一年；全部退休才返回true
    /// </summary>
    public bool CheckAllRetireAge()
    {
        // Advances at most one year per call, and returns true only when no rival is still
        // working.
        if (listRivals.Any(r => r.age < r.retireAge))
        {
            NextYear();
        }
        return listRivals.All(r => r.age >= r.retireAge);
    }

    public QualifyingMsgPerson GetPlayerPerson()
    {
        return playerPerson;
    }

    /// <summary>
    /// 按排名排好的所有人(含玩家)
    /// </summary>
    public List<QualifyingMsgPerson> GetMsgPersons()
    {
        return listPersons;
    }

    /// <summary>
    /// 跑完全程：所有人按资产排名1..N
    /// </summary>
    public void OrderAndShow()
    {
        UpdatePlayerPerson();
        // The player's asset is refreshed first, so ranks use the current total; equal assets keep
        // their earlier order.
        listPersons = listPersons.OrderByDescending(p => p.asset).ToList();
        for (int i = 0; i < listPersons.Count; i++)
        {
            listPersons[i].rankNum = i + 1;
        }
        ShowPersons();
    }

    /// <summary>
    /// 未跑完全程：对手按资产排名，玩家排最后并记为逃跑
    /// </summary>
    public void OrderAndShowNoFullGame()
    {
        UpdatePlayerPerson();
        // Only the seven rivals are ranked here, taking ranks one to seven, before the player is
        // added last with runAwayRankNum.
        listPersons = listPersons.Where(p => !p.tag_isPlayer).OrderByDescending(p => p.asset).ToList();
        for (int i = 0; i < listPersons.Count; i++)
        {
            listPersons[i].rankNum = i + 1;
        }
        playerPerson.rankNum = runAwayRankNum;
        listPersons.Add(playerPerson);
        ShowPersons();
    }

    private void UpdatePlayerPerson()
    {
        playerPerson.name = PlayerPrfsTools.PlayData.name;
        playerPerson.province = LocationByIP.currentLocation;
        playerPerson.asset = GameDataController._instance.m_Player.GetTotalMoney();
    }

    private void ShowPersons()
    {
        HidePerson();
        foreach (QualifyingMsgPerson person in listPersons)
        {
            GameObject objPerson = Instantiate(objPersonPre, tfContent);
            // The row's children in order are rank, name, province and asset.
            objPerson.transform.GetChild(0).GetComponent<Text>().text = person.rankNum + string.Empty;
            objPerson.transform.GetChild(1).GetComponent<Text>().text = person.name;
            objPerson.transform.GetChild(2).GetComponent<Text>().text = person.province;
            objPerson.transform.GetChild(3).GetComponent<Text>().text = person.asset.ToString("N0");
        }
    }

    /// <summary>
    /// 清除显示的人物
    /// </summary>
    public void HidePerson()
    {
        foreach (Transform tf in tfContent)
        {
            Destroy(tf.gameObject);
        }
    }

    /// <summary>
    /// 开局前恢复默认界面(结算动画会把它隐藏)
    /// </summary>
    public void ShowMsg_Default()
    {
        gameObject.SetActive(true);
        HidePerson();
    }
}
