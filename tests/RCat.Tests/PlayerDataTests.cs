/*
 * Tests for the player save record. Each test works on the shared RCPlayerData.Instance, and a few
 * read it back through a fresh RCPlayerData and Load() to check what was written to disk. The
 * records are pipe-separated strings such as "id|flag|count", and the tests check their values
 * through the typed get and set methods. Missing ids are reported through the log, and Logged(...)
 * captures that output so the tests can check it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerDataTests : EngineTest
{
    [Fact]
    public void NewSaveHoldsTheFirstRunDefaults()
    {
        RCPlayerData pd = RCPlayerData.Instance;

        // Only the first pet row ends in 1, so 1101 is the one pet unlocked on a new save.
        Assert.Equal(new[] { "1101|1", "2101|0", "3101|0", "4101|0" }, pd.pListRole);
        Assert.Equal(Enum.GetValues(typeof(EGlobalPropID)).Length, pd.pListHadProp.Count);
        Assert.Equal("1101|Normal|0", pd.pListRoleSLG[0]);
        Assert.Equal(4, pd.pListRoleHouses.Count);
        Assert.Equal(4, pd.pListRoleStatueDate.Count);
        Assert.Equal("1|False|0|1000", pd.pListUnlockScene[0]);
        Assert.Equal(3, pd.pListUnlockScene.Count);
        Assert.Equal("20012|1", pd.pListUpgradeProp[0]);
        Assert.Equal(5, pd.pListUpgradeProp.Count);
        Assert.Equal(ConfigDataT<RCAchieveData>.dataMap.Count, pd.pListAchieve.Count);
        // Achievement rows are stored in order, so index 5 holds id 5 with zero progress and an
        // all-zero award state.
        Assert.Equal("5|0|0:0:0", pd.pListAchieve[5]);
        foreach (List<string> shop in new[] { pd.pList1101HouseShop, pd.pList2101HouseShop, pd.pList3101HouseShop, pd.pList4101HouseShop })
            Assert.Equal(27, shop.Count);
        // Item 21 is still unlocked for 4101 and item 22 is not, so this pair marks where the
        // default unlocks stop.
        Assert.True(pd.GetRoleHouseShopUnLock(4101, 21));
        Assert.False(pd.GetRoleHouseShopUnLock(4101, 22));
        Assert.Equal(0, pd.GetShopLimit(101));
    }

    [Fact]
    public void SaveThenLoadRestoresValuesResetsSessionFlagsAndMigrates()
    {
        RCPlayerData pd = RCPlayerData.Instance;
        // AddAll with a positive amount adds to a prop count, and these values are written to disk
        // by Save().
        pd.AddAll(20004, 250);
        pd.pBestDistance = 1234;
        pd.pCurSelectLevel = 2;
        pd.pIsVictoryflag = true;
        pd.pIsFirstGame = false;
        pd.pCurVersion = 100;
        pd.Save();

        RCPlayerData loaded = new RCPlayerData();
        loaded.Load();

        Assert.Equal(250, loaded.GetPropNum(20004));
        Assert.Equal(1234, loaded.pBestDistance);
        // Level selection, the victory flag and the first-game flag belong to a single session, so
        // Load resets them rather than keeping the saved values.
        Assert.Equal(0, loaded.pCurSelectLevel);
        Assert.False(loaded.pIsVictoryflag);
        Assert.True(loaded.pIsFirstGame);
        // A save marked version 100 comes back as 201 with both guide flags set, which shows the
        // migration step runs during Load.
        Assert.Equal(201, loaded.pCurVersion);
        Assert.True(loaded.pIsFinishGuide);
        Assert.True(loaded.pIsFinishTaskGuide);

        // Loading a second time keeps 201 and the 27-item shop list, so running the migration
        // again on a save that is already current changes nothing.
        RCPlayerData again = new RCPlayerData();
        again.Load();
        Assert.Equal(201, again.pCurVersion);
        Assert.Equal(27, again.pList2101HouseShop.Count);
    }

    [Fact]
    public void PetPlacementCyclesBothWaysAndFallsBackToTheFirstPet()
    {
        MainSceneDef def = new MainSceneDef();
        RCPlayerData.Instance.pInGameModelName = 4101;
        // SetRoleIndex reads pInGameModelName. The order is 1101, 2101, 3101, 4101 and it wraps
        // around, so moving right from 4101 gives 1101, and moving left twice from 1101 passes
        // 4101 and gives 3101.
        def.SetRoleIndex();
        Assert.Equal(4101, def.GetRoleName());
        def.MoveRight();
        Assert.Equal(1101, def.GetRoleName());
        def.MoveLeft();
        def.MoveLeft();
        Assert.Equal(3101, def.GetRoleName());

        // An id that is not in the pet list falls back to index 0, and GetBoredTime still returns
        // a value for the unknown id 9999.
        RCPlayerData.Instance.pInGameModelName = 9999;
        def.SetRoleIndex();
        Assert.Equal(1101, def.GetRoleName());
        Assert.Equal(3.18f, def.GetHappyTime(2101));
        Assert.Equal(4.4f, def.GetBoredTime(9999));
    }

    [Fact]
    public void ScenePoolHandsBackRecycledObjectsAndPreloadsTheConfig()
    {
        SceneResourceManager pool = SceneResourceManager.Instance;
        GameObject made = pool.GetSceneWithoutLoad("Road");
        Assert.Equal("Road(Clone)", made.name);
        // Recycle deactivates the object and keeps it, so the next request for the same name
        // returns that same instance and activates it again.
        pool.Recycle(made);
        Assert.False(made.activeSelf);
        Assert.Same(made, pool.GetSceneWithoutLoad("Road"));
        Assert.True(made.activeSelf);

        pool.PreLoadObj();
        pool.PreLoadEffect();
        // After preloading, the six pooled children are kept inactive under the pool until they
        // are requested.
        Assert.Equal(6, pool.transform.Cast<Transform>().Count(t => !t.gameObject.activeSelf));
        GameObject bowl = pool.GetScene("FoodBowl", "Prefabs/GameScene/Develop/{0}");
        Assert.Same(pool.transform, bowl.transform.parent);
        Assert.NotNull(bowl.GetComponent<MeshRenderer>());
        Assert.Null(pool.GetScene("Missing"));

        // Release destroys the pooled objects and drops the singleton. Unity's overloaded == then
        // reports the destroyed bowl as null, and Instance builds a new pool.
        pool.Release();
        Assert.True(bowl == null);
        Assert.NotSame(pool, SceneResourceManager.Instance);
    }

    [Fact]
    public void PropCountsStayAboveZeroAndAreSpentOnlyWhenEnough()
    {
        RCPlayerData pd = RCPlayerData.Instance;
        pd.AddAll(20005, 3);
        // A count never goes below zero: 3 - 5 gives 0, not -2.
        pd.AddAll(20005, -5);
        Assert.Equal(0, pd.GetPropNum(20005));

        pd.AddAll(20005, 4);
        // IsPropEnough takes a signed amount. With 4 held, a request for 5 fails and changes
        // nothing, while -3 passes and is spent, which leaves 1.
        Assert.False(pd.IsPropEnough(20005, 5));
        Assert.Equal(4, pd.GetPropNum(20005));
        Assert.True(pd.IsPropEnough(20005, -3));
        Assert.Equal(1, pd.GetPropNum(20005));
        Assert.Same(pd, SingletonNoMono<RCUILogic>.Instance.pPlayerData);
        // Id 1 is not a prop, so AddAll logs it instead of adding anything.
        Assert.Contains("ID=1", Logged(() => pd.AddAll(1, 1)));
    }

    [Fact]
    public void UnlockingAPetUnlocksItsShopItemCountsTheAchievementOnceAndStampsTheStatue()
    {
        RCPlayerData pd = RCPlayerData.Instance;
        // The statue date is set to an old value first, so the check below can tell that unlocking
        // 2101 stamped it with the current time.
        pd.pListRoleStatueDate[1] = "2101|" + new DateTime(2020, 1, 1);

        pd.AddAll(2101, 1);
        pd.AddAll(3101, 1);

        Assert.True(pd.GetRoleUnlock(2101));
        // GetUnLockRoles lists the pets that are still locked, so after 2101 and 3101 are unlocked
        // only 4101 is left.
        Assert.Equal(new List<int> { 4101 }, pd.GetUnLockRoles());
        Assert.Equal(1, pd.GetShopLimit(102));
        Assert.Equal(1, pd.GetAchieveBase(3).pAchieveProcess);
        Assert.True((DateTime.Now - pd.GetRoleStatueDate(2101)).TotalMinutes < 1);
        // Get reads the private mTempList through reflection to see what was reported to
        // ActivityOnlineCtl.
        List<KeyValuePair<int, int>> reported = Get<List<KeyValuePair<int, int>>>(MonoSingleton<ActivityOnlineCtl>.Instance, "mTempList");
        Assert.Contains(new KeyValuePair<int, int>(3, 0), reported);
    }

    [Fact]
    public void EachRecordRoundTripsAndAnUnknownIdIsLogged()
    {
        RCPlayerData pd = RCPlayerData.Instance;

        pd.SetSLGBase(new SLGBase(2101, ESLGMood.Hungry, 2));
        Assert.Equal(ESLGMood.Hungry, pd.GetSLGBase(2101).pMood);
        Assert.Equal(2, pd.GetSLGBase(2101).pGameInHappy);
        Assert.Contains("ID=7", Logged(() => pd.GetSLGBase(7)));

        pd.SetUpgradeBase(new UpgradeBase(20014, 4));
        Assert.Equal(4, pd.GetUpgradeBase(20014).pLevel);
        // 20004 has no upgrade record, so SetUpgradeBase logs the id instead of storing it.
        Assert.Contains("ID=20004", Logged(() => pd.SetUpgradeBase(new UpgradeBase(20004, 2))));

        AchieveBase achieve = pd.GetAchieveBase(6);
        achieve.pAchieveProcess = 1500;
        achieve.pAwardStatue = "1:0:0";
        pd.SetAchieveBase(achieve);
        Assert.Equal("1:0:0", pd.GetAchieveBase(6).pAwardStatue);
        // Progress 1500 on achievement 6 gives rank 2.
        Assert.Equal(2, pd.GetAchieveBase(6).GetCurRank());
        Assert.Contains("ID=99", Logged(() => pd.GetAchieveBase(99)));

        pd.SetUnLockSceneBase(new UnLockSceneBase(2, false, 40, 3000));
        Assert.Equal(40, pd.GetUnLockSceneBase(2).pCurCount);
        Assert.Contains("ID=9", Logged(() => pd.GetUnLockSceneBase(9)));

        pd.SetRoleHouseShopUnLock(3101, 25);
        Assert.True(pd.GetRoleHouseShopUnLock(3101, 25));
        Assert.False(pd.GetRoleHouseShopUnLock(5101, 11));

        RoleHouseBase house = new RoleHouseBase { pRoldId = "3101", pStructPrefabName = "S2", pRoofPrefabName = "R1", pPlantPrefabName = "P3" };
        pd.SetRoleHouseBase(house);
        Assert.Equal("R1", pd.GetRoleHouseBase(3101).pRoofPrefabName);
        Assert.Contains("ID=8101", Logged(() => pd.GetRoleHouseBase(8101)));

        // There is no explicit Save after SetRoleHouseBase, yet a fresh Load still returns the
        // plant prefab.
        RCPlayerData loaded = new RCPlayerData();
        loaded.Load();
        Assert.Equal("P3", loaded.GetRoleHouseBase(3101).pPlantPrefabName);
    }

    [Fact]
    public void SceneUnlocksAtTheConfigTargetOnlyWhileLocked()
    {
        RCPlayerData pd = RCPlayerData.Instance;
        // The default record for scene 1 has a target of 1000. A count of 999 is one short, and
        // 1000 is enough while the scene is still locked.
        pd.SetUnLockSceneBase(new UnLockSceneBase(1, false, 999, 1));
        Assert.False(pd.CanUnlockScene(1));
        pd.SetUnLockSceneBase(new UnLockSceneBase(1, false, 1000, 1));
        Assert.True(pd.CanUnlockScene(1));
        pd.SetUnlockScene(1);
        Assert.True(pd.GetUnlockScene(1));
        Assert.False(pd.CanUnlockScene(1));
    }
}
