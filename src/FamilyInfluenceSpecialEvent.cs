/*
 * Maps each family-influence item ID to the effect its unlock has, and applies those effects to
 * game data. GetSpecialEvent subscribes one handler per ID to the item's delSpecialEvent. When the
 * item later calls ActSpecialEvent, the handler unlocks goods, shows industries, cars or houses,
 * clears a person's family-influence flag, or raises the company and ball-team creation limits.
 */
using UnityEngine;

/// <summary>
/// 家族势力，特殊事件
/// </summary>
public class FamilyInfluenceSpecialEvent : MonoBehaviour
{
    /// <summary>
    /// Both limits begin at 1 and are only ever raised by the unlock methods, so replaying an
    /// effect never lowers them.
    /// </summary>
    private int allowCreateCompanyCount = 1;
    private int allowCreateBallTeamCount = 1;
    public void GetSpecialEvent(FamilyInfluenceItem target)
    {
        // IDs 1001 to 1017 each get one handler. The per-ID methods ignore their item argument and
        // pass a fixed target to a shared helper.
        switch (target.ID)
        {
            case 1001:
                target.delSpecialEvent += UnlockGoods1001;
                break;

            case 1002:
                target.delSpecialEvent += UnlockIndustry1002;
                break;

            case 1003:
                target.delSpecialEvent += UnlockCar1003;
                break;

            case 1004:
                target.delSpecialEvent += UnlockHouse1004;
                break;

            case 1005:
                target.delSpecialEvent += UnlockFere1005;
                break;

            case 1006:
                target.delSpecialEvent += UnlockGoods1006;
                break;

            case 1007:
                target.delSpecialEvent += UnlockIndustry1007;
                break;

            case 1008:
                target.delSpecialEvent += UnlockCar1008;
                break;

            case 1009:
                target.delSpecialEvent += UnlockHouse1009;
                break;

            case 1010:
                target.delSpecialEvent += UnlockFere1010;
                break;

            case 1011:
                target.delSpecialEvent += UnlockCreateMoreCompany1011;
                break;

            case 1012:
                target.delSpecialEvent += UnlockGoods1012;
                break;

            case 1013:
                target.delSpecialEvent += UnlockIndustry1013;
                break;

            case 1014:
                target.delSpecialEvent += UnlockCar1014;
                break;

            case 1015:
                target.delSpecialEvent += UnlockHouse1015;
                break;

            case 1016:
                target.delSpecialEvent += UnlockCreateMoreBallTeam1016;
                break;

            case 1017:
                target.delSpecialEvent += UnlockFere1017;
                break;

            default:
                // Any other ID, such as the padding entries with IDs below 1001, gets a handler
                // that only logs the ID when fired.
                target.delSpecialEvent += stSon => { GetSpecialEventFail(target.ID); };
                break;
        }
    }

    private void GetSpecialEventFail(int EventID)
    {
        Debug.Log("不含有代号为 " + EventID + " 的家族势力方法");
    }

    private void UnlockGoods1001(FamilyInfluenceItem item)
    {
        UnlockGoods(ItemName.Gouliang);
    }
    private void UnlockIndustry1002(FamilyInfluenceItem item)
    {
        UnlockIndustry(IndustryName.ZhiYaoChang);
    }
    private void UnlockCar1003(FamilyInfluenceItem item)
    {
        UnlockCar(1005);
    }
    private void UnlockHouse1004(FamilyInfluenceItem item)
    {
        UnlockHouse(1009);
    }
    private void UnlockFere1005(FamilyInfluenceItem item)
    {
        UnlockFere(3001);
    }
    private void UnlockGoods1006(FamilyInfluenceItem item)
    {
        UnlockGoods(ItemName.Baobao);
    }
    private void UnlockIndustry1007(FamilyInfluenceItem item)
    {
        UnlockIndustry(IndustryName.XinPianChang);
    }
    private void UnlockCar1008(FamilyInfluenceItem item)
    {
        UnlockCar(1003);
    }
    private void UnlockHouse1009(FamilyInfluenceItem item)
    {
        UnlockHouse(1005);
    }
    private void UnlockFere1010(FamilyInfluenceItem item)
    {
        UnlockFere(3002);
    }
    private void UnlockCreateMoreCompany1011(FamilyInfluenceItem item)
    {
        UnlockCreateMoreCompany(2);
    }
    private void UnlockGoods1012(FamilyInfluenceItem item)
    {
        UnlockGoods(ItemName.Wanju);
    }
    private void UnlockIndustry1013(FamilyInfluenceItem item)
    {
        UnlockIndustry(IndustryName.RenGongZhiNeng);
    }
    private void UnlockCar1014(FamilyInfluenceItem item)
    {
        UnlockCar(1001);
    }
    private void UnlockHouse1015(FamilyInfluenceItem item)
    {
        UnlockHouse(1001);
    }
    private void UnlockCreateMoreBallTeam1016(FamilyInfluenceItem item)
    {
        UnlockCreateMoreBallTeam(2);
    }
    private void UnlockFere1017(FamilyInfluenceItem item)
    {
        UnlockFere(3003);
    }
    



    /// <summary>
    /// 解锁物品
    /// </summary>
    private void UnlockGoods(ItemName name)
    {
        // Stops at the first ItemData with that name; if none matches, nothing changes.
        foreach (ItemData item in GameDataController.itemDatas)
        {
            if (item.m_ItemName == name)
            {
                // The unlock is applied in memory and also persisted: the goods state JSON is
                // parsed, the entry with this item's ID is marked unlocked, and the list is
                // serialized and saved.
                item.tag_unlock = true;

                LocalSelfJsonData localData = PlayerPrfsTools.PlayData;

                GoodsStateList goodsListData = JsonUtility.FromJson<GoodsStateList>(localData.goodsState);
                GoodsState gsData = FileController.FindGoodsState(ref goodsListData, item.ID);
                gsData.tag_unlock = true;
                string result = JsonUtility.ToJson(goodsListData);

                localData.goodsState = result;
                PlayerPrfsTools.Instance.SaveUserData(localData);
                break;
            }
        }
    }


    /// <summary>
    /// 解锁产业
    /// </summary>
    private void UnlockIndustry(IndustryName name)
    {
        // Sets tag_show on the first matching industry in memory only. Nothing is saved here, and
        // ActItemSpecialEvent replays the effect for items at level 1 or more.
        foreach (IndustryData item in GameDataController.IndustryDatas)
        {
            if (item.m_IndustryName == name)
            {
                item.tag_show = true;
                break;
            }
        }
    }
    /// <summary>
    /// 解锁车辆
    /// </summary>
    private void UnlockCar(int ID)
    {
        // Same pattern as UnlockIndustry, matched on the car ID passed by the per-item methods
        // above.
        foreach (Payment_Car_Data item in GameDataController.Payment_Car_Datas)
        {
            if (item.ID == ID)
            {
                item.tag_show = true;
                break;
            }
        }
    }

    /// <summary>
    /// 解锁房屋
    /// </summary>
    private void UnlockHouse(int ID)
    {
        // Same pattern again, matched on house ID; only the in-memory tag_show changes.
        foreach (Payment_DwellingHouse_Data item in GameDataController.Payment_DwellingHouse_Datas)
        {
            if (item.ID == ID)
            {
                item.tag_show = true;
                break;
            }
        }
    }

    /// <summary>
    /// 解锁家族手下
    /// </summary>
    private void UnlockFere(int ID)
    {
        // Indexes the person data directly by ID and clears tag_BelongFamilyInfluence on that
        // entry.
        GameDataController.Appointment_Persons_Datas[ID].tag_BelongFamilyInfluence = false;
    }

    /// <summary>
    /// 解锁大量公司创建
    /// </summary>
    /// <param name="count"></param>
    private void UnlockCreateMoreCompany(int count)
    {
        // Keeps the larger of the current and requested limit, then publishes it. Example:
        // starting at 1, a call with 2 sets both values to 2, and a later call with 1 leaves them
        // at 2.
        if (count > allowCreateCompanyCount)
        {
            allowCreateCompanyCount = count;
        }

        GameDataController._instance.allowCreateCompanyCount = allowCreateCompanyCount;
    }
    /// <summary>
    /// 解锁大量球队创建
    /// </summary>
    /// <param name="count"></param>
    private void UnlockCreateMoreBallTeam(int count)
    {
        // Same maximum rule as UnlockCreateMoreCompany, applied to the ball-team limit.
        if (count > allowCreateBallTeamCount)
        {
            allowCreateBallTeamCount = count;
        }

        GameDataController._instance.allowCreateBallTeamCount = allowCreateBallTeamCount;
    }
}
