// The menu scene "UIScene" as the scene file would hold it (the project has no scene files): its root objects
// (UIManager with its four canvases, the pools it spawns from, the scene-wide singletons) and the pool prefabs
// that need a script. Their art and inner parts are blank placeholders; the game's code does the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using PathologicalGames;
using UnityEngine;

public static class UIScene
{
    /// <summary>Slots in each of a panel's slot arrays and lists: the gift panels show at most three items
    /// (DiscountGiftBox) and level info three drops (LevelInfoBoxControl).</summary>
    const int SlotCount = 3;

    public static void Build()
    {
        // PublicSceneObject first: UIManager subscribes to its back-key event as it wakes.
        GameScene.Root<PublicSceneObject>("PublicSceneObject");
        GameScene.Root<AudioManger>("AudioManger");
        GameScene.Root<EventLayerController>("EventLayerController");
        GameScene.Root<ActorCameraController>("ActorCamera");
        EngineHost.RegisterPrefab("UIScene/PlatformSetting", GameScene.Prefab<PlatformSetting>("PlatformSetting"));
        EngineHost.RegisterPrefab("UIScene/LoadingPage", GameScene.Prefab<LoadingPage>("LoadingPage"));

        BuildPools();

        // UIManager's canvases are placeholder children named after its fields (UICanvas, FirstCanvas, ...).
        UIManager uiManager = GameScene.Root<UIManager>("UIManager");
        // The daily mission panel is in the scene, not in the pool (UIManager doesn't build it).
        DailyMissionControllor dailyMission = GameScene.Root<DailyMissionControllor>("DailyMissionControllor");
        dailyMission.transform.SetParent(uiManager.FirstCanvas, false);
        FillSlots(dailyMission);
    }

    static void BuildPools()
    {
        SpawnPool uiModules = GameScene.Pool("UIModulesPool");
        uiModules.Add(GameScene.Prefab<BlackBGControl>("BlackMask"));
        Panel<DialogBox>(uiModules, UIBoxType.DialogBox);
        Panel<MainInterfaceControl>(uiModules, UIBoxType.MainInterface);
        Panel<LevelSelectBoxManage>(uiModules, UIBoxType.LevelSelectBox);
        Panel<SignInBox>(uiModules, UIBoxType.SignInBox);
        Panel<GameGuideBox>(uiModules, UIBoxType.GameGuideBox);
        Panel<LevelInfoBoxControl>(uiModules, UIBoxType.LevelInfoBox);
        Panel<CommonGift>(uiModules, UIBoxType.CommonGift);
        Panel<CommonGiftAward>(uiModules, UIBoxType.CommonGiftAward);
        Panel<CharacterSelectBox>(uiModules, UIBoxType.CharacterSelectBox);
        Panel<DoubleCoinBox>(uiModules, UIBoxType.DoubleCoinBox);
        Panel<NewPlayerGiftBox>(uiModules, UIBoxType.NewPlayerGiftBox);
        Panel<CharactersGiftBoxControl>(uiModules, UIBoxType.CharactersGiftBox);
        Panel<ChangXiangGiftControllor>(uiModules, UIBoxType.ChangXiangGiftBox);
        Panel<CharacterDetailBox>(uiModules, UIBoxType.CharacterDetailBox);
        Panel<PetBox>(uiModules, UIBoxType.PetBox);
        Panel<MoneyBox>(uiModules, UIBoxType.MoneyBox);
        Panel<ActivityBox>(uiModules, UIBoxType.ActivityBox);
        Panel<ShopManage>(uiModules, UIBoxType.ShopBox);
        Panel<QuitGameBoxControl>(uiModules, UIBoxType.QuitGameBox);
        Panel<KeyConversionControl>(uiModules, UIBoxType.KeyConversionBox);
        Panel<AchievementControllor>(uiModules, UIBoxType.AchievementBox);
        Panel<KeyConversionRewardBox>(uiModules, UIBoxType.KeyConversionRewardBox);
        Panel<ChallengeModeBox>(uiModules, UIBoxType.ChallengeModeBox);
        Panel<LuckyNumbersController>(uiModules, UIBoxType.LuckyNumbers);
        Panel<ClearanceRedPaper>(uiModules, UIBoxType.ClearanceRedPaper);
        Panel<GamePlayingActivity>(uiModules, UIBoxType.GamePlayingActivity);
        Panel<SettingBoxControl>(uiModules, UIBoxType.SettingBox);
        Panel<ComplainBox>(uiModules, UIBoxType.ComplainBox);
        Panel<ConvertCenterControl>(uiModules, UIBoxType.ConversionCenterBox);
        Panel<OneKeyFullLevelBox>(uiModules, UIBoxType.OneKeyFullLevelBox);
        Panel<OneKeyToFullPetControllor>(uiModules, UIBoxType.OneKeyFullPetLevelBox);
        Panel<SignInRewardBox>(uiModules, UIBoxType.SignInRewardBox);
        Panel<LevelGiftBox>(uiModules, UIBoxType.LevelGiftBox);
        Panel<PhoneNumberControllor>(uiModules, UIBoxType.PhoneNumberBox);
        Panel<ExchangeActivityControllor>(uiModules, UIBoxType.ExchangeActivity);
        Panel<InfoBoxControllor>(uiModules, UIBoxType.InfoBox);
        Panel<MonthCardGiftBox>(uiModules, UIBoxType.MonthCardGiftBox);
        Panel<ShopSureBox>(uiModules, UIBoxType.ShopSureBox);
        Panel<GiftBox>(uiModules, UIBoxType.GiftBox);
        Panel<MonthCardGiftRewardBox>(uiModules, UIBoxType.MonthCardGiftRewardBox);
        Panel<AwardItemBoxControllor>(uiModules, UIBoxType.AwardItemBox);
        Panel<PetGiftBoxControl>(uiModules, UIBoxType.PetGiftBox);
        Panel<StrengthBoxManage>(uiModules, UIBoxType.StrengthBox);
        Panel<AotemanZaohuan>(uiModules, UIBoxType.AotemanZaohuan);
        Panel<ThreeStarGiftBox>(uiModules, UIBoxType.ThreeStarGiftBox);
        Panel<FourStarGiftBox>(uiModules, UIBoxType.FourStarGiftBox);
        Panel<FiveStarGiftBox>(uiModules, UIBoxType.FiveStarGiftBox);
        Panel<DiscountGiftBox>(uiModules, UIBoxType.DiscountGiftBox);
        Panel<LockWuJinBoxControl>(uiModules, UIBoxType.LockWuJinBox);
        Panel<MonthCardInfo>(uiModules, UIBoxType.MonthCardInfo);

        // StrengthBoxManage spawns its rows here (placeholders), CharacterDetailBox its hero models.
        GameScene.Pool("ItemPrefabPool");
        GameScene.ModelPool(GameScene.Pool("ModelPool"));
    }

    /// <summary>A panel prefab named after its UIBoxType, as UIManager spawns it, with its slot arrays and
    /// lists filled.</summary>
    static void Panel<T>(SpawnPool pool, UIBoxType boxType) where T : UIBoxBase
    {
        GameObject go = GameScene.Prefab<T>(boxType.ToString());
        FillSlots(go.GetComponent<T>());
        pool.Add(go);
    }

    /// <summary>Fills each empty serialized array or list of GameObjects or components with SlotCount
    /// placeholder children.</summary>
    static void FillSlots(Component component)
    {
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = f.FieldType;
            bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            Type element = type.IsArray ? type.GetElementType() : isList ? type.GetGenericArguments()[0] : null;
            if (element == null || (element != typeof(GameObject) && !typeof(Component).IsAssignableFrom(element)))
            {
                continue;
            }
            IList slots = (IList)f.GetValue(component);
            if (slots != null && slots.Count > 0)
            {
                continue;
            }
            slots = type.IsArray ? (IList)Array.CreateInstance(element, SlotCount) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < SlotCount; i++)
            {
                GameObject slot = EngineHost.CreatePlaceholder(f.Name + i, true);
                slot.transform.SetParent(component.transform, false);
                object value = element == typeof(GameObject) ? slot : element == typeof(Transform) ? (object)slot.transform : slot.AddComponent(element);
                if (type.IsArray)
                {
                    slots[i] = value;
                }
                else
                {
                    slots.Add(value);
                }
            }
            f.SetValue(component, slots);
        }
    }
}
