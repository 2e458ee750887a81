// The level scene "GameScene" as the scene file would hold it (the project has no scene files): its root
// objects, the pools with the prefabs that need a script, and the player with its check colliders. Roots whose
// contents the first commit doesn't show are blank placeholders; the game's code does the rest.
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
        // The ship gets what it flies into through a check collider, as the player's EnlargeCheck does.
        Box(Root<SpacePlayerController>("SpacePlayerController").transform, "ItemCheck", "Untagged", Vector3.zero, new Vector3(2, 2, 2)).gameObject.AddComponent<EnlargeCheck>();
        Root<SpacePlayerParticleController>("SpacePlayerParticleController");
        Root<SpacePlayerMoveController>("SpacePlayerMoveController");
        SpaceGameController space = Root<SpaceGameController>("SpaceGameController");
        space.SpaceGameObj.SetActive(false);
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
        roadPool.Add(Road("SpaceRoad", RoadType.SpaceRoad));
        GameObject winRoad = Road("WinRoad", RoadType.StraightRoad);
        Box(winRoad.transform, "PreWinTriggerPoint", "Untagged", new Vector3(0, 1, 5), new Vector3(10, 50, 1)).gameObject.AddComponent<PreWinTriggerPoint>();
        Transform finish = Item("WinItem", typeof(WinItem)).transform;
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

        // Props and obstacles: the parts their scripts reach on their prefabs, which replace the plain ones
        // registered above; the firework NormalFireCrackerProp launches and the must-kill sweep, each meeting
        // items with a trigger of its own.
        SpringProp spring = ItemPrefab<SpringProp>(itemPool, 36);
        spring.propAnim = spring.gameObject.AddComponent<Animation>();
        SpringBedProp springBed = ItemPrefab<SpringBedProp>(itemPool, 37);
        springBed.propAnim = springBed.gameObject.AddComponent<Animation>();
        springBed.targetPosition = Child(springBed.transform, "TargetPosition", Vector3.zero);
        GameObject butterfly = Child(ItemPrefab<LittleButterflyProp>(itemPool, 39).transform, "Butterfly", Vector3.zero).gameObject;
        butterfly.AddComponent<Animator>();
        butterfly.AddComponent<LittleButterflyAnimControl>();
        ItemPrefab<NormalFireCrackerProp>(itemPool, 41).forwardLen = 40f;
        MovingAndRollingObstacle rolling = ItemPrefab<MovingAndRollingObstacle>(itemPool, 51);
        rolling.rollingObj = Child(rolling.transform, "Model", Vector3.zero);
        RollWoodBoxObs rollWoodBox = ItemPrefab<RollWoodBoxObs>(itemPool, 53);
        rollWoodBox.rollingObj = Child(rollWoodBox.transform, "Model", Vector3.zero);
        WoodBoxObs woodBox = ItemPrefab<WoodBoxObs>(itemPool, 54);
        woodBox.rotateTran = Child(woodBox.transform, "Model", Vector3.zero);
        woodBox.itemCollider = woodBox.transform.Find("Collider").GetComponent<BoxCollider>();
        woodBox.propPS = Child(woodBox.transform, "PropPS", Vector3.zero).gameObject.AddComponent<ParticleSystem>();
        woodBox.shadow = Child(woodBox.transform, "Shadow", Vector3.zero).gameObject;
        SwingAxeObs swingAxe = ItemPrefab<SwingAxeObs>(itemPool, 56);
        // The axe swings on its collider, hung from a pivot 4 up.
        swingAxe.swingObj = swingAxe.transform.Find("Collider");
        swingAxe.swingObj.localPosition = new Vector3(0, 4, 0);
        swingAxe.swingObj.GetComponent<BoxCollider>().center = new Vector3(0, -3, 0);
        ItemPrefab<ToothKingObs>(itemPool, 57).transform.Find("Collider").name = "ItemCollider";
        HandKingObs handKing = ItemPrefab<HandKingObs>(itemPool, 58);
        handKing.anim = handKing.gameObject.AddComponent<Animation>();
        handKing.transform.Find("Collider").name = "ItemCollider";
        ActiveTimboObs timbo = ItemPrefab<ActiveTimboObs>(itemPool, 59);
        timbo.anim = timbo.gameObject.AddComponent<Animation>();
        FireBallObs fireBall = ItemPrefab<FireBallObs>(itemPool, 60);
        fireBall.rollingObj = Child(fireBall.transform, "Model", Vector3.zero);
        itemPool.Add(Sweep("NormalFireCrackerFlyAttackProp", typeof(NormalFireCrackerFlyAttackProp), new Vector3(1.5f, 2, 1.5f)));
        itemPool.Add(Sweep("SanWaMustKillCheck", typeof(SanWaMustKillCheck), new Vector3(6, 4, 2)));

        Pool("ParticlePool");
        ModelPool(Pool("ModelPool"));
    }

    /// <summary>One model per hero (its five levels share the prefab); the menu's hero panels spawn them too.</summary>
    public static void ModelPool(SpawnPool modelPool)
    {
        for (int id = 101; ModelData.Instance.GetPrefabName(id) != string.Empty; id += 100)
        {
            modelPool.Add(Model(ModelData.Instance.GetPrefabName(id)));
        }
    }

    /// <summary>A straight road: StartPoint at its origin, EndPoint RoadLength ahead, and the trigger colliders
    /// the player's SectionCheck meets on entering and leaving it.</summary>
    static GameObject Road(string name, RoadType roadType)
    {
        GameObject road = EngineHost.CreatePrefab(name);
        Child(road.transform, "StartPoint", Vector3.zero);
        Child(road.transform, "EndPoint", new Vector3(0, 0, RoadLength));
        Child(road.transform, "RoadSafeRebornPoint", new Vector3(0, 0, RoadLength / 2));
        Box(road.transform, "EnterRoadCollider", "EnterRoadCollider", Vector3.zero, new Vector3(10, 50, 2));
        Box(road.transform, "LeaveRoadCollider", "LeaveRoadCollider", new Vector3(0, 0, RoadLength), new Vector3(10, 50, 2));
        road.AddComponent<RoadBase>().roadType = roadType;
        return road;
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

    /// <summary>The item prefab that ItemData row id names, registered in place of the plain one so that its
    /// parts can be added.</summary>
    static T ItemPrefab<T>(SpawnPool itemPool, int id) where T : ItemBase
    {
        GameObject item = Item(ItemData.Instance.GetPrefabName(id), typeof(T));
        item.GetComponent<T>().id = id;
        itemPool.Add(item);
        return item.GetComponent<T>();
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
