// The level scene "GameScene" as the scene file would hold it (the project has no scene files): its root
// objects, the pools with the prefabs that need a script, and the player with its check colliders. Roots whose
// contents aren't known are blank placeholders; the game's code does the rest.
using System;
using PathologicalGames;
using UnityEngine;

public static class GameScene
{
    /// <summary>Length of the track's road prefabs, from StartPoint to EndPoint.</summary>
    const float RoadLength = 30f;

    public static void Build()
    {
        // GameData first: the HUD and the player's shadow reach it as they wake.
        Root<GameData>("GameData");
        Root<PublicSceneObject>("PublicSceneObject");
        Root<AudioManger>("AudioManger");
        Root<EventLayerController>("EventLayerController");
        Root<ItemHelpManager>("ItemHelpManager");
        Root<SceneParticleController>("SceneParticleController");
        Root<FogController>("FogController");
        Root<GameMaterialsController>("GameMaterialsController");
        Root<BossModelBulletManager>("BossModelBulletManager");
        Root<PlayerInputControllor>("PlayerInputControllor");
        EngineHost.RegisterPrefab("UIScene/PlatformSetting", Prefab<PlatformSetting>("PlatformSetting"));

        BuildPools();

        GameObject ui = new GameObject("GameUIManager");
        new GameObject("UICamera").AddComponent<Camera>().transform.SetParent(ui.transform);
        GameUIManager uiManager = ui.AddComponent<GameUIManager>();
        uiManager.FirstCanvas = Child(ui.transform, "FirstCanvas", Vector3.zero);
        uiManager.SecondCanvas = Child(ui.transform, "SecondCanvas", Vector3.zero);
        uiManager.ThirdCanvas = Child(ui.transform, "ThirdCanvas", Vector3.zero);
        uiManager.FourthCanvas = Child(ui.transform, "FourthCanvas", Vector3.zero);
        Root<DropItemManager>("DropItemManager");

        Manager<CreateSectionManage>("CreateSectionManage").setionPrefab = Prefab<Section>("Section").transform;
        Manager<CreateSkySectionManage>("CreateSkySectionManage").setionPrefab = Prefab<Section>("Section").transform;
        Manager<CreateSpaceSectionManager>("CreateSpaceSectionManager").setionPrefab = Prefab<Section>("Section").transform;

        BuildPlayer();

        // The camera rig: PlayerCamera follows the player and carries the game camera.
        GameObject rig = new GameObject("PlayerCamera");
        rig.AddComponent<PlayerCamera>();
        GameObject cam = new GameObject("MainCamera");
        cam.tag = "MainCamera";
        cam.transform.SetParent(rig.transform, false);
        cam.transform.localPosition = new Vector3(0, 4, -7);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraFollow>();
        cam.AddComponent<CameraController>();

        // The space stage: its objects stay awake for SpaceGameController.Init; SpaceGameObj is what it shows.
        Root<SpaceGameData>("SpaceGameData");
        SpaceGameController space = Root<SpaceGameController>("SpaceGameController");
        space.SpaceGameObj.SetActive(false);
        BuildSpaceShip(space.space3DCamera);
    }

    /// <summary>The space ship: SpacePlayerMoveController drags the transform it sits on, so it is on the ship, and
    /// maps the mouse through the stage's camera, which looks at the stage from -z. The ship's particles follow it;
    /// it gets what it flies into through a check collider, as the player's EnlargeCheck does, and meets the space
    /// track's gates through SpaceSectionCheck, as wide as the stage. It waits out of the run's way until
    /// SpacePlayerController.ShowIn brings it in.</summary>
    static void BuildSpaceShip(Camera spaceCamera)
    {
        spaceCamera.transform.position = new Vector3(0, 0, -20);
        GameObject ship = Root<SpacePlayerController>("SpacePlayerController").gameObject;
        ship.transform.position = new Vector3(0, -100, 0);
        ship.AddComponent<SpacePlayerMoveController>().mainCamera = spaceCamera;
        Child(ship.transform, "SpacePlayerParticleController", Vector3.zero).gameObject.AddComponent<SpacePlayerParticleController>();
        Box(ship.transform, "ItemCheck", "Untagged", Vector3.zero, new Vector3(2, 2, 2)).gameObject.AddComponent<EnlargeCheck>();
        Box(ship.transform, "SectionCheck", "Untagged", Vector3.zero, new Vector3(12, 1, 1)).gameObject.AddComponent<SpaceSectionCheck>();
    }

    static void BuildPools()
    {
        SpawnPool boxPool = Pool("BoxPrefabPool");
        boxPool.Add(Prefab<BlackBGControl>("BlackMask"));
        GameObject playerUI = Prefab<PlayerUI>(UIBoxType.GamePlayerUI.ToString());
        Prefab<CoinCount>("CoinCount").transform.SetParent(playerUI.transform, false);
        Prefab<ScoreCount>("ScoreCount").transform.SetParent(playerUI.transform, false);
        Prefab<RunDistance>("RunDistance").transform.SetParent(playerUI.transform, false);
        PlayerInfo info = Prefab<PlayerInfo>("PlayerInfo").GetComponent<PlayerInfo>();
        info.transform.SetParent(playerUI.transform, false);
        Slots(info.hpFront, 5);
        Slots(info.mustKillHandGuide, 1);
        info.FruitCountArr = Parts<FruitCount>(info.transform, 5);
        BossModeHudParts(playerUI.GetComponent<PlayerUI>(), info);
        TimeBars(playerUI.GetComponent<PlayerUI>());
        boxPool.Add(playerUI);
        boxPool.Add(Prefab<DialogBox>(UIBoxType.DialogBox.ToString()));
        boxPool.Add(Prefab<GameGuideBox>(UIBoxType.GameGuideBox.ToString()));
        boxPool.Add(Prefab<PauseBox>(UIBoxType.GamePauseBox.ToString()));
        boxPool.Add(Prefab<GameResumeBox>(UIBoxType.GameResumeBox.ToString()));
        boxPool.Add(Prefab<LevelGiftBox>(UIBoxType.LevelGiftBox.ToString()));
        GameObject reborn = Prefab<RebornBox>(UIBoxType.GameRebornBox.ToString());
        Slots(reborn.GetComponent<RebornBox>().LevelGetObjectContain, 5);
        boxPool.Add(reborn);
        GameObject score = Prefab<ScoreBox>(UIBoxType.ScoreBox.ToString());
        Slots(score.GetComponent<ScoreBox>().LevelGetObjectContain, 5);
        boxPool.Add(score);
        GameObject wujin = Prefab<WujinScoreBox>(UIBoxType.WujinScoreBox.ToString());
        Slots(wujin.GetComponent<WujinScoreBox>().LevelGetObjectContain, 5);
        boxPool.Add(wujin);
        GameObject tiaozhan = Prefab<TiaoZhanScoreBox>(UIBoxType.TiaozhanScoreBox.ToString());
        TiaoZhanScoreBox tiaozhanBox = tiaozhan.GetComponent<TiaoZhanScoreBox>();
        tiaozhanBox.propSpriteArray = Parts<tk2dSprite>(tiaozhan.transform, 3);
        tiaozhanBox.propCountArray = Parts<tk2dTextMesh>(tiaozhan.transform, 3);
        boxPool.Add(tiaozhan);
        boxPool.Add(Prefab<OneKeyFullLevelBox>(UIBoxType.OneKeyFullLevelBox.ToString()));
        boxPool.Add(Prefab<GameRewardBox>(UIBoxType.GameRewardBox.ToString()));
        boxPool.Add(Prefab<GiftBox>(UIBoxType.GiftBox.ToString()));

        // The roads the sections of LevelRoadData name; WinRoad ends a level with its finish.
        SpawnPool roadPool = Pool("RoadPool");
        roadPool.Add(Road("StraightRoad", RoadType.StraightRoad));
        roadPool.Add(Road("SkyRoad", RoadType.SkyRoad));
        // The space track runs up the screen, the way the stage scrolls (SpacePlayerController.UpdateAction): its
        // gates lie across that axis.
        Transform spaceRoad = Road<RoadBase>("SpaceRoad", RoadType.SpaceRoad, new Vector3(0, RoadLength, 0), 0).transform;
        spaceRoad.Find("EnterRoadCollider").localEulerAngles = spaceRoad.Find("LeaveRoadCollider").localEulerAngles = new Vector3(-90, 0, 0);
        roadPool.Add(spaceRoad.gameObject);
        SpecialRoads(roadPool);
        GameObject winRoad = Road("WinRoad", RoadType.StraightRoad);
        Box(winRoad.transform, "PreWinTriggerPoint", "Untagged", new Vector3(0, 1, 5), new Vector3(10, 50, 1)).gameObject.AddComponent<PreWinTriggerPoint>();
        Transform finish = Item("WinItem", typeof(WinItem)).transform;
        // The finish line spans the road, as high as its road colliders, so a flying player meets it too; a magnet
        // doesn't pull it in.
        finish.GetComponentInChildren<BoxCollider>().size = new Vector3(10, 50, 1);
        finish.GetComponent<WinItem>().isCanBeAbsorb = false;
        finish.SetParent(winRoad.transform, false);
        finish.localPosition = new Vector3(0, 0, RoadLength - 5);
        roadPool.Add(winRoad);

        // Every item ItemData names, by its prefab (script) name, and the pop-ups DropItemManager shows.
        SpawnPool itemPool = Pool("ItemPool");
        for (int id = 1, found = 0; found < ItemData.Instance.GetDataRow(); id++)
        {
            string name = ItemData.Instance.GetPrefabName(id);
            if (name == string.Empty) continue;
            found++;
            GameObject item = Item(name, typeof(ItemBase).Assembly.GetType(name));
            // The prefab carries its item id, which code that spawns an item reads (DropItemManager's boss coins).
            item.GetComponent<ItemBase>().id = id;
            PropAndObstacleParts(item.GetComponent<ItemBase>());
            MonsterAndBossParts(item.GetComponent<ItemBase>());
            itemPool.Add(item);
        }
        itemPool.Add(Prefab<DropItem>("coin"));
        itemPool.Add(Prefab<DropItem>("Score"));
        itemPool.Add(Prefab<DropDisappear>("DropDisappear"));
        itemPool.Add(Prefab<ShowLabel>("ShowLabel"));
        for (PlayerData.ItemType fruit = PlayerData.ItemType.Apple; fruit <= PlayerData.ItemType.Radish; fruit++)
        {
            itemPool.Add(Prefab<DropFruit>(fruit.ToString().ToLower()));
        }

        // The firework NormalFireCrackerProp launches and the must-kill sweep, each meeting items with a trigger of
        // its own.
        itemPool.Add(Sweep("NormalFireCrackerFlyAttackProp", typeof(NormalFireCrackerFlyAttackProp), new Vector3(1.5f, 2, 1.5f)));
        itemPool.Add(Sweep("SanWaMustKillCheck", typeof(SanWaMustKillCheck), new Vector3(6, 4, 2)));

        Pool("ParticlePool");
        ModelPool(Pool("ModelPool"));
    }

    /// <summary>The parts the props' and obstacles' scripts reach on their prefabs.</summary>
    static void PropAndObstacleParts(ItemBase item)
    {
        Transform tran = item.transform;
        if (item is SpringProp spring) spring.propAnim = spring.gameObject.AddComponent<Animation>();
        if (item is SpringBedProp springBed)
        {
            springBed.propAnim = springBed.gameObject.AddComponent<Animation>();
            springBed.targetPosition = Child(tran, "TargetPosition", Vector3.zero);
        }
        if (item is LittleButterflyProp)
        {
            GameObject butterfly = Child(tran, "Butterfly", Vector3.zero).gameObject;
            butterfly.AddComponent<Animator>();
            butterfly.AddComponent<LittleButterflyAnimControl>();
        }
        if (item is NormalFireCrackerProp fireCracker) fireCracker.forwardLen = 40f;
        if (item is MovingAndRollingObstacle rolling) rolling.rollingObj = Child(tran, "Model", Vector3.zero);
        if (item is RollWoodBoxObs rollWoodBox) rollWoodBox.rollingObj = Child(tran, "Model", Vector3.zero);
        if (item is WoodBoxObs woodBox)
        {
            woodBox.rotateTran = Child(tran, "Model", Vector3.zero);
            woodBox.itemCollider = tran.Find("Collider").GetComponent<BoxCollider>();
            woodBox.propPS = Child(tran, "PropPS", Vector3.zero).gameObject.AddComponent<ParticleSystem>();
            woodBox.shadow = Child(tran, "Shadow", Vector3.zero).gameObject;
        }
        if (item is SwingAxeObs swingAxe)
        {
            // The axe swings on its collider, hung from a pivot 4 up.
            swingAxe.swingObj = tran.Find("Collider");
            swingAxe.swingObj.localPosition = new Vector3(0, 4, 0);
            swingAxe.swingObj.GetComponent<BoxCollider>().center = new Vector3(0, -3, 0);
        }
        if (item is ToothKingObs || item is HandKingObs) tran.Find("Collider").name = "ItemCollider";
        if (item is HandKingObs handKing) handKing.anim = handKing.gameObject.AddComponent<Animation>();
        if (item is ActiveTimboObs timbo) timbo.anim = timbo.gameObject.AddComponent<Animation>();
        if (item is FireBallObs fireBall) fireBall.rollingObj = Child(tran, "Model", Vector3.zero);
        // The timbo attacks as the player nears, before ItemAnimationCheck (70 ahead) sees it and switches its anim
        // collider off; the box and the fireball, laid up high out of that check's sight, drop onto their lane.
        if (item is ActiveTimboObs) AnimCollider(item, 72);
        if (item is RollWoodBoxObs || item is FireBallObs) AnimCollider(item, 6);
    }

    /// <summary>The collider that starts an item's action (TriggerItemAnimation) as the player meets it, the given
    /// distance ahead of the item: untagged "Item", so only the player meets it, and as high as the road's
    /// colliders, so it reaches the road under an item laid up high.</summary>
    static void AnimCollider(ItemBase item, float ahead)
    {
        item.itemAnimCollider = Box(item.transform, "AnimCollider", "ItemAnimCollider", new Vector3(0, 0, -ahead), new Vector3(6, 50, 2));
    }

    // ---- The monsters and the boss fight: the parts their scripts look up on their prefabs. ----

    /// <summary>A monster's animator child (MonsterAnimatorManager drives the Animator beside it); a boss's HP
    /// bar, animation child and its own collider, which meets the attack points ("BossItem") it passes; and the
    /// model that the boss entry tip and an attack point hide as they are laid (their first child). ZhiZhuObs (laid
    /// up high, it drops as the player nears) and the talking monsters start on the player reaching their anim
    /// collider ahead of them.</summary>
    static void MonsterAndBossParts(ItemBase item)
    {
        Transform tran = item.transform;
        if (item is MonsterBase)
        {
            GameObject anim = Child(tran, "MonsterAnimator", Vector3.zero).gameObject;
            anim.AddComponent<Animator>();
            anim.AddComponent<MonsterAnimatorManager>();
        }
        if (item is ZhiZhuObs) AnimCollider(item, 6);
        if (item is TalkBianFuObs || item is TalkHaMaObs) AnimCollider(item, 10);
        if (item is TalkBianFuObs bianFu) bianFu.itemCollider = tran.Find("Collider").GetComponent<BoxCollider>();
        if (item is TalkHaMaObs haMa)
        {
            haMa.itemCollider = tran.Find("Collider").GetComponent<BoxCollider>();
            haMa.shadow = Child(tran, "Shadow", Vector3.zero).gameObject;
        }
        if (item is BossBase boss)
        {
            BoxCollider body = boss.gameObject.AddComponent<BoxCollider>();
            body.center = new Vector3(0, 1, 0);
            body.size = new Vector3(6, 4, 2);
            boss.hpProgress = Child(tran, "HpBar", new Vector3(0, 5, 0)).gameObject.AddComponent<ProgressBarNoMask>();
            boss.hpProgress.front = Child(boss.hpProgress.transform, "Front", Vector3.zero);
            GameObject anim = Child(tran, "BossAnimation", Vector3.zero).gameObject;
            anim.AddComponent<Animator>();
            anim.AddComponent<BossAnimation>();
        }
        if (item is BossEnterTipsProp || item is BossAttackPoint)
        {
            // Setting the collider's parent again puts it after the model.
            Child(tran, "Model", Vector3.zero);
            tran.Find("Collider").SetParent(tran, false);
        }
        if (item is BossAttackPoint) tran.Find("Collider").tag = "BossItem";
    }

    /// <summary>The boss hint's two bars, on a parent of their own that the HUD shows while they slide, and the
    /// must-kill button (the icon's parent), which the HUD hides in boss mode.</summary>
    static void BossModeHudParts(PlayerUI ui, PlayerInfo info)
    {
        Transform mustKillButton = Child(info.transform, "MustKillButton", Vector3.zero);
        info.mustKillIcon.transform.SetParent(mustKillButton, false);
        ui.hideButtonInBossModel.Add(mustKillButton.gameObject);
        Transform hint = Child(ui.transform, "BossHint", Vector3.zero);
        hint.gameObject.SetActive(false);
        ui.bossUpBarTran = Child(hint, "BossUpBar", Vector3.zero);
        ui.bossDownBarTran = Child(hint, "BossDownBar", Vector3.zero);
    }

    /// <summary>The power-ups' time bars, hidden until one starts: an icon and a bar to scale.</summary>
    static void TimeBars(PlayerUI ui)
    {
        ui.TimeProgressArr = Parts<UIProgress>(ui.transform, 3);
        foreach (UIProgress progress in ui.TimeProgressArr)
        {
            progress.icon = progress.gameObject.AddComponent<tk2dSprite>();
            progress.bar = Child(progress.transform, "Bar", Vector3.zero);
            progress.gameObject.SetActive(false);
        }
    }

    /// <summary>One model per hero (its five levels share the prefab); the menu's hero panels spawn them too.</summary>
    public static void ModelPool(SpawnPool modelPool)
    {
        for (int id = 101; ModelData.Instance.GetPrefabName(id) != string.Empty; id += 100)
        {
            modelPool.Add(Model(ModelData.Instance.GetPrefabName(id)));
        }
    }

    /// <summary>A straight road.</summary>
    static GameObject Road(string name, RoadType roadType)
    {
        return Road<RoadBase>(name, roadType, new Vector3(0, 0, RoadLength), 0).gameObject;
    }

    /// <summary>A road: StartPoint at its origin, EndPoint at end turned by yaw degrees (the next road goes on from
    /// there), and the trigger colliders the player's SectionCheck meets on entering and leaving it.</summary>
    static T Road<T>(string name, RoadType roadType, Vector3 end, float yaw) where T : RoadBase
    {
        GameObject road = EngineHost.CreatePrefab(name);
        Child(road.transform, "StartPoint", Vector3.zero);
        Child(road.transform, "EndPoint", end).localEulerAngles = new Vector3(0, yaw, 0);
        Child(road.transform, "RoadSafeRebornPoint", end / 2);
        Gate(road.transform, "EnterRoadCollider", "EnterRoadCollider", Vector3.zero, 0);
        Gate(road.transform, "LeaveRoadCollider", "LeaveRoadCollider", end, yaw);
        T roadBase = road.AddComponent<T>();
        roadBase.roadType = roadType;
        return roadBase;
    }

    /// <summary>A road's trigger collider across its way at a point, turned by yaw degrees.</summary>
    static void Gate(Transform road, string name, string tag, Vector3 at, float yaw)
    {
        Transform gate = Box(road, name, tag, Vector3.zero, new Vector3(10, 50, 2)).transform;
        gate.localPosition = at;
        gate.localEulerAngles = new Vector3(0, yaw, 0);
    }

    /// <summary>A trigger point the player runs through: across the road's lanes, as high as the road's colliders,
    /// so a flying player meets it too.</summary>
    static readonly Vector3 Across = new Vector3(10, 50, 1);

    /// <summary>A road trigger point: its script on a collider of the given size at a point of the road.</summary>
    static T Point<T>(Transform road, string name, Vector3 at, Vector3 size) where T : RoadTriggerPointBase
    {
        BoxCollider box = Box(road, name, "Untagged", Vector3.zero, size);
        box.transform.localPosition = at;
        return box.gameObject.AddComponent<T>();
    }

    /// <summary>A GoPathTriggerPoint with its RoadPathManager; its children are the path's nodes, given as points of
    /// the road.</summary>
    static RoadPathManager Path(Transform road, string name, Vector3 at, Vector3 size, params Vector3[] nodes)
    {
        GoPathTriggerPoint trigger = Point<GoPathTriggerPoint>(road, name, at, size);
        trigger.roadPathManager = trigger.gameObject.AddComponent<RoadPathManager>();
        foreach (Vector3 node in nodes)
        {
            Child(trigger.transform, "Node", node - at);
        }
        return trigger.roadPathManager;
    }

    /// <summary>The road of each other RoadType the trigger points serve, with the points its code meets, at the z
    /// (along the road) the player meets them.</summary>
    static void SpecialRoads(SpawnPool roadPool)
    {
        // 单转弯: the path bends right into the end's way; GoPathEndTriggerPoint stops it there.
        RoadBase turn = Road<RoadBase>("SingleTurnRoad", RoadType.SingleTurnRoad, new Vector3(12, 0, 18), 90);
        Path(turn.transform, "RoadTriggerPoint", new Vector3(0, 1, 4), Across, new Vector3(0, 0, 6), new Vector3(3.5f, 0, 14.5f), new Vector3(12, 0, 18), new Vector3(30, 0, 18));
        Point<GoPathEndTriggerPoint>(turn.transform, "GoPathEndTriggerPoint", new Vector3(13, 1, 18), new Vector3(1, 50, 10));
        roadPool.Add(turn.gameObject);

        // 左右岔路: the lane the player is in picks the branch's path, the centre lane the left one (the end
        // LeftRightTurnRoad.Init sets); each branch has its own entry collider and way out.
        LeftRightTurnRoad fork = Road<LeftRightTurnRoad>("LeftRightTurnRoad", RoadType.LeftRightTurnRoad, new Vector3(-15, 0, RoadLength), 0);
        fork.leftEndPointTran = Child(fork.transform, "LeftEndPoint", new Vector3(-15, 0, RoadLength));
        fork.rightEndPointTran = Child(fork.transform, "RightEndPoint", new Vector3(15, 0, RoadLength));
        fork.leftRoadPathManager = Path(fork.transform, "LeftRoadTriggerPoint", new Vector3(-2.2f, 1, 4), new Vector3(5.6f, 50, 1), new Vector3(-2, 0, 8), new Vector3(-15, 0, 20), new Vector3(-15, 0, RoadLength));
        fork.rightRoadPathManager = Path(fork.transform, "RightRoadTriggerPoint", new Vector3(3.35f, 1, 4), new Vector3(3.3f, 50, 1), new Vector3(2, 0, 8), new Vector3(15, 0, 20), new Vector3(15, 0, RoadLength));
        Gate(fork.transform, "LeftEnterRoadCollider", "EnterRoadCollider", new Vector3(-15, 0, 24), 0);
        Gate(fork.transform, "RightEnterRoadCollider", "EnterRoadCollider", new Vector3(15, 0, 24), 0);
        Gate(fork.transform, "RightLeaveRoadCollider", "LeaveRoadCollider", new Vector3(15, 0, RoadLength), 0);
        roadPool.Add(fork.gameObject);

        // 单车道: to the centre lane, then no lane changes and the single-lane camera until its end.
        RoadBase lane = Road<RoadBase>("SingleLaneRoad", RoadType.SingleLaneRoad, new Vector3(0, 0, RoadLength), 0);
        Point<SingleLanePreEnterTriggerPoint>(lane.transform, "SingleLanePreEnterTriggerPoint", new Vector3(0, 1, 2), Across);
        Point<SingleLaneTriggerPoint>(lane.transform, "SingleLaneTriggerPoint", new Vector3(0, 1, 5), Across);
        Point<SingleLaneTurnCameraTriggerPoint>(lane.transform, "SingleLaneStartCamera", new Vector3(0, 1, 5), Across);
        Point<SingleLaneTurnCameraTriggerPoint>(lane.transform, "SingleLaneEndCamera", new Vector3(0, 1, 26), Across);
        Point<SingleLaneEndTriggerPoint>(lane.transform, "SingleLaneEndTriggerPoint", new Vector3(0, 1, 27), Across);
        roadPool.Add(lane.gameObject);

        // 悬崖: down the cliff along its path in the cliff state and camera, back to running at its foot.
        RoadBase cliff = Road<RoadBase>("CliffRoad", RoadType.Cliff, new Vector3(0, -10, RoadLength), 0);
        Point<CliffPreEnterTriggerPoint>(cliff.transform, "CliffPreEnterTriggerPoint", new Vector3(0, 1, 2), Across);
        Point<CliffEnterTriggerPoint>(cliff.transform, "CliffEnterTriggerPoint", new Vector3(0, 1, 5), Across);
        Path(cliff.transform, "RoadTriggerPoint", new Vector3(0, 1, 6), Across, new Vector3(0, 0, 8), new Vector3(0, -10, 20), new Vector3(0, -10, 26));
        Point<CliffEndTriggerPoint>(cliff.transform, "CliffEndTriggerPoint", new Vector3(0, -9, 28), Across);
        roadPool.Add(cliff.gameObject);

        // 攀爬: up the wall in the hang state and climbing camera, the first hang trigger's top the height to climb
        // to; the player turns to face out at the top, and RunDirMarkTriggerPoint's second collider, up there, runs
        // the player on the way it came.
        const float wall = 6f;
        RoadBase climb = Road<RoadBase>("ClimbUpRoad", RoadType.ClimbUpRoad, new Vector3(0, wall, RoadLength), 0);
        RunDirMarkTriggerPoint mark = Point<RunDirMarkTriggerPoint>(climb.transform, "RunDirMarkTriggerPoint", new Vector3(0, 1, 2), Across);
        BoxCollider markTop = mark.gameObject.AddComponent<BoxCollider>();
        markTop.center = new Vector3(0, wall, 14);
        markTop.size = Across;
        mark.hangRoadEnter = Point<HangRoadEnterTriggerPoint>(climb.transform, "HangRoadEnterTriggerPoint", new Vector3(0, 1, 4), Across);
        mark.backHang = Point<HangTriggerPoint>(climb.transform, "BackHangTriggerPoint", new Vector3(0, wall / 2, 6), new Vector3(10, wall, 1));
        mark.backHang.isFirstHangTrigger = true;
        Point<HangingTriggerPoint>(climb.transform, "HangingTriggerPoint", new Vector3(0, wall / 2, 9), new Vector3(10, wall, 6));
        mark.faceHang = Point<HangTriggerPoint>(climb.transform, "FaceHangTriggerPoint", new Vector3(0, wall + 1, 13), Across);
        Point<HangRoadEndTriggerPoint>(climb.transform, "HangRoadEndTriggerPoint", new Vector3(0, wall + 1, 20), Across);
        roadPool.Add(climb.gameObject);

        // 桥: over the arch along its path; GoPathEndTriggerPoint stops the path at the far side.
        RoadBase bridge = Road<RoadBase>("BridgeRoad", RoadType.BridgeRoad, new Vector3(0, 0, RoadLength), 0);
        Path(bridge.transform, "RoadTriggerPoint", new Vector3(0, 1, 2), Across, new Vector3(0, 0, 4), new Vector3(0, 3, 15), new Vector3(0, 0, 26), new Vector3(0, 0, 40));
        Point<GoPathEndTriggerPoint>(bridge.transform, "GoPathEndTriggerPoint", new Vector3(0, 1, 27), Across);
        roadPool.Add(bridge.gameObject);
    }

    /// <summary>An item: its script on the root and, on a child, the collider tagged "Item" that the player's
    /// checks meet.</summary>
    static GameObject Item(string name, Type script)
    {
        GameObject item = EngineHost.CreatePrefab(name);
        Box(item.transform, "Collider", "Item", new Vector3(0, 0.5f, 0), new Vector3(1.5f, 1.5f, 1.5f));
        item.AddComponent(script);
        return item;
    }

    /// <summary>A pooled object whose script meets items through the trigger on its own object.</summary>
    static GameObject Sweep(string name, Type script, Vector3 size)
    {
        GameObject sweep = EngineHost.CreatePrefab(name);
        BoxCollider box = sweep.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = size;
        sweep.AddComponent(script);
        return sweep;
    }

    static GameObject Model(string name)
    {
        GameObject model = EngineHost.CreatePlaceholder(name, true);
        // The animator controller holds the state callbacks; the skin is what SpacePlayerController reads.
        model.AddComponent<Animator>().AddBehaviour<AnimatorStateCallBack>();
        model.AddComponent<AnimatorManager>();
        Child(model.transform, name, Vector3.zero).gameObject.AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material((Material)null);
        return model;
    }

    /// <summary>The player: its collider, controller and lanes, and the children whose colliders check what it
    /// meets.</summary>
    static void BuildPlayer()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        // Where the track starts: CreateSectionManage lays the first section from z=-50.
        player.transform.position = new Vector3(0, 0, -50);
        BoxCollider body = player.AddComponent<BoxCollider>();
        body.center = new Vector3(0, 1, 0);
        body.size = new Vector3(1, 2, 1);
        Box(player.transform, "SectionCheck", "Untagged", new Vector3(0, 1, 0), new Vector3(0.5f, 1, 0.5f)).gameObject.AddComponent<SectionCheck>();
        Box(player.transform, "ItemAnimationCheck", "Untagged", new Vector3(0, 1, 35), new Vector3(10, 4, 70)).gameObject.AddComponent<ItemAnimationCheck>();
        Box(player.transform, "ItemTypeCheck", "Untagged", new Vector3(0, 1, -2), new Vector3(6, 4, 1)).gameObject.AddComponent<ItemTypeCheck>();
        Box(player.transform, "ItemDoubleCoinCheck", "Untagged", new Vector3(0, 1, 10), new Vector3(10, 4, 10)).gameObject.AddComponent<ItemDoubleCoinCheck>();
        Box(player.transform, "ItemDoubleScoreCheck", "Untagged", new Vector3(0, 1, 10), new Vector3(10, 4, 10)).gameObject.AddComponent<ItemDoubleScoreCheck>();
        MagnetCheck magnet = Box(player.transform, "MagnetCheck", "Untagged", new Vector3(0, 1, 10), new Vector3(12, 6, 20)).gameObject.AddComponent<MagnetCheck>();
        EnlargeCheck enlarge = Box(player.transform, "EnlargeCheck", "Untagged", new Vector3(0, 2, 1), new Vector3(6, 4, 3)).gameObject.AddComponent<EnlargeCheck>();
        Box(player.transform, "NewPlayerGuideCheck", "Untagged", new Vector3(0, 1, 10), new Vector3(6, 4, 2)).gameObject.AddComponent<NewPlayerGuideCheck>();
        ClearCheck clear = Box(player.transform, "ClearCheck", "Untagged", new Vector3(0, 1, 2), new Vector3(6, 4, 4)).gameObject.AddComponent<ClearCheck>();
        clear.clearPS = Child(clear.transform, "ClearPS", Vector3.zero).gameObject.AddComponent<ParticleSystem>();
        magnet.gameObject.SetActive(false);
        enlarge.gameObject.SetActive(false);
        clear.gameObject.SetActive(false);
        Child(player.transform, "PlayerParticleController", Vector3.zero).gameObject.AddComponent<PlayerParticleController>();
        player.AddComponent<ShadowController>().shadow = Child(player.transform, "Shadow", Vector3.zero).gameObject;
        player.AddComponent<PlayerTurnController>();
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.magnetCheck = magnet;
        controller.enlargeCheck = enlarge;
        controller.clearCheck = clear;
    }

    internal static T Root<T>(string name) where T : Component
    {
        return EngineHost.CreatePlaceholder(name).AddComponent<T>();
    }

    /// <summary>A manager whose prefab reference the builder sets, so it gets no placeholder for it.</summary>
    static T Manager<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>A prefab asset with its script; its unset references are blank placeholders.</summary>
    internal static GameObject Prefab<T>(string name) where T : Component
    {
        GameObject go = EngineHost.CreatePlaceholder(name, true);
        go.AddComponent<T>();
        return go;
    }

    internal static SpawnPool Pool(string name)
    {
        return new GameObject(name).AddComponent<SpawnPool>();
    }

    static Transform Child(Transform parent, string name, Vector3 localPosition)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = localPosition;
        return go.transform;
    }

    static BoxCollider Box(Transform parent, string name, string tag, Vector3 center, Vector3 size)
    {
        Transform tran = Child(parent, name, Vector3.zero);
        tran.gameObject.tag = tag;
        BoxCollider box = tran.gameObject.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        return box;
    }

    /// <summary>Slot children holding the script that a panel's array refers to.</summary>
    static T[] Parts<T>(Transform parent, int count) where T : Component
    {
        T[] parts = new T[count];
        for (int i = 0; i < count; i++)
        {
            parts[i] = Prefab<T>(typeof(T).Name + i).GetComponent<T>();
            parts[i].transform.SetParent(parent, false);
        }
        return parts;
    }

    /// <summary>Slot children the panels index with GetChild (fruit slots, HP hearts).</summary>
    static void Slots(Transform parent, int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.CreatePlaceholder("Slot" + i, true).transform.SetParent(parent, false);
        }
    }
}
