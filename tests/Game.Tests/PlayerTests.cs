/*
 * Tests player movement, power-ups, roads and the space stage in the game scene, mostly through
 * local helpers. StartRun loads a level and runs one frame. Run steps frames while deactivating
 * every item still parented under its own section, so only items the test places can reach the
 * player; RunUntil and Press build on Run. ItemAt builds an item as the pools hold it. Other
 * helpers build a bare PlayerTurnController, a PlayerParticleController over a one-prefab
 * ParticlePool, and roads spawned from RoadPool. Frame budgets are seconds times 30 plus 5 spare.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The player as the game scene joins it: keys, its trigger, the power-ups, the road's trigger points,
/// and the space stage.
/// </summary>
[Collection("Engine")]
public class PlayerTests
{
    /// <summary>Loads the level (the selected one) as the game does and waits for the run to start.</summary>
    static Transform StartRun(int level = 1)
    {
        // Fresh and SetSelectedLevel come before the load, so the scene builds the chosen level.
        TestEnv.Fresh();
        PlayerData.Instance.SetSelectedLevel(level);
        TestEnv.Load("GameScene", () => GameData.Instance.isStartRun);
        // This is the local Run, so the level's own items are already off the track after the
        // first frame.
        Run(1);
        return PlayerController.Instance.transform;
    }

    /// <summary>Frames with the level's own items taken off the track, so only the test's items meet the
    /// player.</summary>
    static void Run(int frames)
    {
        // Before each Step, every found ItemBase whose parent is still its belongSection's
        // transform is deactivated.
        for (int i = 0; i < frames; i++)
        {
            foreach (ItemBase item in UnityEngine.Object.FindObjectsOfType<ItemBase>())
            {
                // Items with no section, like those ItemAt creates, or items moved off their
                // section, stay active and can still meet the player.
                if (item.belongSection != null && item.transform.parent == item.belongSection.transform) item.gameObject.SetActive(false);
            }
            EngineHost.Step();
        }
    }

    static void RunUntil(Func<bool> condition, int maxFrames)
    {
        // The condition is checked before each frame and once after the loop. A condition that is
        // already true costs no frames, and the assert message names the budget.
        for (int i = 0; i < maxFrames && !condition(); i++) Run(1);
        Assert.True(condition(), "condition not reached in " + maxFrames + " frames");
    }

    /// <summary>An item as the pools hold it: the script on the object, the "Item" collider on a child.</summary>
    static T PutItem<T>(float z, float x = 0f, int id = 1) where T : ItemBase
    {
        // z is measured from the player's current z. x is an absolute offset, with 0 as the centre
        // lane the player starts in.
        return ItemAt<T>(new Vector3(x, 0, PlayerController.Instance.transform.position.z + z), id);
    }

    static T ItemAt<T>(Vector3 position, int id) where T : ItemBase
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = position;
        T item = go.AddComponent<T>();
        // The collider sits on a child tagged "Item" and is raised half a unit, as the pooled
        // items are laid out.
        GameObject col = new GameObject("Collider");
        col.tag = "Item";
        col.transform.SetParent(go.transform, false);
        col.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
        // Init runs before SetData. An id of 0 or less skips SetData.
        item.Init();
        if (id > 0) item.SetData(id);
        return item;
    }

    static void Press(KeyCode key, int frames)
    {
        // The frames after the key press let its effect play out before the caller asserts.
        EngineHost.PressKey(key);
        Run(frames);
    }

    [Fact]
    public void KeysChangeLaneJumpAndRoll()
    {
        Transform player = StartRun();
        Press(KeyCode.LeftArrow, 10);
        // Ten frames after the left key the player sits one lane width left of the centre, matched
        // to 2 decimal places.
        Assert.Equal(-PlayerTurnController.Instance.deltaLane, player.position.x, 2);

        // The jump lifts the player above 1. Twenty more frames bring it back to 0.
        Press(KeyCode.UpArrow, 8);
        Assert.Equal(PlayerState.Jump, GameData.Instance.CurPlayerState);
        Assert.True(player.position.y > 1f);
        Run(20);
        Assert.Equal(0f, player.position.y, 2);

        // Rolling shrinks the collider height from 2 to 1. It is restored when the state returns
        // to Null.
        Press(KeyCode.DownArrow, 3);
        Assert.Equal(PlayerState.Roll, GameData.Instance.CurPlayerState);
        Assert.Equal(1f, player.GetComponent<BoxCollider>().size.y, 2);
        Run(20);
        Assert.Equal(PlayerState.Null, GameData.Instance.CurPlayerState);
        Assert.Equal(2f, player.GetComponent<BoxCollider>().size.y, 2);

        // The spring's state outlasts the jump state its animation enters.
        Press(KeyCode.P, 3);
        Assert.Equal(PlayerState.SpringJump, GameData.Instance.CurPlayerState);
    }

    [Fact]
    public void RunningIntoACoinCollectsIt()
    {
        StartRun();
        // The coin starts 3 units ahead in the player's lane, and 15 frames carry the player past
        // it.
        CoinProp coin = PutItem<CoinProp>(3f);
        float coins = GameData.Instance.CollectCoin;
        Run(15);
        Assert.False(coin.gameObject.activeSelf);
        // The check is at least 1 rather than exactly 1, since a coin's worth can be multiplied;
        // in MenuTests a doubled coin counts 2.
        Assert.True(GameData.Instance.CollectCoin >= coins + 1);
    }

    [Fact]
    public void TheMagnetPullsItemsIn()
    {
        StartRun();
        // Key C starts the magnet.
        Press(KeyCode.C, 2);
        Assert.True(GameData.Instance.isMagnet);
        // In the next lane, where the player doesn't run.
        CoinProp coin = PutItem<CoinProp>(8f, PlayerTurnController.Instance.deltaLane);
        // The coin sits one lane over, so it can only be collected by being pulled in, which
        // isUseAbsorbing confirms.
        Run(10);
        Assert.True(coin.isUseAbsorbing);
        Assert.False(coin.gameObject.activeSelf);
        // The budget is magnetTime times 30 plus 5; a magnetTime of 10 would give 305 frames.
        // After the magnet ends, its check object must be hidden.
        RunUntil(() => !GameData.Instance.isMagnet, (int)(GameData.Instance.magnetTime * 30) + 5);
        Assert.False(PlayerController.Instance.magnetCheck.gameObject.activeSelf);
    }

    [Fact]
    public void PowerUpsStartAndEndWithTheirTimers()
    {
        Transform player = StartRun();
        GameData data = GameData.Instance;
        // All three timers are set to 1 second, so each power-up ends well within the 35 frames
        // that follow.
        data.speedUpTime = data.superPowerTime = data.aircraftTime = 1f;

        // Key J speeds the run up to maxRunSpeed and makes the player invincible; both revert when
        // the timer ends.
        Press(KeyCode.J, 2);
        Assert.Equal(data.maxRunSpeed, data.runSpeed);
        Assert.True(data.isInvincible);
        Run(35);
        Assert.Equal(data.origRunSpeed, data.runSpeed);
        Assert.False(data.isInvincible);

        Press(KeyCode.E, 2);
        Assert.Equal(PlayerState.Enlarge, data.CurPlayerState);
        Run(35);
        Assert.Equal(PlayerState.Null, data.CurPlayerState);

        // Forty frames let the flight climb to maxFlyHeight, and 70 more let it end and land at 0.
        Press(KeyCode.F, 40);
        Assert.Equal(PlayerState.Fly, data.CurPlayerState);
        Assert.Equal(PlayerController.Instance.maxFlyHeight, player.position.y, 2);
        Run(70);
        Assert.Equal(PlayerState.Null, data.CurPlayerState);
        Assert.Equal(0f, player.position.y, 2);

        PlayerController.Instance.ShowProtectShield(1f);
        Assert.True(data.isProtectShield);
        Run(35);
        Assert.False(data.isProtectShield);

        // Keys 2 and 3 set the coin and score multiples to 2.
        Press(KeyCode.Alpha2, 2);
        Press(KeyCode.Alpha3, 2);
        Assert.Equal(2, data.CoinMultiple);
        Assert.Equal(2, data.ScoreMultiple);
    }

    [Fact]
    public void APowerUpStartedWhileAnotherRunsTakesAFreeTimeBar()
    {
        StartRun();
        // The magnet ends after 1 second while the 10-second shield still runs. Restarting the
        // magnet must take a free bar rather than the shield's.
        PlayerController.Instance.StartMagnet(1f);
        PlayerController.Instance.ShowProtectShield(10f);
        Run(35);
        PlayerController.Instance.StartMagnet(10f);
        Run(1);
        // Only active bars are listed by icon name. They are sorted before comparing, so either
        // bar order passes.
        string[] shown = PlayerUI.Instance.TimeProgressArr.Where(p => p.gameObject.activeSelf).Select(p => p.icon.spriteName).ToArray();
        Assert.Equal(new[] { "magnet", "protectshield" }, shown.OrderBy(n => n));
    }

    [Fact]
    public void MustKillFiresWhenTheEnergyIsFull()
    {
        StartRun();
        GameData data = GameData.Instance;
        // With energy below max the press does nothing. At max it starts must-kill and empties the
        // energy, which lasts superPowerTime.
        PlayerInfo.Instance.SendMessage("UseMustKillOnClick");
        Assert.False(data.isMustKill);

        data.CurEnergyNum = data.maxEnergyNum;
        PlayerInfo.Instance.SendMessage("UseMustKillOnClick");
        Assert.True(data.isMustKill);
        Assert.Equal(0f, data.CurEnergyNum);
        Run((int)(data.superPowerTime * 30) + 5);
        Assert.False(data.isMustKill);
    }

    [Fact]
    public void RunningUpTheLanesLieAcrossTheClimb()
    {
        TestEnv.Fresh();
        // A bare turn controller gets its lane through (0,5,2) with up as the direction. A target
        // in the centre lane 4 units higher, (0,9,2), must come back unchanged.
        PlayerTurnController turn = new GameObject("Player").AddComponent<PlayerTurnController>();
        turn.SetLaneData(turn.GetCenterLane(new Vector3(0f, 5f, 2f), Vector3.up), Vector3.up);
        Vector3 higher = new Vector3(0f, 9f, 2f);
        Assert.Equal(higher, turn.GetTargetPos(higher, Vector3.up, LaneType.Center));
    }

    /// <summary>The player's effect controller over a ParticlePool whose speed-up effect has its ParticleSystem at its
    /// root or not.</summary>
    static PlayerParticleController Effects(bool particlesAtRoot)
    {
        // The pool's only prefab is named FX_jiasu01. It has a ParticleSystem at its root only
        // when asked, and Init then binds the controller to that pool.
        TestEnv.Fresh();
        GameObject prefab = new GameObject("FX_jiasu01");
        if (particlesAtRoot) prefab.AddComponent<ParticleSystem>();
        new GameObject("ParticlePool").AddComponent<PathologicalGames.SpawnPool>().Add(prefab);
        PlayerParticleController effects = new GameObject("Player").AddComponent<PlayerParticleController>();
        effects.Init();
        return effects;
    }

    [Fact]
    public void AnEffectWithItsParticlesBelowItsRootReplaysAndHides()
    {
        // Shown twice, the effect stays one active child. Hidden, it goes back to the pool, so the
        // next Spawn returns the same transform.
        PlayerParticleController effects = Effects(false);
        effects.ShowParticle(PlayerParticleType.SpeedUp);
        Transform fx = effects.transform.GetChild(0);
        effects.ShowParticle(PlayerParticleType.SpeedUp);
        Assert.True(fx.gameObject.activeSelf);

        effects.HideParticle(PlayerParticleType.SpeedUp);
        Assert.False(fx.gameObject.activeSelf);
        Assert.Same(fx, PathologicalGames.PoolManager.Pools["ParticlePool"].Spawn("FX_jiasu01"));
    }

    [Fact]
    public void AnEffectShownAgainWithAutoStopStops()
    {
        PlayerParticleController effects = Effects(true);
        effects.ShowParticle(PlayerParticleType.SpeedUp);
        Transform fx = effects.transform.GetChild(0);
        // The second show passes true and 0.2 seconds, and the effect must be inactive within 10
        // frames.
        effects.ShowParticle(PlayerParticleType.SpeedUp, true, 0.2f);
        EngineHost.Run(10);
        Assert.False(fx.gameObject.activeSelf);
    }

    /// <summary>A road from the scene's RoadPool, laid as Section lays it: its start at the given point.</summary>
    static RoadBase Lay(string name, Vector3 start)
    {
        // Init(0) runs before the move. The transform position is the road's start, so roads chain
        // by passing the previous endPointTran.
        RoadBase road = PathologicalGames.PoolManager.Pools["RoadPool"].Spawn(name).GetComponent<RoadBase>();
        road.Init(0);
        road.transform.position = start;
        return road;
    }

    [Fact]
    public void ATurnIsEnteredAndLeftThroughItsTriggerPoints()
    {
        Transform player = StartRun();
        // The turn starts 3 units ahead. Entering it sets isGoingPath and turns the player's
        // direction to the right.
        RoadBase road = Lay("SingleTurnRoad", player.position + new Vector3(0, 0, 3f));

        RunUntil(() => PlayerController.Instance.isGoingPath, 30);
        Assert.Equal(Vector3.right, PlayerController.Instance.GetPlayerDir());
        RunUntil(() => !PlayerController.Instance.isGoingPath, 90);
        // After the path the player is within 3 units of the end's x. Ten frames later it is on
        // the end's z and facing right, with a dot product above 0.99.
        Assert.True(player.position.x < road.endPointTran.position.x + 3f);
        Run(10);
        Assert.Equal(road.endPointTran.position.z, player.position.z, 2);
        Assert.True(Vector3.Dot(player.forward, Vector3.right) > 0.99f);
    }

    [Fact]
    public void SingleLaneCliffAndHangRoadAreEnteredAndLeftThroughTheirTriggerPoints()
    {
        Transform player = StartRun();
        GameData data = GameData.Instance;
        // Three roads are chained, each laid at the previous one's end point.
        RoadBase lane = Lay("SingleLaneRoad", player.position + new Vector3(0, 0, 3f));
        RoadBase climb = Lay("ClimbUpRoad", lane.endPointTran.position);
        RoadBase cliff = Lay("CliffRoad", climb.endPointTran.position);

        RunUntil(() => player.position.z > lane.transform.position.z + 6f, 30);
        Assert.Equal(CameraType.SingleLane, CameraController.Instance.curCameraType);
        // On the single lane the left key is ignored and x stays 0. Past it, left moves one lane
        // and right returns to the centre before the climb.
        Press(KeyCode.LeftArrow, 5);
        Assert.Equal(0f, player.position.x, 2);
        RunUntil(() => player.position.z > climb.transform.position.z - 3f, 90);
        Assert.Equal(CameraType.Normal, CameraController.Instance.curCameraType);
        Press(KeyCode.LeftArrow, 5);
        Assert.Equal(-PlayerTurnController.Instance.deltaLane, player.position.x, 2);
        Press(KeyCode.RightArrow, 5);

        // The climb runs in Hang state with the ClimbWall camera, and the player ends at the
        // climb's end height.
        RunUntil(() => data.CurPlayerState == PlayerState.Hang, 30);
        Assert.Equal(CameraType.ClimbWall, CameraController.Instance.curCameraType);
        RunUntil(() => data.CurPlayerState == PlayerState.Null, 60);
        Assert.Equal(CameraType.Normal, CameraController.Instance.curCameraType);
        Assert.Equal(climb.endPointTran.position.y, player.position.y, 2);

        // The cliff uses its own state and camera, and the player ends at the cliff's end height.
        RunUntil(() => data.CurPlayerState == PlayerState.Cliff, 60);
        Assert.Equal(CameraType.Cliff, CameraController.Instance.curCameraType);
        RunUntil(() => data.CurPlayerState == PlayerState.Null, 90);
        Assert.Equal(CameraType.Normal, CameraController.Instance.curCameraType);
        Assert.Equal(cliff.endPointTran.position.y, player.position.y, 2);
    }

    [Fact]
    public void AtAForkTheRunGoesOnDownTheBranchTakenEvenInFlight()
    {
        // Level 3 lays a fork; the player, flying over it, takes its right branch, not the end the road starts with.
        Transform player = StartRun(3);
        // One aircraft in stock lets the PlayerUI press start a flight.
        PlayerData.Instance.SetItemNum(PlayerData.ItemType.Aircraft, 1);
        PlayerUI.Instance.SendMessage("UseAircraftOnClick");
        LeftRightTurnRoad fork = null;
        RunUntil(() => (fork = UnityEngine.Object.FindObjectOfType<LeftRightTurnRoad>()) != null, 600);
        // Distance is measured on the ground plane with y zeroed, so the flying height does not
        // count.
        RunUntil(() => Vector3.Distance(Vector3.Scale(player.position, new Vector3(1, 0, 1)), fork.transform.position) < 10f, 600);
        Assert.True(player.position.y > 10f, "flying");
        // One frame of the right key chooses the fork's right branch while in flight.
        Press(KeyCode.RightArrow, 1);
        RunUntil(() => PlayerController.Instance.isGoingPath, 60);

        // The road after it starts at the right end, and the player runs on onto it.
        RunUntil(() => CameraController.Instance.curCameraType == CameraType.SingleLane, 120);
        // The single-lane road after the fork must start within 0.01 of the right end, and its
        // roadId must be the current road index.
        RoadBase next = Array.Find(UnityEngine.Object.FindObjectsOfType<RoadBase>(), r => r.roadType == RoadType.SingleLaneRoad);
        Assert.True(Vector3.Distance(fork.rightEndPointTran.position, next.startPointTran.position) < 0.01f);
        Assert.Equal(next.roadId, GameData.Instance.CurRoadIndex);
    }

    [Fact]
    public void TheSpaceStageIsEnteredAndLeft()
    {
        // Level 5 lays the way in; the stage lays its own track, which scrolls past the ship.
        StartRun(5);
        // TestEnv.RunUntil is used rather than the local helper, whose frames would take the
        // level's items, including its way in, off the track.
        TestEnv.RunUntil(() => GameData.Instance.isSpaceGame);
        // Entering the stage pauses the main run. Control of the ship arrives within 120 frames.
        Assert.True(GameData.Instance.IsPause);
        TestEnv.RunUntil(() => SpacePlayerMoveController.Instance.IsCanControl, 120);
        Assert.True(SpaceGameController.Instance.SpaceGameObj.activeSelf);

        // A drag moves the ship by as much as the mouse moves in the stage's view.
        Transform ship = SpacePlayerController.Instance.transform;
        // Press, move and release each get one Step.
        EngineHost.SetMouseButton(0, true);
        EngineHost.Step();
        EngineHost.SetMousePosition(new Vector3(300, 0, 0));
        EngineHost.Step();
        EngineHost.SetMouseButton(0, false);
        EngineHost.Step();
        // Moving the mouse to x 300 leaves the ship at x 3, so 300 pixels map to 3 units in this
        // stage's view.
        Assert.Equal(3f, ship.position.x, 2);

        // Off the centre it takes the gold brick there, then flies into the way out.
        float coins = GameData.Instance.CollectCoin;
        // Leaving the stage must add at least the gold brick's 5 coins, unpause the run and hide
        // the stage object before the level goes on to a win.
        TestEnv.RunUntil(() => !GameData.Instance.isSpaceGame);
        Assert.True(GameData.Instance.CollectCoin >= coins + 5);
        Assert.False(GameData.Instance.IsPause);
        Assert.False(SpaceGameController.Instance.SpaceGameObj.activeSelf);
        TestEnv.RunUntil(() => GameData.Instance.isWin);
    }
}
