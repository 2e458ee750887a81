using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The data layer: tables loaded from their CSV files, and PlayerData kept in PlayerPrefs.
/// </summary>
[Collection("Engine")]
public class DataTests
{
    [Fact]
    public void TableLoadsItsCsvThroughResources()
    {
        TestEnv.Fresh();
        // These values come from the shipped MissionData CSV: two rows, mission 1 named Coins with
        // target 300; editing that file changes them.
        Assert.Equal(2, MissionData.Instance.GetDataRow());
        Assert.Equal("Coins", MissionData.Instance.GetMissionName(1));
        Assert.Equal(300, MissionData.Instance.GetTargetNum(1));
    }

    [Fact]
    public void BlankLineIsNotCountedAsARow()
    {
        TestEnv.Fresh();
        // A fresh folder per test, so a file left by an earlier run is never the one read.
        string root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "Data"));
        // The header and the empty line between the two rows are not rows, so two remain; level
        // 3's MaxStep is 4 and 3 is the highest Level.
        File.WriteAllText(Path.Combine(root, "Data", "GuideStepData.csv"), "Id,Level,Step,MaxStep,TextID\n1,1,1,2,7\n\n2,3,1,4,8");
        // ResourcesRoot is set before GuideStepData is first touched in this test, so the table
        // reads this file instead of the shipped one.
        EngineHost.ResourcesRoot = root;
        Assert.Equal(2, GuideStepData.Instance.GetDataRow());
        Assert.Equal(4, GuideStepData.Instance.GetMaxStep(3));
        Assert.Equal(3, GuideStepData.Instance.GetMaxGuideLeve());
    }

    [Fact]
    public void AnEnvironmentDecorationLoadsAsSaved()
    {
        TestEnv.Fresh();
        // The decoration is placed through a SpawnPool named RoadPool, so one has to exist first.
        new GameObject("RoadPool").AddComponent<PathologicalGames.SpawnPool>();
        Transform road = new GameObject("Road").transform;
        // Fields are name, position, rotation and scale split by '&', each vector split by '*';
        // the spaces must parse, so "1.5* 0.0* -2.0" gives (1.5, 0, -2).
        ItemOtherInfo.Instance.SetOtherInfoWithEnvironment(road, "Tree&1.5* 0.0* -2.0&0.0* 90.0* 0.0&2.0* 2.0* 2.0");
        // Decorations go under the road's child EnvironmentGroup, not directly under the road.
        Transform tree = road.Find("EnvironmentGroup").GetChild(0);
        Assert.Equal(new Vector3(1.5f, 0f, -2f), tree.localPosition);
        // Compared to two decimals, because Euler angles read back from a rotation can differ
        // slightly from 90.
        Assert.Equal(90f, tree.localEulerAngles.y, 2);
        Assert.Equal(new Vector3(2f, 2f, 2f), tree.localScale);
    }

    [Fact]
    public void ABossAttackPointWithNoLanesLoadsAsSaved()
    {
        TestEnv.Fresh();
        new GameObject("RoadPool").AddComponent<PathologicalGames.SpawnPool>();
        BossAttackPoint saved = new GameObject("BossAttackPoint").AddComponent<BossAttackPoint>();
        saved.attackSpeed = 2f;
        BossAttackPoint loaded = new GameObject("BossAttackPoint").AddComponent<BossAttackPoint>();
        // The loaded point starts with lane 1, so an empty result shows that a saved empty lane
        // list replaces old lanes instead of keeping them.
        loaded.attackLane.Add(1);

        // Round trip: CreateOtherInfo writes the saved point out, and SetOtherInfoOfTrans applies
        // that text to another point.
        ItemOtherInfo.Instance.SetOtherInfoOfTrans(loaded.transform, ItemOtherInfo.Instance.CreateOtherInfo(saved.transform));
        Assert.Empty(loaded.attackLane);
        Assert.Equal(2f, loaded.attackSpeed);
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        TestEnv.Fresh();
        PlayerData data = PlayerData.Instance;
        // A new player owns and selects hero 101, is at challenge level 1 and has 30 strength.
        Assert.Equal(101, data.GetSelectedModel());
        Assert.Equal(new[] { 101 }, data.GetModelState());
        Assert.Equal(1, data.GetCurrentChallengeLevel());
        Assert.Equal(30, data.GetItemNum(PlayerData.ItemType.Strength));

        data.AddItemNum(PlayerData.ItemType.Coin, 700);
        // 30 - 5 leaves 25 after the restart.
        data.ReduceItemNum(PlayerData.ItemType.Strength, 5);
        data.SetLevelStarState(2, 3);
        // Upgrading 101 to 102 replaces it in the owned list, while 201 is added, so the list
        // becomes 102, 201.
        data.UpdateModelState(102);
        data.UpdateModelState(201);
        data.SetSelectedModel(201);
        // Without the save, the reread below would find none of these changes.
        PlayerPrefs.Save();

        // Reassigning the path rereads prefs from the saved file, as a new process would.
        EngineHost.PlayerPrefsPath = EngineHost.PlayerPrefsPath;
        // A new PlayerData, not Instance, so no state held in the singleton can answer.
        PlayerData restarted = new PlayerData();
        Assert.Equal(700, restarted.GetItemNum(PlayerData.ItemType.Coin));
        Assert.Equal(25, restarted.GetItemNum(PlayerData.ItemType.Strength));
        Assert.Equal(3, restarted.GetLevelStarState(2));
        // A level that was never set has 0 stars.
        Assert.Equal(0, restarted.GetLevelStarState(3));
        Assert.Equal(new[] { 102, 201 }, restarted.GetModelState());
        Assert.Equal(201, restarted.GetSelectedModel());
    }

    [Fact]
    public void ItemAndHeroChangesRaiseTheirEvents()
    {
        TestEnv.Fresh();
        PlayerData data = PlayerData.Instance;
        List<string> seen = new List<string>();
        data.MagnetChangeEvent += n => seen.Add("magnet " + n);
        data.SheildChangeEvent += n => seen.Add("shield " + n);
        data.DoubleScoreChangeEvent += n => seen.Add("doubleScore " + n);
        data.UpdateModelChangeEvent += id => seen.Add("model " + id);

        data.AddItemNum(PlayerData.ItemType.Magnet, 2);
        data.AddItemNum(PlayerData.ItemType.ProtectShield, 3);
        data.ReduceItemNum(PlayerData.ItemType.ProtectShield, 1);
        // No handler here listens for coins, so this adds nothing to the list.
        data.AddItemNum(PlayerData.ItemType.Coin, 50);
        data.SetItemNum(PlayerData.ItemType.DoubleScore, 4);
        data.UpdateModelState(102);

        // Each event carries the new total, not the change: the shield goes 3, then 2; SetItemNum
        // raises one too.
        Assert.Equal(new[] { "magnet 2", "shield 3", "shield 2", "doubleScore 4", "model 102" }, seen);
    }

    [Fact]
    public void NewTablesAnswerFromTheirCsv()
    {
        TestEnv.Fresh();
        Assert.Equal(500, ModelData.Instance.GetUpgradeCount(102));
        Assert.Equal(new[] { 101, 200, 300, 400, 500, 600, 700 }, ModelData.Instance.GetAllModelIds());
        Assert.Equal(500, PetData.Instance.GetCostCount(101));
        Assert.Equal(PlayerData.ItemType.Coin, RewardData.Instance.GetItemType(1));
        Assert.Equal("apple", RewardData.Instance.GetIconName(10));
        Assert.Equal(10, StrengthBuyData.Instance.GetStrengthAdd(1));
        Assert.Equal("10|11|12", WuJinDropData.Instance.GetDropFruitArr(1));
        // An unknown id gives an empty string instead of throwing.
        Assert.Equal(string.Empty, ItemGroupData.Instance.GetContent(99));
        Assert.Equal("1;0*0.5*0|1;0*0.5*3|1;0*0.5*6", ItemGroupData.Instance.GetContent(4));
        Assert.True(ExchangeActivityData.Instance.GetActivityEnable());
        Assert.Equal(0.1f, ExchangeActivityData.Instance.GetProbability());
        Assert.Equal(new List<string> { "3001", "3002", "3009" }, SelfLocalGameLevelData.Instance.GetSectionIDList(1));
        // A score maps to its bracket: 999 falls in bracket 1, 1500 in bracket 2.
        Assert.Equal(1, TiaoZhanScoreData.Instance.GetScoreId("20001", 999));
        Assert.Equal(2, TiaoZhanScoreData.Instance.GetScoreId("20001", 1500));
        List<TiaoZhanRewardItem> rewards = TiaoZhanRewardData.Instance.GetRewardList(2);
        Assert.Equal(2, rewards.Count);
        Assert.Equal(2, rewards[1].id);
        Assert.Equal(5, rewards[1].count);
    }

    [Fact]
    public void PayOfferItemsComeFromItsContent()
    {
        TestEnv.Fresh();
        PayJsonData pay = SingletonBase<PayJsonData>.Instance;
        // The three arrays are parallel: index i of types, counts and icons is one item, for
        // example Coin, 2000, "golden".
        Assert.Equal(new[] { PlayerData.ItemType.Coin, PlayerData.ItemType.Jewel, PlayerData.ItemType.Strength }, pay.GetGiftItemsTypeArr(PayType.NewPlayerGift));
        Assert.Equal(new[] { 2000, 20, 30 }, pay.GetGiftItemsCountsArr(PayType.NewPlayerGift));
        Assert.Equal(new[] { "golden", "jewel_1", "strength_icon" }, pay.GetGiftItemsIconArr(PayType.NewPlayerGift));
    }

    [Fact]
    public void IdsAndArraysFollowTheirRules()
    {
        TestEnv.Fresh();
        // The hundreds digit is the type and the last two digits the level: 305 is type 3, level
        // 5.
        Assert.Equal(3, IDTool.GetModelType(305));
        Assert.Equal(5, IDTool.GetModelLevel(305));
        // A level-0 id is shown as its level-1 hero, 300 as 301; other ids are shown as they are.
        Assert.Equal(301, IDTool.GetShowModelId(300));
        Assert.Equal(302, IDTool.GetShowModelId(302));
        // 4 * 100 + 5 = 405.
        Assert.Equal(405, IDTool.GetMaxModelId(4, 5));
        Assert.Equal(new[] { 1, 20, 3 }, ConvertTool.StringToAnyTypeArray<int>("1|20|3", '|'));
        Assert.Equal(new[] { 0.5f, 0.25f }, ConvertTool.StringToAnyTypeArray<float>("0.5|0.25", '|'));
    }

    [Fact]
    public void EmptyArrayStringGivesNull()
    {
        TestEnv.Fresh();
        // Empty input gives null, not an empty array, so callers must check for null.
        Assert.Null(ConvertTool.StringToAnyTypeArray<int>(string.Empty, '|'));
    }
}
