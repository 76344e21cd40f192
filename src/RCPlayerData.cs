/*
 * Keeps the player's saved progress as one shared object: plain fields for settings and counters,
 * and string lists in which each entry packs one record's values into text, separated by '|' (prop
 * counts use ':'). Instance builds it once, sets defaults and fills the lists from config tables
 * and enums. Every getter and setter works the same way: it scans a list for the entry whose
 * leading id matches, then parses that entry into a record, or rebuilds it from one, by walking
 * the record type's properties by reflection. Load applies per-session resets and then runs the
 * Version upgrade steps, which may Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Each list entry is rebuilt from its record in GetProperties order, and read back by matching
/// field j to property j. The lookups compare field 0 with the record's id, so a record type's id
/// property has to come first in that order.
/// </summary>
public class RCPlayerData : LocalDataBase<RCPlayerData>
{
    private static RCPlayerData mInstance = null;
    private static object mLock = new object();
    public static RCPlayerData Instance
    {
        get
        {
            // Creation happens inside the lock, so concurrent first calls still produce one
            // instance. Creating it only applies defaults; stored data comes in only when Load is
            // called.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new RCPlayerData();
                    mInstance.InitPlayerData();
                }
                return mInstance;
            }
        }
    }

    public List<string> pListRole;//角色的解锁情况
    public List<string> pListShopProp;//角色的道具购买情况
    public List<string> pListHadProp;//角色们的道具数量
    public List<string> pListRoleSLG;//角色的冒泡情况
    public List<string> pListUpgradeProp;//升级道具情况
    public List<string> pListAchieve;//成就的奖励情况
    public List<string> pListUnlockScene;//场景的解锁情况
    public List<string> pList1101HouseShop;//1101角色房屋用品是否解锁
    public List<string> pList2101HouseShop;//唐老鸭房屋用品是否解锁
    public List<string> pList3101HouseShop;//熊大房屋用品是否解锁
    public List<string> pList4101HouseShop;//kt房屋用品是否解锁
    public List<string> pListRoleHouses;//各角色房屋
    public List<string> pListRoleStatueDate;//角色雕像建造日期

    public int pInGameModelName;//游戏内角色
    public int pCurSelectLevel;//玩家选择走的关卡  （0、1:第一个区域  ）
    public int pFinishGuideStep;//完成引导步算
    public bool pIsFinishGuide;//是否完成引导
    public bool pIsFinishTaskGuide;//是否完成任务引导
    public bool pIsVictoryflag;//游戏是否是胜利过来的

    public int pSignCount;//签到的次数
    public bool isSignSevenDay;//是否领取了七天的奖励
    public string pPreSignDate;//以前的签到时间
    public string pLoginDate;//玩家登陆当前游戏的时间

    public bool pIsFirstGame;//是否第一次进入游戏
    public bool pIsFirstEnter;//是否第一次进入

    public int pSection;//道路关卡（ 1 space；2 water；3 subway ）
    public int pSpaceSection;//空间隧道的关卡（0，1，，····）
    public int pSubwaySection;//地铁的关卡
    public int pWaterSection;//水上的关卡
    public int pRoadStyle;//路面的类型
    
    public int pCurVersion;//当前版本

    public int pGameCount;//玩游戏次数
    public int pBestDistance;//游戏最佳得分 
    public bool pIsMusic;//是否有背景音乐
    public bool pIsSound;//是否有音效

    public bool pIsGetFreeGift;//是否领取免费礼包
    public int pIsSLGTeach;//是否已经引导过说话
    public bool pIsFirstGuideGift;//是否领取过第一次引导礼包
    public int pRandomPropGroup1;//随机道具包1（第一次破纪录所得）

    public int WeChatGift;                  //微信分享奖励次数
    public int OfficialPanelOut;            //微官面板拉出次数
    public int pExtraGift;                  //额外奖励的Id（0为没有大破产，1，2，3）
    public string pExtraGiftTime;           //额外奖励的应该增加的时间
    public int pFreeReborn;                     //免费复活次数（每两小时内给一次）

    /// <summary>
    /// Init copies this into pCurVersion, so new data starts at 200 and its first pass through
    /// Version takes the 200 step up to 201.
    /// </summary>
    private int mNewVersion = 200;

    private void InitPlayerData()
    {
        this.Init();
        InitList();
    }
    /// <summary>
    /// Sets every plain field to its start value. The lists are built separately by InitList, which
    /// runs after this in InitPlayerData.
    /// </summary>
    private void Init()
    {
        pInGameModelName = 1101;
        pCurSelectLevel = 0;
        pFinishGuideStep = 0;
        pIsFinishGuide = false;

        pSignCount = 0;
        isSignSevenDay = false;
        pPreSignDate = "2/23/2016 7:59:57 PM";
        pLoginDate = "2/23/2016 7:59:57 PM";

        pIsFirstGame = true;
        pIsFirstEnter = true;
        //道路
        pSection = 0;
        pSpaceSection = 0;
        pWaterSection = 0;
        pSubwaySection = 0;
        pRoadStyle = 0;

        #region 通用数值                
        pCurVersion = mNewVersion;

        pGameCount = 0;

        pBestDistance = 0;

        pIsMusic = true;

        pIsSound = true;

        pIsGetFreeGift = false;

        pIsSLGTeach = 0;

        pIsFirstGuideGift = false;

        pRandomPropGroup1 = 0;

        WeChatGift = 0;

        OfficialPanelOut = 0;

        pExtraGift = 0;

        // DateTime.Now.ToString() formats with the current culture, so reading this string back
        // needs a parse under the same culture.
        pExtraGiftTime = DateTime.Now.ToString();

        pFreeReborn = 5;
        #endregion
    }

    /// <summary>
    /// The order matters. InitRoleSLGList, InitRoleHousesList and InitRoleStatueDateList take their
    /// role ids from pListRole, so InitListRole must run before them.
    /// </summary>
    private void InitList()
    {
        InitListRole();//1
        InitShopPropList();//2
        InitHadPorpList();//3
        InitRoleSLGList();//4
        InitUpgradePropList();//5
        InitAchieveList();//6
        InitUnlockSceneList();//7
        InitRole1101HouseShop();//8
        InitRole2101HouseShop();//9
        InitRole3101HouseShop();//10
        InitRole4101HouseShop();//11
        InitRoleHousesList();//12
        InitRoleStatueDateList();//13
    }
    /// <summary>
    /// Builds one "roleId|flag" entry per role. The ids are 1101, 2101, 3101 and 4101, and flag 1
    /// means unlocked. The null check leaves an existing list alone; on a new instance the list is
    /// always null, so it is always built here.
    /// </summary>
    private void InitListRole()
    {
        if (pListRole == null)
        {
            pListRole = new List<string>();
            for (int i = 1; i < 5; i++)
            {
                string tempRoleId = i.ToString() + "101";
                string tag = string.Empty;
                // Role 1101 always starts unlocked. The other three start unlocked only when
                // BTOffice() returns 1. Example: i=2 with BTOffice() returning 0 gives "2101|0".
                if (i == 1 || SingletonNoMono<SystemCaller>.Instance.BTOffice() == 1)
                {
                    tag = tempRoleId + "|" + "1";
                }
                else
                {
                    tag = tempRoleId + "|" + "0";
                }
                pListRole.Add(tag);
            }
        }
    }
    /// <summary>
    /// Adds one "shopId|0" entry for each key in the RCShopData config table, in that table's key
    /// order. Flag 0 marks the shop item as not yet opened; SetShopLimit sets it to 1.
    /// </summary>
    private void InitShopPropList()
    {
        if (pListShopProp == null)
        {
            pListShopProp = new List<string>();
            List<int> tempList = new List<int>();
            tempList.AddRange(ConfigDataT<RCShopData>.dataMap.Keys.ToArray());
            int count = tempList.Count;
            for (int i = 0; i < count; i++)
            {
                pListShopProp.Add(tempList[i].ToString() + "|" + "0");
            }
        }
    }
    /// <summary>
    /// Rebuilt every time it is called, with no null check. It adds one "propId:0" entry for each
    /// value of EGlobalPropID. AddPropFunc and GetPropNum split on ':' to read these entries.
    /// </summary>
    private void InitHadPorpList()
    {
        pListHadProp = new List<string>();
        foreach (EGlobalPropID propId in Enum.GetValues(typeof(EGlobalPropID)))
        {
            string tempStr = ((int)propId).ToString() + ":" + "0";
            pListHadProp.Add(tempStr);
        }
    }
    /// <summary>
    /// Makes one mood record per role in pListRole. It reuses a single SLGBase and changes only
    /// pRoleName, so every other field carries the constructor's start values. Any earlier contents
    /// of pListRoleSLG are replaced.
    /// </summary>
    public void InitRoleSLGList()
    {
        SLGBase tempSLGBase = new SLGBase(0, ESLGMood.Normal, 0);
        pListRoleSLG = new List<string>();
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < pListRole.Count; i++)
        {
            tempSLGBase.pRoleName = int.Parse(pListRole[i].Split('|')[0]);
            PropertyInfo[] propInfo = tempSLGBase.GetType().GetProperties();
            // The builder is cleared for each role, because it is shared across loop passes.
            sb.Remove(0, sb.Length);
            for (int j = 0; j < propInfo.Length; j++)
            {
                // Values are joined with '|', and the last one gets no separator. An enum value is
                // written as its name, which lets GetSLGBase read it back with Enum.Parse.
                if (j != propInfo.Length - 1)
                {
                    sb.Append(propInfo[j].GetValue(tempSLGBase, null) + "|");
                }
                else
                {
                    // The last property is formatted with ToString(), so it must hold a value here
                    // and not null.
                    sb.Append(propInfo[j].GetValue(tempSLGBase, null).ToString());
                }
            }
            pListRoleSLG.Add(sb.ToString());
        }
    }
    /// <summary>
    /// Builds one upgrade record per upgradable prop id. The fixed set 20012 to 20016 gives five
    /// entries, each starting with its prop id. GetUpgradeBase and SetUpgradeBase only find ids in
    /// this set.
    /// </summary>
    private void InitUpgradePropList()
    {
        UpgradeBase tempBase = new UpgradeBase(0, 1);
        pListUpgradeProp = new List<string>();
        StringBuilder sb = new StringBuilder();
        int[] temparr = { 20012, 20013, 20014, 20015, 20016 };
        for (int i = 0; i < temparr.Length; i++)
        {
            tempBase.pPropId = temparr[i];
            PropertyInfo[] propInfo = tempBase.GetType().GetProperties();
            sb.Remove(0, sb.Length);
            for (int j = 0; j < propInfo.Length; j++)
            {
                if (j != propInfo.Length - 1)
                {
                    sb.Append(propInfo[j].GetValue(tempBase, null) + "|");
                }
                else
                {
                    sb.Append(propInfo[j].GetValue(tempBase, null).ToString());
                }
            }
            pListUpgradeProp.Add(sb.ToString());
        }
    }
    /// <summary>
    /// Builds one achievement record per entry in the RCAchieveData table. It reads dataMap[i] for
    /// i from 0 to Count-1, so the table's keys are expected to run without gaps from 0.
    /// </summary>
    private void InitAchieveList()
    {
        AchieveBase tempBase = new AchieveBase();
        pListAchieve = new List<string>();
        StringBuilder sb = new StringBuilder();
        StringBuilder sbType = new StringBuilder();
        for (int i = 0, arrCount = ConfigDataT<RCAchieveData>.dataMap.Count; i < arrCount; i++)
        {
            tempBase.pAchieveType = i;
            tempBase.pAchieveProcess = 0;
            sbType.Remove(0, sbType.Length);
            // Each achievement's award state is one '0' per reward item, joined with ':' because
            // '|' already separates the record's fields. Example: 3 items give "0:0:0". With 0
            // items the state is an empty string.
            int arrCountItem = ConfigDataT<RCAchieveData>.dataMap[i].getItem.Count;
            for (int k = 0; k < arrCountItem; k++)
            {
                if (k != arrCountItem - 1)
                {
                    sbType.Append(0 + ":");//全部没奖励
                }
                else
                {
                    sbType.Append("0");
                }
            }
            tempBase.pAwardStatue = sbType.ToString();
            PropertyInfo[] propInfo = tempBase.GetType().GetProperties();
            sb.Remove(0, sb.Length);
            for (int j = 0, infoCount = propInfo.Length; j < infoCount; j++)
            {
                if (j != infoCount - 1)
                {
                    sb.Append(propInfo[j].GetValue(tempBase, null) + "|");
                }
                else
                {
                    sb.Append(propInfo[j].GetValue(tempBase, null).ToString());
                }
            }
            pListAchieve.Add(sb.ToString());
        }
    }
    /// <summary>
    /// Builds unlock records for scenes 1, 2 and 3 only. Each record copies its target from config.
    /// The other fields of the reused UnLockSceneBase keep their start values, so all three records
    /// begin the same way apart from id and target.
    /// </summary>
    private void InitUnlockSceneList()
    {
        UnLockSceneBase tempBase = new UnLockSceneBase();
        pListUnlockScene = new List<string>();
        StringBuilder sb = new StringBuilder();
        for (int i = 1; i < 4; i++)
        {
            tempBase.pId = i;
            // Reads the RCUnlockSceneData entries 1 to 3, so those keys must exist in the config
            // table.
            tempBase.pTargetCount = ConfigDataT<RCUnlockSceneData>.dataMap[i].target;
            PropertyInfo[] propInfo = tempBase.GetType().GetProperties();
            sb.Remove(0, sb.Length);
            for (int j = 0; j < propInfo.Length; j++)
            {
                if (j != propInfo.Length - 1)
                {
                    sb.Append(propInfo[j].GetValue(tempBase, null) + "|");
                }
                else
                {
                    sb.Append(propInfo[j].GetValue(tempBase, null).ToString());
                }
            }
            pListUnlockScene.Add(sb.ToString());
        }
    }   
    /// <summary>
    /// The four house-shop lists are filled only by these methods, steps 8 to 11 of InitList.
    /// </summary>
    private void InitRole1101HouseShop()
    {
        pList1101HouseShop = new List<string>();
        RoleHouseShopCommondPart(ref pList1101HouseShop);
    }
    private void InitRole2101HouseShop()
    {
        pList2101HouseShop = new List<string>();
        RoleHouseShopCommondPart(ref pList2101HouseShop);
    }
    private  void InitRole3101HouseShop()
    {
        pList3101HouseShop = new List<string>();
        RoleHouseShopCommondPart(ref pList3101HouseShop);
    }
    private  void InitRole4101HouseShop()
    {
        pList4101HouseShop = new List<string>();
        RoleHouseShopCommondPart(ref pList4101HouseShop);
    }
    /// <summary>
    /// Fills a house-shop list with item ids 11 to 39, skipping multiples of 10. That gives 27
    /// entries: 11 to 19, 21 to 29 and 31 to 39. Only 11, 21 and 31 (id % 10 == 1) start unlocked.
    /// Example: 11 gives "11|1" and 12 gives "12|0".
    /// </summary>
    private void RoleHouseShopCommondPart(ref List<string> tempList)
    {
        for (int i = 11; i < 40; i++)
        {
            if (i % 10 != 0)
            {
                if (i % 10 == 1)
                {
                    tempList.Add(i + "|" + 1);
                }
                else
                {
                    tempList.Add(i + "|" + 0);
                }
            }
        }
    }
    /// <summary>
    /// Builds one house record per role in pListRole. The role id is kept as a string, and the
    /// three prefab names start empty. Setting them to string.Empty instead of null keeps the
    /// last-property ToString() call from failing.
    /// </summary>
    private void InitRoleHousesList()
    {
        RoleHouseBase tempBase = new RoleHouseBase();
        pListRoleHouses = new List<string>();
        StringBuilder sb = new StringBuilder();
        for (int i = 0, tempCount = pListRole.Count; i < tempCount; i++)
        {
            tempBase.pRoldId = pListRole[i].Split('|')[0];
            tempBase.pStructPrefabName = string.Empty;
            tempBase.pRoofPrefabName = string.Empty;
            tempBase.pPlantPrefabName = string.Empty;
            sb.Remove(0, sb.Length);
            PropertyInfo[] propInfo = tempBase.GetType().GetProperties();
            for (int j = 0, infoCount = propInfo.Length; j < infoCount; j++)
            {
                if (j != propInfo.Length - 1)
                {
                    sb.Append(propInfo[j].GetValue(tempBase, null) + "|");
                }
                else
                {
                    sb.Append(propInfo[j].GetValue(tempBase, null).ToString());
                }
            }
            pListRoleHouses.Add(sb.ToString());
        }
    }
    /// <summary>
    /// Gives every role in pListRole the current time as its statue date. Version also calls this
    /// when it upgrades data from version 101, which replaces all existing dates.
    /// </summary>
    public void InitRoleStatueDateList()
    {
        pListRoleStatueDate = new List<string>();
        for (int i = 0, tempCount = pListRole.Count; i < tempCount; i++)
        {
            string tempRoleId = pListRole[i].Split('|')[0];
            string tag = tempRoleId + "|" + DateTime.Now.ToString();
            pListRoleStatueDate.Add(tag);
        }
    }
    /// <summary>
    /// Returns false only for ids 2101, 3101, 4101 and 5101. AddAll uses this to send those ids to
    /// SetRoleUnlock, and every other id is handled as a prop count change.
    /// </summary>
    public bool IsPropInfo(int id)
    {
        bool tag = true;
        if (id == 2101 || id == 3101 || id == 4101 || id == 5101)
        {
            tag = false;
        }
        return tag;
    }
    /// <summary>
    /// 获得字典中的首个key
    /// </summary>
    public int FirstKey(Dictionary<int, int> _dic)
    {
        // Dictionary gives no ordering promise, so "first" here means the first key its enumerator
        // returns.
        var item = _dic.GetEnumerator();
        item.MoveNext();
        return item.Current.Key;
    }
    /// <summary>
    /// 增加数据
    /// </summary>
    public void AddAll(int id, int num)
    {
        // Prop ids change a count in pListHadProp by num. Ids rejected by IsPropInfo ignore num
        // and unlock that role.
        if (IsPropInfo(id))
        {
            AddPropFunc(id, num);
        }
        else
        {
            SetRoleUnlock(id);
        }
    }
    /// <summary>
    /// Finds the "id:count" entry, adds num, and never lets the result drop below 0. Example:
    /// "20012:3" with num -5 gives -2, which is stored as "20012:0". An unknown id is logged when
    /// the scan reaches the last entry; an empty list logs nothing.
    /// </summary>
    private void AddPropFunc(int id, int num)
    {
        for (int i = 0; i < pListHadProp.Count; i++)
        {
            int getId = int.Parse(pListHadProp[i].Split(':')[0]);
            if (id == getId)
            {
                int tempValue = int.Parse(pListHadProp[i].Split(':')[1]) + num;
                if (tempValue <= 0)
                {
                    tempValue = 0;
                }
                pListHadProp[i] = getId + ":" + tempValue;
                break;
            }
            else if (i == pListHadProp.Count - 1)
            {
                Debug.LogError("没有这个道具 ID=" + id);
            }
        }
    }
    /// <summary>
    /// 当要使用道具的时候，先调用
    /// </summary>
    public bool IsPropEnough(int id, int costNum)
    {
        bool tag = false;
        // The sign of costNum is dropped, so -3 and 3 both cost 3. Example: holding 5 and costing
        // 3 leaves 2 and returns true. Holding 2 and costing 3 changes nothing and returns false.
        int cost = Mathf.Abs(costNum);
        if (cost <= GetPropNum(id))
        {
            AddAll(id, -cost);
            tag = true;
        }
        // RCUILogic gets the data whether or not the cost was paid. Nothing here calls Save.
        SingletonNoMono<RCUILogic>.Instance.SetPlayerData(this);
        return tag;
    }
    /// <summary>
    /// Returns the stored count, or 0 when the id has no entry. The error is logged only after the
    /// scan reaches the last entry without a match.
    /// </summary>
    public int GetPropNum(int id)
    {
        int num = 0;
        for (int i = 0; i < pListHadProp.Count; i++)
        {
            int getId = int.Parse(pListHadProp[i].Split(':')[0]);
            if (id == getId)
            {
                num = int.Parse(pListHadProp[i].Split(':')[1]);
                break;
            }
            else if (i == pListHadProp.Count - 1)
            {
                Debug.LogError("没有这个道具 ID=" + id);
            }
        }
        return num;
    }
    public bool GetRoleUnlock(int roleID)
    {
        bool tag = false;
        for (int i = 0; i < pListRole.Count; i++)
        {
            int getRoleId = int.Parse(pListRole[i].Split('|')[0]);
            if (getRoleId == roleID)
            {
                // Only a flag of exactly "1" counts as unlocked. An unknown role id returns false.
                if (pListRole[i].Split('|')[1].Equals("1"))
                {
                    tag = true;
                }
                break;
            }
            else if (i == pListRole.Count - 1)
            {
                Debug.LogError("没有这个角色 ID=" + roleID);
            }
        }
        return tag;
    }
    /// <summary>
    /// Unlocking a role sets off linked updates in this order: the role's flag becomes 1, then the
    /// shop item named by the role's searchId in RCRoleInfoData is opened, then achievement 3
    /// progresses, then the role's statue date is reset to now. A role that is already unlocked
    /// still runs all of these steps again.
    /// </summary>
    private void SetRoleUnlock(int roleID)
    {
        for (int i = 0; i < pListRole.Count; i++)
        {
            int getRoleId = int.Parse(pListRole[i].Split('|')[0]);
            if (getRoleId == roleID)
            {
                pListRole[i] = getRoleId + "|1";

                //联动商店里面物品解锁
                SetShopLimit(ConfigDataT<RCRoleInfoData>.dataMap[getRoleId].searchId);

                //联动成就系统里第四个成就自增加
                AchieveBase unlockBase = GetAchieveBase(3);
                // Progress moves only from below 1 up by one, so repeated unlocks cannot push it
                // past 1. ActivityOnlineCtl is told only when progress actually changed.
                if (unlockBase.pAchieveProcess < 1)
                {
                     unlockBase.pAchieveProcess += 1;
                     SetAchieveBase(unlockBase);
                     MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(unlockBase.pAchieveType, 0);
                }
                SetRoleStatueDate(getRoleId);//建造雕像
                break;
            }
            else if (i == pListRole.Count - 1)
            {
                Debug.LogError("没有这个角色 ID=" + roleID);
            }
        }
    }

    /// <summary>
    /// Returns the ids whose flag is "0", which are the roles still locked. Example: with only 1101
    /// unlocked it returns 2101, 3101 and 4101.
    /// </summary>
    public List<int> GetUnLockRoles()
    {
        List<int> tempList = new List<int>();
        for (int i = 0; i < pListRole.Count; i++)
        {
            string[] strArray = pListRole[i].Split('|');
            if(strArray[1].Equals("0"))
            {
                tempList.Add(int.Parse(strArray[0]));
            }
        }
        return tempList;
    }
    /// <summary>
    /// Sets the matching shop entry's flag to 1. SetRoleUnlock calls this to open a role's linked
    /// shop item. Nothing here calls Save.
    /// </summary>
    public void SetShopLimit(int shopID)
    {
        for (int i = 0; i < pListShopProp.Count; i++)
        {
            int getShopId = int.Parse(pListShopProp[i].Split('|')[0]);
            if (getShopId == shopID)
            {
                pListShopProp[i] = getShopId + "|" + 1;
                break;
            }
            else if (i == pListShopProp.Count - 1)
            {
                Debug.LogError("没有这个商品 ID=" + shopID);
            }
        }
    }
    /// <summary>
    /// Returns the stored flag (0 or 1) of the shop entry, or 0 for an unknown id.
    /// </summary>
    public int GetShopLimit(int shopID)
    {
        int limit = 0;
        for (int i = 0; i < pListShopProp.Count; i++)
        {
            int getShopId = int.Parse(pListShopProp[i].Split('|')[0]);
            if (getShopId == shopID)
            {
                limit = int.Parse(pListShopProp[i].Split('|')[1]);
                break;
            }
            else if (i == pListShopProp.Count - 1)
            {
                Debug.LogError("没有这个商品 ID=" + shopID);
            }
        }
        return limit;
    }
    /// <summary>
    /// Rebuilds an SLGBase from the role's entry by matching field j to property j. It parses enums
    /// by name and ints with int.Parse; properties of other types keep their defaults. An unknown
    /// role gives a fresh SLGBase.
    /// </summary>
    public SLGBase GetSLGBase(int roleID)
    {
        SLGBase tempBase = new SLGBase();
        PropertyInfo[] info = tempBase.GetType().GetProperties();
        for (int i = 0; i < pListRoleSLG.Count; i++)
        {
            int getRoleID = int.Parse(pListRoleSLG[i].Split('|')[0]);
            if (getRoleID == roleID)
            {
                for (int j = 0; j < info.Length; j++)
                {
                    if (info[j].PropertyType == typeof(ESLGMood))
                    {
                        info[j].SetValue(tempBase, (ESLGMood)Enum.Parse(typeof(ESLGMood), pListRoleSLG[i].Split('|')[j]), null);
                    }
                    else if (info[j].PropertyType == typeof(int))
                    {
                        info[j].SetValue(tempBase, int.Parse(pListRoleSLG[i].Split('|')[j]), null);
                    }
                }
                break;
            }
            else if (i == pListRoleSLG.Count - 1)
            {
                Debug.LogError("没有这个角色 ID=" + roleID);
            }
        }
        return tempBase;
    }
    /// <summary>
    /// Writes the record back over the entry whose first field equals pRoleName. No new entry is
    /// added for an unknown role, but RCUILogic is still updated.
    /// </summary>
    public void SetSLGBase(SLGBase roleSLG)
    {
        StringBuilder sb = new StringBuilder();
        PropertyInfo[] info = roleSLG.GetType().GetProperties();
        for (int i = 0; i < pListRoleSLG.Count; i++)
        {
            int getRoleID = int.Parse(pListRoleSLG[i].Split('|')[0]);
            if (getRoleID == roleSLG.pRoleName)
            {
                sb.Remove(0, sb.Length);
                for (int j = 0; j < info.Length; j++)
                {
                    if (j != info.Length - 1)
                    {
                        sb.Append(info[j].GetValue(roleSLG, null) + "|");
                    }
                    else
                    {
                        sb.Append(info[j].GetValue(roleSLG, null).ToString());
                    }
                }
                pListRoleSLG[i] = sb.ToString();
                break;
            }
            else if (i == pListRoleSLG.Count - 1)
            {
                Debug.LogError("没有这个角色 ID=" + roleSLG.pRoleName);
            }
        }
        SingletonNoMono<RCUILogic>.Instance.SetPlayerData(this);
    }
    /// <summary>
    /// Returns the stored statue date parsed with DateTime.Parse, or the current time when the id
    /// has no entry. No error is logged for a missing id.
    /// </summary>
    public DateTime GetRoleStatueDate(int id)
    {
        DateTime tempDate = DateTime.Now;
        for (int i = 0, tempCount = pListRoleStatueDate.Count; i < tempCount; i++)
        {
            int getId = int.Parse(pListRoleStatueDate[i].Split('|')[0]);

            if (getId == id)
            {
                tempDate = DateTime.Parse(pListRoleStatueDate[i].Split('|')[1]);
                break;
            }
        }
        return tempDate;
    }
    /// <summary>
    /// Resets the matching role's statue date to now. An unknown id changes nothing and is not
    /// logged.
    /// </summary>
    public void SetRoleStatueDate(int id)
    {
        for (int i = 0, tempCount = pListRoleStatueDate.Count; i < tempCount; i++)
        {
            int getId = int.Parse(pListRoleStatueDate[i].Split('|')[0]);

            if (getId == id)
            {
                pListRoleStatueDate[i] = getId + "|" + System.DateTime.Now.ToString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads an upgrade record, parsing int and float properties from their fields. Ids outside the
    /// five set up in InitUpgradePropList give a default UpgradeBase and an error log.
    /// </summary>
    public UpgradeBase GetUpgradeBase(int propId)
    {
        UpgradeBase tempBase = new UpgradeBase();
        PropertyInfo[] info = tempBase.GetType().GetProperties();
        for (int i = 0; i < pListUpgradeProp.Count; i++)
        {
            int getPropId = int.Parse(pListUpgradeProp[i].Split('|')[0]);
            if (getPropId == propId)
            {
                for (int j = 0; j < info.Length; j++)
                {
                    if (info[j].PropertyType == typeof(int))
                    {
                        info[j].SetValue(tempBase, int.Parse(pListUpgradeProp[i].Split('|')[j]), null);
                    }
                    else if (info[j].PropertyType == typeof(float))
                    {
                        info[j].SetValue(tempBase, float.Parse(pListUpgradeProp[i].Split('|')[j]), null);
                    }
                }
                break;
            }
            else if (i == pListUpgradeProp.Count - 1)
            {
                Debug.LogError("这个道具不在可升级列表中 ID=" + propId);
            }
        }
        return tempBase;
    }
    /// <summary>
    /// Rewrites the entry whose first field equals pPropId, then passes the data to RCUILogic. It
    /// does not Save.
    /// </summary>
    public void SetUpgradeBase(UpgradeBase ugBase)
    {
        StringBuilder sb = new StringBuilder();
        PropertyInfo[] info = ugBase.GetType().GetProperties();
        for (int i = 0; i < pListUpgradeProp.Count; i++)
        {
            int getPropId = int.Parse(pListUpgradeProp[i].Split('|')[0]);
            if (getPropId == ugBase.pPropId)
            {
                sb.Remove(0, sb.Length);
                for (int j = 0; j < info.Length; j++)
                {
                    if (j != info.Length - 1)
                    {
                        sb.Append(info[j].GetValue(ugBase, null) + "|");
                    }
                    else
                    {
                        sb.Append(info[j].GetValue(ugBase, null).ToString());
                    }
                }
                pListUpgradeProp[i] = sb.ToString();
                break;
            }
            else if (i == pListUpgradeProp.Count - 1)
            {
                Debug.LogError("这个道具不在可升级列表中 ID=" + ugBase.pPropId);
            }
        }
        SingletonNoMono<RCUILogic>.Instance.SetPlayerData(this);
    }
    /// <summary>
    /// Reads an achievement record. The award state stays as its raw ':'-joined string, such as
    /// "0:0:0", and callers split it themselves.
    /// </summary>
    public AchieveBase GetAchieveBase(int id)
    {
        AchieveBase tempBase = new AchieveBase();
        PropertyInfo[] info = tempBase.GetType().GetProperties();
        for (int i = 0; i < pListAchieve.Count; i++)
        {
            int getId = int.Parse(pListAchieve[i].Split('|')[0]);
            if (getId == id)
            {
                for (int j = 0; j < info.Length; j++)
                {
                    if (info[j].PropertyType == typeof(int))
                    {
                        info[j].SetValue(tempBase, int.Parse(pListAchieve[i].Split('|')[j]), null);
                    }
                    else if (info[j].PropertyType == typeof(string))
                    {
                        info[j].SetValue(tempBase, pListAchieve[i].Split('|')[j], null);
                    }
                }
                break;
            }
            else if (i == pListAchieve.Count - 1)
            {
                Debug.LogError("这个成就类型不在成就列表中 ID=" + id);
            }
        }
        return tempBase;
    }
    /// <summary>
    /// Rewrites the entry whose first field equals pAchieveType. Neither Save nor RCUILogic is
    /// called here, so the caller has to persist the change.
    /// </summary>
    public void SetAchieveBase(AchieveBase achiBase)
    {
        StringBuilder sb = new StringBuilder();
        PropertyInfo[] info = achiBase.GetType().GetProperties();
        for (int i = 0,tempCount = pListAchieve.Count; i < tempCount; i++)
        {
            int getPropId = int.Parse(pListAchieve[i].Split('|')[0]);
            if (getPropId == achiBase.pAchieveType)
            {
                sb.Remove(0, sb.Length);
                for (int j = 0, infoCount = info.Length; j < infoCount; j++)
                {
                    if (j != info.Length - 1)
                    {
                        sb.Append(info[j].GetValue(achiBase, null) + "|");
                    }
                    else
                    {
                        sb.Append(info[j].GetValue(achiBase, null).ToString());
                    }
                }
                pListAchieve[i] = sb.ToString();
                break;
            }
            else if (i == pListAchieve.Count - 1)
            {
                Debug.LogError("这个成就类型不在成就列表中 ID=" + achiBase.pAchieveType);
            }
        }
    }
    /// <summary>
    /// Reads a scene record. A bool written as "True" or "False" by the setters parses back with
    /// bool.Parse.
    /// </summary>
    public UnLockSceneBase GetUnLockSceneBase(int id)
    {
        UnLockSceneBase tempBase = new UnLockSceneBase();
        PropertyInfo[] info = tempBase.GetType().GetProperties();
        for (int i = 0; i < pListUnlockScene.Count; i++)
        {
            int getId = int.Parse(pListUnlockScene[i].Split('|')[0]);
            if (getId == id)
            {
                for (int j = 0; j < info.Length; j++)
                {
                    if (info[j].PropertyType == typeof(int))
                    {
                        info[j].SetValue(tempBase, int.Parse(pListUnlockScene[i].Split('|')[j]), null);
                    }
                    else if (info[j].PropertyType == typeof(bool))
                    {
                        info[j].SetValue(tempBase, bool.Parse(pListUnlockScene[i].Split('|')[j]), null);
                    }
                }
                break;
            }
            else if (i == pListUnlockScene.Count - 1)
            {
                Debug.LogError("这个场景不在解锁场景列表中 ID=" + id);
            }
        }
        return tempBase;
    }
    public void SetUnLockSceneBase(UnLockSceneBase unSceneBase)
    {
        StringBuilder sb = new StringBuilder();
        PropertyInfo[] info = unSceneBase.GetType().GetProperties();
        for (int i = 0; i < pListUnlockScene.Count; i++)
        {
            int getId = int.Parse(pListUnlockScene[i].Split('|')[0]);
            if (getId == unSceneBase.pId)
            {
                sb.Remove(0, sb.Length);
                for (int j = 0; j < info.Length; j++)
                {
                    if (j != info.Length - 1)
                    {
                        sb.Append(info[j].GetValue(unSceneBase, null) + "|");
                    }
                    else
                    {
                        sb.Append(info[j].GetValue(unSceneBase, null).ToString());
                    }
                }
                pListUnlockScene[i] = sb.ToString();
                break;
            }
            else if (i == pListUnlockScene.Count - 1)
            {
                Debug.LogError("这个场景不在解锁场景列表中 ID=" + unSceneBase.pId);
            }
        }
        // Unlike most other setters, this one saves at once, so a scene change is persisted as
        // soon as it is written.
        Save();
    }
    /// <summary>
    /// 获得场景们是不是解锁了
    /// </summary>
    public bool GetUnlockScene(int id)
    {
        return GetUnLockSceneBase(id).pStatue;
    }
    /// <summary>
    /// 获得解锁条件是否达到
    /// </summary>
    public bool CanUnlockScene(int id)
    {
        bool tag = false;
        UnLockSceneBase tempBase = GetUnLockSceneBase(id);
        if (tempBase.pCurCount >= ConfigDataT<RCUnlockSceneData>.dataMap[id].target)
        {
            if (!tempBase.pStatue)
            {
                tag = true;
            }
        }
        return tag;
    }

    /// <summary>
    /// Reads the record, sets pStatue, and writes it back. The write goes through
    /// SetUnLockSceneBase, which saves.
    /// </summary>
    public void SetUnlockScene(int id)
    {
        UnLockSceneBase tempBase = GetUnLockSceneBase(id);
        tempBase.pStatue = true;
        SetUnLockSceneBase(tempBase);
    }
    /// <summary>
    /// 0.获得该房屋用品是不是解锁了
    /// </summary>
    /// <param name="roleId">房间索引</param>
    /// <param name="id">用品索引</param>
    public bool GetRoleHouseShopUnLock(int roleId, int id)
    {
        bool tag = false;
        // Only the four role ids have a house-shop list; any other roleId returns false.
        switch (roleId)
        {
            case 1101:
                tag = CommondGetHouseShopUnLock(pList1101HouseShop, id);
                break;
            case 2101:
                tag = CommondGetHouseShopUnLock(pList2101HouseShop, id);
                break;
            case 3101:
                tag = CommondGetHouseShopUnLock(pList3101HouseShop, id);
                break;
            case 4101:
                tag = CommondGetHouseShopUnLock(pList4101HouseShop, id);
                break;
        }
        return tag;
    }
    /// <summary>
    /// Returns true when the item's flag is "1". An item id missing from the list returns false
    /// without a log.
    /// </summary>
    private bool CommondGetHouseShopUnLock(List<string> tempList, int id)
    {
        bool tag = false;
        for (int i = 0, tempCount = tempList.Count; i < tempCount; i++)
        {
            int getId = int.Parse(tempList[i].Split('|')[0]);
            if (getId == id)
            {
                if (tempList[i].Split('|')[1] == "1")
                {
                    tag = true;
                }
                break;
            }
        }
        return tag;
    }
    /// <summary>
    /// 1.设置指定角色 指定用品解锁
    /// </summary>
    public void SetRoleHouseShopUnLock(int roleId, int id)
    {
        // An unknown roleId or item id changes nothing, but Save still runs.
        switch (roleId)
        {
            case 1101:
                CommondSetHouseShopUnLock(ref pList1101HouseShop, id);
                break;
            case 2101:
                CommondSetHouseShopUnLock(ref pList2101HouseShop, id);
                break;
            case 3101:
                CommondSetHouseShopUnLock(ref pList3101HouseShop, id);
                break;
            case 4101:
                CommondSetHouseShopUnLock(ref pList4101HouseShop, id);
                break;
        }
        Save();
    }
    /// <summary>
    /// Sets the matching item's flag to 1. An item that is already unlocked is simply written
    /// again.
    /// </summary>
    private void CommondSetHouseShopUnLock(ref List<string> tempList, int id)
    {
        for (int i = 0, tempCount = tempList.Count; i < tempCount; i++)
        {
            int getId = int.Parse(tempList[i].Split('|')[0]);
            if (getId == id)
            {
                tempList[i] = getId + "|" + 1;
                break;
            }
        }
    }
    /// <summary>
    /// 1.设置指定角色的房屋
    /// </summary>
    public void SetRoleHouseBase(RoleHouseBase tempBase)
    {
        StringBuilder sb = new StringBuilder();
        PropertyInfo[] info = tempBase.GetType().GetProperties();
        // Matches on the role id as a string, so the id in tempBase must be formatted like the
        // stored "1101" and not padded or signed differently.
        for (int i = 0, tempCount = pListRoleHouses.Count; i < tempCount; i++)
        {
            string getRoleID = pListRoleHouses[i].Split('|')[0];
            if (getRoleID == tempBase.pRoldId)
            {
                sb.Remove(0, sb.Length);
                for (int j = 0, infoCount = info.Length; j < infoCount; j++)
                {
                    if (j != info.Length - 1)
                    {
                        sb.Append(info[j].GetValue(tempBase, null) + "|");
                    }
                    else
                    {
                        sb.Append(info[j].GetValue(tempBase, null).ToString());
                    }
                }
                pListRoleHouses[i] = sb.ToString();
                break;
            }
            else if (i == pListRoleHouses.Count - 1)
            {
                Debug.LogError("这个角色的房屋不在房屋列表中 ID=" + tempBase.pRoldId);
            }
        }
        Save();
    }
    /// <summary>
    /// 2.获得指定角色的房屋
    /// </summary>
    public RoleHouseBase GetRoleHouseBase(int id)
    {
        RoleHouseBase tempBase = new RoleHouseBase();
        PropertyInfo[] info = tempBase.GetType().GetProperties();
        for (int i = 0, tempCount = pListRoleHouses.Count; i < tempCount; i++)
        {
            // Matches on the role id as a number. Only string-typed properties are filled, which
            // is every field these records are built with.
            int getId = int.Parse(pListRoleHouses[i].Split('|')[0]);
            if (getId == id)
            {
                for (int j = 0, infoCount = info.Length; j < infoCount; j++)
                {
                    if (info[j].PropertyType == typeof(string))
                    {
                        info[j].SetValue(tempBase, pListRoleHouses[i].Split('|')[j], null);
                    }
                }
                break;
            }
            else if (i == pListRoleHouses.Count - 1)
            {
                Debug.LogError("这个角色的房屋不在房屋列表中 ID=" + id);
            }
        }
        return tempBase;
    }
    public override void Save()
    {
        base.Save();
    }
    /// <summary>
    /// base.Load runs first, so these per-session resets overwrite whatever values were loaded.
    /// </summary>
    public override void Load()
    {
        base.Load();

        // A player who has not finished the guide is sent back to level selection 0.
        if (!pIsFinishGuide)
        {
            pCurSelectLevel = 0;
        }
        pIsVictoryflag = false;//设置默认是第一次进入游戏
        pIsFirstEnter = true;
        pIsFirstGame = true;
        //检查版本  注意触发顺序   该方法要放到最后
        Version();
    }
    /// <summary>
    /// Upgrades stored data one version at a time. Each block raises pCurVersion to the value that
    /// the next block checks, so old data falls through every later step in order. Example: stored
    /// 101 rebuilds statue dates, passes through 102, 103 and 200, and ends at 201 with tag 4.
    /// </summary>
    private void Version()
    {
        int tag = 0;
        // Data at version 100 is marked as having finished the guide.
        if (pCurVersion == 100)
        {
            if (!pIsFinishGuide)
            {
                pIsFinishGuide = true;
            }
            pCurVersion = 101;
            tag++;
        }
        // Data at version 101 gets new statue dates for every role.
        if (pCurVersion == 101)
        {
            InitRoleStatueDateList();
            pCurVersion = 102;
            tag++;
        }
        if (pCurVersion == 102)
        {
            // Data at version 102 is marked as having finished the task guide.
            if (!pIsFinishTaskGuide)
            {
                pIsFinishTaskGuide = true;
            }
            pCurVersion = 103;
            tag++;
        }

        if (pCurVersion == 103)
        {
            pCurVersion = 200;
            tag++;
        }

        // The 200 step resets the extra-gift time to now. This covers both upgraded saves and new
        // data, which starts at 200.
        if (pCurVersion == 200)
        {
            pExtraGiftTime = DateTime.Now.ToString();
            pCurVersion = 201;
            tag++;
        }

        // Saves only when at least one step ran. Data already at 201 is left unwritten.
        if (tag > 0)
        {
            Save();
        }
    }
}
