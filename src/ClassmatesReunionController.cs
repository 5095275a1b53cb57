/*
 * Picks a weighted-random comparison category each time the object is enabled, ranks the player in
 * it, and turns the trigger event's current descale step back into the value needed to reach that
 * step's ranking boundary. Init must run first: SetRate builds cumulative start rates over the
 * type table and the total weight that RollType draws from, and SetParam caches the formula
 * coefficients. OnEnable then rolls the type, computes curRanking, hands the step count to the
 * trigger event and picks a background sprite. A smaller ranking is a better placing, with 1 the
 * best. The boundaries 85, 65, 45, 25, 5 and 1 are shared by GetAllDescaleTimes,
 * GetContourLineValue and the Car and House tier ranges.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ClassmatesReunionController : MonoBehaviour
{
	public Player m_Player;
	/// <summary>
	/// Sum of every type's weight, set by SetRate; it is the exclusive upper bound of RollType's
	/// draw and stays 0 until Init runs.
	/// </summary>
	int allWeight;
	public ClassmatesReunionTypeData curType;
	public ClassmatesReunionTriggerEvent m_ClassmatesReunionTriggerEvent;
	public ClassmatesReunionPointRun m_ClassmatesReunionPointRun;
	public long contourLineValue;
	public Image imgRunBg;
	public Transform tfRun;
	public Transform tfCircle;
	public Transform tfRunPoint;

	/// <summary>
	/// Stays -1 until SetRanking assigns it; a roll whose sort is None leaves the previous value in
	/// place.
	/// </summary>
	public int curRanking = -1;
	/// <summary>
	/// Written by RankForCar and RankForHouse with the name of the owned item whose ranking is
	/// highest.
	/// </summary>
	public string curBestCarName = string.Empty;
	public string curBestHouseName = string.Empty;

	/// <summary>
	/// Coefficients copied by SetParam; the money and reputation formulas use A as scale, B as
	/// offset and D + (decade - C) * E as a logarithm base.
	/// </summary>
	private float totalMoney_A;
	private float totalMoney_B;
	private float totalMoney_C;
	private float totalMoney_D;
	private float totalMoney_E; 

	private float reputation_A;
	private float reputation_B;
	private float reputation_C;
	private float reputation_D;
	private float reputation_E;

	private float health_A;
	private float health_B;
	private float health_C;
	private float health_D;
	private float health_E;

	public Sprite sp_1;
	public Sprite sp_2;
	public Sprite sp_3;
	public Sprite sp_4;
	public Sprite sp_5;
	public Sprite sp_6;

	/// <summary>
	/// SetRate must run before OnEnable's RollType, or allWeight is still 0 and no weighted draw is
	/// possible.
	/// </summary>
	public void Init()
	{
		SetRate();
		SetParam();
	}

	void OnEnable()
	{
		// Order matters: SetRanking reads curType.sort set by RollType, and SetTriggerData reads
		// curRanking set by SetRanking.
		RollType();
		SetRanking();
		SetTriggerData();
		RollBg();

	}

	void OnDisable()
	{
		// Keeps the circle and run-point children and destroys the rest. Destroy is deferred to
		// the end of the frame, so enumerating the transform while destroying its children is
		// allowed.
		foreach(Transform tf in tfRun)
		{
			if(tf.gameObject != tfCircle.gameObject && tf.gameObject != tfRunPoint.gameObject)
			{
				Destroy(tf.gameObject);
			}
		}
	}

	private void SetTriggerData()
	{ 
		m_ClassmatesReunionTriggerEvent.allDescaleTimes = GetAllDescaleTimes();
    }

	/// <summary>
	/// Bands: above 85 gives 0, 66–85 gives 1, 46–65 gives 2, 26–45 gives 3, 6–25 gives 4, and 5 or
	/// below (including -1) gives 5. For example, a ranking of 50 gives 2.
	/// </summary>
	public int GetAllDescaleTimes()
	{
		int time = 0;

		if(curRanking > 85)
		{
			time = 0;
		}
		else if( curRanking > 65)
		{
			time = 1;
		}
		else if(curRanking > 45)
		{
			time = 2;
		}
		else if(curRanking > 25)
		{
			time = 3;
		}
		else if(curRanking > 5)
		{
			time = 4;
		}
		else
		{
			time = 5;
		}

		return time;
	}

	public void RollType()
	{
		// rollNum falls in [0, allWeight). The backward loop picks the last entry whose cumulative
		// start is at most rollNum. With weights 10, 30 and 60 the starts are 0, 10 and 40, so a
		// roll of 25 picks the second entry. If nothing matches, curType keeps its old value.
		int rollNum =  UnityEngine.Random.Range(0 , allWeight); 

		List<ClassmatesReunionTypeData> list = GameDataController.ClassmatesReunion_TypeRate_Data;

		for(int i = list.Count - 1; i >= 0; i--)
		{
			if(rollNum >= list[i].rate)
			{
				curType = list[i];
				break;
			}
		}
	}

	 private void SetRate()
    {
        // Each entry's rate becomes the sum of the weights before it. This writes into the shared
        // GameDataController table entries.
        allWeight = 0;
		int count = GameDataController.ClassmatesReunion_TypeRate_Data.Count;
		List<ClassmatesReunionTypeData> list = GameDataController.ClassmatesReunion_TypeRate_Data;

		for(int i = 0; i < count; i++ )
		{
			if(i== 0)
			{
				list[i].rate = 0;
			}
			else
			{
				list[i].rate = list[i - 1].rate + list[i - 1].weight;
			}

			allWeight +=list[i].weight;
		} 
    }

	public void SetRanking()
	{ 
		switch(curType.sort)
		{
			case ClassmatesReunionSort.None:
				break;
			case ClassmatesReunionSort.TotalMoney:
				this.curRanking = RankForTotalMoney();
				break;
			case ClassmatesReunionSort.Health:
				this.curRanking = RankForHealth();
				break;
			case ClassmatesReunionSort.Reputation:
				this.curRanking = RankForReputation();
				break;
			case ClassmatesReunionSort.House:
				this.curRanking = RankForHouse();
				break;
			case ClassmatesReunionSort.Car:
				this.curRanking = RankForCar();
				break;
			default:
				this.curRanking = -1;
				break;
		}

		// Above 85 is the band where GetAllDescaleTimes returns zero steps.
		if(curRanking > 85)
		{ 
			m_ClassmatesReunionPointRun.tag_outOf85 = true;
		}
		else
		{ 
			m_ClassmatesReunionPointRun.tag_outOf85 = false;
        }
	}
	 
	public string GetContourLineValue()
	{
		string numStr = string.Empty;
		int curRanKing = 0;
		// Maps a step to its ranking boundary: 0→85, 1→65, 2→45, 3→25, 4→5, 5→1. Any other step
		// leaves 0.
		if(m_ClassmatesReunionTriggerEvent.curDescaleTime == 0)
		{
			curRanKing = 85;
		}
		else if(m_ClassmatesReunionTriggerEvent.curDescaleTime == 1)
		{
			curRanKing = 65;
		}
		else if(m_ClassmatesReunionTriggerEvent.curDescaleTime == 2)
		{
			curRanKing = 45;
		}
		else if(m_ClassmatesReunionTriggerEvent.curDescaleTime == 3)
		{
			curRanKing = 25;
		}
		else if(m_ClassmatesReunionTriggerEvent.curDescaleTime == 4)
		{
			curRanKing = 5;
		}
		else if(m_ClassmatesReunionTriggerEvent.curDescaleTime == 5)
		{
			curRanKing = 1;
		}

		switch(curType.sort)
		{
			case ClassmatesReunionSort.None:
				break;
			case ClassmatesReunionSort.TotalMoney:
				long num = ContourLineForTotalMoney(curRanKing);
				numStr = ChangeNumToWord(num);
				break;
			case ClassmatesReunionSort.Health:
				long health = ContourLineForHealth(curRanKing);
				numStr = health.ToString();
				break;
			case ClassmatesReunionSort.Reputation:
				long reputation = ContourLineForReputation(curRanKing);
				numStr = reputation.ToString();
				break;
			case ClassmatesReunionSort.House:
				// The boundary list holds only tiers 0–4, so step 5 reuses index 4.
				int time = m_ClassmatesReunionTriggerEvent.curDescaleTime;
				if(time >= 5)
				{
					time = 4;
				}
				numStr  = ContourLineForHouse(time);
        		break;
			case ClassmatesReunionSort.Car:
				int timeCar = m_ClassmatesReunionTriggerEvent.curDescaleTime;
				if(timeCar >= 5)
				{
					timeCar = 4;
				}
				numStr = ContourLineForCar(timeCar);
				break;
			default:
				numStr = string.Empty;
				break;
		}

		return numStr;
	}
	
	 
	public void SetParam()
	{
		totalMoney_A = GameDataController._instance.classmatesParamForTotalMoney_A;
		totalMoney_B = GameDataController._instance.classmatesParamForTotalMoney_B;
		totalMoney_C = GameDataController._instance.classmatesParamForTotalMoney_C;
		totalMoney_D = GameDataController._instance.classmatesParamForTotalMoney_D;
		totalMoney_E = GameDataController._instance.classmatesParamForTotalMoney_E;


		reputation_A = GameDataController._instance.classmatesParamForReputation_A;
		reputation_B = GameDataController._instance.classmatesParamForReputation_B;
		reputation_C = GameDataController._instance.classmatesParamForReputation_C;
		reputation_D = GameDataController._instance.classmatesParamForReputation_D;
		reputation_E = GameDataController._instance.classmatesParamForReputation_E;

		health_A = GameDataController._instance.classmatesParamForHealth_A;
		health_B = GameDataController._instance.classmatesParamForHealth_B;
		health_C = GameDataController._instance.classmatesParamForHealth_C;
		health_D = GameDataController._instance.classmatesParamForHealth_D;
		health_E = GameDataController._instance.classmatesParamForHealth_E;
	}

	void RollBg()
	{
		// The integer Random.Range excludes its maximum, so rollNum is 1–6 and selects one of the
		// six sprites.
		int rollNum = Random.Range(1 , 7);

		switch(rollNum)
		{
			case 1:
			imgRunBg.sprite = sp_1;
			break;
			case 2:
			imgRunBg.sprite = sp_2;
			break;
			case 3:
			imgRunBg.sprite = sp_3;
			break;
			case 4:
			imgRunBg.sprite = sp_4;
			break;
			case 5:
			imgRunBg.sprite = sp_5;
			break;
			case 6:
			imgRunBg.sprite = sp_6;
			break;
			default:
			break;
		}
	}
	 
	#region 排名和值的计算公式
	/// <summary>
	/// Integer division truncates, then the localized unit text is appended. For example, 123456
	/// becomes "12" followed by the unit text.
	/// </summary>
	private string ChangeNumToWord(long num)
	{
		string str = string.Empty;
		long wanUnit = 0;  
		string wanStr = string.Empty;
        	
		wanUnit = num / 10000;
		wanStr = LanguageController.GetText("tx_code_unitW");
		str = wanUnit + wanStr;
		return str;
	}

	/// <summary>
	/// Computes 100 - log_a(k) plus integer noise from -5 to 5, where k = (money - B) / A. The
	/// decade is year/10 using integer division before the float cast. When k ≤ 0 the log is 0,
	/// which pushes the value to about 100. For example, with A=1000, B=0, base 2 and money
	/// 1024000, k=1024, the log is 10, and the result is 90±5. Results at 100 or above become
	/// 86–97; results at 1 or below become 1.
	/// </summary>
	private int RankForTotalMoney()
	{
		int rank = 0;

		float k = (m_Player.GetTotalMoney() - totalMoney_B) / totalMoney_A;
		float a = totalMoney_D + ( ((float)(GameDataController.year/10)) - totalMoney_C) * totalMoney_E;

		float log = 0;

		if(k > 0)
		{
			log = Mathf.Log(k, a);
		}
		else
		{
			log = 0;
		}

		long value = System.Convert.ToInt64(100 - log + Random.Range(-5, 6));

		if(value <= 1)
		{
			rank = 1;
		}
		else if(value >= 100)
		{
			int r = Random.Range(3 , 15);
			rank = (int)(100 - r);
		}
		else
		{
			rank = (int)value;
		}

		return rank;
	}

	/// <summary>
	/// Linear rather than logarithmic: (health - b) / a, with both b and a shifting by decade, and
	/// no noise. It uses the same clamping as the money rank.
	/// </summary>
	private int RankForHealth()
	{
		int rank = 0;

		float b = health_B + ( ((float)(GameDataController.year/10)) - health_C) * health_E;
		float a = health_A +( ((float)(GameDataController.year/10)) - health_C) * health_D;

		int value = System.Convert.ToInt32((m_Player.GetHealth() - b) / a);

		if(value <= 1)
		{
			rank = 1;
		}
		else if(value >= 100)
		{
			int r = Random.Range(3 , 15);
			rank = 100 - r;
		}
		else
		{
			rank = value;
		} 

		return rank;
	}

	/// <summary>
	/// Same log-based formula and clamping as RankForTotalMoney, using the reputation coefficients
	/// and an int result.
	/// </summary>
	private int RankForReputation()
	{
		int rank = 0;

		float k = (m_Player.GetReputation() - reputation_B) / reputation_A;

		float a = reputation_D + ( ((float)(GameDataController.year/10)) - reputation_C) * reputation_E;

		float log = 0;

		if(k > 0)
		{
			log = Mathf.Log(k, a);
		}
		else
		{
			log = 0;
		}
  
		int value = System.Convert.ToInt32(100 - log + Random.Range(-5, 6));

		if(value <= 1)
		{
			rank = 1;
		}
		else if(value >= 100)
		{
			int r = Random.Range(3 , 15);
			rank = 100 - r;
		}
		else
		{
			rank = value;
		} 

		return rank;
	}

	/// <summary>
	/// Collects owned car IDs from the "Car" knapsack, looks each one up in Payment_Car_Datas, and
	/// keeps the highest ranking. The year is clamped to 30–90 and floored to tens (47 becomes 40)
	/// to select a threshold list; that dictionary must contain the key. The tier is 1 plus the
	/// highest index whose threshold is at most carNum, or 0 if none is. Tiers 1–4 map to 66–85,
	/// 46–65, 26–45 and 6–25 (Random.Range(0,20) yields 0–19), tier 5 maps to 1, and any other tier
	/// maps to 86–97.
	/// </summary>
	private int RankForCar() // 名车
	{
		int carNum = 0;
		Dictionary<int, List<IKnapsack_Payment>> dic_carList = m_Player.knapsackController.GetKnapsackDictionary("Car");
		List<int> list_ID = new List<int>();
		List<Payment_Car_Data> list_car = new List<Payment_Car_Data>();

		foreach(KeyValuePair<int, List<IKnapsack_Payment>> kvp in dic_carList)
		{
			list_ID.Add(kvp.Key);
		}

		foreach(int id in list_ID)
		{
			foreach(Payment_Car_Data data in GameDataController.Payment_Car_Datas)
			{
				if(data.ID == id)
				{
					list_car.Add(data);
					break;
				}
			}
		}
 
		foreach(Payment_Car_Data data in list_car)
		{
			if(data.ranking > carNum)
			{
				carNum = data.ranking;
				curBestCarName = data.name;
			}
		}

		int rank = 0; 

		int index = 0;
		if(GameDataController.year < 30)
        {
            index = 30;
        }
        else if(GameDataController.year > 90)
        {
            index = 90;
        }
        else
        {
            index = GameDataController.year / 10 * 10;
        }
        List<int> rankList = GameDataController.ClassmatesReunion_CarRanking_Datas[index];
        
		for(int i = rankList.Count - 1; i >= 0; i--)
		{
			if(carNum >= rankList[i])
			{
				rank = i + 1;
				break;
			}
			else
			{
				continue;
			}
		}

		int value = 100;

		switch(rank)
		{
			case 1:
				int v = Random.Range(0 , 20);
				value = 85 - v;
			break;
			case 2:
				int v2 = Random.Range(0 , 20);
				value = 65 - v2;
			break;
			case 3:
				int v3 = Random.Range(0 , 20);
				value = 45 - v3;
			break;
			case 4:
				int v4 = Random.Range(0 , 20);
				value = 25 - v4;
			break;
			case 5:
				value = 1;
			break;
			default:
				int v5 = Random.Range(3 , 15);
				value = 100 - v5;
			break;
		}

		return value ;
	}

	/// <summary>
	/// Same as RankForCar, using the "DwellingHouse" knapsack, the house data and the house
	/// threshold lists.
	/// </summary>
	private int RankForHouse()  // 名宅
	{
		int houseNum = 0;
		Dictionary<int, List<IKnapsack_Payment>> dic_houseList = m_Player.knapsackController.GetKnapsackDictionary("DwellingHouse");
		List<int> list_ID = new List<int>();
		List<Payment_DwellingHouse_Data> list_house = new List<Payment_DwellingHouse_Data>();

		foreach(KeyValuePair<int, List<IKnapsack_Payment>> kvp in dic_houseList)
		{
			list_ID.Add(kvp.Key);
		}

		foreach(int id in list_ID)
		{
			foreach(Payment_DwellingHouse_Data data in GameDataController.Payment_DwellingHouse_Datas)
			{
				if(data.ID == id)
				{
					list_house.Add(data);
					break;
				}
			}
		}

		foreach(Payment_DwellingHouse_Data data in list_house)
		{
			if(data.ranking > houseNum)
			{
				houseNum = data.ranking;
				curBestHouseName = data.name;
			}
		}

		int rank = 0;

		int index = 0;
		if(GameDataController.year < 30)
        {
            index = 30;
        }
        else if(GameDataController.year > 90)
        {
            index = 90;
        }
        else
        {
            index = GameDataController.year / 10 * 10;
        }
        List<int> rankList = GameDataController.ClassmatesReunion_HouseRanking_Datas[index];
        
		for(int i = rankList.Count - 1; i >= 0; i--)
		{
			if(houseNum >= rankList[i])
			{
				rank = i + 1;
				break;
			}
			else
			{
				continue;
			}
		}

		int value = 100;

		switch(rank)
		{
			case 1:
				int v = Random.Range(0 , 20);
				value = 85 - v;
			break;
			case 2:
				int v2 = Random.Range(0 , 20);
				value = 65 - v2;
			break;
			case 3:
				int v3 = Random.Range(0 , 20);
				value = 45 - v3;
			break;
			case 4:
				int v4 = Random.Range(0 , 20);
				value = 25 - v4;
			break;
			case 5:
				value = 1;
			break;
			default:
				int v5 = Random.Range(3 , 15);
				value = 100 - v5;
			break;
		}
		
		return value ;
	}

	/// <summary>
	/// Inverse of RankForTotalMoney without the noise: A * base^(100 - ranking) + B. With the
	/// example numbers, a ranking of 90 gives 1000 * 2^10 = 1024000.
	/// </summary>
	private long ContourLineForTotalMoney(int ranking)
	{   
		long value = 0;

		value = System.Convert.ToInt64(totalMoney_A * Mathf.Pow((float)(totalMoney_D + ( ((float)(GameDataController.year/10)) - totalMoney_C)  * totalMoney_E), (100 - ranking)) + totalMoney_B);

		return value;
	}

	private long ContourLineForReputation(int ranking)
	{
		long value = 0;
 
		// Inverse of RankForReputation, built the same way as ContourLineForTotalMoney.
		value = System.Convert.ToInt64(reputation_A * Mathf.Pow((float)(reputation_D + ( ((float)(GameDataController.year/10)) - reputation_C)  * reputation_E), (100 - ranking)) + reputation_B);

		return value;
	}

	/// <summary>
	/// Inverse of RankForHealth: a * ranking + b, with the result clamped to 1–100.
	/// </summary>
	private long ContourLineForHealth(int ranking)
	{
		long value = 0;
	
		value = System.Convert.ToInt64( (health_A  + ( ((float)(GameDataController.year/10)) - health_C) * health_D) * ranking + (health_B + ( ((float)(GameDataController.year/10)) - health_C) * health_E)); 

		if(value <= 1)
		{
			value = 1;
		}
		else if(value >= 100)
		{
			value = 100;
		}

		return value;
	}

	/// <summary>
	/// Returns the name of the first car whose ranking equals the decade list's threshold at
	/// circleNum, or an empty string if none matches. Step 0 maps to index 0, the tier-1 threshold.
	/// </summary>
	private string ContourLineForCar(int circleNum)
	{
		string str = string.Empty;

		int index = 0;
		if(GameDataController.year < 30)
        {
            index = 30;
        }
        else if(GameDataController.year > 90)
        {
            index = 90;
        }
        else
        {
            index = GameDataController.year / 10 * 10;
        }
        List<int> rankList = GameDataController.ClassmatesReunion_CarRanking_Datas[index];
		int value = rankList[circleNum];

		 
		foreach(Payment_Car_Data data in GameDataController.Payment_Car_Datas)
		{
			if(data.ranking == value)
			{
				str = data.name;
				break;
			}
		}

		return str;
	}

	/// <summary>
	/// House counterpart of ContourLineForCar, using the house threshold lists and house data.
	/// </summary>
	private string ContourLineForHouse(int circleNum)
	{
		string str = string.Empty;

		int index = 0;
		if(GameDataController.year < 30)
        {
            index = 30;
        }
        else if(GameDataController.year > 90)
        {
            index = 90;
        }
        else
        {
            index = GameDataController.year / 10 * 10;
        }
        List<int> rankList = GameDataController.ClassmatesReunion_HouseRanking_Datas[index];
		int value = rankList[circleNum];

		 
		foreach(Payment_DwellingHouse_Data data in GameDataController.Payment_DwellingHouse_Datas)
		{
			if(data.ranking == value)
			{
				str = data.name;
				break;
			}
		}

		return str;
	}
	#endregion
}
