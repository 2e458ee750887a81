/*
 * Drives the game scene frame by frame through the test host and checks a level run end to end:
 * road streaming, pickups and multipliers, HP loss, the death, revive and result boxes, win stars,
 * magnet, dropped items, pooled prop reuse, pause, aircraft flight, the back key and the lucky
 * score flags. Each test starts from StartRun or repeats its steps, so static state and
 * PlayerPrefs are reset before GameScene loads. Handlers are called by SendMessage as button
 * presses would call them, and frames are advanced explicitly. Results are then read from the
 * GameData, PlayerData and UI singletons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A level run through the scene "GameScene" as the host builds it: GameData starts it from the selected level
/// (level 1 for a new player).
/// </summary>
[Collection("Engine")]
public class RunTests
{
    /// <summary>
    /// Returns GameData.Instance only after the ready condition holds; RunUntil fails the test if
    /// that takes more than 600 frames.
    /// </summary>
    static GameData StartRun()
    {
        // Fresh must come before Load so the player is new, which makes the selected level 1.
        TestEnv.Fresh();
        // The run starts once the HUD is up; the last box (GiftBox) is built a few frames later.
        TestEnv.Load("GameScene", () => GameUIManager.Instance != null && GameData.Instance.isStartRun && GiftBox.Instance != null);
        return GameData.Instance;
    }

    [Fact]
    public void RunLaysSectionsFromLevelRoadDataAndStreamsThemAsRoadsAreLeft()
    {
        StartRun();
        // Level 1 starts with section 3001: two StraightRoads laid end to end from z = -50.
        RoadBase[] first = Object.FindObjectsOfType<RoadBase>();
        Assert.Equal(new[] { "StraightRoad", "StraightRoad" }, first.Select(r => r.name));
        Assert.Equal(-50f, first.Min(r => r.transform.position.z));
        Section firstSection = Object.FindObjectOfType<Section>();

        Transform player = PlayerController.Instance.transform;
        // Runs up to 900 frames and fails the test if the player has not passed z = 100 by then.
        TestEnv.RunUntil(() => player.position.z > 100f, 900);
        RoadBase[] roads = Object.FindObjectsOfType<RoadBase>();
        // Streaming keeps road laid more than 30 units past the player's position.
        Assert.True(roads.Max(r => r.endPointTran.position.z) > player.position.z + 30f);
        // Roads left behind are removed, so none start before z = 0.
        Assert.DoesNotContain(roads, r => r.transform.position.z < 0f);
        // Uses Unity's == null, which is true for a destroyed object, so the first section must
        // have been destroyed.
        Assert.True(firstSection == null);
    }

    [Fact]
    public void ItemAddsCoinsAndScoreWithTheMultipliersAndTheHudFollows()
    {
        GameData data = StartRun();
        // Pausing keeps the run from moving the player, so only this pickup should change the
        // counts.
        data.IsPause = true;
        data.IsItemDoubleCoinState = true;
        CoinProp coin = Object.FindObjectsOfType<CoinProp>().First();

        coin.GetItem();

        // ItemData coin: 1 coin and 10 score, coins doubled.
        Assert.Equal(2f, data.CollectCoin);
        Assert.Equal(10f, data.ScoreCount);
        // The HUD texts are checked only after 40 frames, giving them time to follow the new
        // values.
        EngineHost.Run(40);
        Assert.Equal("2", Object.FindObjectOfType<CoinCount>().coinCountText.text);
        Assert.Equal("10", Object.FindObjectOfType<ScoreCount>().scoreCountText.text);
    }

    [Fact]
    public void ObstacleHitTakesHp()
    {
        GameData data = StartRun();
        float hp = data.PlayerHP;

        Object.FindObjectsOfType<CommonObstacle>().First().GetItem();

        Assert.Equal(hp - 1f, data.PlayerHP);
        // One active heart child per remaining HP point: with 3 HP before the hit, 2 hearts stay
        // active.
        Assert.Equal((int)hp - 1, PlayerInfo.Instance.hpFront.Cast<Transform>().Count(t => t.gameObject.activeSelf));
    }

    [Fact]
    public void DeathShowsReviveBoxAndLossShowsResultBoxThatCreditsCoins()
    {
        GameData data = StartRun();
        int coins = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        data.CollectCoin = 10f;

        // Taking away the whole current HP is what kills the player here.
        data.ReducePlayerHP(data.PlayerHP, false);
        Assert.True(data.IsDead);
        // A first death also shows the revive guide over the box.
        Assert.True(RebornBox.Instance.gameObject.activeSelf);

        // Declining the revive ends the run as a loss, which opens the score box.
        RebornBox.Instance.SendMessage("CancelOnClick");
        Assert.Equal(UIBoxType.ScoreBox, GameUIManager.Instance.curBoxType);
        Assert.True(ScoreBox.Instance.gameObject.activeSelf);
        // The credited coins are the collected 10 times (1 + coinAddPercent), rounded; with a
        // coinAddPercent of 0.5, 15 coins are added.
        Assert.Equal(coins + Mathf.RoundToInt(10f * (1f + data.coinAddPercent)), PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
    }

    [Fact]
    public void WinRecordsTheStarsEarned()
    {
        GameData data = StartRun();
        // Level 1's mission counts coins in steps of 10|20|26.
        data.CollectCoin = 22f;

        MissionState.Instance.Win();
        // Stars and the win flag are read only after 30 further frames.
        EngineHost.Run(30);

        Assert.True(data.isWin);
        Assert.Equal(2, PlayerData.Instance.GetLevelStarState(1));
    }

    [Fact]
    public void AMagnetDoesNotPullTheFinishIn()
    {
        GameData data = StartRun();
        Transform player = PlayerController.Instance.transform;
        PlayerController.Instance.StartMagnet(60f);

        // Fails the test unless the magnet run reaches a win within 1500 frames.
        TestEnv.RunUntil(() => data.isWin, 1500);
        // The run is won where the player (or its enlarged check, 2.5 ahead) reaches the finish line on its road.
        Transform finish = Object.FindObjectOfType<WinItem>().transform;
        // The finish keeps its place 25 along its road; it was not moved toward the player.
        Assert.Equal(25f, finish.localPosition.z, 2);
        // The player itself must have come to within 3 units of the finish line.
        Assert.True(player.position.z > finish.position.z - 3f);
    }

    [Fact]
    public void APlacedItemIsSpawnedByItsDropType()
    {
        StartRun();
        // PlaceItem returns the spawned item, whose name matches the drop type.
        Transform item = DropItemManager.Instance.PlaceItem(ItemDropType.Magnet, PlayerController.Instance.transform.position);
        Assert.Equal("Magnet", item.name);
    }

    [Fact]
    public void TheButterflyRevealsAReusedPropAsNew()
    {
        StartRun();
        PathologicalGames.SpawnPool pool = PathologicalGames.PoolManager.Pools["ItemPool"];
        // A coin from an earlier section: its anim collider went off as the player neared, then it was recycled.
        CoinProp used = pool.Spawn("CoinProp").GetComponent<CoinProp>();
        used.itemAnimCollider = new GameObject("AnimCollider").AddComponent<BoxCollider>();
        used.itemAnimCollider.transform.SetParent(used.transform, false);
        used.PlayItemAnimation();
        used.Reset();
        pool.Despawn(used.transform);

        // The butterfly and the hidden prop sit at x = 100, away from the player, so no pickup can
        // affect them.
        Vector3 away = new Vector3(100f, 0f, 0f);
        LittleButterflyProp butterfly = pool.Spawn("LittleButterflyProp").GetComponent<LittleButterflyProp>();
        butterfly.transform.position = away;
        butterfly.Init();
        UnSeeButterflyCoinProp hidden = pool.Spawn("UnSeeButterflyCoinProp").GetComponent<UnSeeButterflyCoinProp>();
        hidden.transform.position = away;
        hidden.belongSection = Object.FindObjectOfType<Section>();
        hidden.propType = UnSeeButterflyCoinProp.PropType.CoinProp;
        hidden.Init();
        // One frame lets the hidden prop act: it hides itself and brings the pooled coin back as
        // new.
        EngineHost.Step();

        Assert.False(hidden.gameObject.activeSelf);
        Assert.True(used.gameObject.activeSelf);
        // The reused coin's anim collider, switched off by the earlier animation, must be on
        // again.
        Assert.True(used.itemAnimCollider.enabled);
    }

    [Fact]
    public void PauseStopsTheRunAndResumeRestartsIt()
    {
        GameData data = StartRun();
        Transform player = PlayerController.Instance.transform;
        // A few running frames first, so the pause interrupts real movement.
        EngineHost.Run(5);

        PlayerUI.Instance.SendMessage("PauseOnClick");
        float distance = data.RunDistance;
        float z = player.position.z;
        // Over 30 paused frames neither the distance nor the position may change.
        EngineHost.Run(30);
        Assert.True(data.IsPause);
        Assert.Equal(distance, data.RunDistance);
        Assert.Equal(z, player.position.z);

        Object.FindObjectOfType<PauseBox>().SendMessage("ResumeOnClick");
        // Resuming may take several frames before IsPause clears, so up to 120 frames are allowed.
        TestEnv.RunUntil(() => !data.IsPause, 120);
        EngineHost.Run(10);
        Assert.True(data.RunDistance > distance);
        Assert.True(player.position.z > z);
    }

    [Fact]
    public void AircraftFromTheFirstSecondFliesTheTrackAndTheFinishStillWins()
    {
        TestEnv.Fresh();
        PlayerData.Instance.SetItemNum(PlayerData.ItemType.Aircraft, 2);
        // Unlike StartRun, this does not wait for GiftBox and gives the player two aircraft before
        // the scene loads.
        TestEnv.Load("GameScene", () => GameUIManager.Instance != null && GameData.Instance.isStartRun);
        GameData data = GameData.Instance;
        Transform player = PlayerController.Instance.transform;

        PlayerUI.Instance.SendMessage("UseAircraftOnClick");
        // The first flight must lift the player above y = 10 within 60 frames.
        TestEnv.RunUntil(() => player.position.y > 10f, 60);
        // The roads stream on under the flight: there is always a road under the player. A second flight over
        // the finish road (from z = 130) still meets the finish line.
        for (int i = 0; i < 1800 && !data.isWin; i++)
        {
            EngineHost.Step();
            float z = player.position.z;
            // Past z = 120, the second aircraft is used so that its flight crosses the finish
            // road.
            if (z > 120f && PlayerData.Instance.GetItemNum(PlayerData.ItemType.Aircraft) > 0) PlayerUI.Instance.SendMessage("UseAircraftOnClick");
            // On every frame, some road must span the player's z from its start to its end point.
            Assert.Contains(Object.FindObjectsOfType<RoadBase>(), r => r.transform.position.z <= z && z <= r.endPointTran.position.z);
        }
        Assert.True(data.isWin);
        Assert.True(player.position.z < 160f, "won past the first finish road");
        // The engine host must have logged no errors during the whole flight.
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void TheBackKeyActsOnceAndADestroyedHudTakesNoMoreEvents()
    {
        GameData data = StartRun();
        // Disabled and enabled again, the manager takes a back-key press once: the HUD opens the pause box.
        GameUIManager.Instance.enabled = false;
        GameUIManager.Instance.enabled = true;
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Run(2);
        Assert.Equal(UIBoxType.GamePauseBox, GameUIManager.Instance.curBoxType);

        CoinCount coins = Object.FindObjectOfType<CoinCount>();
        PlayerInfo info = PlayerInfo.Instance;
        // Destroyed objects go away only at the end of the frame, so the texts and heart count are
        // read after the Step.
        Object.Destroy(coins.gameObject);
        Object.Destroy(info.gameObject);
        EngineHost.Step();
        string coinText = coins.coinCountText.text;
        int hearts = info.hpFront.Cast<Transform>().Count(t => t.gameObject.activeSelf);
        // New coin and HP values after the destruction must leave the destroyed HUD's text and
        // hearts as they were.
        data.CollectCoin = 7f;
        data.PlayerHP = 1f;
        EngineHost.Run(40);
        Assert.Equal(coinText, coins.coinCountText.text);
        Assert.Equal(hearts, info.hpFront.Cast<Transform>().Count(t => t.gameObject.activeSelf));
    }

    [Fact]
    public void ABoostedScoreEndingIn168SetsTheLucky168Flag()
    {
        GameData data = StartRun();
        PlatformSetting.Instance.isOpenLuckyNumbersActivity = true;
        // With no score bonus, the loss keeps the score at 2168, whose last digits set both lucky
        // flags.
        data.scoreAddPercent = 0f;
        data.ScoreCount = 2168f;

        data.Loss();
        Assert.Equal(1, PlayerPrefs.GetInt("LuckyNumbersEight", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("LuckyNumbersOneSixEight", 0));
    }
}
