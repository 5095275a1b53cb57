// Description   : EnumExType

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;



/// <summary>
/// 数值类型
/// </summary>
/// 
public enum StructType
{
    /// <summary>
    /// None has the underlying value 0, so a StructType field that is never assigned reads as None;
    /// Long through Double follow as 1 to 4.
    /// </summary>
    None,
    Long,
    Int,
    Float,
    Double

}
/// <summary>
/// Members take implicit values from 0, so Cinema is 1 and Manor is 5; inserting a member before
/// Manor would shift every later value, and any stored integer would then map to a different place.
/// </summary>
public enum Payment_RecreationName
{
    None,
    Cinema,//电影院
    Golf,//高尔夫球场
    TravelWorld,// 世界旅游  
    Gambling,//赌场
    Manor//庄园
}
/// <summary>
/// 贵重物品房  和 贵重物品车辆
/// </summary>
public enum Knapsack_Payment {
    /// <summary>
    /// None is 0 and so is the value of an unassigned field, leaving DwellingHouse as 1 and Car as
    /// 2.
    /// </summary>
    None,
    DwellingHouse,
    Car
}
/// <summary>
/// 类型检测对应物件的提示
/// </summary>
public enum HintType_Other
{
    None,
    Common,
    TreasureSkill
}
/// <summary>
/// 类型检测对应物件的提示
/// </summary>
public enum HintType_GameOther
{
    /// <summary>
    /// This enum shares member names with HintType_Other, but the values differ from the third
    /// member on: TreasureSkill is 2 there and 5 here, so a cast between the two enums changes the
    /// member.
    /// </summary>
    None,
    Common,
    CashNotEnough,
    BBC,
    ShowChallengeBtn,
    TreasureSkill
}
/// <summary>
/// 类型检测对应物件的提示
/// </summary>
public enum HintType_MainOther
{
    /// <summary>
    /// None and Common keep 0 and 1 as in the other hint enums, and the four specific hints take 2
    /// to 5.
    /// </summary>
    None,
    Common,
    TalentNotEnough,//天赋点不够
    DiamondNotEnough,//钻石不够
    BuyDiamond,//购买钻石礼包提示
    GetTalentPoint//获得天赋点提示
}

/// <summary>
/// 类型
/// </summary>
public enum IndustryState
{
    /// <summary>
    /// create has the value 0, so a new or unassigned IndustryState reads as create.
    /// </summary>
    create,
    freeze,
    open,
    close,
    /// <summary>
    /// Another name for close: a slot not yet created reports close (BuyIndustryController then
    /// offers the first creation), and Player.BuyIndustry resets the freeze timer for it.
    /// </summary>
    NoHaveThisIndustry = close
}

/// <summary>
/// 产业名称
/// </summary>
public enum IndustryName
{
    /// <summary>
    /// Null is 0, so casting gives Game the value 1 and RenGongZhiNeng the value 8.
    /// </summary>
    Null,
    Game,    //游戏
    Estate,  //房地产
    Elec,    //电力
    Drink,   //酒水
    Online,  //互联网
    ZhiYaoChang,  //制药场
    XinPianChang, //新片厂
    RenGongZhiNeng //人工智能
}

public enum ItemName
{
    /// <summary>
    /// There is no None member, so default(ItemName) is BTC, and an unassigned field cannot be told
    /// apart from a real BTC value.
    /// </summary>
    BTC,   //比特币
    Car,   //车
    Domain,//域名
    Goal,  //足球门
    Jade,  //玉
    Phone, //手机
    Seeds, //种子
    White, //白板 
    Gouliang, // 狗粮
    Baobao,   // 宝宝
    Wanju,    // 玩具
}


/// <summary>
/// 联赛类型
/// </summary>
public enum LeagueType
{
    /// <summary>
    /// CSL is 0 and therefore the default league; Marseille is 5.
    /// </summary>
    CSL,//中超
    EPL,//英超
    Seria,//意甲
    Bundesliga,//德甲
    Spanish,//西甲
    Marseille//法甲
}

/// <summary>
/// 球队数据
/// </summary>
public enum TeamStats
{
    /// <summary>
    /// The number in each name is one more than the underlying value: coach_data_01 is 0 and
    /// environment_data_05 is 4.
    /// </summary>
    coach_data_01,//教练数据 
    attack_data_02,//attack 进攻
    midfield_data_03,//midfield 中场
    defense_data_04,//defense 防守
    environment_data_05//ambient 环境
}


/// <summary>
/// 是否为第一次执行！0 （没有执行过，第一次登录）、1 执行过（不是第一次登录）   当这个值 == 0的时候   执行 first 、 noFirst不执行；反之 执行 noFirst方法
/// </summary>
public enum ShowOnceToDo
{
    None,//空
    StartAD//开启游戏方法
}

public enum Identity
{
    /// <summary>
    /// Difficult is 0, so an unassigned Identity reads as Difficult, and simple is 2.
    /// </summary>
    Difficult,//困难
    Normal,//正常
    simple//简单
}

/// <summary>
/// 传家宝的属性
/// </summary>
public enum HeirloomPropertyType
{
    /// <summary>
    /// None is 0, and the attributes run from TotalMoney at 1 to RollFereRate at 8.
    /// </summary>
    None,//空
    TotalMoney,//总资金
    Cash,//现金
    Health,//健康
    Reputation,//信誉
    Room,//房子价值
    GambleRate,//赌博胜率
    CompanyEarningRate,//公司赚钱比例
    RollFereRate//投机方法成功比例
}

/// <summary>
/// 传家宝的等级属性
/// </summary>
public enum HeirloomPropertyLevel
{
    None,//空
    /// <summary>
    /// Copper, Silver and Gold hold 1, 2 and 3, so comparing the integers follows the declared
    /// order.
    /// </summary>
    Copper,//铜
    Silver,//银
    Gold//金
}

/// <summary>
/// 传家宝的类型
/// </summary>
public enum HeirloomTreasureType
{
    None,//空
    YuRuYi,
    TieRuYi,
    WangRuYi
}



/// <summary>
/// 价格状态
/// </summary>
public enum priceState
{
    /// <summary>
    /// perform is 0, so a price with no assigned state reads as flat.
    /// </summary>
    perform,//持平
    growth,//增长
    reduce//下降
}

/// <summary>
/// 加成动画
/// </summary>
public enum QualifyingAniType
{
    /// <summary>
    /// None is 0 and BigUp, SmallUp and Down take 1 to 3.
    /// </summary>
    None,
    BigUp,//大级别则大幅度向上移动
    SmallUp,//中级别中幅度向上移动
    Down//向下移动去掉
}

namespace SpringGUI
{
    /// <summary>
    /// 日 月 年
    /// </summary>
    public enum E_CalendarType
    {
        /// <summary>
        /// Day is 0 and therefore the default calendar unit; Year is 2.
        /// </summary>
        Day,
        Month,
        Year
    }

    /// <summary>
    /// 时间显示类型
    /// </summary>
    public enum E_DisplayType
    {
        /// <summary>
        /// 标准--》年-月-日
        /// </summary>
        Standard,
        /// <summary>
        /// 年月日
        /// </summary>
        Chinese
    }

    /// <summary>
    /// 样式
    /// </summary>
    public enum ColorStyle
    {
        /// <summary>
        /// SingleNormal is 0 and therefore the default style.
        /// </summary>
        SingleNormal,
        SingleColorful,
        MultiNormal,
        MultiColorufl
    }

    /// <summary>
    /// 横  纵
    /// </summary>
    public enum BarChartType
    {
        /// <summary>
        /// Horizontal is 0 and therefore the default orientation.
        /// </summary>
        Horizontal,
        Vertical
    }

    /// <summary>
    /// 雷达图
    /// </summary>
    public enum RadarType
    {
        /// <summary>
        /// Base is 0 and Type1 to Type5 take 1 to 5, so each type number equals its integer value.
        /// </summary>
        Base,
        Type1,
        Type2,
        Type3,
        Type4,
        Type5
    }
}


/// <summary>
/// 语言类型
/// </summary>
public enum LanguageType {
    ///<summary>简体中文</summary>
    ChineseSimplified,

    ///<summary>繁体中文</summary>
    ChineseTraditional,
}

/// <summary>
/// 语言
/// </summary>
public enum Language {
    ///<summary>简体中文</summary>
    ch_sp,

    ///<summary>繁体中文</summary>
    ch_td,
}




/// <summary>
/// 提示类型
/// </summary>
public enum TipType {
    ///<summary>资金不足</summary>
    NotEnoughMoney,

    ///<summary>自己拥有该公司所有股份，不可继续出售</summary>
    OnlyOne,

    ///<summary>没有该项现金，无法处理</summary>
    DontHave,

    ///<summary>提升成功</summary>
    UpSucceed,

    ///<summary>已经收购</summary>
    Cocal_HasBuy,

    ///<summary>收购合同签订失败</summary>
    ResearchNoNet,

    ///<summary>股份收购成功</summary>
    ResearchSucceed,

    ///<summary>股份收购失败</summary>
    ResearchFailed,

    ///<summary>该股份收购次数已经结束</summary>
    ResearchOver,

    /// <summary>
    /// 收购未知问题
    /// </summary>
    ResearchUnknow,

    ///<summary>该家庭成员可选择次数已到达上限，不得选择</summary>
    OnlyThree,

    ///<summary>没有选中任何选项</summary>
    NotSelect,

    ///<summary>金钱不足无法创建家庭</summary>
    NotEnoughMoneyToCreate,

    /// <summary>随导演失败</summary>
    NotEnoughMoneyToRandomDirector,

    /// <summary>随演员失败</summary>
    NotEnoughMoneyToRandomActor,

    /// <summary>请输入电影名字</summary>
    EnterFilmName,

    ///<summary>需要导演</summary>
    NeedDirector,

    ///<summary>需要演员</summary>
    NeedActor,

    ///<summary>电影题目重复</summary>
    SameFilmName,
}

/// <summary>
/// 分享类型
/// </summary>
public enum ShareType_Android
{
    /// <summary>
    /// Gameover is 1 implicitly and Qualigying is set to 2, the value it would get anyway;
    /// ShareType_IOS repeats the same values, so an integer cast between the two keeps the member.
    /// </summary>
    None,
    Gameover,//结算界面传播
    Qualigying = 2//开局时设置传播
}

public enum ShareType_IOS
{
    None,
    Gameover,//结算界面传播
    Qualigying = 2//开局时设置传播
}

/// <summary>
/// 开局当年等级
/// </summary>
[System.Serializable]
public enum Qualifying_BigLevel
{
    /// <summary>
    /// Unity stores serialized enum fields as integers, so reordering these ranks would change what
    /// saved values mean; Qingtong is 1 and Wangzhe is 7.
    /// </summary>
    None,
    Qingtong,
    Baiyin,
    Huangjin,
    Bojin,
    Zuanshi,
    Zongshi,
    Wangzhe
}

/// <summary>
/// 开局当年等级
/// </summary>
[System.Serializable]
public enum Qualifying_SmallLevel
{
    /// <summary>
    /// The integer rises as the level number falls: Level5 is 1, Level1 is 5 and Infinite is 6, so
    /// a larger value is a later member.
    /// </summary>
    None,
    Level5,
    Level4,
    Level3,
    Level2,
    Level1,
    Infinite,
}

/// <summary>
/// 学校类型
/// </summary>
public enum SchoolType
{
    /// <summary>
    /// kindergarten is 0 and therefore the default, and HighSchool is 3.
    /// </summary>
    kindergarten,//幼儿园
    PrimarySchool,//小学
    Juniorhighschool,//初中
    HighSchool//高中
}


public enum TabType_OutLine
{
    /// <summary>
    /// None is 0, and the tabs run from CareRoll at 1 to HeirloomTreasure at 4.
    /// </summary>
    None,
    CareRoll,//储蓄罐
    Diamond,//钻石
    Talent,//天赋
    HeirloomTreasure,//传家宝
}

public enum PlatForm{
    /// <summary>
    /// None is 0, so an unset PlatForm is neither IOS, at 1, nor Android, at 2.
    /// </summary>
    None,
    IOS,
    Android
}

/// <summary>
/// OnRecieve returns void, so the interface gives the implementer no way to report a result back to
/// the caller.
/// </summary>
public interface IRecieveFromServer
{
    void OnRecieve(string funcbody);
}

/// <summary>
/// 方法总体
/// </summary>
public interface IPayment
{
    /// <summary>
    /// Pay comes in two overloads, one with no arguments and one with a string and an int;
    /// GetTotalValues returns a long, so the total can exceed the range of int.
    /// </summary>
    void Pay();

    void Pay(string str, int m);

    void Init();

    void SetButton(GameObject obj);

    long GetTotalValues();

    void ClearTotalValues();
}

namespace SpringGUI
{
    /// <summary>
    /// Each draw method takes a VertexHelper and returns one, so calls can be chained by passing
    /// the result of DrawBase into DrawAxis.
    /// </summary>
    public interface IRadarBase
    {
        /// <summary>
        /// 底图
        /// </summary>
        UnityEngine.UI.VertexHelper DrawBase(UnityEngine.UI.VertexHelper vh);

        /// <summary>
        /// 轴
        /// </summary>
        UnityEngine.UI.VertexHelper DrawAxis(UnityEngine.UI.VertexHelper vh);
    }

    public interface IRadarline
    {
        /// <summary>
        /// 线条
        /// </summary>
        UnityEngine.UI.VertexHelper DrawLine(UnityEngine.UI.VertexHelper vh);
    }

    /// <summary>
    /// An implementer must supply DrawBase, DrawAxis and DrawLine from the two base interfaces as
    /// well as DrawRadar, which alone also receives the target Rect and the RadarBaseData.
    /// </summary>
    public interface IRadarFactory : IRadarBase, IRadarline
    {
        UnityEngine.UI.VertexHelper DrawRadar(UnityEngine.UI.VertexHelper vh, Rect rect, RadarBaseData radardata);
    }


    /// <summary>
    /// DrawAxis here has the same signature as in IRadarBase, so a class implementing both would
    /// satisfy them with one method unless it uses explicit interface implementation.
    /// </summary>
    public interface ILineChart
    {
        /// <summary>
        /// 绘制线状图
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        UnityEngine.UI.VertexHelper DrawLineChart(UnityEngine.UI.VertexHelper vh, Rect rect, LineChartData basis);
        /// <summary>
        /// 拨线
        /// </summary>
        /// <param name="vh"></param>
        /// <returns></returns>
        UnityEngine.UI.VertexHelper DrawMesh(UnityEngine.UI.VertexHelper vh);
        /// <summary>
        /// 轴
        /// </summary>
        /// <param name="vh"></param>
        /// <returns></returns>
        UnityEngine.UI.VertexHelper DrawAxis(UnityEngine.UI.VertexHelper vh);
    }

    /// <summary>
    /// data defaults to null, so a caller may leave it out, and the implementation then receives
    /// null.
    /// </summary>
    public interface IBarChartFactory
    {
        UnityEngine.UI.VertexHelper DrawBarChart(UnityEngine.UI.VertexHelper vh, Rect rect,sgSettingBase baseSetting,BarChartSetting barChartSetting ,BarChartData data = null);
    }


    /// <summary>
    /// data graph
    /// </summary>
    public interface IDataGraphFactory
    {
        /// <summary>
        /// 坐标轴
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        UnityEngine.UI.VertexHelper DrawAxis(UnityEngine.UI.VertexHelper vh, Rect rect);

        /// <summary>
        /// 基础图形
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        UnityEngine.UI.VertexHelper DrawBaseMesh(UnityEngine.UI.VertexHelper vh, Rect rect);
        /// <summary>
        /// 绘制图形
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        UnityEngine.UI.VertexHelper DrawMesh(UnityEngine.UI.VertexHelper vh, Rect rect);
    }

    /// <summary>
    /// The LineWidth default of 2 is taken from the static type at the call, so a call through this
    /// interface passes 2 when the width is omitted, whatever default the implementing class
    /// declares; one GetQuad overload returns the vertices as an array and the other works on a
    /// VertexHelper.
    /// </summary>
    public interface ISpringGUIBase
    {
        /// <summary>
        /// 设置顶点
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="endPos"></param>
        /// <param name="LineWidth"></param>
        UnityEngine.UIVertex[] GetQuad(Vector2 startPos, Vector2 endPos, Color color0, float LineWidth = 2);



        /// <summary>
        /// 设置顶点
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="startPos"></param>
        /// <param name="endPos"></param>
        /// <param name="color0"></param>
        /// <param name="LineWidth"></param>
        UnityEngine.UI.VertexHelper GetQuad(UnityEngine.UI.VertexHelper vh, Vector2 startPos, Vector2 endPos, Color color0, float LineWidth = 2);
        /// <summary>
        /// The width parameter here is named lineWidth in lower case, unlike GetQuad, which matters
        /// to callers that pass it by name.
        /// </summary>
        UnityEngine.UI.VertexHelper GetQuadDottedline(UnityEngine.UI.VertexHelper vh, Vector2 startpos, Vector2 endPos, Color color0, float lineWidth = 2);

        /// <summary>
        /// 显示数据用的顶点
        /// </summary>
        /// <param name="point"></param>
        /// <param name="color0"></param>
        /// <returns></returns>
        UnityEngine.UIVertex GetUIVertex(Vector2 point, Color color0);

        /// <summary>
        /// sprie类型顶点
        /// </summary>
        /// <param name="point"></param>
        /// <param name="color0"></param>
        /// <param name="uv"></param>
        /// <returns></returns>
        UnityEngine.UIVertex GetUIVertex(Vector2 point, Color color0, Vector2 uv);
    }

    /// <summary>
    /// T is inferred from the argument, so passing a List&lt;float&gt; calls Inject&lt;float&gt;;
    /// the array overload takes several lists of one element type in a single call.
    /// </summary>
    public interface IInject
    {
        /// <summary>
        /// 获取该类需要的数据
        /// </summary>
        /// <param name="data"></param>
        /// <typeparam name="T"></typeparam>
        void Inject<T>(IList<T> data);

        /// <summary>
        /// 注入数据 根据 接口来源 注入该类所需要的数据
        /// </summary>
        /// <param name="datas"></param>
        /// <typeparam name="T"></typeparam>
        void Inject<T>(IList<T>[] datas);
    }
}

namespace  Umeng{
	/// <summary>
	/// Values start at 1 and None is 7, so default(JSONNodeType) is 0, which matches no named
	/// member.
	/// </summary>
	public enum  JSONNodeType{
		Array = 1,
		Object = 2,
		String = 3,
		Number = 4,
		NullValue = 5,
		Boolean = 6,
		None = 7
	}
}

/// <summary>
/// 电影类型
/// </summary>
public enum FilmingType
{
    /// <summary>
    /// Twelve values from 0 in the order of the affinity columns 3 to 14 of the actor and director
    /// tables; FilmHeatData counts the names and casts 0..11, and the UI casts toggle number - 1.
    /// </summary>
    Action,//动作
    Comedy,//喜剧
    Romance,//爱情
    Suspense,//悬疑
    Science,//科幻
    Plot,//剧情
    Terror,//恐怖
    MartialArts,//武侠
    Erotic,//情色
    War,//战争
    History,//历史
    Fantasy//奇幻
}

/// <summary>
/// 电影热度变化
/// </summary>
public enum FilmHeatState
{
    /// <summary>
    /// BBC_FilmHeat casts 0, 1 or 2 to this enum, so the values are fixed.
    /// </summary>
    constant = 0,//持平
    rise = 1,//上升
    decline = 2//下降
}

/// <summary>
/// 影人类型
/// </summary>
public enum FilmerType
{
    Actor,//演员
    Director//导演
}

/// <summary>
/// 演员位状态
/// </summary>
public enum ActorState
{
    /// <summary>
    /// NotOpen is 0, the default of BBC_FilmActor.Init.
    /// </summary>
    NotOpen,//未开放
    Open//已开放
}

/// <summary>
/// 演员位操作
/// </summary>
public enum ActorOperating
{
    Random,//随机
    Create//创建
}

/// <summary>
/// 交易弹窗类型
/// </summary>
public enum DealType
{
    buy,//买
    sale,//卖
    reset,//重置
    askconfirm,//确认
    askconfirmAge70//70岁确认
}

/// <summary>
/// 外贸地区
/// </summary>
public enum AreaType
{
    /// <summary>
    /// None is 0; the area IDs 1001 to 1008 map to NorthAmerica to Australia in this order.
    /// </summary>
    None,
    NorthAmerica,//北美
    SouthAmerica,//南美
    European,//欧洲
    Africa,//非洲
    MiddleEast,//中东
    Asia,//亚洲
    SoutheastAsia,//东南亚
    Australia//澳洲
}

/// <summary>
/// BBC提示类型
/// </summary>
public enum BBCHint
{
    BBC_Normal,//普通
    BBC_CoalMineClose,//煤矿关闭
    BBC_ShowAnimation//播放动画
}

/// <summary>
/// 煤矿状态
/// </summary>
public enum CoalMineStats
{
    /// <summary>
    /// normal is 0, so a new mine is open for work.
    /// </summary>
    normal,//正常
    close,//关闭
    banned,//停业整顿
    over//采完
}

/// <summary>
/// 煤矿开采状态
/// </summary>
public enum CoalMineExploitStats
{
    /// <summary>
    /// The five exploit levels, index i matching CoalMine_config row 11 + i.
    /// </summary>
    state_01,
    state_02,
    state_03,
    state_04,
    state_05
}

/// <summary>
/// 挑战属性
/// </summary>
public enum ChallengeSort
{
    /// <summary>
    /// None is 0; Challenge_data IDs 1001 to 1007 map to TotalMoney to BallTeamRank.
    /// </summary>
    None,
    TotalMoney,//总资产
    Room,//房间
    HouseValue,//房产价值
    CompanyEarning,//公司收益
    CompanyAsset,//公司资产
    Reputation,//名望
    BallTeamRank//球队排名
}

/// <summary>
/// 同学会属性
/// </summary>
public enum ClassmatesReunionSort
{
    /// <summary>
    /// None is 0; ClassmatesReunion_typeRate IDs 1001 to 1005 map to TotalMoney to Car.
    /// </summary>
    None,
    TotalMoney,//总资产
    Health,//健康
    Reputation,//名望
    House,//房子
    Car//车
}

/// <summary>
/// 性格分类
/// </summary>
public enum CharactorSort
{
    /// <summary>
    /// None is 0, the value FileController.JudgeSort gives an unknown name.
    /// </summary>
    None,
    Investigative,//调查
    Artistic,//艺术
    Social,//社会
    Enterprising,//企业家
    Conventional,//传统
    Realistic//实际
}

/// <summary>
/// 子女成长路线
/// </summary>
public enum ChildGrowUpMode
{
    /// <summary>
    /// Child is serializable, so a saved value is this integer; GrowUp (1) is a new child's mode.
    /// </summary>
    None,
    GrowUp,//成长
    Domestic,//国内读书
    Foreign,//国外读书
    Work,//工作
    Company//开公司
}

/// <summary>
/// 公司状态
/// </summary>
public enum CompanyState
{
    /// <summary>
    /// None is 0, the value FileController.JudgeCompanyState gives an unknown name.
    /// </summary>
    None,
    Up,//资产增长
    Tie,//资产持平
    Down,//资产缩小
    Break//破产
}

/// <summary>
/// 传家宝强化花费类型
/// </summary>
public enum HeirloomCostType
{
    None,
    TalentPoint,//天赋点
    Diamond//钻石
}

/// <summary>
/// 约会对象ID
/// </summary>
public enum Appointment_Ps_ID
{
    /// <summary>
    /// Each value is the person's ID in Appointment_Person_data, the key of
    /// GameDataController.Appointment_Persons_Datas.
    /// </summary>
    landlord = 2003,//包租婆
    nurseSister = 2004,//护士姐姐
    bunnyGirl = 2005,//兔女郎
    artAndYoungMan = 2006,//文艺青年
    elbowsSoldier = 2007,//大哥
    ironGiant = 2008//金融巨鳄
}
