/*
 * Simulates one child of the player's spouse, year by year. Init registers the child with the
 * spouse and rolls its sex, name and three character traits. NextYear ages the child, unlocks a
 * trait at ages 3, 8 and 13, and can switch the child between grow-up, university, work and
 * company modes. ExecuteData then runs a fixed pipeline: pick the year's property template, add
 * random points, apply them to the six personality scores, then charge costs, pay salary or move
 * the company asset. Those six scores decide which university, job or company the child gets, so
 * every stage feeds the next one.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Child
{
	/// <summary>
	/// Display text for the sex. childSex holds the "Man"/"Woman" key that GetSexName compares
	/// against.
	/// </summary>
	public string sex = "男";

	public string childSex = "Man";

	public string name;

	public int age;

	/// <summary>
	/// Name of the current school, job or company. On bankruptcy a tip text is appended to it.
	/// </summary>
	public string summary = string.Empty;

	public long asset;

	public long annualSalary;

	/// <summary>
	/// One-shot flags. OnDomestic/OnForeign and DealWithPropertyData use tag_newUniversity,
	/// OnWorking clears tag_newWork, and OnCompany clears tag_newCompany.
	/// </summary>
	public bool tag_newUniversity = true;

	public bool tag_newWork = true;

	public bool tag_newCompany = true;

	/// <summary>
	/// Index into GameDataController.GrowUp_Data. It selects both the yearly cost and the grow-up
	/// property template.
	/// </summary>
	public int growUpState;

	public ChildGrowUpMode growUpMode = ChildGrowUpMode.GrowUp;

	public ChildItem_Pre m_ChildItem_Pre;

	public ChildMsgItem_Pre m_ChildMsgItem_Pre;

	public Button btn_investment;

	/// <summary>
	/// Set at decision ages so that NextYear skips ExecuteData for that year. It is cleared either
	/// in ExecuteGrowUpOrWorkOrCompany (study modes, without charging) or in OnWorking.
	/// </summary>
	public bool tag_delayUpdateProperty;

	public bool tag_graduated;

	public bool tag_companyBreak;

	/// <summary>
	/// Stays true only while every charged grow-up cost equals the cost of the last GrowUp_Data
	/// entry. It is passed to the GodFavoredOne achievement when the child starts work or a
	/// company.
	/// </summary>
	public bool tag_alwaysRichestGrowUp = true;

	public GrowUpData curGrowUpData;

	public SchoolData curDomesitcData;

	public SchoolData curForeignData;

	public JobData curWorkData;

	private CharactorSort curCompanyCharatorSort;

	public CompanyStateData curCompanyStateData;

	/// <summary>
	/// propertyData is the year's template taken from a data table. propertyMidData is the
	/// randomized clone built from it in DealWithPropertyData.
	/// </summary>
	public ChildPropertyData propertyData;

	public ChildPropertyData propertyMidData;

	public bool tag_AfterNewUniversity;

	/// <summary>
	/// -1 means no university stage has been reached. 0, 1 and 2 are set at ages 18, 22 and 25, and
	/// they pick both the entrance thresholds and the degree name.
	/// </summary>
	public int curUniversityState = -1;

	public bool tag_goToUniversityFail;

	public float investigative;

	public float artistic;

	public float social;

	public float enterprising;

	public float conventional;

	public float realistic;

	public CharacterData Character1;

	public CharacterData Character2;

	public CharacterData Character3;

	/// <summary>
	/// Integer change values copied from propertyMidData each year.
	/// </summary>
	public int invChangeValue;

	public int artChangeValue;

	public int socChangeValue;

	public int entChangeValue;

	public int conChangeValue;

	public int reaChangeValue;

	/// <summary>
	/// Float totals that are actually added to the six scores. NextYear resets them each year.
	/// </summary>
	public float all_invChangeValue;

	public float all_artChangeValue;

	public float all_socChangeValue;

	public float all_entChangeValue;

	public float all_conChangeValue;

	public float all_reaChangeValue;

	/// <summary>
	/// Reordered in place by GetBestCharator, so after the first call the list order no longer
	/// follows the order of the Add calls in Init.
	/// </summary>
	private List<ChildPropertyCompareValue> propertyCompares;

	private ChildPropertyCompareValue compare_investigative;

	private ChildPropertyCompareValue compare_artistic;

	private ChildPropertyCompareValue compare_social;

	private ChildPropertyCompareValue compare_enterprising;

	private ChildPropertyCompareValue compare_conventional;

	private ChildPropertyCompareValue compare_realistic;

	/// <summary>
	/// Number of unlocked traits, from 0 to 3. AddNewPropertyValue divides by it.
	/// </summary>
	private int unlockCharactorNum;

	/// <summary>
	/// Entrance thresholds for the three university stages. domesticLow and foreignLow are never
	/// assigned, so they stay 0 and stage 0 passes for any score clamped at zero or above.
	/// </summary>
	private float domesticMid = 140f;

	private float domesticHigh = 187f;

	private float domesticLow;

	private float foreignMid = 180f;

	private float foreignHigh = 280f;

	private float foreignLow;

	/// <summary>
	/// NextYear does nothing until this is set.
	/// </summary>
	public bool tag_createUI;

	public Button btn;

	public Text btn_age;

	public Text btn_sex;

	public GameObject objMsg;

	private long curCost;

	private Player m_Player;

	private Appointment_Person parent;

	/// <summary>
	/// Looks the cost up again on each read, so the value follows any change to growUpState.
	/// </summary>
	public long CurCost
	{
		get
		{
			this.curCost = GameDataController.GrowUp_Data[this.growUpState].cost;
			return this.curCost;
		}
	}

	/// <summary>
	/// m_Player.fere must be set, because the child is added to its children list and SetCharactor
	/// reads its trait pool. The comparison wrappers capture the current scores; GetBestCharator
	/// refreshes them before each sort.
	/// </summary>
	public void Init(Player m_Player)
	{
		this.m_Player = m_Player;
		this.parent = m_Player.fere;
		this.parent.children.Add(this);
		this.SetSex();
		this.SetName();
		this.SetCharactor();
		this.propertyCompares = new List<ChildPropertyCompareValue>();
		this.compare_investigative = new ChildPropertyCompareValue(this.investigative, CharactorSort.Investigative);
		this.compare_artistic = new ChildPropertyCompareValue(this.artistic, CharactorSort.Artistic);
		this.compare_social = new ChildPropertyCompareValue(this.social, CharactorSort.Social);
		this.compare_enterprising = new ChildPropertyCompareValue(this.enterprising, CharactorSort.Enterprising);
		this.compare_conventional = new ChildPropertyCompareValue(this.conventional, CharactorSort.Conventional);
		this.compare_realistic = new ChildPropertyCompareValue(this.realistic, CharactorSort.Realistic);
		this.propertyCompares.Add(this.compare_investigative);
		this.propertyCompares.Add(this.compare_artistic);
		this.propertyCompares.Add(this.compare_social);
		this.propertyCompares.Add(this.compare_enterprising);
		this.propertyCompares.Add(this.compare_conventional);
		this.propertyCompares.Add(this.compare_realistic);
	}

	/// <summary>
	/// UnityEngine.Random.Range with int arguments excludes the maximum, so the roll is 0–99 and
	/// each sex has a 50% chance.
	/// </summary>
	private void SetSex()
	{
		int sexRoll = UnityEngine.Random.Range(0, 100);
		if (sexRoll < 50)
		{
			this.childSex = "Man";
			this.sex = LanguageController.GetText("tx_code_childSex_Man");
		}
		else
		{
			this.childSex = "Woman";
			this.sex = LanguageController.GetText("tx_code_childSex_Woman");
		}
	}

	/// <summary>
	/// Builds the name from the first character of the saved player name plus 1 to 3 given
	/// characters. A roll of 0–14 gives 1 character (15%), 15–93 gives 2 (79%), and 94–99 gives 3
	/// (6%).
	/// </summary>
	private void SetName()
	{
		LocalSelfJsonData playData = PlayerPrfsTools.PlayData;
		string fullName = playData.name[0].ToString() ;
		int givenNameLength = 3;
		int lengthRoll = UnityEngine.Random.Range(0, 100);
		if (lengthRoll < 94)
		{
			givenNameLength = 2;
			if (lengthRoll < 15)
			{
				givenNameLength = 1;
			}
		}
		// Words are drawn without replacement, so ChildName_Data must hold at least as many
		// entries as the chosen length.
		List<string> pickedWords = new List<string>();
		List<string> wordPool = new List<string>();
		for (int i = 0; i < GameDataController.ChildName_Data.Count; i++)
		{
			wordPool.Add(GameDataController.ChildName_Data[i]);
		}
		for (int i = 0; i < givenNameLength; i++)
		{
			int wordIndex = UnityEngine.Random.Range(0, wordPool.Count);
			pickedWords.Add(wordPool[wordIndex]);
			wordPool.RemoveAt(wordIndex);
		}
		// Takes character 0 or 1 of each picked word, so every entry needs at least two
		// characters. For example, surname X with words "ab" and "cd" and rolls 1 then 0 gives
		// "Xbc".
		for (int i = 0; i < givenNameLength; i++)
		{
			fullName = fullName + pickedWords[i][this.RollWordIndex()];
		}
		this.name = fullName;
	}

	/// <summary>
	/// Returns 0 or 1, because the int maximum is exclusive.
	/// </summary>
	private int RollWordIndex()
	{
		return UnityEngine.Random.Range(0, 2);
	}

	/// <summary>
	/// Picks three distinct trait numbers from the spouse's listCharacterNum, which needs at least
	/// three entries. Each number indexes Character_Datas, and cloning gives this child its own
	/// trait objects, which are then bound to it with Init.
	/// </summary>
	private void SetCharactor()
	{
		List<int> characterPool = new List<int>();
		foreach (int characterNum in this.m_Player.fere.listCharacterNum)
		{
			characterPool.Add(characterNum);
		}
		int[] pickedCharacters = new int[3];
		for (int i = 0; i < 3; i++)
		{
			int poolIndex = UnityEngine.Random.Range(0, characterPool.Count);
			pickedCharacters[i] = characterPool[poolIndex];
			characterPool.RemoveAt(poolIndex);
		}
		this.Character1 = GameDataController.Character_Datas[pickedCharacters[0]].Clone();
		this.Character2 = GameDataController.Character_Datas[pickedCharacters[1]].Clone();
		this.Character3 = GameDataController.Character_Datas[pickedCharacters[2]].Clone();
		this.Character1.Init(this);
		this.Character2.Init(this);
		this.Character3.Init(this);
	}

	/// <summary>
	/// The order matters. The totals are zeroed before any trait work, and the mode is updated
	/// before ExecuteData, so a mode switch takes effect in the same year. If UpdateGrowUpMode has
	/// just set the delay flag, the year's data is not processed here.
	/// </summary>
	public void NextYear()
	{
		if (!this.tag_createUI)
		{
			return;
		}
		this.age++;
		this.all_invChangeValue = 0f;
		this.all_artChangeValue = 0f;
		this.all_socChangeValue = 0f;
		this.all_entChangeValue = 0f;
		this.all_conChangeValue = 0f;
		this.all_reaChangeValue = 0f;
		this.UpdateCharactor();
		this.m_ChildMsgItem_Pre.UpdateGrowUpMoney();
		this.UpdateGrowUpMode();
		if (this.tag_delayUpdateProperty)
		{
			return;
		}
		this.ExecuteData();
	}

	/// <summary>
	/// Each step depends on the one before it. GetGrowUpData sets propertyData,
	/// DealWithPropertyData clones it into propertyMidData, GetChangeValue copies that clone, and
	/// ChangeProperty and AddNewPropertyValue apply it. Only after that is money charged or earned
	/// and the UI refreshed.
	/// </summary>
	public void ExecuteData()
	{
		this.GetGrowUpData();
		this.DealWithPropertyData();
		this.GetChangeValue();
		this.ChangeProperty();
		this.AddNewPropertyValue();
		this.ExecuteGrowUpOrWorkOrCompany();
		this.IfGiveRedPocket();
		this.m_ChildItem_Pre.SetMsg();
		this.m_ChildMsgItem_Pre.RefreshMsg();
	}

	/// <summary>
	/// In study modes a pending delay flag cancels this year's charge. Otherwise the grow-up cost
	/// is taken from the player's money.
	/// </summary>
	private void ExecuteGrowUpOrWorkOrCompany()
	{
		if (this.growUpMode == ChildGrowUpMode.GrowUp || this.growUpMode == ChildGrowUpMode.Domestic || this.growUpMode == ChildGrowUpMode.Foreign)
		{
			if (this.tag_delayUpdateProperty)
			{
				this.tag_delayUpdateProperty = false;
				return;
			}
			if (this.curGrowUpData.cost != GameDataController.GrowUp_Data[GameDataController.GrowUp_Data.Count - 1].cost)
			{
				this.tag_alwaysRichestGrowUp = false;
			}
			this.m_Player.money -= this.curGrowUpData.cost;
		}
		else if (this.growUpMode == ChildGrowUpMode.Work)
		{
			// The deduction is 70% of salary, capped at 1,000,000. For example, a salary of
			// 500,000 keeps 150,000, and a salary of 2,000,000 keeps 1,000,000. The salary is then
			// raised for the next year.
			long salaryDeduction = Convert.ToInt64(Mathf.Min(0.7f * this.annualSalary, 1000000f));
			long salaryKept = this.annualSalary - salaryDeduction;
			this.asset += salaryKept;
			this.IncreaseWorkEarning();
		}
		else if (this.growUpMode == ChildGrowUpMode.Company)
		{
			this.CompanyFluctuation();
		}
	}

	/// <summary>
	/// Reads the state that OnCompany set earlier in the same ExecuteData. On Break the child drops
	/// to Work with a zero asset. tag_newWork makes the next OnWorking pick a job, and
	/// tag_companyBreak selects that job's message.
	/// </summary>
	private void CompanyFluctuation()
	{
		if (this.curCompanyStateData.companyState == CompanyState.Break)
		{
			this.growUpMode = ChildGrowUpMode.Work;
			this.tag_newWork = true;
			this.tag_companyBreak = true;
			this.asset = 0L;
			GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childBroke"), this.GetSexName(), this.name, this.summary), false, true, false, HintType_Other.Common);
			this.summary += LanguageController.GetText("tx_code_childBrokeTip");
		}
	}

	/// <summary>
	/// With n traits unlocked the totals are averaged before being added, and the averaged value is
	/// stored back. For example, n = 2 and a total of 6 adds 3.
	/// </summary>
	private void AddNewPropertyValue()
	{
		if (this.unlockCharactorNum == 0)
		{
			this.investigative += this.all_invChangeValue;
			this.artistic += this.all_artChangeValue;
			this.social += this.all_socChangeValue;
			this.enterprising += this.all_entChangeValue;
			this.conventional += this.all_conChangeValue;
			this.realistic += this.all_reaChangeValue;
		}
		else
		{
			this.all_invChangeValue /= (float)this.unlockCharactorNum;
			this.all_artChangeValue /= (float)this.unlockCharactorNum;
			this.all_socChangeValue /= (float)this.unlockCharactorNum;
			this.all_entChangeValue /= (float)this.unlockCharactorNum;
			this.all_conChangeValue /= (float)this.unlockCharactorNum;
			this.all_reaChangeValue /= (float)this.unlockCharactorNum;
			this.investigative += this.all_invChangeValue;
			this.artistic += this.all_artChangeValue;
			this.social += this.all_socChangeValue;
			this.enterprising += this.all_entChangeValue;
			this.conventional += this.all_conChangeValue;
			this.realistic += this.all_reaChangeValue;
		}
	}

	/// <summary>
	/// Runs after the age increment. Each unlock fires only in the year the age equals exactly 3, 8
	/// or 13, so unlockCharactorNum reaches 3 at age 13.
	/// </summary>
	private void UpdateCharactor()
	{
		if (this.age == 13)
		{
			this.Character3.tag_enable = true;
			this.unlockCharactorNum++;
		}
		else if (this.age == 8)
		{
			this.Character2.tag_enable = true;
			this.unlockCharactorNum++;
		}
		else if (this.age == 3)
		{
			this.Character1.tag_enable = true;
			this.unlockCharactorNum++;
		}
	}

	private void GetChangeValue()
	{
		this.invChangeValue = this.propertyMidData.investigative;
		this.artChangeValue = this.propertyMidData.artistic;
		this.socChangeValue = this.propertyMidData.social;
		this.entChangeValue = this.propertyMidData.enterprising;
		this.conChangeValue = this.propertyMidData.conventional;
		this.reaChangeValue = this.propertyMidData.realistic;
	}

	/// <summary>
	/// With no trait unlocked, the raw change values become the totals. Otherwise the totals are
	/// left to the three traits' NextYear calls, starting from the zero that NextYear set.
	/// </summary>
	private void ChangeProperty()
	{
		if (this.unlockCharactorNum == 0)
		{
			this.all_invChangeValue = (float)this.invChangeValue;
			this.all_artChangeValue = (float)this.artChangeValue;
			this.all_socChangeValue = (float)this.socChangeValue;
			this.all_entChangeValue = (float)this.entChangeValue;
			this.all_conChangeValue = (float)this.conChangeValue;
			this.all_reaChangeValue = (float)this.reaChangeValue;
			return;
		}
		this.Character1.NextYear();
		this.Character2.NextYear();
		this.Character3.NextYear();
	}

	/// <summary>
	/// Age 18 always opens the study-or-work choice at stage 0 and shows the investment button.
	/// Ages 22 and 25 offer the next stage only while the child is still studying. Age 28 ends
	/// study. In every later Work year the choice is rolled again.
	/// </summary>
	private void UpdateGrowUpMode()
	{
		if (this.age == 18)
		{
			this.curUniversityState = 0;
			this.btn_investment.gameObject.SetActive(true);
			this.tag_delayUpdateProperty = true;
			GameHintController._instance.ShowStudyOrWorkEventHint(this);
		}
		else if (this.age == 22 && this.growUpMode != ChildGrowUpMode.Work && this.growUpMode != ChildGrowUpMode.Company)
		{
			this.curUniversityState = 1;
			this.tag_delayUpdateProperty = true;
			GameHintController._instance.ShowStudyOrWorkEventHint(this);
		}
		else if (this.age == 25 && this.growUpMode != ChildGrowUpMode.Work && this.growUpMode != ChildGrowUpMode.Company)
		{
			this.curUniversityState = 2;
			this.tag_delayUpdateProperty = true;
			GameHintController._instance.ShowStudyOrWorkEventHint(this);
		}
		else if (this.age == 28 && this.growUpMode != ChildGrowUpMode.Work && this.growUpMode != ChildGrowUpMode.Company)
		{
			this.tag_graduated = true;
			this.RollWorkOrCompany();
		}
		else if (this.age > 18 && this.growUpMode == ChildGrowUpMode.Work)
		{
			this.RollWorkOrCompany();
		}
	}

	/// <summary>
	/// With an asset of at least 1,000,000 there is a 5% chance (roll 0–4) of founding a company.
	/// Otherwise the child works. tag_newWork is set only on graduation, so a rerolled worker keeps
	/// the current job.
	/// </summary>
	private void RollWorkOrCompany()
	{
		if (this.asset >= 1000000L)
		{
			int companyRoll = UnityEngine.Random.Range(0, 100);
			if (companyRoll < 5)
			{
				this.tag_newCompany = true;
				this.growUpMode = ChildGrowUpMode.Company;
			}
			else
			{
				if (this.tag_graduated)
				{
					this.tag_graduated = false;
					this.tag_newWork = true;
				}
				this.growUpMode = ChildGrowUpMode.Work;
			}
		}
		else
		{
			if (this.tag_graduated)
			{
				this.tag_graduated = false;
				this.tag_newWork = true;
			}
			this.growUpMode = ChildGrowUpMode.Work;
		}
	}

	/// <summary>
	/// Chooses the template for the year by mode. None, and any unlisted mode, leaves propertyData
	/// unchanged.
	/// </summary>
	public void GetGrowUpData()
	{
		switch (this.growUpMode)
		{
		case ChildGrowUpMode.None:
			break;
		case ChildGrowUpMode.GrowUp:
			this.GrowUp();
			break;
		case ChildGrowUpMode.Domestic:
			this.OnDomestic();
			break;
		case ChildGrowUpMode.Foreign:
			this.OnForeign();
			break;
		case ChildGrowUpMode.Work:
			this.OnWorking();
			break;
		case ChildGrowUpMode.Company:
			this.OnCompany();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The school name changes only at ages 3, 6, 12 and 15. Every other year keeps the previous
	/// summary.
	/// </summary>
	private void GrowUp()
	{
		this.propertyData = GameDataController.GrowUp_Data[this.growUpState];
		if (this.age == 3)
		{
			this.summary = this.GetSchoolName(SchoolType.kindergarten);
		}
		if (this.age == 6)
		{
			this.summary = this.GetSchoolName(SchoolType.PrimarySchool);
		}
		if (this.age == 12)
		{
			this.summary = this.GetSchoolName(SchoolType.Juniorhighschool);
		}
		if (this.age == 15)
		{
			this.summary = this.GetSchoolName(SchoolType.HighSchool);
		}
	}

	/// <summary>
	/// Runs only in the first year of enrollment. It takes the first table entry whose
	/// entranceGrade is at or below the investigative score, then chooses randomly among the
	/// schools with exactly that grade.
	/// </summary>
	private void OnDomestic()
	{
		if (this.tag_newUniversity)
		{
			List<SchoolData> candidateSchools = new List<SchoolData>();
			float investigativeScore = this.investigative;
			if (investigativeScore < 0f)
			{
				investigativeScore = 0f;
			}
			int admittedGrade = 0;
			using (List<SchoolData>.Enumerator enumerator = GameDataController.DomesticUniversity_Data.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SchoolData schoolData = enumerator.Current;
					// The first match is the highest reachable tier only if the table is ordered
					// from high grades to low. For example, grades 300, 200, 0 with a score of 250
					// give 200. If no grade matches, 0 is used, and the draw then needs a school
					// with grade 0.
					if ((float)schoolData.entranceGrade <= investigativeScore)
					{
						admittedGrade = schoolData.entranceGrade;
						break;
					}
				}
			}
			if (admittedGrade < 0)
			{
				admittedGrade = 0;
			}
			foreach (SchoolData school in GameDataController.DomesticUniversity_Data)
			{
				if (school.entranceGrade == admittedGrade)
				{
					candidateSchools.Add(school);
				}
			}
			int schoolIndex = UnityEngine.Random.Range(0, candidateSchools.Count);
			this.propertyData = candidateSchools[schoolIndex];
			this.curDomesitcData = candidateSchools[schoolIndex];
			this.summary = this.propertyData.name;
			GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childChinaSchoolTip"), this.name, this.curDomesitcData.name), true, true, true, HintType_Other.Common);
			// These two school IDs trigger the GoodStudentParents achievement.
			if (this.propertyData.ID == 1001 || this.propertyData.ID == 1002)
			{
				AchievementController.Instance.GoodStudentParents();
			}
		}
	}

	/// <summary>
	/// Same selection as OnDomestic, but against the average of the three highest scores. For
	/// example, a top three of 300, 240 and 180 averages 240.
	/// </summary>
	private void OnForeign()
	{
		if (this.tag_newUniversity)
		{
			float bestThreeCharatorSum = this.GetBestThreeCharatorSum();
			float averageScore = bestThreeCharatorSum;
			averageScore /= 3f;
			if (averageScore < 0f)
			{
				averageScore = 0f;
			}
			List<SchoolData> candidateSchools = new List<SchoolData>();
			int admittedGrade = 0;
			using (List<SchoolData>.Enumerator enumerator = GameDataController.ForeignUniversity_Data.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SchoolData schoolData = enumerator.Current;
					if ((float)schoolData.entranceGrade <= averageScore)
					{
						admittedGrade = schoolData.entranceGrade;
						break;
					}
				}
			}
			if (admittedGrade < 0)
			{
				admittedGrade = 0;
			}
			foreach (SchoolData school in GameDataController.ForeignUniversity_Data)
			{
				if (school.entranceGrade == admittedGrade)
				{
					candidateSchools.Add(school);
				}
			}
			int schoolIndex = UnityEngine.Random.Range(0, candidateSchools.Count);
			this.propertyData = candidateSchools[schoolIndex];
			this.curForeignData = candidateSchools[schoolIndex];
			this.summary = this.propertyData.name;
			GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childForeignSchoolTip"), this.name, this.curForeignData.name), true, true, true, HintType_Other.Common);
		}
	}

	/// <summary>
	/// Clears any pending delay. On a new job it picks the child's strongest trait, then the
	/// highest job level that the score for that trait reaches, then a random job at that level.
	/// </summary>
	private void OnWorking()
	{
		if (this.tag_delayUpdateProperty)
		{
			this.tag_delayUpdateProperty = false;
		}
		if (this.tag_newWork)
		{
			AchievementController.Instance.GodFavoredOne(this.tag_alwaysRichestGrowUp);
			this.tag_newWork = false;
			this.m_ChildMsgItem_Pre.HideScrollbar();
			CharactorSort bestCharator = this.GetBestCharator();
			List<JobData> matchingJobs = new List<JobData>();
			foreach (JobData jobData in GameDataController.Job_Data)
			{
				if (jobData.charactorSort == bestCharator)
				{
					matchingJobs.Add(jobData);
				}
			}
			// Collects the distinct levels by skipping repeats of the previous value. This gives
			// each level once only when jobs of the same level are adjacent.
			float lastLevel = -1f;
			List<float> levelValues = new List<float>();
			foreach (JobData matchingJob in matchingJobs)
			{
				if (matchingJob.levelValue != lastLevel)
				{
					levelValues.Add(matchingJob.levelValue);
					lastLevel = matchingJob.levelValue;
				}
			}
			float reachedLevel = 0f;
			// matchingJobs[0] requires Job_Data to hold at least one job for the best trait.
			float targetPropertyValue = this.GetTargetPropertyValue(matchingJobs[0].charactorSort);
			if (targetPropertyValue < 0f)
			{
				targetPropertyValue = 0f;
			}
			// Scans from the last level back and keeps the first one the score reaches. If none is
			// reached, reachedLevel stays 0.
			for (int i = levelValues.Count - 1; i >= 0; i--)
			{
				if (targetPropertyValue >= levelValues[i])
				{
					reachedLevel = levelValues[i];
					break;
				}
			}
			List<JobData> levelJobs = new List<JobData>();
			foreach (JobData matchingJob in matchingJobs)
			{
				if (matchingJob.levelValue == reachedLevel)
				{
					levelJobs.Add(matchingJob);
				}
			}
			int jobIndex = UnityEngine.Random.Range(0, levelJobs.Count);
			this.propertyData = levelJobs[jobIndex];
			this.curWorkData = levelJobs[jobIndex];
			// Resetting formerEarning makes IncreaseWorkEarning start from the job's base earning
			// rather than a salary raised earlier.
			this.curWorkData.formerEarning = 0L;
			this.IncreaseWorkEarning();
			this.summary = this.propertyData.name;
			// Message priority: a failed university entry first, then a job after bankruptcy, then
			// the ordinary graduate message.
			if (this.tag_goToUniversityFail)
			{
				this.tag_goToUniversityFail = false;
				GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childstudyFailedTip"), this.name, this.GetDegreeName(), this.propertyData.name), false, true, true, HintType_Other.Common);
			}
			else if (this.tag_companyBreak)
			{
				this.tag_companyBreak = false;
				GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childWorkTip"), this.name, this.propertyData.name), true, true, true, HintType_Other.Common);
			}
			else
			{
				GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childGraduateWorkTip"), this.name, this.propertyData.name), true, true, true, HintType_Other.Common);
			}
		}
	}

	/// <summary>
	/// The rate is (score − (age − 18) × 20) / 2000 × a random 0.8–1.2, clamped to 0.02–0.3. The
	/// new salary is floor(base × (1 + rate)). For example, score 400 at age 23 with a factor of
	/// 1.0 gives 0.15, so a base of 100,000 becomes 115,000.
	/// </summary>
	private void IncreaseWorkEarning()
	{
		float targetPropertyValue = this.GetTargetPropertyValue(this.curWorkData.charactorSort);
		int startAge = 18;
		int yearlyStep = 20;
		int raiseDivisor = 2000;
		long baseEarning = 0L;
		if (this.curWorkData.formerEarning == 0L)
		{
			baseEarning = this.curWorkData.earning;
		}
		else
		{
			baseEarning = this.curWorkData.formerEarning;
		}
		float raiseRate = 1f * (targetPropertyValue - (float)((this.age - startAge) * yearlyStep)) / (float)raiseDivisor * UnityEngine.Random.Range(0.8f, 1.2f);
		if (raiseRate > 0.3f)
		{
			raiseRate = 0.3f;
		}
		else if (raiseRate < 0.02f)
		{
			raiseRate = 0.02f;
		}
		raiseRate += 1f;
		float newEarning = (float)baseEarning * raiseRate;
		float flooredEarning = Mathf.Floor(newEarning);
		this.annualSalary = Convert.ToInt64(flooredEarning);
		// Stored as the next base, so raises compound year after year.
		this.curWorkData.formerEarning = this.annualSalary;
	}

	/// <summary>
	/// In the founding year this names the company from four random parts and starts it in the Down
	/// state. Each later year multiplies the asset by a random factor and records the resulting
	/// state, which CompanyFluctuation reads.
	/// </summary>
	private void OnCompany()
	{
		if (this.tag_newCompany)
		{
			AchievementController.Instance.GodFavoredOne(this.tag_alwaysRichestGrowUp);
			this.tag_newCompany = false;
			this.m_ChildMsgItem_Pre.HideScrollbar();
			CharactorSort bestCharator = this.GetBestCharator();
			this.curCompanyCharatorSort = bestCharator;
			this.curCompanyStateData = GameDataController.CompanyState_Data[CompanyState.Down];
			List<CompanyNameData> industryNames = new List<CompanyNameData>();
			foreach (CompanyNameData companyNameData in GameDataController.CompanyIndustryName_Data)
			{
				if (companyNameData.charactorSort == bestCharator)
				{
					industryNames.Add(companyNameData);
				}
			}
			int placeIndex = UnityEngine.Random.Range(0, GameDataController.CompanyPlaceName_Data.Count);
			int midNameIndex = UnityEngine.Random.Range(0, GameDataController.CompanyMidName_Data.Count);
			// The industry list is filtered by trait, so CompanyIndustryName_Data must hold an
			// entry for the best trait.
			int industryIndex = UnityEngine.Random.Range(0, industryNames.Count);
			int sortNameIndex = UnityEngine.Random.Range(0, GameDataController.CompanySortName_Data.Count);
			this.summary = GameDataController.CompanyPlaceName_Data[placeIndex] + GameDataController.CompanyMidName_Data[midNameIndex] + industryNames[industryIndex].name + GameDataController.CompanySortName_Data[sortNameIndex];
			GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childOpenIndustryTip"), this.GetSexName(), this.name, this.summary), true, true, false, HintType_Other.Common);
		}
		else
		{
			float targetPropertyValue = this.GetTargetPropertyValue(this.curCompanyCharatorSort);
			float minChange = -0.5f;
			float baseMaxChange = 0.5f;
			float maxChangeBonus = 0.18f;
			if (targetPropertyValue < 0f)
			{
				targetPropertyValue = 0f;
			}
			else if (targetPropertyValue > 1000f)
			{
				targetPropertyValue = 1000f;
			}
			// With the score clamped to 0–1000, the factor lies between 0.5 and 1.5 + 0.18 × score
			// / 1000. For example, a score of 500 allows 0.5 to 1.59.
			float maxChange = baseMaxChange + maxChangeBonus * targetPropertyValue / 1000f;
			float assetFactor = UnityEngine.Random.Range(minChange, maxChange);
			assetFactor += 1f;
			this.asset = Convert.ToInt64(this.asset * assetFactor);
			CompanyState companyState = CompanyState.None;
			if (assetFactor > 1f)
			{
				companyState = CompanyState.Up;
			}
			else if (assetFactor == 1f)
			{
				companyState = CompanyState.Tie;
			}
			else if (assetFactor < 1f)
			{
				companyState = CompanyState.Down;
			}
			// An asset below 800,000 forces Break, whatever the factor was.
			if (this.asset < 800000L)
			{
				companyState = CompanyState.Break;
			}
			this.propertyData = GameDataController.CompanyState_Data[companyState];
			this.curCompanyStateData = GameDataController.CompanyState_Data[companyState];
		}
	}

	/// <summary>
	/// Returns a random place prefix followed by a trimmed random name for the school type. Only
	/// kindergarten names get a fixed suffix appended.
	/// </summary>
	private string GetSchoolName(SchoolType schoolSort)
	{
		string placeName = string.Empty;
		int placeIndex = UnityEngine.Random.Range(0, GameDataController.SchoolPlaceName_Data.Count);
		placeName = GameDataController.SchoolPlaceName_Data[placeIndex];
		string schoolName = string.Empty;
		int schoolIndex = 0;
		switch (schoolSort)
		{
		case SchoolType.kindergarten:
			schoolIndex = UnityEngine.Random.Range(0, GameDataController.KindergartenName_Data.Count);
			schoolName = GameDataController.KindergartenName_Data[schoolIndex].Trim() + "幼儿园";
			break;
		case SchoolType.PrimarySchool:
			schoolIndex = UnityEngine.Random.Range(0, GameDataController.PrimarySchoolName_Data.Count);
			schoolName = GameDataController.PrimarySchoolName_Data[schoolIndex].Trim();
			break;
		case SchoolType.Juniorhighschool:
			schoolIndex = UnityEngine.Random.Range(0, GameDataController.JuniorSchoolName_Data.Count);
			schoolName = GameDataController.JuniorSchoolName_Data[schoolIndex].Trim();
			break;
		case SchoolType.HighSchool:
			schoolIndex = UnityEngine.Random.Range(0, GameDataController.HighSchoolName_Data.Count);
			schoolName = GameDataController.HighSchoolName_Data[schoolIndex].Trim();
			break;
		}
		return placeName + schoolName;
	}

	/// <summary>
	/// Works on a clone, so the shared table data is not changed. In university modes the first
	/// year uses the school data alone. The second year zeroes the totals and uses only fresh
	/// grow-up data. Later years add rolled grow-up data on top of the school data.
	/// </summary>
	private void DealWithPropertyData()
	{
		ChildPropertyData childPropertyData = this.propertyData.ReturnClone();
		this.RandomAddPropety(childPropertyData);
		if (this.growUpMode == ChildGrowUpMode.Domestic || this.growUpMode == ChildGrowUpMode.Foreign)
		{
			if (this.tag_newUniversity)
			{
				this.tag_newUniversity = false;
				this.tag_AfterNewUniversity = true;
			}
			else if (this.tag_AfterNewUniversity)
			{
				this.all_invChangeValue = 0f;
				this.all_artChangeValue = 0f;
				this.all_socChangeValue = 0f;
				this.all_entChangeValue = 0f;
				this.all_conChangeValue = 0f;
				this.all_reaChangeValue = 0f;
				this.tag_AfterNewUniversity = false;
				childPropertyData = GameDataController.GrowUp_Data[this.growUpState].ReturnClone();
				this.RandomAddPropety(childPropertyData);
			}
			else
			{
				ChildPropertyData growUpPropertyData = GameDataController.GrowUp_Data[this.growUpState].ReturnClone();
				this.RandomAddPropety(growUpPropertyData);
				childPropertyData.AddAnotherData(growUpPropertyData);
			}
		}
		this.propertyMidData = childPropertyData;
	}

	/// <summary>
	/// Rolls between min and max inclusive (int max is exclusive, hence + 1), then adds the
	/// player's bonus and any from the knapsack. Each roll adds one point to one of the six scores.
	/// For example, min 2, max 4 and a bonus of 1 give 3 to 5 points.
	/// </summary>
	private void RandomAddPropety(ChildPropertyData data)
	{
		int rollCount = UnityEngine.Random.Range(data.min, data.max + 1);
		rollCount += this.m_Player.chileExtraProperty + this.m_Player.knapsackController.GetKnapsackChildRollProperty();
		for (int i = 0; i < rollCount; i++)
		{
			string propertyRoll = UnityEngine.Random.Range(0, 6).ToString();
			switch (propertyRoll)
			{
			case "0":
				data.investigative++;
				break;
			case "1":
				data.artistic++;
				break;
			case "2":
				data.social++;
				break;
			case "3":
				data.enterprising++;
				break;
			case "4":
				data.conventional++;
				break;
			case "5":
				data.realistic++;
				break;
			}
		}
	}

	/// <summary>
	/// Bubble-sorts the wrappers in descending order of value. The strict comparison leaves ties in
	/// their current order, and that order carries over from earlier calls.
	/// </summary>
	private CharactorSort GetBestCharator()
	{
		this.compare_investigative.UpdateValue(this.investigative);
		this.compare_artistic.UpdateValue(this.artistic);
		this.compare_social.UpdateValue(this.social);
		this.compare_enterprising.UpdateValue(this.enterprising);
		this.compare_conventional.UpdateValue(this.conventional);
		this.compare_realistic.UpdateValue(this.realistic);
		for (int i = 0; i < this.propertyCompares.Count - 1; i++)
		{
			for (int j = 0; j < this.propertyCompares.Count - i - 1; j++)
			{
				if (this.propertyCompares[j].value < this.propertyCompares[j + 1].value)
				{
					ChildPropertyCompareValue value = this.propertyCompares[j];
					this.propertyCompares[j] = this.propertyCompares[j + 1];
					this.propertyCompares[j + 1] = value;
				}
			}
		}
		return this.propertyCompares[0].charactorSort;
	}

	/// <summary>
	/// Sorts a temporary copy of the six scores in descending order and sums the first three.
	/// </summary>
	private float GetBestThreeCharatorSum()
	{
		float sum = 0f;
		List<float> propertyValues = new List<float>();
		propertyValues.Add(this.investigative);
		propertyValues.Add(this.artistic);
		propertyValues.Add(this.social);
		propertyValues.Add(this.enterprising);
		propertyValues.Add(this.conventional);
		propertyValues.Add(this.realistic);
		for (int i = 0; i < propertyValues.Count - 1; i++)
		{
			for (int j = 0; j < propertyValues.Count - i - 1; j++)
			{
				if (propertyValues[j] < propertyValues[j + 1])
				{
					float value = propertyValues[j];
					propertyValues[j] = propertyValues[j + 1];
					propertyValues[j + 1] = value;
				}
			}
		}
		for (int i = 0; i < 3; i++)
		{
			sum += propertyValues[i];
		}
		return sum;
	}

	/// <summary>
	/// None and unlisted sorts return 0.
	/// </summary>
	private float GetTargetPropertyValue(CharactorSort sort)
	{
		float result = 0f;
		switch (sort)
		{
		case CharactorSort.None:
			break;
		case CharactorSort.Investigative:
			result = this.investigative;
			break;
		case CharactorSort.Artistic:
			result = this.artistic;
			break;
		case CharactorSort.Social:
			result = this.social;
			break;
		case CharactorSort.Enterprising:
			result = this.enterprising;
			break;
		case CharactorSort.Conventional:
			result = this.conventional;
			break;
		case CharactorSort.Realistic:
			result = this.realistic;
			break;
		default:
			break;
		}
		return result;
	}

	/// <summary>
	/// Fires in every game year divisible by 10 except year 20, and only for a child whose asset is
	/// not zero.
	/// </summary>
	private void IfGiveRedPocket()
	{
		if (GameDataController.year != 20 && GameDataController.year % 10 == 0 && this.asset != 0L)
		{
			GameHintController._instance.ShowChildRedPocketEventHint(this);
		}
	}

	public void BecomePoorestGrowUp()
	{
		this.m_ChildMsgItem_Pre.BecomePoorestGrowUp();
	}

	/// <summary>
	/// Stage 0 checks against domesticLow, stage 1 against 140, and stage 2 against 187. Any other
	/// state returns false. For example, a score of 150 passes stage 1 but not stage 2.
	/// </summary>
	public bool CheckGoToDomestcUniversity()
	{
		bool result = false;
		float investigativeScore = this.investigative;
		if (investigativeScore < 0f)
		{
			investigativeScore = 0f;
		}
		string universityState = this.curUniversityState.ToString() ;
		if (universityState != null)
		{
			if (!(universityState == "0"))
			{
				if (!(universityState == "1"))
				{
					if (universityState == "2")
					{
						if (investigativeScore >= this.domesticHigh)
						{
							result = true;
						}
					}
				}
				else if (investigativeScore >= this.domesticMid)
				{
					result = true;
				}
			}
			else if (investigativeScore >= this.domesticLow)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Same stage checks as the domestic version, using the average of the top three scores against
	/// foreignLow, 180 and 280.
	/// </summary>
	public bool CheckGoToForeignUniversity()
	{
		bool result = false;
		float bestThreeCharatorSum = this.GetBestThreeCharatorSum();
		float averageScore = bestThreeCharatorSum;
		averageScore /= 3f;
		if (averageScore < 0f)
		{
			averageScore = 0f;
		}
		string universityState = this.curUniversityState.ToString() ;
		if (universityState != null)
		{
			if (!(universityState == "0"))
			{
				if (!(universityState == "1"))
				{
					if (universityState == "2")
					{
						if (averageScore >= this.foreignHigh)
						{
							result = true;
						}
					}
				}
				else if (averageScore >= this.foreignMid)
				{
					result = true;
				}
			}
			else if (averageScore >= this.foreignLow)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Stages 0, 1 and 2 map to the undergraduate, master and doctor texts. A value outside -1..2
	/// returns an empty string. OnWorking uses this in the failed-study message.
	/// </summary>
	public string GetDegreeName()
	{
		string result = string.Empty;
		string universityState = this.curUniversityState.ToString() ;
		if (universityState != null)
		{
			if (!(universityState == "-1"))
			{
				if (!(universityState == "0"))
				{
					if (!(universityState == "1"))
					{
						if (universityState == "2")
						{
							result = LanguageController.GetText("tx_code_childdoctor");
						}
					}
					else
					{
						result = LanguageController.GetText("tx_code_childMaster");
					}
				}
				else
				{
					result = LanguageController.GetText("tx_code_childUndergraduate");
				}
			}
			else
			{
				result = LanguageController.GetText("tx_code_childSex_Man");
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the male or female nickname text according to the childSex key.
	/// </summary>
	public string GetSexName()
	{
		string nickName = LanguageController.GetText("tx_code_child_ManNick");
		if (this.childSex == "Man")
		{
			nickName = LanguageController.GetText("tx_code_child_ManNick");
		}
		else
		{
			nickName = LanguageController.GetText("tx_code_child_WomanNick");
		}
		return nickName;
	}
}
