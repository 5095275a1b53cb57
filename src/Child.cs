using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Child
{
	public string sex = "男";

	public string childSex = "Man";

	public string name;

	public int age;

	public string summary = string.Empty;

	public long asset;

	public long annualSalary;

	public bool tag_newUniversity = true;

	public bool tag_newWork = true;

	public bool tag_newCompany = true;

	public int growUpState;

	public ChildGrowUpMode growUpMode = ChildGrowUpMode.GrowUp;

	public ChildItem_Pre m_ChildItem_Pre;

	public ChildMsgItem_Pre m_ChildMsgItem_Pre;

	public Button btn_investment;

	public bool tag_delayUpdateProperty;

	public bool tag_graduated;

	public bool tag_companyBreak;

	public bool tag_alwaysRichestGrowUp = true;

	public GrowUpData curGrowUpData;

	public SchoolData curDomesitcData;

	public SchoolData curForeignData;

	public JobData curWorkData;

	private CharactorSort curCompanyCharatorSort;

	public CompanyStateData curCompanyStateData;

	public ChildPropertyData propertyData;

	public ChildPropertyData propertyMidData;

	public bool tag_AfterNewUniversity;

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

	public int invChangeValue;

	public int artChangeValue;

	public int socChangeValue;

	public int entChangeValue;

	public int conChangeValue;

	public int reaChangeValue;

	public float all_invChangeValue;

	public float all_artChangeValue;

	public float all_socChangeValue;

	public float all_entChangeValue;

	public float all_conChangeValue;

	public float all_reaChangeValue;

	private List<ChildPropertyCompareValue> propertyCompares;

	private ChildPropertyCompareValue compare_investigative;

	private ChildPropertyCompareValue compare_artistic;

	private ChildPropertyCompareValue compare_social;

	private ChildPropertyCompareValue compare_enterprising;

	private ChildPropertyCompareValue compare_conventional;

	private ChildPropertyCompareValue compare_realistic;

	private int unlockCharactorNum;

	private float domesticMid = 140f;

	private float domesticHigh = 187f;

	private float domesticLow;

	private float foreignMid = 180f;

	private float foreignHigh = 280f;

	private float foreignLow;

	public bool tag_createUI;

	public Button btn;

	public Text btn_age;

	public Text btn_sex;

	public GameObject objMsg;

	private long curCost;

	private Player m_Player;

	private Appointment_Person parent;

	public long CurCost
	{
		get
		{
			this.curCost = GameDataController.GrowUp_Data[this.growUpState].cost;
			return this.curCost;
		}
	}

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

	private void SetSex()
	{
		int num = UnityEngine.Random.Range(0, 100);
		if (num < 50)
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

	private void SetName()
	{
		LocalSelfJsonData playData = PlayerPrfsTools.PlayData;
		string text = playData.name[0].ToString() ;
		int num = 3;
		int num2 = UnityEngine.Random.Range(0, 100);
		if (num2 < 94)
		{
			num = 2;
			if (num2 < 15)
			{
				num = 1;
			}
		}
		List<string> list = new List<string>();
		List<string> list2 = new List<string>();
		for (int i = 0; i < GameDataController.ChildName_Data.Count; i++)
		{
			list2.Add(GameDataController.ChildName_Data[i]);
		}
		for (int i = 0; i < num; i++)
		{
			int index = UnityEngine.Random.Range(0, list2.Count);
			list.Add(list2[index]);
			list2.RemoveAt(index);
		}
		for (int i = 0; i < num; i++)
		{
			text = text + list[i][this.RollWordIndex()];
		}
		this.name = text;
	}

	private int RollWordIndex()
	{
		int result = UnityEngine.Random.Range(0, 2);
		return result;
	}

	private void SetCharactor()
	{
		List<int> list = new List<int>();
		foreach (int item in this.m_Player.fere.listCharacterNum)
		{
			list.Add(item);
		}
		int[] array = new int[3];
		for (int i = 0; i < 3; i++)
		{
			int index = UnityEngine.Random.Range(0, list.Count);
			array[i] = list[index];
			list.RemoveAt(index);
		}
		this.Character1 = GameDataController.Character_Datas[array[0]].Clone();
		this.Character2 = GameDataController.Character_Datas[array[1]].Clone();
		this.Character3 = GameDataController.Character_Datas[array[2]].Clone();
		this.Character1.Init(this);
		this.Character2.Init(this);
		this.Character3.Init(this);
	}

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
			long num = Convert.ToInt64(Mathf.Min(0.7f * this.annualSalary, 1000000f));
			long num2 = this.annualSalary - num;
			this.asset += num2;
			this.IncreaseWorkEarning();
		}
		else if (this.growUpMode == ChildGrowUpMode.Company)
		{
			this.CompanyFluctuation();
		}
	}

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

	private void RollWorkOrCompany()
	{
		if (this.asset >= 1000000L)
		{
			int num = UnityEngine.Random.Range(0, 100);
			if (num < 5)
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

	private void OnDomestic()
	{
		if (this.tag_newUniversity)
		{
			List<SchoolData> list = new List<SchoolData>();
			float num = this.investigative;
			if (num < 0f)
			{
				num = 0f;
			}
			int num2 = 0;
			using (List<SchoolData>.Enumerator enumerator = GameDataController.DomesticUniversity_Data.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SchoolData schoolData = enumerator.Current;
					if ((float)schoolData.entranceGrade <= num)
					{
						num2 = schoolData.entranceGrade;
						break;
					}
				}
			}
			if (num2 < 0)
			{
				num2 = 0;
			}
			foreach (SchoolData schoolData2 in GameDataController.DomesticUniversity_Data)
			{
				if (schoolData2.entranceGrade == num2)
				{
					list.Add(schoolData2);
				}
			}
			int index = UnityEngine.Random.Range(0, list.Count);
			this.propertyData = list[index];
			this.curDomesitcData = list[index];
			this.summary = this.propertyData.name;
			GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childChinaSchoolTip"), this.name, this.curDomesitcData.name), true, true, true, HintType_Other.Common);
			if (this.propertyData.ID == 1001 || this.propertyData.ID == 1002)
			{
				AchievementController.Instance.GoodStudentParents();
			}
		}
	}

	private void OnForeign()
	{
		if (this.tag_newUniversity)
		{
			float num = this.GetBestThreeCharatorSum();
			float num2 = num;
			num2 /= 3f;
			if (num2 < 0f)
			{
				num2 = 0f;
			}
			List<SchoolData> list = new List<SchoolData>();
			int num3 = 0;
			using (List<SchoolData>.Enumerator enumerator = GameDataController.ForeignUniversity_Data.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SchoolData schoolData = enumerator.Current;
					if ((float)schoolData.entranceGrade <= num2)
					{
						num3 = schoolData.entranceGrade;
						break;
					}
				}
			}
			if (num3 < 0)
			{
				num3 = 0;
			}
			foreach (SchoolData schoolData2 in GameDataController.ForeignUniversity_Data)
			{
				if (schoolData2.entranceGrade == num3)
				{
					list.Add(schoolData2);
				}
			}
			int index = UnityEngine.Random.Range(0, list.Count);
			this.propertyData = list[index];
			this.curForeignData = list[index];
			this.summary = this.propertyData.name;
			GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childForeignSchoolTip"), this.name, this.curForeignData.name), true, true, true, HintType_Other.Common);
		}
	}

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
			List<JobData> list = new List<JobData>();
			foreach (JobData jobData in GameDataController.Job_Data)
			{
				if (jobData.charactorSort == bestCharator)
				{
					list.Add(jobData);
				}
			}
			float num = -1f;
			List<float> list2 = new List<float>();
			foreach (JobData jobData2 in list)
			{
				if (jobData2.levelValue != num)
				{
					list2.Add(jobData2.levelValue);
					num = jobData2.levelValue;
				}
			}
			float num2 = 0f;
			float num3 = this.GetTargetPropertyValue(list[0].charactorSort);
			if (num3 < 0f)
			{
				num3 = 0f;
			}
			for (int i = list2.Count - 1; i >= 0; i--)
			{
				if (num3 >= list2[i])
				{
					num2 = list2[i];
					break;
				}
			}
			List<JobData> list3 = new List<JobData>();
			foreach (JobData jobData3 in list)
			{
				if (jobData3.levelValue == num2)
				{
					list3.Add(jobData3);
				}
			}
			int index = UnityEngine.Random.Range(0, list3.Count);
			this.propertyData = list3[index];
			this.curWorkData = list3[index];
			this.curWorkData.formerEarning = 0L;
			this.IncreaseWorkEarning();
			this.summary = this.propertyData.name;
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

	private void IncreaseWorkEarning()
	{
		float targetPropertyValue = this.GetTargetPropertyValue(this.curWorkData.charactorSort);
		int num = 18;
		int num2 = 20;
		int num3 = 2000;
		long num4 = 0L;
		if (this.curWorkData.formerEarning == 0L)
		{
			num4 = this.curWorkData.earning;
		}
		else
		{
			num4 = this.curWorkData.formerEarning;
		}
		float num5 = 1f * (targetPropertyValue - (float)((this.age - num) * num2)) / (float)num3 * UnityEngine.Random.Range(0.8f, 1.2f);
		if (num5 > 0.3f)
		{
			num5 = 0.3f;
		}
		else if (num5 < 0.02f)
		{
			num5 = 0.02f;
		}
		num5 += 1f;
		float num6 = (float)num4 * num5;
		float d = Mathf.Floor(num6);
		this.annualSalary = Convert.ToInt64(d);
		this.curWorkData.formerEarning = this.annualSalary;
	}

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
			List<CompanyNameData> list = new List<CompanyNameData>();
			foreach (CompanyNameData companyNameData in GameDataController.CompanyIndustryName_Data)
			{
				if (companyNameData.charactorSort == bestCharator)
				{
					list.Add(companyNameData);
				}
			}
			int index = UnityEngine.Random.Range(0, GameDataController.CompanyPlaceName_Data.Count);
			int index2 = UnityEngine.Random.Range(0, GameDataController.CompanyMidName_Data.Count);
			int index3 = UnityEngine.Random.Range(0, list.Count);
			int index4 = UnityEngine.Random.Range(0, GameDataController.CompanySortName_Data.Count);
			this.summary = GameDataController.CompanyPlaceName_Data[index] + GameDataController.CompanyMidName_Data[index2] + list[index3].name + GameDataController.CompanySortName_Data[index4];
			GameHintController._instance.ShowOtherInformEventHint(string.Format(LanguageController.GetText("tx_code_childOpenIndustryTip"), this.GetSexName(), this.name, this.summary), true, true, false, HintType_Other.Common);
		}
		else
		{
			float num = this.GetTargetPropertyValue(this.curCompanyCharatorSort);
			float num2 = -0.5f;
			float num3 = 0.5f;
			float num4 = 0.18f;
			if (num < 0f)
			{
				num = 0f;
			}
			else if (num > 1000f)
			{
				num = 1000f;
			}
			float num6 = num3 + num4 * num / 1000f;
			float num7 = UnityEngine.Random.Range(num2, num6);
			num7 += 1f;
			this.asset = Convert.ToInt64(this.asset * num7);
			CompanyState companyState = CompanyState.None;
			if (num7 > 1f)
			{
				companyState = CompanyState.Up;
			}
			else if (num7 == 1f)
			{
				companyState = CompanyState.Tie;
			}
			else if (num7 < 1f)
			{
				companyState = CompanyState.Down;
			}
			if (this.asset < 800000L)
			{
				companyState = CompanyState.Break;
			}
			this.propertyData = GameDataController.CompanyState_Data[companyState];
			this.curCompanyStateData = GameDataController.CompanyState_Data[companyState];
		}
	}

	private string GetSchoolName(SchoolType schoolSort)
	{
		string text = string.Empty;
		int index = UnityEngine.Random.Range(0, GameDataController.SchoolPlaceName_Data.Count);
		text = GameDataController.SchoolPlaceName_Data[index];
		string text2 = string.Empty;
		int index2 = 0;
		switch (schoolSort)
		{
		case SchoolType.kindergarten:
			index2 = UnityEngine.Random.Range(0, GameDataController.KindergartenName_Data.Count);
			text2 = GameDataController.KindergartenName_Data[index2].Trim() + "幼儿园";
			break;
		case SchoolType.PrimarySchool:
			index2 = UnityEngine.Random.Range(0, GameDataController.PrimarySchoolName_Data.Count);
			text2 = GameDataController.PrimarySchoolName_Data[index2].Trim();
			break;
		case SchoolType.Juniorhighschool:
			index2 = UnityEngine.Random.Range(0, GameDataController.JuniorSchoolName_Data.Count);
			text2 = GameDataController.JuniorSchoolName_Data[index2].Trim();
			break;
		case SchoolType.HighSchool:
			index2 = UnityEngine.Random.Range(0, GameDataController.HighSchoolName_Data.Count);
			text2 = GameDataController.HighSchoolName_Data[index2].Trim();
			break;
		}
		string result = string.Empty;
		result = text + text2;
		return result;
	}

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
				ChildPropertyData childPropertyData2 = GameDataController.GrowUp_Data[this.growUpState].ReturnClone();
				this.RandomAddPropety(childPropertyData2);
				childPropertyData.AddAnotherData(childPropertyData2);
			}
		}
		this.propertyMidData = childPropertyData;
	}

	private void RandomAddPropety(ChildPropertyData data)
	{
		int num = UnityEngine.Random.Range(data.min, data.max + 1);
		num += this.m_Player.chileExtraProperty + this.m_Player.knapsackController.GetKnapsackChildRollProperty();
		for (int i = 0; i < num; i++)
		{
			string text = UnityEngine.Random.Range(0, 6).ToString();
			switch (text)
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
		CharactorSort charactorSort = this.propertyCompares[0].charactorSort;
		return charactorSort;
	}

	private float GetBestThreeCharatorSum()
	{
		float num = 0f;
		List<float> list = new List<float>();
		list.Add(this.investigative);
		list.Add(this.artistic);
		list.Add(this.social);
		list.Add(this.enterprising);
		list.Add(this.conventional);
		list.Add(this.realistic);
		for (int i = 0; i < list.Count - 1; i++)
		{
			for (int j = 0; j < list.Count - i - 1; j++)
			{
				if (list[j] < list[j + 1])
				{
					float value = list[j];
					list[j] = list[j + 1];
					list[j + 1] = value;
				}
			}
		}
		for (int i = 0; i < 3; i++)
		{
			num += list[i];
		}
		return num;
	}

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

	public bool CheckGoToDomestcUniversity()
	{
		bool result = false;
		float num = this.investigative;
		if (num < 0f)
		{
			num = 0f;
		}
		string text = this.curUniversityState.ToString() ;
		if (text != null)
		{
			if (!(text == "0"))
			{
				if (!(text == "1"))
				{
					if (text == "2")
					{
						if (num >= this.domesticHigh)
						{
							result = true;
						}
					}
				}
				else if (num >= this.domesticMid)
				{
					result = true;
				}
			}
			else if (num >= this.domesticLow)
			{
				result = true;
			}
		}
		return result;
	}

	public bool CheckGoToForeignUniversity()
	{
		bool result = false;
		float bestThreeCharatorSum = this.GetBestThreeCharatorSum();
		float num = bestThreeCharatorSum;
		num /= 3f;
		if (num < 0f)
		{
			num = 0f;
		}
		string text = this.curUniversityState.ToString() ;
		if (text != null)
		{
			if (!(text == "0"))
			{
				if (!(text == "1"))
				{
					if (text == "2")
					{
						if (num >= this.foreignHigh)
						{
							result = true;
						}
					}
				}
				else if (num >= this.foreignMid)
				{
					result = true;
				}
			}
			else if (num >= this.foreignLow)
			{
				result = true;
			}
		}
		return result;
	}

	public string GetDegreeName()
	{
		string result = string.Empty;
		string text = this.curUniversityState.ToString() ;
		if (text != null)
		{
			if (!(text == "-1"))
			{
				if (!(text == "0"))
				{
					if (!(text == "1"))
					{
						if (text == "2")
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

	public string GetSexName()
	{
		string text = LanguageController.GetText("tx_code_child_ManNick");
		string text2 = this.childSex;
		if (text2 == "Man")
		{
			text = LanguageController.GetText("tx_code_child_ManNick");
		}
		else
		{
			text = LanguageController.GetText("tx_code_child_WomanNick");
		}
		return text;
	}
}
