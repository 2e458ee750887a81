/*
 * Checks the menu's ways into daily missions, level select and the WuJin, TiaoZhan and XunBao
 * modes, using LoadMenu and Press. CountLevelLoads registers a counter in place of the game
 * scene's build. A mode start can then be checked to load the level exactly once without the level
 * being built. The last test loads the real game scene in TiaoZhan mode and ends the run with a
 * WinItem pickup.
 */
using static TestEnv;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu's daily missions, level select and ways into the endless and challenge modes, through the
/// scenes the host builds and presses sent with SendMessage.
/// </summary>
[Collection("Engine")]
public class MenuModeTests
{
    [Fact]
    public void DailyMissionChestLightsWhenItsMissionIsDoneAndAnUnearnedOneRefuses()
    {
        LoadMenu(true);
        // Reporting one LevelFinish makes the first chest claimable, while the second stays
        // unfinished.
        DailyMissionCheckManager.Instance.Check(DailyMissionType.LevelFinish, 1);
        Press(MainInterfaceControl.Instance, "DailyMissionBtOnClick");
        DailyMissionRewardItem[] chests = DailyMissionControllor.Instance.rewardItems;
        Assert.True(DailyMissionControllor.Instance.gameObject.activeSelf);
        Assert.Equal(DailyMissionItem.State.CanGet, chests[0].state);
        Assert.Equal(DailyMissionItem.State.Unfinished, chests[1].state);

        // The unfinished chest pays nothing. The claimable chest, pressed twice, pays 100 coins
        // only once and then reports HasGot.
        Press(chests[1], "RewardOnClick");
        Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
        Press(chests[0], "RewardOnClick");
        Press(chests[0], "RewardOnClick");
        Assert.Equal(100, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
        Assert.Equal(DailyMissionItem.State.HasGot, chests[0].state);
    }

    [Fact]
    public void LevelSelectOpensALevelsInfoUpToTheFrontier()
    {
        UIManager ui = LoadMenu(true);
        ui.Show(UIBoxType.LevelSelectBox);
        LevelItem level2 = GameObject.Find("LevelItem2").GetComponent<LevelItem>();
        // An item named after GetDataRow's value must exist in the list.
        Assert.NotNull(GameObject.Find("LevelItem" + LevelData.Instance.GetDataRow()));

        // Before the frontier moves, pressing level 2 leaves level select current. After
        // SetCurrentChallengeLevel(2), the same press opens level 2's info box.
        Press(level2, "LevelOnClick");
        Assert.Equal(UIBoxType.LevelSelectBox, ui.curBoxType);

        PlayerData.Instance.SetCurrentChallengeLevel(2);
        Press(level2, "LevelOnClick");
        Assert.True(LevelInfoBoxControl.Instance.gameObject.activeSelf);
        Assert.Equal("第2关", LevelInfoBoxControl.Instance.TitleText.text);
    }

    /// <summary>Counts the loads of the level scene instead of building it.</summary>
    static int[] CountLevelLoads()
    {
        // The count is kept in an array so the caller holds the same storage that the registered
        // callback increments.
        int[] loads = { 0 };
        EngineHost.RegisterScene("GameScene", () => loads[0]++);
        return loads;
    }

    [Fact]
    public void LockedEndlessOffersTheStoryLevelWhoseStartStoresStoryModeAgain()
    {
        UIManager ui = LoadMenu(true);
        int[] loads = CountLevelLoads();
        // The mode is set to TiaoZhan first, so finding XunBao afterwards proves that the story
        // start stored its own mode.
        PlayerData.Instance.SetGameMode(PlayerData.GameMode.TiaoZhan);
        // In this state WuJin is locked, so its button opens the lock box instead of starting.
        Press(MainInterfaceControl.Instance, "WuJinBtOnClick");
        Assert.Equal(UIBoxType.LockWuJinBox, ui.curBoxType);

        Press(Object.FindObjectOfType<LockWuJinBoxControl>(), "ChallengeOnClick");
        Press(LevelInfoBoxControl.Instance, "StartGameBtOnClick");
        Assert.Equal(PlayerData.GameMode.XunBao.ToString(), PlayerData.Instance.GetGameMode());
        Assert.Equal(1, loads[0]);
    }

    [Fact]
    public void EndlessStartsOnceItsLevelIsCleared()
    {
        LoadMenu(true);
        int[] loads = CountLevelLoads();
        // One star on GlobalConst.UnLockWuJinLevel counts as cleared. The WuJin button then sets
        // the mode and loads the scene once, with no box in between.
        PlayerData.Instance.SetLevelStarState(GlobalConst.UnLockWuJinLevel, 1);
        Press(MainInterfaceControl.Instance, "WuJinBtOnClick");
        Assert.True(PlayerData.Instance.IsWuJinGameMode());
        Assert.Equal(1, loads[0]);
    }

    [Fact]
    public void ChallengeBoxStartsTheChallenge()
    {
        UIManager ui = LoadMenu(true);
        int[] loads = CountLevelLoads();
        Press(MainInterfaceControl.Instance, "ChallengeBtOnClick");
        Assert.Equal(UIBoxType.ChallengeModeBox, ui.curBoxType);
        Press(Object.FindObjectOfType<ChallengeModeBox>(), "StartChallengeOnClick");
        Assert.Equal(PlayerData.GameMode.TiaoZhan.ToString(), PlayerData.Instance.GetGameMode());
        Assert.Equal(1, loads[0]);
    }

    [Fact]
    public void ChallengeRunFinishShowsItsResultBox()
    {
        TestEnv.Fresh();
        PlayerData.Instance.SetGameMode(PlayerData.GameMode.TiaoZhan);
        // The wait also covers GameUIManager, whose curBoxType is read at the end of the test.
        TestEnv.Load("GameScene", () => GameUIManager.Instance != null && GameData.Instance.isStartRun && GiftBox.Instance != null);

        // A WinItem picked up directly ends the challenge run. Thirty frames let the result box
        // become current.
        new GameObject("WinItem").AddComponent<WinItem>().GetItem();
        EngineHost.Run(30);
        Assert.Equal(UIBoxType.TiaozhanScoreBox, GameUIManager.Instance.curBoxType);
        Assert.Empty(EngineHost.Errors);
    }
}
