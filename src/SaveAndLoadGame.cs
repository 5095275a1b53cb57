/*
 * Serializable classes for the player's locally saved data. LocalSelfJsonData is the root and
 * holds counters, unlock flags, settings and balances. It also holds nested objects for gifts,
 * heirloom treasures and the current qualifying rank. The smaller classes store levels per science
 * tree leaf and family influence leaf, plus shop goods and treasure states, each keyed by leafID.
 * Field initializers give a new save its starting values.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
#region 存储下来的数据
[Serializable]
public class LocalSelfJsonData
{
    public bool tag_FirstTimeIn = false;//是否是第一次进来游戏
    public bool tag_FirstTimeInQuailifying = false;//是否进入过段位界面
    public long historicHighMoney = 0;//历史最高财富
    public int allRound=0;//至今为止轮回的次数
    public long retireMoneyAvg = 0;//退休时资金的平均值

    public int createIndustryTimes = 0;//创建产业的次数
    public int shareTime = 0;//每日分享的次数
    public int scienceTreeAdTime = 0;//广告点加值成功次数

    public int millionaireTime =0;//获得百万富翁花纹徽章的次数
    public int multimillionaireTime =0;//获得千万富翁的花纹徽章次数
    public int unknownTime=0;//获得无名小卒主题次数
    public int littleFameTime=0;//获得青铜牌匾的次数
    public int wellKnownTime=0;//获得白银牌匾的次数
    public int LegendsTime=0;//获得黄金牌匾的次数

    
    public int diamond=0;//钻石数目
    public bool tag_deleteAD = false;//是否消除广告
    public bool tag_comment = false;//是否进行了评论好评
    public bool tag_unlockQualifying = false;//段位是否解锁
    public bool tag_unlockFamilyInfluence = false;//家族影响力是否解锁
    public bool tag_unlockHeirloom = false;//家族配饰是否解锁
    public int doublePointTimes=0;//双倍科技点卡片次数
    public int doublePointTimes_AD=0;//双倍科技点卡片_广告次数
    public bool tag_scienceTreeGuid =false;//科技树指引领取科技点
    public bool tag_hasExchangePoint = false;//是否领取了兑换码兑换的科技点
    /// <summary>
    /// One counter for each named entry; all start at 0, and famousFamily is the only long among
    /// them.
    /// </summary>
    public int oneHundredMillion = 0;
    public int entrepreneur = 0;
    public int heartBoom = 0;
    public int dontFearFailure = 0;
    public int renowned = 0;
    public int infamy = 0;
    public int redWhirlwind = 0;
    public int youngAndPromising = 0;
    public int matureSlowly = 0;
    public int obsessedGambling = 0;
    public int playboy = 0;
    public long famousFamily = 0;
    public int coalBoss = 0;
    public int dieAlone = 0;
    public int singleNoble = 0;
    public int disloyal = 0;
    public int starWithNothing = 0;
    public int riskDanger = 0;
    public int goodManage = 0;
    public int ChinaChampion = 0;
    public int PremierChampion = 0;
    public int SerieAChampion = 0;
    public int BundesligaChampion = 0;
    public int FrenchChampion = 0;
    public int LaLigaChampion = 0;
    public int GetChildWhenOld = 0;
    public int GoodStudentParents = 0;
    public int SonAndDaughter = 0;
    public int PoorFamilyBestChild = 0;
    public int GodFavoredOne = 0;
    public int TimesFigures = 0;
    public int BoxofficeChampion = 0;
    public int Kingofrottentablets = 0;
    public int Artist = 0;
    public int Huangjin = 0;
    public int Bojin = 0;
    public int Zuanshi = 0;
    public int Xingyao = 0;
    public int Wangzhe = 0;

    /// <summary>
    /// Defaults for a new save: an empty name, the ch_sp language code and season 1.
    /// </summary>
    public string name = string.Empty;
    public string shareFormerTime = "1949-10-1";//分享的上一次时间
    public string language = "ch_sp";
    public int curSeason = 1;
    public string scienceTreeCurLevel = string.Empty;//科技树等级情况
    public int sciencePoint = 180;//科技树点数
    public string scienceTreeVersion= string.Empty;
    public bool tag_Sound = true;
    public string familyInfItemCurLevel = string.Empty;//购买物品情况
    public string goodsState = string.Empty;//商品值得购买的情况
    public bool tag_firstInChild = true;//是否第一次进来child界面
    //礼物情况记录
    public GiftStateList m_GiftStateList = new GiftStateList();//礼物集合
    public TreasureList heirloomState = new TreasureList();//家族配饰情况
    public bool tag_famousFamily=false;//是否拥有名门望族buff
    public CurQualifyingMsg m_CurQualifyingMsg = new CurQualifyingMsg();//当前段位情况
}
//科技树
[Serializable]
public class ScienceTree_LeafRoot
{
    /// <summary>
    /// One level entry per science tree leaf, identified by leafID.
    /// </summary>
    public List<ScienceTree_Leaf> listAllLeaves;
}
[Serializable]
public class ScienceTree_Leaf
{
    public int leafID;
    public int curLevel;
}
//家族影响力
[Serializable]
public class FamilyInfluenceItem_Root
{
    /// <summary>
    /// Same leaf-and-level shape as the science tree, used for family influence items.
    /// </summary>
    public List<FamilyInfluenceItem_leaf> listAllLeaves;
}
[Serializable]
public class FamilyInfluenceItem_leaf
{
    public int leafID;
    public int curLevel;
}

#region 商店购买情况
[Serializable]
public class GoodsStateList
{
    public List<GoodsState> listGoodsState;
}
[Serializable]
public class GoodsState
{
    /// <summary>
    /// Both flags default to true, so a state created without values counts as sellable and
    /// unlocked.
    /// </summary>
    public int leafID;
    public bool tag_sell = true;//标记能否会买
    public bool tag_unlock = true;//标记是否解锁
}
#endregion

#region 家族配饰
[Serializable]
public class TreasureList
{
    /// <summary>
    /// Holds full HeirloomTreasureData objects, not TreasureState entries.
    /// </summary>
    public List<HeirloomTreasureData> listTreasureState = new List<HeirloomTreasureData>();
}
[Serializable]
public class TreasureState
{
    public int leafID;
    public bool tag_sell = true;//标记能否购买
    public bool tag_unlock = true;//标记是否解锁
}
#endregion

#region 段位信息保存
[Serializable]
public class CurQualifyingMsg
{
    public int curIntegral = 0;//当前积分值
    /// <summary>
    /// A new save starts at Qingtong, Level3, with 0 points.
    /// </summary>
    public Qualifying_BigLevel bigLv = Qualifying_BigLevel.Qingtong;//当前段位级别
    public Qualifying_SmallLevel smallLv = Qualifying_SmallLevel.Level3;
}
#endregion

#region 礼物盒情况
[Serializable]
public class GiftStateList
{
    /// <summary>
    /// Each gift is a name plus a bool state that is false by default.
    /// </summary>
    public List<GiftState> giftList =new List<GiftState>();
}
[Serializable]
public class GiftState
{
    public bool state = false;
    public string giftName = string.Empty;
}
#endregion
#endregion
