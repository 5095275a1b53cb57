/*
 * Shows one research entry: its name and progress bar, plus an introduction panel with cost,
 * participation count, total funding, description and researcher details. Init stores the
 * controller, panel and data, finds the panel's text fields and button, then draws the entry;
 * UpdateUI redraws it from the data. Clicking the entry toggles its panel after the controller
 * closes panels, and the research button hands this entry to the controller.
 */
using UnityEngine;
using UnityEngine.UI;
public class BBC_Research : MonoBehaviour
{
    //UI
    public Text name_Text;//研究项名称
    private GameObject obj_introduce;//介绍物体
    public GameObject obj_introduce_bg;//介绍物体背景
    public Image imgProgress;
    public Text txProgress;

    private Text cost_Text;//研究所需费用
    private Text people_researchCount_Text;//参研次数
    private Text totalMoney_Text;//累计研发资金
    private Text researcherName_Text;//研究人员
    private Text researchData_Text;//文本研究数据

    private Text describe_Text;//研究项描述
    private Button research_Btn;//研究按钮

    //数据
    private BBC_ResearchController m_controller;
    private Research_Data m_ResearchData;//研究数据

    /// <summary>
    /// 初始化/重置数据
    /// </summary>
    public void Init(BBC_ResearchController m_controller, GameObject introduce,Research_Data t_ResearchData)
    {
        //初始化
        this.m_controller = m_controller;
        // Data and panel are stored first because InitDataUI looks fields up in the panel and
        // UpdateUI writes to them.
        m_ResearchData = t_ResearchData;
        obj_introduce = introduce;

        //计算注册数据
        InitDataUI();
        //更新UI
        UpdateUI();
    }
    /// <summary>
    /// 更新UI
    /// </summary>
    public void UpdateUI()
    {
        //更新文本
        name_Text.text = m_ResearchData.name;
        txProgress.text = m_ResearchData.progress+ " %";
        // Progress is a percentage, so 45 fills the bar to 0.45.
        imgProgress.fillAmount = m_ResearchData.progress / 100f;

        // Groups thousands: 1234567 shows as 1,234,567.
        cost_Text.text = string.Format("{0:0,0}", m_ResearchData.money);
        describe_Text.text = m_ResearchData.describe;
        people_researchCount_Text.text = m_ResearchData.researchCount + string.Empty;
        totalMoney_Text.text = ConvertMoney(m_ResearchData.totalMoney,100000000);

        //完成后不允许研究
        researcherName_Text.text = m_ResearchData.researcherName;
        researchData_Text.text = m_ResearchData.researchData_str;
        // At 100 or more the research button is hidden and the researcher panel (the name text's
        // parent) is shown; below 100 it is the reverse.
        if(m_ResearchData.progress>=100)
        {
            //不允许研究
            research_Btn.gameObject.SetActive(false);

            researcherName_Text.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            research_Btn.gameObject.SetActive(true);

            researcherName_Text.transform.parent.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// 计算注册数据
    /// </summary>
    private void InitDataUI()
    {
        obj_introduce_bg.GetComponent<Image>().sprite = m_ResearchData.spBtnBG;
        // Fields are found by child position in the panel: children 0 to 2 hold a text in their
        // first child, 3 is the description, 4 holds the researcher name and data at its children
        // 0 and 2, and 5 is the button; reordering the prefab's children breaks these lookups.
        cost_Text = obj_introduce.transform.GetChild(0).GetChild(0).GetComponent<Text>();
        people_researchCount_Text = obj_introduce.transform.GetChild(1).GetChild(0).GetComponent<Text>();
        totalMoney_Text = obj_introduce.transform.GetChild(2).GetChild(0).GetComponent<Text>();
        describe_Text = obj_introduce.transform.GetChild(3).GetComponent<Text>();
        researcherName_Text = obj_introduce.transform.GetChild(4).GetChild(0).GetComponent<Text>();
        researchData_Text = obj_introduce.transform.GetChild(4).GetChild(2).GetComponent<Text>();
        research_Btn = obj_introduce.transform.GetChild(5).GetComponent<Button>();

        //研究按钮监听点击事件
        research_Btn.onClick.AddListener(DoResearch);
    }

    /// <summary>
    /// 设置显示状态
    /// </summary>
    public void SwitchShowState()
    {
        
        //先关闭所有的
        m_controller.CloseAllIntroduce(this);

        GameSoundController._instance.PlayOnClickButtonSound();
        //再显示/关闭自己
        if (obj_introduce != null)
        {
            // activeSelf drives the toggle, and the background follows the panel's state.
            if (obj_introduce.activeSelf)
            {
                obj_introduce.SetActive(false);
                obj_introduce_bg.SetActive(false);
            }
            else
            {
                obj_introduce.SetActive(true);
                obj_introduce_bg.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 关闭自己的介绍
    /// </summary>
    public void CloseMyIntroduce()
    {
        if (obj_introduce != null)
        {
            obj_introduce.SetActive(false);
            obj_introduce_bg.SetActive(false);
        }
    }
    /// <summary>
    /// 获取研究数据
    /// </summary>
    /// <returns></returns>
    public Research_Data GetData()
    {
        return m_ResearchData;
    }

    /// <summary>
    /// 参与研究
    /// </summary>
    public void DoResearch()
    {
        GameSoundController._instance.PlayOnClickButtonSound();

        m_controller.DoResearch(this);
    }

    /// <summary>
    /// 转换金额
    /// </summary>
    /// <returns></returns>
    string ConvertMoney(long money,long unit)
    {
        float number = 0;
        number = (float)money / (float)unit;
        // Truncates to two decimals: 123,456,789,000 at unit 100,000,000 is 1234.56789, kept as
        // 1234.56.
        number = (int)(number* 100)/ 100f;
        string word_unit_code = string.Empty;
        // The largest threshold the unit reaches picks the unit word; units under 10,000 get none.
        if (unit >= 100000000)
        {
            word_unit_code = LanguageController.GetText("tx_code_unitE");
        }
        else if (unit >= 10000000)
        {
            word_unit_code = LanguageController.GetText("tx_code_unitT");
        }
        else if (unit >= 1000000)
        {
            word_unit_code = LanguageController.GetText("tx_code_unitM");
        }
        else if (unit >= 10000)
        {
            word_unit_code = LanguageController.GetText("tx_code_unitW");
        }
        return number + word_unit_code;
    }
}
