using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The player as the game scene joins it: keys, its trigger, the power-ups, the road's trigger points,
/// and the space stage.
/// </summary>
[Collection("Engine")]
public class PlayerTests
{
    /// <summary>Loads the level as the game does and waits for the run to start.</summary>
    static Transform StartRun()
    {
        TestEnv.Fresh();
        TestEnv.Load("GameScene", () => GameData.Instance.isStartRun);
        Run(1);
        return PlayerController.Instance.transform;
    }

    /// <summary>Frames with the level's own items taken off the track, so only the test's items meet the
    /// player.</summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            foreach (ItemBase item in UnityEngine.Object.FindObjectsOfType<ItemBase>())
            {
                if (item.belongSection != null && item.transform.parent == item.belongSection.transform) item.gameObject.SetActive(false);
            }
            EngineHost.Step();
        }
    }

    static void RunUntil(Func<bool> condition, int maxFrames)
    {
        for (int i = 0; i < maxFrames && !condition(); i++) Run(1);
        Assert.True(condition(), "condition not reached in " + maxFrames + " frames");
    }

    /// <summary>A new object ahead of the player, with a collider the player meets.</summary>
    static T Put<T>(float z) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = new Vector3(0, 0, PlayerController.Instance.transform.position.z + z);
        go.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        return go.AddComponent<T>();
    }

    /// <summary>An item as the pools hold it: the script on the object, the "Item" collider on a child.</summary>
    static T PutItem<T>(float z, float x = 0f, int id = 1) where T : ItemBase
    {
        return ItemAt<T>(new Vector3(x, 0, PlayerController.Instance.transform.position.z + z), id);
    }

    static T ItemAt<T>(Vector3 position, int id) where T : ItemBase
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = position;
        T item = go.AddComponent<T>();
        GameObject col = new GameObject("Collider");
        col.tag = "Item";
        col.transform.SetParent(go.transform, false);
        col.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
        item.Init();
        if (id > 0) item.SetData(id);
        return item;
    }

    static void Press(KeyCode key, int frames)
    {
        EngineHost.PressKey(key);
        Run(frames);
    }

    [Fact]
    public void KeysChangeLaneJumpAndRoll()
    {
        Transform player = StartRun();
        Press(KeyCode.LeftArrow, 10);
        Assert.Equal(-PlayerTurnController.Instance.deltaLane, player.position.x, 2);

        Press(KeyCode.UpArrow, 8);
        Assert.Equal(PlayerState.Jump, GameData.Instance.CurPlayerState);
        Assert.True(player.position.y > 1f);
        Run(20);
        Assert.Equal(0f, player.position.y, 2);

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
        CoinProp coin = PutItem<CoinProp>(3f);
        float coins = GameData.Instance.CollectCoin;
        Run(15);
        Assert.False(coin.gameObject.activeSelf);
        Assert.True(GameData.Instance.CollectCoin >= coins + 1);
    }

    [Fact]
    public void TheMagnetPullsItemsIn()
    {
        StartRun();
        Press(KeyCode.C, 2);
        Assert.True(GameData.Instance.isMagnet);
        // In the next lane, where the player doesn't run.
        CoinProp coin = PutItem<CoinProp>(8f, PlayerTurnController.Instance.deltaLane);
        Run(10);
        Assert.True(coin.isUseAbsorbing);
        Assert.False(coin.gameObject.activeSelf);
        RunUntil(() => !GameData.Instance.isMagnet, (int)(GameData.Instance.magnetTime * 30) + 5);
        Assert.False(PlayerController.Instance.magnetCheck.gameObject.activeSelf);
    }

    [Fact]
    public void PowerUpsStartAndEndWithTheirTimers()
    {
        Transform player = StartRun();
        GameData data = GameData.Instance;
        data.speedUpTime = data.superPowerTime = data.aircraftTime = 1f;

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

        Press(KeyCode.Alpha2, 2);
        Press(KeyCode.Alpha3, 2);
        Assert.Equal(2, data.CoinMultiple);
        Assert.Equal(2, data.ScoreMultiple);
    }

    [Fact]
    public void MustKillFiresWhenTheEnergyIsFull()
    {
        StartRun();
        GameData data = GameData.Instance;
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
    public void ATurnIsEnteredAndLeftThroughItsTriggerPoints()
    {
        Transform player = StartRun();
        RoadBase road = new GameObject("TurnRoad").AddComponent<RoadBase>();
        road.roadType = RoadType.SingleTurnRoad;
        road.transform.position = new Vector3(0, 0, player.position.z + 3f);
        road.endPointTran = new GameObject("EndPoint").transform;
        road.endPointTran.SetParent(road.transform, false);
        road.endPointTran.localPosition = new Vector3(10, 0, 10);
        road.endPointTran.localEulerAngles = new Vector3(0, 90, 0);

        GameObject path = new GameObject("GoPathTriggerPoint");
        path.transform.SetParent(road.transform, false);
        path.AddComponent<BoxCollider>().size = new Vector3(6, 10, 1);
        path.AddComponent<RoadPathManager>();
        path.AddComponent<GoPathTriggerPoint>();
        foreach (Vector3 node in new[] { new Vector3(0, 0, 5), new Vector3(5, 0, 10), new Vector3(30, 0, 10) })
        {
            Transform t = new GameObject("Node").transform;
            t.SetParent(path.transform, false);
            t.localPosition = node;
        }
        GoPathEndTriggerPoint end = new GameObject("GoPathEndTriggerPoint").AddComponent<GoPathEndTriggerPoint>();
        end.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 10, 6);
        end.transform.position = road.transform.TransformPoint(new Vector3(12, 0, 10));

        RunUntil(() => PlayerController.Instance.isGoingPath, 30);
        Assert.Equal(Vector3.right, PlayerController.Instance.GetPlayerDir());
        RunUntil(() => !PlayerController.Instance.isGoingPath, 60);
        Assert.True(player.position.x < road.transform.position.x + 20f);
        Run(10);
        Assert.Equal(road.endPointTran.position.z, player.position.z, 2);
        Assert.True(Vector3.Dot(player.forward, Vector3.right) > 0.99f);
    }

    [Fact]
    public void SingleLaneCliffAndHangRoadAreEnteredAndLeftThroughTheirTriggerPoints()
    {
        Transform player = StartRun();
        GameData data = GameData.Instance;
        Put<SingleLaneTriggerPoint>(3f);
        Put<SingleLaneEndTriggerPoint>(9f);
        Put<CliffEnterTriggerPoint>(12f);
        Put<CliffEndTriggerPoint>(18f);
        Put<HangRoadEnterTriggerPoint>(21f);
        HangRoadEndTriggerPoint hangEnd = Put<HangRoadEndTriggerPoint>(27f);
        float z = player.position.z;

        RunUntil(() => player.position.z > z + 4f, 30);
        Press(KeyCode.LeftArrow, 5);
        Assert.Equal(0f, player.position.x, 2);
        RunUntil(() => player.position.z > z + 10f, 30);
        Press(KeyCode.LeftArrow, 5);
        Assert.Equal(-PlayerTurnController.Instance.deltaLane, player.position.x, 2);

        RunUntil(() => data.CurPlayerState == PlayerState.Cliff, 30);
        Assert.Equal(CameraType.Cliff, CameraController.Instance.curCameraType);
        RunUntil(() => data.CurPlayerState == PlayerState.Null, 30);
        Assert.Equal(CameraType.Normal, CameraController.Instance.curCameraType);

        RunUntil(() => data.CurPlayerState == PlayerState.Hang, 30);
        Assert.Equal(CameraType.ClimbWall, CameraController.Instance.curCameraType);
        RunUntil(() => data.CurPlayerState == PlayerState.Null, 30);
        Assert.Equal(CameraType.Normal, CameraController.Instance.curCameraType);
    }

    [Fact]
    public void TheSpaceStageIsEnteredAndLeft()
    {
        StartRun();
        PutItem<SpaceProp>(3f, 0f, 0);
        RunUntil(() => GameData.Instance.isSpaceGame, 15);
        Assert.True(GameData.Instance.IsPause);
        RunUntil(() => SpacePlayerMoveController.Instance.IsCanControl, 120);
        Assert.True(SpaceGameController.Instance.SpaceGameObj.activeSelf);

        // The ship flies into the stage's way out.
        ItemAt<SpaceLeaveProp>(SpacePlayerController.Instance.transform.position, 0);
        RunUntil(() => !GameData.Instance.isSpaceGame, 120);
        Assert.False(GameData.Instance.IsPause);
        Assert.False(SpaceGameController.Instance.SpaceGameObj.activeSelf);
    }
}
