/*
 * Builds the scene's menu panels from a spawn pool and routes opening, closing and the Android
 * back key to them through one tracked current panel. Start fetches the pool and launches
 * UIBoxInit, which spawns one panel per frame under one of four canvases, hides it and calls its
 * Init, then raises the global ready flags. Show stores the current panel as the new panel's
 * predecessor, makes the new one current, updates the event layer and background mask, then calls
 * the panel's Show. Hide restores the stored predecessor as current and reapplies layer and mask.
 * The back key dispatches to the current panel's Back, so curBoxType is the state all these
 * methods share.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 界面UI管理者
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened UIManager, and other scripts reach Show and Hide
    /// through it. Nothing in this class clears it again.
    /// </summary>
    public static UIManager Instance;

    /// <summary>
    /// 场景UICanvas层级
    /// </summary>
    public Transform UICanvas;
    /// <summary>
    /// UICanvas, FirstCanvas, SecondCanvas and ThirdCanvas are the parents UIBoxInit spreads the
    /// panels across. They are not assigned in this class, so they must hold their canvases before
    /// the coroutine reaches its first CreateUIBox call.
    /// </summary>
    public Transform FirstCanvas;
    public Transform SecondCanvas;
    public Transform ThirdCanvas;

    //遮罩
    private Transform tranUIMask;

    //主主界面
    private UIBoxBase mainInterface;
    /// <summary>
    /// Each panel below is kept as a pair: the Transform of the instance spawned in UIBoxInit and
    /// the UIBoxBase controller taken from that same object. Show, Hide and AndroidBackOnClick use
    /// only the controller. A controller field is null until its step in UIBoxInit has run, so Show
    /// for that panel must not be called before then.
    /// </summary>
    private Transform tranMainInterface;

    //角色选择界面
    private UIBoxBase characterSelectBox;
    private Transform tranCharacterSelectBox;

    //设置界面
    private UIBoxBase settingBox;
    private Transform tranSettingBox;

    //退出游戏确认界面
    private UIBoxBase quitGameBox;
    private Transform tranQuitGameBox;

    //商店界面
    private UIBoxBase shopBox;
    private Transform tranShopBox;

    //确认获得道具界面
    private UIBoxBase shopSureBox;
    private Transform tranShopSureBox;

    //兑换中心界面
    private UIBoxBase conversionCenterBox;
    private Transform tranConversionCenterBox;

    //奖励界面
    private UIBoxBase systemAwardBox;
    private Transform tranSystemAwardBox;

    //章节介绍界面
    private UIBoxBase levelSelectBox;
    private Transform tranLevelSelectBox;

    //体力获取界面
    private UIBoxBase accessGiftBagBox;
    private Transform tranAccessGiftBagBox;

    //能量获取界面
    private UIBoxBase strengthBox;
    private Transform tranStrengthBox;

    //礼包界面
    private UIBoxBase giftBox;
    private Transform tranGiftBox;

    //关卡信息界面
    private UIBoxBase levelInfoBox;
    private Transform tranLevelInfoBox;

    //关于我们
    private UIBoxBase aboutUsBox;
    private Transform tranAboutUsBox;

    //帮助中心
    private UIBoxBase helpBox;
    private Transform tranHelpBox;

    //角色抽取界面
    private UIBoxBase charactersGiftBox;
    private Transform tranCharactersGiftBox;

    //登陆界面
    private UIBoxBase signinBox;
    /// <summary>
    /// Show, Hide and the back handler route UIBoxType.SignInBox through signinBox. UIBoxInit fills
    /// it from tranSignInBox, the Transform declared further down, not from the Transform on this
    /// line.
    /// </summary>
    private Transform tranSigninBox;

    //海上作战界面
    private UIBoxBase lockWuJinBox;
    private Transform tranLockWuJinBox;

    //成就界面
    private UIBoxBase achievementBox;
    private Transform tranAchievementBox;

    //密钥转换界面
    private UIBoxBase keyConversionBox;
    private Transform tranKeyConversionBox;

    //密钥转换奖励界面
    private UIBoxBase keyConversionRewardBox;
    private Transform tranKeyConversionRewardBox;

    //举报界面
    private UIBoxBase complainBox;
    private Transform tranComplainBox;

    //2倍金币
    private UIBoxBase doubleCoinBox;
    private Transform tranDoubleCoinBox;

    //金钱界面
    private UIBoxBase moneyBox;
    private Transform tranMoneyBox;

    //一键满级界面
    private UIBoxBase oneKeyFullLevelBox;
    private Transform tranOneKeyFullLevelBox;

    //每周签到界面
    private UIBoxBase signInBox;
    /// <summary>
    /// Holds the spawned SignInBox panel. Its controller is stored in signinBox, not in the field
    /// declared just above.
    /// </summary>
    private Transform tranSignInBox;

    //每周签到领奖界面
    private UIBoxBase signInRewardBox;
    private Transform tranSignInRewardBox;

    //奥特曼召唤界面
    private UIBoxBase aoteZhaoHuanBox;
    private Transform tranAoteZhaoHuanBox;

    //新手礼包
    private UIBoxBase newPlayerGiftBox;
    private Transform tranNewPlayerGiftBox;

    //新手活动
    private UIBoxBase activityBox;
    private Transform tranActivityBox;

    //3星礼包
    private UIBoxBase threeStarGiftBox;
    private Transform tranThreeStarGiftBox;

    //4星礼包
    private UIBoxBase fourStarGiftBox;
    private Transform tranFourStarGiftBox;

    //5星礼包
    private UIBoxBase fiveStarGiftBox;
    private Transform tranFiveStarGiftBox;

    //限时折扣
    private UIBoxBase discountGiftBox;
    private Transform tranDiscountGiftBox;

    //游戏引导
    private UIBoxBase gameGuideBox;
    private Transform tranGameGuideBox;

    //手机号界面
    private UIBoxBase phoneNumberBox;
    private Transform tranPhoneNumberBox;

    //宝箱奖励界面
    private UIBoxBase kuiZengGiftBox;
    /// <summary>
    /// Spawned from the LevelGiftBox prefab. UIBoxType.LevelGiftBox is the case that reaches
    /// kuiZengGiftBox in Show, Hide and the back handler.
    /// </summary>
    private Transform tranKuiZengGiftBox;

    //兑换活动
    private UIBoxBase hExchangeActivityControllor;
    private Transform tranExchangeActivity;

    //奖励展示
    private UIBoxBase hAwardItemBoxControllor;
    private Transform tranAwardItemBox;

    //我的宠物界面
    private UIBoxBase petBox;
    private Transform tranPetBox;

    //宠物奖励界面
    private UIBoxBase petGiftBox;
    private Transform tranPetGiftBox;

    //角色详情界面
    private UIBoxBase characterDetailBox;
    private Transform tranCharacterDetailBox;

    //宠物一键满级界面
    private UIBoxBase oneKeyFullPetLevelBox;
    private Transform tranOneKeyFullPetLevelBox;

    //挑战模式界面
    private UIBoxBase challengeModeBox;
    private Transform tranChallengeModeBox;

    //珍稀数字界面
    private UIBoxBase luckyNumbers;
    private Transform tranLuckyNumbers;

    //清凉夏日之红包界面
    private UIBoxBase clearanceRedPaper;
    private Transform tranClearanceRedPaper;

    //游戏内活动界面
    private UIBoxBase gamePlayingActivity;
    private Transform tranGamePlayingActivity;

    //通用礼包界面
    private UIBoxBase hCommonGift;
    private Transform tranCommonGift;

    //通用礼包领取界面
    private UIBoxBase hCommonGiftAward;
    private Transform tranCommonGiftAward;

    //通用弹窗界面
    private UIBoxBase dialogBox;
    private Transform tranDialogBox;

    //通用弹窗界面
    private UIBoxBase hInfoBoxControllor;
    private Transform tranInfoBoxControllor;

    //长相随心礼包界面
    private UIBoxBase hChangXiangGiftControllor;
    /// <summary>
    /// Routed under UIBoxType.ChangXiangGiftBox, which is also the prefab name it is spawned from.
    /// </summary>
    private Transform tranChangXiangGift;

    //月卡限时礼包界面
    private UIBoxBase monthCardGiftBox;
    private Transform tranMonthCardGiftBox;

    //月卡礼包领取界面
    private UIBoxBase monthCardGiftRewardBox;
    private Transform tranMonthCardGiftRewardBox;

    //月卡限时介绍界面
    private UIBoxBase hMonthCardInfo;
    private Transform tranMonthCardInfo;

    /// <summary>
    /// The panel that currently owns input. Show sets it to each newly shown panel except MoneyBox,
    /// Hide sets it back to the hidden panel's stored predecessor, and the back key dispatches on
    /// it. Because it is public, code that writes it directly skips the predecessor bookkeeping.
    /// </summary>
    public UIBoxType curBoxType;
    /// <summary>
    /// The UIModulesPool spawn pool, fetched in Start. CreateUIBox spawns every panel from it, so
    /// it must be set before the coroutine's first CreateUIBox call.
    /// </summary>
    PathologicalGames.SpawnPool spUIModules;
    int i = 0;

    //串行载入其他UI
    IEnumerator UIBoxInit()
    {
        // curBoxType starts as MainInterface before anything is built, so Show calls made during
        // loading record MainInterface as the previous panel. The back key waits for IsReady.
        curBoxType = UIBoxType.MainInterface;
        // Each yield waits until the end of the current frame, so panels are spawned and
        // initialised one per frame and the instantiation cost is spread over many frames. The
        // first yield also hands control back to Start, which then finishes its remaining calls.
        yield return new WaitForEndOfFrame();
        // The mask is spawned under this manager's own transform rather than a canvas, and it is
        // built first. Every Show and Hide calls BlackBGControl.Instance.Show, so the mask is
        // initialised before any panel exists.
        tranUIMask = CreateUIBox("BlackMask", this.transform);
        tranUIMask.GetComponent<BlackBGControl>().Init();
        yield return new WaitForEndOfFrame();
        // The prefab name passed to CreateUIBox is the name of the UIBoxType member. The pool
        // therefore needs a prefab named exactly like each enum member, and renaming a member
        // means renaming its prefab as well.
        tranDialogBox = CreateUIBox(UIBoxType.DialogBox.ToString(), FirstCanvas);
        // GetComponent is asked for the concrete controller type, and the result is stored as
        // UIBoxBase. If the prefab lacks that component, the field ends up null.
        dialogBox = tranDialogBox.GetComponent<DialogBox>();
        dialogBox.Init();
        yield return new WaitForEndOfFrame();
        tranMainInterface = CreateUIBox(UIBoxType.MainInterface.ToString(), UICanvas);
        mainInterface = tranMainInterface.GetComponent<MainInterfaceControl>();
        mainInterface.Init();
        yield return new WaitForEndOfFrame();
        tranLevelSelectBox = CreateUIBox(UIBoxType.LevelSelectBox.ToString(), UICanvas);
        levelSelectBox = tranLevelSelectBox.GetComponent<LevelSelectBoxManage>();
        levelSelectBox.Init();
        yield return new WaitForEndOfFrame();
        tranSignInBox = CreateUIBox(UIBoxType.SignInBox.ToString(), UICanvas);
        signinBox = tranSignInBox.GetComponent<SignInBox>();
        signinBox.Init();
        yield return new WaitForEndOfFrame();
        tranGameGuideBox = CreateUIBox(UIBoxType.GameGuideBox.ToString(), UICanvas);
        gameGuideBox = tranGameGuideBox.GetComponent<GameGuideBox>();
        gameGuideBox.Init();
        yield return new WaitForEndOfFrame();
        tranLevelInfoBox = CreateUIBox(UIBoxType.LevelInfoBox.ToString(), FirstCanvas);
        levelInfoBox = tranLevelInfoBox.GetComponent<LevelInfoBoxControl>();
        levelInfoBox.Init();
        yield return new WaitForEndOfFrame();
        // SetParent adds each panel as the last child of its canvas. Among panels sharing a
        // canvas, later ones in this sequence therefore sit lower in the hierarchy, and Unity UI
        // draws them above earlier siblings unless their sorting is overridden.
        tranCommonGift = CreateUIBox(UIBoxType.CommonGift.ToString(), ThirdCanvas);
        hCommonGift = tranCommonGift.GetComponent<CommonGift>();
        hCommonGift.Init();
        yield return new WaitForEndOfFrame();
        tranCommonGiftAward = CreateUIBox(UIBoxType.CommonGiftAward.ToString(), ThirdCanvas);
        hCommonGiftAward = tranCommonGiftAward.GetComponent<CommonGiftAward>();
        hCommonGiftAward.Init();
        yield return new WaitForEndOfFrame();
        tranCharacterSelectBox = CreateUIBox(UIBoxType.CharacterSelectBox.ToString(), FirstCanvas);
        characterSelectBox = tranCharacterSelectBox.GetComponent<CharacterSelectBox>();
        characterSelectBox.Init();
        yield return new WaitForEndOfFrame();
        tranDoubleCoinBox = CreateUIBox(UIBoxType.DoubleCoinBox.ToString(), ThirdCanvas);
        doubleCoinBox = tranDoubleCoinBox.GetComponent<DoubleCoinBox>();
        doubleCoinBox.Init();
        yield return new WaitForEndOfFrame();
        tranNewPlayerGiftBox = CreateUIBox(UIBoxType.NewPlayerGiftBox.ToString(), ThirdCanvas);
        newPlayerGiftBox = tranNewPlayerGiftBox.GetComponent<NewPlayerGiftBox>();
        newPlayerGiftBox.Init();
        yield return new WaitForEndOfFrame();
        tranCharactersGiftBox = CreateUIBox(UIBoxType.CharactersGiftBox.ToString(), FirstCanvas);
        charactersGiftBox = tranCharactersGiftBox.GetComponent<CharactersGiftBoxControl>();
        charactersGiftBox.Init();
        yield return new WaitForEndOfFrame();
        tranChangXiangGift = CreateUIBox(UIBoxType.ChangXiangGiftBox.ToString(), FirstCanvas);
        hChangXiangGiftControllor = tranChangXiangGift.GetComponent<ChangXiangGiftControllor>();
        hChangXiangGiftControllor.Init();
        yield return new WaitForEndOfFrame();
        tranCharacterDetailBox = CreateUIBox(UIBoxType.CharacterDetailBox.ToString(), FirstCanvas);
        characterDetailBox = tranCharacterDetailBox.GetComponent<CharacterDetailBox>();
        characterDetailBox.Init();
        yield return new WaitForEndOfFrame();
        tranPetBox = CreateUIBox(UIBoxType.PetBox.ToString(), FirstCanvas);
        petBox = tranPetBox.GetComponent<PetBox>();
        petBox.Init();
        yield return new WaitForEndOfFrame();
        tranMoneyBox = CreateUIBox(UIBoxType.MoneyBox.ToString(), FirstCanvas);
        moneyBox = tranMoneyBox.GetComponent<MoneyBox>();
        moneyBox.Init();
        yield return new WaitForEndOfFrame();
        tranActivityBox = CreateUIBox(UIBoxType.ActivityBox.ToString(), FirstCanvas);
        activityBox = tranActivityBox.GetComponent<ActivityBox>();
        activityBox.Init();
        yield return new WaitForEndOfFrame();
        tranShopBox = CreateUIBox(UIBoxType.ShopBox.ToString(), FirstCanvas);
        shopBox = tranShopBox.GetComponent<ShopManage>();
        shopBox.Init();
        yield return new WaitForEndOfFrame();
        tranQuitGameBox = CreateUIBox(UIBoxType.QuitGameBox.ToString(), FirstCanvas);
        quitGameBox = tranQuitGameBox.GetComponent<QuitGameBoxControl>();
        quitGameBox.Init();
        yield return new WaitForEndOfFrame();
        tranKeyConversionBox = CreateUIBox(UIBoxType.KeyConversionBox.ToString(), FirstCanvas);
        keyConversionBox = tranKeyConversionBox.GetComponent<KeyConversionControl>();
        keyConversionBox.Init();
        yield return new WaitForEndOfFrame();

        //角色抽取
        tranCharactersGiftBox = CreateUIBox(UIBoxType.CharactersGiftBox.ToString(), FirstCanvas);
        charactersGiftBox = tranCharactersGiftBox.GetComponent<CharactersGiftBoxControl>();
        charactersGiftBox.Init();
        yield return new WaitForEndOfFrame();
        //成就界面
        tranAchievementBox = CreateUIBox(UIBoxType.AchievementBox.ToString(), FirstCanvas);
        achievementBox = tranAchievementBox.GetComponent<AchievementControllor>();
        achievementBox.Init();
        yield return new WaitForEndOfFrame();
        tranKeyConversionRewardBox = CreateUIBox(UIBoxType.KeyConversionRewardBox.ToString(), FirstCanvas);
        keyConversionRewardBox = tranKeyConversionRewardBox.GetComponent<KeyConversionRewardBox>();

        // Init runs while the panel's GameObject is still inactive, because CreateUIBox
        // deactivated it, and before the panel is ever shown.
        keyConversionRewardBox.Init();

        yield return new WaitForEndOfFrame();
        tranChallengeModeBox = CreateUIBox(UIBoxType.ChallengeModeBox.ToString(), FirstCanvas);
        challengeModeBox = tranChallengeModeBox.GetComponent<ChallengeModeBox>();
        challengeModeBox.Init();
        yield return new WaitForEndOfFrame();

        //珍稀数字界面
        tranLuckyNumbers = CreateUIBox(UIBoxType.LuckyNumbers.ToString(), FirstCanvas);
        luckyNumbers = tranLuckyNumbers.GetComponent<LuckyNumbersController>();
        luckyNumbers.Init();
        yield return new WaitForEndOfFrame();
        //清凉夏日之红包界面
        tranClearanceRedPaper = CreateUIBox(UIBoxType.ClearanceRedPaper.ToString(), FirstCanvas);
        clearanceRedPaper = tranClearanceRedPaper.GetComponent<ClearanceRedPaper>();
        clearanceRedPaper.Init();
        yield return new WaitForEndOfFrame();
        //游戏内活动界面
        tranGamePlayingActivity = CreateUIBox(UIBoxType.GamePlayingActivity.ToString(), FirstCanvas);
        gamePlayingActivity = tranGamePlayingActivity.GetComponent<GamePlayingActivity>();
        gamePlayingActivity.Init();
        yield return new WaitForEndOfFrame();
        //设置界面
        tranSettingBox = CreateUIBox(UIBoxType.SettingBox.ToString(), SecondCanvas);
        settingBox = tranSettingBox.GetComponent<SettingBoxControl>();
        settingBox.Init();
        yield return new WaitForEndOfFrame();
        tranComplainBox = CreateUIBox(UIBoxType.ComplainBox.ToString(), SecondCanvas);
        complainBox = tranComplainBox.GetComponent<ComplainBox>();
        complainBox.Init();
        yield return new WaitForEndOfFrame();

        //兑换中心界面
        tranConversionCenterBox = CreateUIBox(UIBoxType.ConversionCenterBox.ToString(), SecondCanvas);
        conversionCenterBox = tranConversionCenterBox.GetComponent<ConvertCenterControl>();
        conversionCenterBox.Init();
        yield return new WaitForEndOfFrame();

        //一键满级
        tranOneKeyFullLevelBox = CreateUIBox(UIBoxType.OneKeyFullLevelBox.ToString(), SecondCanvas);
        oneKeyFullLevelBox = tranOneKeyFullLevelBox.GetComponent<OneKeyFullLevelBox>();
        oneKeyFullLevelBox.Init();
        yield return new WaitForEndOfFrame();

        //宠物一键满级
        tranOneKeyFullPetLevelBox = CreateUIBox(UIBoxType.OneKeyFullPetLevelBox.ToString(), SecondCanvas);
        oneKeyFullPetLevelBox = tranOneKeyFullPetLevelBox.GetComponent<OneKeyToFullPetControllor>();
        oneKeyFullPetLevelBox.Init();
        yield return new WaitForEndOfFrame();

        //每周签到
        tranSignInRewardBox = CreateUIBox(UIBoxType.SignInRewardBox.ToString(), SecondCanvas);
        signInRewardBox = tranSignInRewardBox.GetComponent<SignInRewardBox>();
        signInRewardBox.Init();
        yield return new WaitForEndOfFrame();

        //宝箱奖励界面
        tranKuiZengGiftBox = CreateUIBox(UIBoxType.LevelGiftBox.ToString(), SecondCanvas);
        kuiZengGiftBox = tranKuiZengGiftBox.GetComponent<LevelGiftBox>();
        kuiZengGiftBox.Init();
        yield return new WaitForEndOfFrame();

        //输入手机号界面
        tranPhoneNumberBox = CreateUIBox(UIBoxType.PhoneNumberBox.ToString(), SecondCanvas);
        phoneNumberBox = tranPhoneNumberBox.GetComponent<PhoneNumberControllor>();
        phoneNumberBox.Init();
        yield return new WaitForEndOfFrame();

        //兑换活动界面
        tranExchangeActivity = CreateUIBox(UIBoxType.ExchangeActivity.ToString(), SecondCanvas);
        hExchangeActivityControllor = tranExchangeActivity.GetComponent<ExchangeActivityControllor>();
        hExchangeActivityControllor.Init();
        yield return new WaitForEndOfFrame();

        tranInfoBoxControllor = CreateUIBox(UIBoxType.InfoBox.ToString(), SecondCanvas);
        hInfoBoxControllor = tranInfoBoxControllor.GetComponent<InfoBoxControllor>();
        hInfoBoxControllor.Init();
        yield return new WaitForEndOfFrame();
        tranMonthCardGiftBox = CreateUIBox(UIBoxType.MonthCardGiftBox.ToString(), SecondCanvas);
        monthCardGiftBox = tranMonthCardGiftBox.GetComponent<MonthCardGiftBox>();
        monthCardGiftBox.Init();
        //商店确认界面
        yield return new WaitForEndOfFrame();
        tranShopSureBox = CreateUIBox(UIBoxType.ShopSureBox.ToString(), ThirdCanvas);
        shopSureBox = tranShopSureBox.GetComponent<ShopSureBox>();
        shopSureBox.Init();
        yield return new WaitForEndOfFrame();
        //礼包界面
        tranGiftBox = CreateUIBox(UIBoxType.GiftBox.ToString(), ThirdCanvas);
        giftBox = tranGiftBox.GetComponent<GiftBox>();
        giftBox.Init();
        yield return new WaitForEndOfFrame();
        tranMonthCardGiftRewardBox = CreateUIBox(UIBoxType.MonthCardGiftRewardBox.ToString(), ThirdCanvas);
        monthCardGiftRewardBox = tranMonthCardGiftRewardBox.GetComponent<MonthCardGiftRewardBox>();
        monthCardGiftRewardBox.Init();
        yield return new WaitForEndOfFrame();


        //奖励展示
        tranAwardItemBox = CreateUIBox(UIBoxType.AwardItemBox.ToString(), ThirdCanvas);
        hAwardItemBoxControllor = tranAwardItemBox.GetComponent<AwardItemBoxControllor>();
        hAwardItemBoxControllor.Init();
        // systemAwardBox is not spawned separately. It is set to the same controller as the award
        // item box, so the SystemAwardBox cases in Hide and AndroidBackOnClick read that
        // controller's preBoxType and call its Back.
        systemAwardBox = hAwardItemBoxControllor;
        yield return new WaitForEndOfFrame();
        //宠物奖励展示界面
        tranPetGiftBox = CreateUIBox(UIBoxType.PetGiftBox.ToString(), ThirdCanvas);
        petGiftBox = tranPetGiftBox.GetComponent<PetGiftBoxControl>();
        petGiftBox.Init();
        yield return new WaitForEndOfFrame();
        //体力获取
        tranStrengthBox = CreateUIBox(UIBoxType.StrengthBox.ToString(), ThirdCanvas);
        strengthBox = tranStrengthBox.GetComponent<StrengthBoxManage>();
        strengthBox.Init();
        yield return new WaitForEndOfFrame();
        //奥特曼召唤界面
        tranAoteZhaoHuanBox = CreateUIBox(UIBoxType.AotemanZaohuan.ToString(), ThirdCanvas);
        aoteZhaoHuanBox = tranAoteZhaoHuanBox.GetComponent<AotemanZaohuan>();
        aoteZhaoHuanBox.Init();
        yield return new WaitForEndOfFrame();
        //3星礼包
        tranThreeStarGiftBox = CreateUIBox(UIBoxType.ThreeStarGiftBox.ToString(), ThirdCanvas);
        threeStarGiftBox = tranThreeStarGiftBox.GetComponent<ThreeStarGiftBox>();
        threeStarGiftBox.Init();
        yield return new WaitForEndOfFrame();
        //4星礼包
        tranFourStarGiftBox = CreateUIBox(UIBoxType.FourStarGiftBox.ToString(), ThirdCanvas);
        fourStarGiftBox = tranFourStarGiftBox.GetComponent<FourStarGiftBox>();
        fourStarGiftBox.Init();
        yield return new WaitForEndOfFrame();
        //5星礼包
        tranFiveStarGiftBox = CreateUIBox(UIBoxType.FiveStarGiftBox.ToString(), ThirdCanvas);
        fiveStarGiftBox = tranFiveStarGiftBox.GetComponent<FiveStarGiftBox>();
        fiveStarGiftBox.Init();
        yield return new WaitForEndOfFrame();
        //限时折扣
        tranDiscountGiftBox = CreateUIBox(UIBoxType.DiscountGiftBox.ToString(), ThirdCanvas);
        discountGiftBox = tranDiscountGiftBox.GetComponent<DiscountGiftBox>();
        discountGiftBox.Init();
        yield return new WaitForEndOfFrame();
        tranLockWuJinBox = CreateUIBox(UIBoxType.LockWuJinBox.ToString(), ThirdCanvas);
        lockWuJinBox = tranLockWuJinBox.GetComponent<LockWuJinBoxControl>();
        lockWuJinBox.Init();
        yield return new WaitForEndOfFrame();

        tranMonthCardInfo = CreateUIBox(UIBoxType.MonthCardInfo.ToString(), ThirdCanvas);
        hMonthCardInfo = tranMonthCardInfo.GetComponent<MonthCardInfo>();
        hMonthCardInfo.Init();

        // Raised only after every controller above is assigned. AndroidBackOnClick returns early
        // until IsReady is true, and IsUIReady is set at the same moment for code outside this
        // class. Nothing here lowers the flags again.
        GlobalConst.IsReady = true;
        GlobalConst.IsUIReady = true;
    }


    private void Awake()
    {
        // Awake runs before this component's Start, so Instance is already set when the coroutine
        // runs and when other objects loaded with the scene call into the manager from their own
        // Start.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // FirstIn is cleared before anything else in the block. As a result, the platform setting
        // object and the loading page are created only on the first UIManager start in a run, and
        // later starts go straight to building panels.
        if (GlobalConst.FirstIn)
        {
            GlobalConst.FirstIn = false;
            // Both objects are loaded from Resources by path and instantiated. The as cast yields
            // null if the loaded asset is not a GameObject.
            GameObject go = Instantiate(Resources.Load("UIScene/PlatformSetting")) as GameObject;
            go.SetActive(true);
            GameObject loadingPageGO = Instantiate(Resources.Load("UIScene/LoadingPage")) as GameObject;
            // Set before InitScene is called, so any read of SceneName inside it sees UIScene.
            GlobalConst.SceneName = SceneStyle.UIScene;
            loadingPageGO.GetComponentInChildren<LoadingPage>().InitScene();
        }
        // Pools is indexed by name, so a pool called UIModulesPool must already exist when Start
        // runs. It is fetched before the coroutine starts because CreateUIBox spawns from it.
        spUIModules = PathologicalGames.PoolManager.Pools["UIModulesPool"];
        // A coroutine started by name runs synchronously up to its first yield, which sets
        // curBoxType to MainInterface. The remaining steps continue after Start returns, and the
        // same name can be given to StopCoroutine to halt them.
        StartCoroutine("UIBoxInit");
        // Runs after the coroutine's first yield, in the same frame. The event layer controller is
        // therefore initialised while neither the mask nor any panel exists yet.
        EventLayerController.Instance.Init();

    }

    #region  UI控制
    /// <summary>
    /// 创建UIBox，置于隐藏区域
    /// </summary>
    /// <param name="prefabName">prefab名字</param>
    /// <param name="parentTran">父Transform</param>
    /// <returns>创建的UI Transform</returns>
    private Transform CreateUIBox(string prefabName, Transform parentTran)
    {
        Transform tran;
        tran = spUIModules.Spawn(prefabName);
        // Passing false keeps the prefab's local position, rotation and scale relative to the new
        // canvas rather than preserving its world placement, so each panel's layout comes from its
        // prefab.
        tran.SetParent(parentTran, false);
        // Deactivated before it is returned, so every panel starts hidden and stays so until
        // something activates it.
        tran.gameObject.SetActive(false);
        return tran;
    }

    /// <summary>
    /// Opens a panel in three steps whose order matters. The first switch stores curBoxType in the
    /// panel's preBoxType. Then curBoxType becomes the new panel and the event layer and mask
    /// follow. Last, the second switch calls the panel's Show. Running the first two steps the
    /// other way round would make each panel record itself as its own predecessor.
    /// </summary>
    public void Show(UIBoxType boxType)
    {
        // Example: from MainInterface, Show(ShopBox) sets shopBox.preBoxType to MainInterface and
        // curBoxType to ShopBox. Show(ShopSureBox) then sets shopSureBox.preBoxType to ShopBox and
        // curBoxType to ShopSureBox. Hide(ShopSureBox) restores ShopBox, and Hide(ShopBox)
        // restores MainInterface. The stored predecessors thus form a chain that Hide walks back
        // one link per call.
        switch (boxType)
        {
            case UIBoxType.MainInterface:
                mainInterface.preBoxType = curBoxType;
                break;
            case UIBoxType.GiftBox:
                giftBox.preBoxType = curBoxType;
                break;
            // MoneyBox stores no predecessor. Together with the check below, it is shown on top
            // without changing curBoxType, the event layer or the mask.
            case UIBoxType.MoneyBox:
                break;
            case UIBoxType.CharacterSelectBox:
                characterSelectBox.preBoxType = curBoxType;
                break;
            case UIBoxType.CharacterDetailBox:
                characterDetailBox.preBoxType = curBoxType;
                break;
            case UIBoxType.SettingBox:
                settingBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ComplainBox:
                complainBox.preBoxType = curBoxType;
                break;
            case UIBoxType.LevelSelectBox:
                levelSelectBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ConversionCenterBox:
                conversionCenterBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ShopSureBox:
                shopSureBox.preBoxType = curBoxType;
                break;
            case UIBoxType.LevelInfoBox:
                levelInfoBox.preBoxType = curBoxType;
                break;
            case UIBoxType.OneKeyFullLevelBox:
                oneKeyFullLevelBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ShopBox:
                shopBox.preBoxType = curBoxType;
                break;
            case UIBoxType.CharactersGiftBox:
                charactersGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.PetGiftBox:
                petGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.SignInBox:
                signinBox.preBoxType = curBoxType;
                break;
            case UIBoxType.SignInRewardBox:
                signInRewardBox.preBoxType = curBoxType;
                break;
            case UIBoxType.AchievementBox:
                achievementBox.preBoxType = curBoxType;
                break;
            case UIBoxType.StrengthBox:
                strengthBox.preBoxType = curBoxType;
                break;
            case UIBoxType.AotemanZaohuan:
                aoteZhaoHuanBox.preBoxType = curBoxType;
                break;
            case UIBoxType.DoubleCoinBox:
                doubleCoinBox.preBoxType = curBoxType;
                break;
            case UIBoxType.NewPlayerGiftBox:
                newPlayerGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ActivityBox:
                activityBox.preBoxType = curBoxType;
                break;
            case UIBoxType.KeyConversionBox:
                keyConversionBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ThreeStarGiftBox:
                threeStarGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.FourStarGiftBox:
                fourStarGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.FiveStarGiftBox:
                fiveStarGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.DiscountGiftBox:
                discountGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.LockWuJinBox:
                lockWuJinBox.preBoxType = curBoxType;
                break;
            case UIBoxType.GameGuideBox:
                gameGuideBox.preBoxType = curBoxType;
                break;
            case UIBoxType.LevelGiftBox:
                kuiZengGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.PhoneNumberBox:
                phoneNumberBox.preBoxType = curBoxType;
                break;
            case UIBoxType.KeyConversionRewardBox:
                keyConversionRewardBox.preBoxType = curBoxType;
                break;
            case UIBoxType.MonthCardGiftBox:
                monthCardGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.MonthCardGiftRewardBox:
                monthCardGiftRewardBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ExchangeActivity:
                hExchangeActivityControllor.preBoxType = curBoxType;
                break;
            case UIBoxType.AwardItemBox:
                hAwardItemBoxControllor.preBoxType = curBoxType;
                break;
            case UIBoxType.PetBox:
                petBox.preBoxType = curBoxType;
                break;
            case UIBoxType.OneKeyFullPetLevelBox:
                oneKeyFullPetLevelBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ChallengeModeBox:
                challengeModeBox.preBoxType = curBoxType;
                break;
            case UIBoxType.LuckyNumbers:
                luckyNumbers.preBoxType = curBoxType;
                break;
            case UIBoxType.ClearanceRedPaper:
                clearanceRedPaper.preBoxType = curBoxType;
                break;
            case UIBoxType.GamePlayingActivity:
                gamePlayingActivity.preBoxType = curBoxType;
                break;
            case UIBoxType.CommonGift:
                hCommonGift.preBoxType = curBoxType;
                break;
            case UIBoxType.CommonGiftAward:
                hCommonGiftAward.preBoxType = curBoxType;
                break;
            case UIBoxType.DialogBox:
                dialogBox.preBoxType = curBoxType;
                break;
            case UIBoxType.InfoBox:
                hInfoBoxControllor.preBoxType = curBoxType;
                break;
            case UIBoxType.ChangXiangGiftBox:
                hChangXiangGiftControllor.preBoxType = curBoxType;
                break;
            case UIBoxType.MonthCardInfo:
                hMonthCardInfo.preBoxType = curBoxType;
                break;
            // Types without a case here, QuitGameBox among them, keep whatever preBoxType they
            // already hold.
            default: break;
        }
        // Every other type becomes current and reapplies layer and mask, even one with no case in
        // either switch. A type with no case in the second switch therefore changes input routing
        // without opening anything.
        if (boxType != UIBoxType.MoneyBox)
        {
            // Showing the panel that is already current makes its preBoxType equal to itself. For
            // example, with curBoxType ShopBox, Show(ShopBox) sets shopBox.preBoxType to ShopBox,
            // so a later Hide(ShopBox) leaves ShopBox current.
            curBoxType = boxType;
            EventLayerController.Instance.SetEventLayer(curBoxType);
            // Hide passes the same arguments, so the mask is updated the same way whether a panel
            // opens or closes.
            BlackBGControl.Instance.Show(curBoxType, 0.4f);
        }
        // Runs after curBoxType has changed, so a panel's own Show already sees itself as
        // UIManager.Instance.curBoxType.
        switch (boxType)
        {
            case UIBoxType.MainInterface:
                mainInterface.Show();
                break;
            case UIBoxType.GiftBox:
                giftBox.Show();
                break;
            // MoneyBox is still shown here, even though the bookkeeping block above skipped it.
            case UIBoxType.MoneyBox:
                moneyBox.Show();
                break;
            case UIBoxType.CharacterSelectBox:
                characterSelectBox.Show();
                break;
            case UIBoxType.CharacterDetailBox:
                characterDetailBox.Show();
                break;
            case UIBoxType.SettingBox:
                settingBox.Show();
                break;
            case UIBoxType.QuitGameBox:
                quitGameBox.Show();
                break;
            case UIBoxType.ShopBox:
                shopBox.Show();
                break;
            case UIBoxType.ComplainBox:
                complainBox.Show();
                break;
            case UIBoxType.LevelSelectBox:
                levelSelectBox.Show();
                break;
            case UIBoxType.ConversionCenterBox:
                conversionCenterBox.Show();
                break;
            case UIBoxType.ShopSureBox:
                shopSureBox.Show();
                break;
            case UIBoxType.LevelInfoBox:
                levelInfoBox.Show();
                break;
            case UIBoxType.OneKeyFullLevelBox:
                oneKeyFullLevelBox.Show();
                break;
            case UIBoxType.CharactersGiftBox:
                charactersGiftBox.Show();
                break;
            case UIBoxType.PetGiftBox:
                petGiftBox.Show();
                break;
            case UIBoxType.SignInBox:
                signinBox.Show();
                break;
            case UIBoxType.SignInRewardBox:
                signInRewardBox.Show();
                break;
            case UIBoxType.AchievementBox:
                achievementBox.Show();
                break;
            case UIBoxType.StrengthBox:
                strengthBox.Show();
                break;
            case UIBoxType.AotemanZaohuan:
                aoteZhaoHuanBox.Show();
                break;
            case UIBoxType.DoubleCoinBox:
                doubleCoinBox.Show();
                break;
            case UIBoxType.NewPlayerGiftBox:
                newPlayerGiftBox.Show();
                break;
            case UIBoxType.ActivityBox:
                activityBox.Show();
                break;
            case UIBoxType.KeyConversionBox:
                keyConversionBox.Show();
                break;
            case UIBoxType.ThreeStarGiftBox:
                threeStarGiftBox.Show();
                break;
            case UIBoxType.FourStarGiftBox:
                fourStarGiftBox.Show();
                break;
            case UIBoxType.FiveStarGiftBox:
                fiveStarGiftBox.Show();
                break;
            case UIBoxType.DiscountGiftBox:
                discountGiftBox.Show();
                break;
            case UIBoxType.LockWuJinBox:
                lockWuJinBox.Show();
                break;
            case UIBoxType.GameGuideBox:
                gameGuideBox.Show();
                break;
            case UIBoxType.LevelGiftBox:
                kuiZengGiftBox.Show();
                break;
            case UIBoxType.PhoneNumberBox:
                phoneNumberBox.Show();
                break;
            case UIBoxType.KeyConversionRewardBox:
                keyConversionRewardBox.Show();
                break;
            case UIBoxType.MonthCardGiftBox:
                monthCardGiftBox.Show();
                break;
            case UIBoxType.MonthCardGiftRewardBox:
                monthCardGiftRewardBox.Show();
                break;
            case UIBoxType.ExchangeActivity:
                hExchangeActivityControllor.Show();
                break;
            case UIBoxType.AwardItemBox:
                hAwardItemBoxControllor.Show();
                break;
            case UIBoxType.PetBox:
                petBox.Show();
                break;
            case UIBoxType.OneKeyFullPetLevelBox:
                oneKeyFullPetLevelBox.Show();
                break;
            case UIBoxType.ChallengeModeBox:
                challengeModeBox.Show();
                break;
            case UIBoxType.LuckyNumbers:
                luckyNumbers.Show();
                break;
            case UIBoxType.ClearanceRedPaper:
                clearanceRedPaper.Show();
                break;
            case UIBoxType.GamePlayingActivity:
                gamePlayingActivity.Show();
                break;
            case UIBoxType.CommonGift:
                hCommonGift.Show();
                break;
            case UIBoxType.CommonGiftAward:
                hCommonGiftAward.Show();
                break;
            case UIBoxType.DialogBox:
                dialogBox.Show();
                break;
            case UIBoxType.InfoBox:
                hInfoBoxControllor.Show();
                break;
            case UIBoxType.ChangXiangGiftBox:
                hChangXiangGiftControllor.Show();
                break;
            case UIBoxType.MonthCardInfo:
                hMonthCardInfo.Show();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Undoes Show's bookkeeping only. It sets curBoxType to the panel's stored predecessor and
    /// reapplies layer and mask, but it neither deactivates the panel's GameObject nor calls any
    /// method on the panel.
    /// </summary>
    public void Hide(UIBoxType boxType)
    {
        // Each panel keeps a single predecessor, so Hide calls must come in the reverse order of
        // the Show calls. After Show(ShopBox) from MainInterface and then Show(ShopSureBox),
        // calling Hide(ShopBox) first sets curBoxType to MainInterface even though ShopSureBox has
        // not been hidden.
        switch (boxType)
        {
            // MainInterface and MoneyBox leave curBoxType unchanged. Layer and mask are still
            // reapplied below for the same value.
            case UIBoxType.MainInterface:
                break;
            case UIBoxType.MoneyBox:
                break;
            case UIBoxType.CharacterSelectBox:
                // CharacterSelectBox ignores its stored predecessor and always returns to
                // MainInterface, whichever panel opened it.
                curBoxType = UIBoxType.MainInterface;
                break;
            case UIBoxType.CharacterDetailBox:
                curBoxType = characterDetailBox.preBoxType;
                break;
            case UIBoxType.SettingBox:
                curBoxType = settingBox.preBoxType;
                break;
            case UIBoxType.ComplainBox:
                curBoxType = complainBox.preBoxType;
                break;
            case UIBoxType.QuitGameBox:
                curBoxType = quitGameBox.preBoxType;
                break;
            case UIBoxType.KeyConversionBox:
                curBoxType = keyConversionBox.preBoxType;
                break;
            case UIBoxType.ShopBox:
                curBoxType = shopBox.preBoxType;
                break;
            case UIBoxType.ConversionCenterBox:
                curBoxType = conversionCenterBox.preBoxType;
                break;
            // Reads the award item controller through the systemAwardBox alias set in UIBoxInit,
            // so this case and AwardItemBox restore the same value.
            case UIBoxType.SystemAwardBox:
                curBoxType = systemAwardBox.preBoxType;
                break;
            case UIBoxType.LevelSelectBox:
                curBoxType = levelSelectBox.preBoxType;
                break;
            case UIBoxType.StrengthBox:
                curBoxType = strengthBox.preBoxType;
                break;
            case UIBoxType.GiftBox:
                curBoxType = giftBox.preBoxType;
                break;
            case UIBoxType.LevelInfoBox:
                curBoxType = levelInfoBox.preBoxType;
                break;
            case UIBoxType.CharactersGiftBox:
                curBoxType = charactersGiftBox.preBoxType;
                break;
            case UIBoxType.PetGiftBox:
                curBoxType = petGiftBox.preBoxType;
                break;
            case UIBoxType.LockWuJinBox:
                curBoxType = lockWuJinBox.preBoxType;
                break;
            case UIBoxType.AchievementBox:
                curBoxType = achievementBox.preBoxType;
                break;
            case UIBoxType.DoubleCoinBox:
                curBoxType = doubleCoinBox.preBoxType;
                break;
            case UIBoxType.ShopSureBox:
                curBoxType = shopSureBox.preBoxType;
                break;
            case UIBoxType.OneKeyFullLevelBox:
                curBoxType = oneKeyFullLevelBox.preBoxType;
                break;
            case UIBoxType.SignInBox:
                curBoxType = signinBox.preBoxType;
                break;
            case UIBoxType.SignInRewardBox:
                curBoxType = signInRewardBox.preBoxType;
                break;
            case UIBoxType.AotemanZaohuan:
                curBoxType = aoteZhaoHuanBox.preBoxType;
                break;
            case UIBoxType.NewPlayerGiftBox:
                curBoxType = newPlayerGiftBox.preBoxType;
                break;
            case UIBoxType.ActivityBox:
                curBoxType = activityBox.preBoxType;
                break;
            case UIBoxType.ThreeStarGiftBox:
                curBoxType = threeStarGiftBox.preBoxType;
                break;
            case UIBoxType.FourStarGiftBox:
                curBoxType = fourStarGiftBox.preBoxType;
                break;
            case UIBoxType.FiveStarGiftBox:
                curBoxType = fiveStarGiftBox.preBoxType;
                break;
            case UIBoxType.DiscountGiftBox:
                curBoxType = discountGiftBox.preBoxType;
                break;
            case UIBoxType.GameGuideBox:
                curBoxType = gameGuideBox.preBoxType;
                break;
            case UIBoxType.LevelGiftBox:
                curBoxType = kuiZengGiftBox.preBoxType;
                break;
            case UIBoxType.PhoneNumberBox:
                curBoxType = phoneNumberBox.preBoxType;
                break;
            case UIBoxType.KeyConversionRewardBox:
                curBoxType = keyConversionRewardBox.preBoxType;
                break;
            case UIBoxType.MonthCardGiftBox:
                curBoxType = monthCardGiftBox.preBoxType;
                break;
            case UIBoxType.MonthCardGiftRewardBox:
                curBoxType = monthCardGiftRewardBox.preBoxType;
                break;
            case UIBoxType.ExchangeActivity:
                curBoxType = hExchangeActivityControllor.preBoxType;
                break;
            case UIBoxType.AwardItemBox:
                curBoxType = hAwardItemBoxControllor.preBoxType;
                break;
            case UIBoxType.PetBox:
                curBoxType = petBox.preBoxType;
                break;
            case UIBoxType.OneKeyFullPetLevelBox:
                curBoxType = oneKeyFullPetLevelBox.preBoxType;
                break;
            case UIBoxType.ChallengeModeBox:
                curBoxType = challengeModeBox.preBoxType;
                break;
            case UIBoxType.LuckyNumbers:
                curBoxType = luckyNumbers.preBoxType;
                break;
            case UIBoxType.ClearanceRedPaper:
                curBoxType = clearanceRedPaper.preBoxType;
                break;
            case UIBoxType.GamePlayingActivity:
                curBoxType = gamePlayingActivity.preBoxType;
                break;
            case UIBoxType.CommonGift:
                curBoxType = hCommonGift.preBoxType;
                break;
            case UIBoxType.CommonGiftAward:
                curBoxType = hCommonGiftAward.preBoxType;
                break;
            case UIBoxType.DialogBox:
                curBoxType = dialogBox.preBoxType;
                break;
            case UIBoxType.InfoBox:
                curBoxType = hInfoBoxControllor.preBoxType;
                break;
            case UIBoxType.ChangXiangGiftBox:
                curBoxType = hChangXiangGiftControllor.preBoxType;
                break;
            case UIBoxType.MonthCardInfo:
                curBoxType = hMonthCardInfo.preBoxType;
                break;
            // Types with no case here leave curBoxType unchanged.
            default:
                break;
        }
        // Runs for every call, including cases that changed nothing, so Hide always brings the
        // input layer and mask back in line with curBoxType.
        EventLayerController.Instance.SetEventLayer(curBoxType);
        BlackBGControl.Instance.Show(curBoxType, 0.4f);
    }


    /// <summary>
    /// Back-key handler, dispatched on curBoxType, so the key always acts on the panel that Show or
    /// Hide last recorded. Types with no case, and a MoneyBox that was shown without changing
    /// curBoxType, make the key do nothing here, as does a press before every panel is built.
    /// </summary>
    private void AndroidBackOnClick()
    {
        // IsReady is raised only once UIBoxInit has assigned every controller, so this guard keeps
        // the switch below from reaching a controller field that is still null.
        if (!GlobalConst.IsReady)
        {
            return;
        }
        switch (curBoxType)
        {
            // MainInterface is current whenever no other panel is, and UIBoxInit starts with it,
            // so its Back is the target once loading finishes and no panel is open.
            case UIBoxType.MainInterface:
                mainInterface.Back();
                break;
            case UIBoxType.CharacterSelectBox:
                characterSelectBox.Back();
                break;
            case UIBoxType.CharacterDetailBox:
                characterDetailBox.Back();
                break;
            case UIBoxType.SettingBox:
                settingBox.Back();
                break;
            case UIBoxType.ComplainBox:
                complainBox.Back();
                break;
            case UIBoxType.QuitGameBox:
                quitGameBox.Back();
                break;
            case UIBoxType.KeyConversionBox:
                keyConversionBox.Back();
                break;
            case UIBoxType.ShopBox:
                shopBox.Back();
                break;
            case UIBoxType.ConversionCenterBox:
                conversionCenterBox.Back();
                break;
            // Same controller as the AwardItemBox case, reached through the alias.
            case UIBoxType.SystemAwardBox:
                systemAwardBox.Back();
                break;
            case UIBoxType.LevelSelectBox:
                levelSelectBox.Back();
                break;
            case UIBoxType.StrengthBox:
                strengthBox.Back();
                break;
            case UIBoxType.GiftBox:
                giftBox.Back();
                break;
            case UIBoxType.LevelInfoBox:
                levelInfoBox.Back();
                break;
            case UIBoxType.CharactersGiftBox:
                charactersGiftBox.Back();
                break;
            case UIBoxType.PetGiftBox:
                petGiftBox.Back();
                break;
            case UIBoxType.AotemanZaohuan:
                aoteZhaoHuanBox.Back();
                break;
            case UIBoxType.LockWuJinBox:
                lockWuJinBox.Back();
                break;
            case UIBoxType.OneKeyFullLevelBox:
                oneKeyFullLevelBox.Back();
                break;
            case UIBoxType.AchievementBox:
                achievementBox.Back();
                break;
            case UIBoxType.DoubleCoinBox:
                doubleCoinBox.Back();
                break;
            case UIBoxType.ShopSureBox:
                shopSureBox.Back();
                break;
            // The SignInBox controller is held in signinBox, filled from tranSignInBox in
            // UIBoxInit.
            case UIBoxType.SignInBox:
                signinBox.Back();
                break;
            case UIBoxType.SignInRewardBox:
                signInRewardBox.Back();
                break;
            case UIBoxType.NewPlayerGiftBox:
                newPlayerGiftBox.Back();
                break;
            case UIBoxType.ActivityBox:
                activityBox.Back();
                break;
            case UIBoxType.ThreeStarGiftBox:
                threeStarGiftBox.Back();
                break;
            case UIBoxType.FourStarGiftBox:
                fourStarGiftBox.Back();
                break;
            case UIBoxType.FiveStarGiftBox:
                fiveStarGiftBox.Back();
                break;
            case UIBoxType.DiscountGiftBox:
                discountGiftBox.Back();
                break;
            case UIBoxType.GameGuideBox:
                gameGuideBox.Back();
                break;
            case UIBoxType.LevelGiftBox:
                kuiZengGiftBox.Back();
                break;
            case UIBoxType.PhoneNumberBox:
                phoneNumberBox.Back();
                break;
            case UIBoxType.KeyConversionRewardBox:
                keyConversionRewardBox.Back();
                break;
            case UIBoxType.MonthCardGiftBox:
                monthCardGiftBox.Back();
                break;
            case UIBoxType.MonthCardGiftRewardBox:
                monthCardGiftRewardBox.Back();
                break;
            case UIBoxType.ExchangeActivity:
                hExchangeActivityControllor.Back();
                break;
            case UIBoxType.AwardItemBox:
                hAwardItemBoxControllor.Back();
                break;
            case UIBoxType.PetBox:
                petBox.Back();
                break;
            case UIBoxType.OneKeyFullPetLevelBox:
                oneKeyFullPetLevelBox.Back();
                break;
            case UIBoxType.ChallengeModeBox:
                challengeModeBox.Back();
                break;
            case UIBoxType.LuckyNumbers:
                luckyNumbers.Back();
                break;
            case UIBoxType.ClearanceRedPaper:
                clearanceRedPaper.Back();
                break;
            case UIBoxType.GamePlayingActivity:
                gamePlayingActivity.Back();
                break;
            case UIBoxType.CommonGift:
                hCommonGift.Back();
                break;
            case UIBoxType.CommonGiftAward:
                hCommonGiftAward.Back();
                break;
            case UIBoxType.InfoBox:
                hInfoBoxControllor.Back();
                break;
            case UIBoxType.ChangXiangGiftBox:
                hChangXiangGiftControllor.Back();
                break;
            case UIBoxType.MonthCardInfo:
                hMonthCardInfo.Back();
                break;
            default:
                break;
        }
    }
    #endregion

    private void OnEnable()
    {
        // AndroidBackOnClick is added to AndroidBackKeyEvent each time this component is enabled,
        // and OnDisable removes it, so every back-key press calls it once.
        MonoSingletonBase<PublicSceneObject>.Instance.AndroidBackKeyEvent += AndroidBackOnClick;
    }

    private void OnDisable()
    {
        // Removing the same method group undoes the += in OnEnable. Without this line, the event
        // would keep calling the handler on a disabled manager and would hold a reference to it
        // after destruction.
        MonoSingletonBase<PublicSceneObject>.Instance.AndroidBackKeyEvent -= AndroidBackOnClick;
    }
}
