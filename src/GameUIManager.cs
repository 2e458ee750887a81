/*
 * Builds and switches the popups of the game scene. On the first entry of a session, Init also
 * loads the platform settings and the loading page. It then starts UIBoxInit, which spawns each
 * box from the pool one frame at a time, parents it to a canvas, leaves it inactive and calls its
 * Init. Show and Hide keep curBoxType as the box receiving input: Show stores the outgoing type in
 * the new box's preBoxType, Hide restores it, and each change updates the event layer and the
 * black background. The Android back key is passed to the current box's Back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 游戏场景中，UI界面的管理
/// </summary>
public class GameUIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the manager before Init runs.
    /// </summary>
    public static GameUIManager Instance;

    public Transform FirstCanvas;

    public Transform SecondCanvas;

    public Transform ThirdCanvas;

    public Transform FourthCanvas;

    /// <summary>
    /// Each box is kept as both its UIBoxBase and its Transform. Both stay null until UIBoxInit
    /// reaches that box, so Show, Hide or back handling for a box needs its spawn to have happened
    /// first.
    /// </summary>
    private UIBoxBase gameModelBox;
    private Transform tranGameModelBox;

    private UIBoxBase resumeBox;
    private Transform tranResumeBox;

    private UIBoxBase scoreBox;
    private Transform tranScoreBox;

    private UIBoxBase giftBox;
    private Transform tranGiftBox;

    private UIBoxBase playerUI;
    private Transform tranPlayerUI;

    private UIBoxBase rebornBox;
    private Transform tranRebornBox;

    private UIBoxBase pauseBox;
    private Transform tranPauseBox;

    private UIBoxBase levelGiftBox;
    private Transform tranLevelGiftBox;

    private UIBoxBase gameOneKeyFullLevel;
    private Transform tranGameOneKeyFullLevel;

    private UIBoxBase gameGuideBox;
    private Transform tranGameGuideBox;

    private UIBoxBase gameRewardBox;
    private Transform tranGameRewardBox;

    private UIBoxBase wujinScoreBox;
    private Transform tranWujinScoreBox;

    private UIBoxBase tiaozhanScoreBox;
    private Transform tranTiaozhanScoreBox;

    private UIBoxBase dialogBox;
    private Transform tranDialogBox;

    private SpawnPool boxPrefabPool;

    /// <summary>
    /// 当前的弹窗类型
    /// </summary>
    public UIBoxType curBoxType;

    private Transform BlackBgTran;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // FirstIn is cleared at once so later scene loads skip this setup; SceneName is set before
        // InitScene is called.
        if (GlobalConst.FirstIn)
        {
            GlobalConst.FirstIn = false;
            GameObject go =
                Instantiate(Resources.Load("UIScene/PlatformSetting")) as GameObject;
            go.SetActive(true);

            GameObject loadingPageGO = Instantiate(Resources.Load("UIScene/LoadingPage")) as GameObject;
            GlobalConst.SceneName = SceneStyle.GameScene;
            loadingPageGO.GetComponent<LoadingPage>().InitScene();
        }

        boxPrefabPool = PoolManager.Pools["BoxPrefabPool"];
        // The coroutine is started by name. Its first yield comes right after setting curBoxType,
        // so EventLayerController.Init below runs before any box exists.
        StartCoroutine("UIBoxInit");
        //初始化UI响应层
        EventLayerController.Instance.Init();
    }

    IEnumerator UIBoxInit()
    {
        curBoxType = UIBoxType.GamePlayerUI;
        // Waiting for the end of the frame between boxes spreads the spawning over several frames.
        yield return new WaitForEndOfFrame();
        // The black mask goes under this manager's own transform rather than a canvas and is set
        // up first; Show and Hide use BlackBGControl.Instance on every change.
        BlackBgTran = CreateUIBox("BlackMask", transform);
        BlackBgTran.GetComponent<BlackBGControl>().Init();

        yield return new WaitForEndOfFrame();
        // Prefab names come from UIBoxType.ToString(), so each enum name used here must match a
        // prefab in BoxPrefabPool.
        tranPlayerUI = CreateUIBox(UIBoxType.GamePlayerUI.ToString(), FirstCanvas);
        playerUI = tranPlayerUI.GetComponent<PlayerUI>();
        playerUI.Init();

        yield return new WaitForEndOfFrame();
        tranDialogBox = CreateUIBox(UIBoxType.DialogBox.ToString(), FirstCanvas);
        dialogBox = tranDialogBox.GetComponent<DialogBox>();
        dialogBox.Init();

        // Raised once the player UI and the dialog box exist; the remaining boxes are still
        // spawned in later frames.
        GlobalConst.IsUIReady = true;

        yield return new WaitForEndOfFrame();
        tranGameGuideBox = CreateUIBox(UIBoxType.GameGuideBox.ToString(), SecondCanvas);
        gameGuideBox = tranGameGuideBox.GetComponent<GameGuideBox>();
        gameGuideBox.Init();

        yield return new WaitForEndOfFrame();
        tranPauseBox = CreateUIBox(UIBoxType.GamePauseBox.ToString(), SecondCanvas);
        pauseBox = tranPauseBox.GetComponent<PauseBox>();
        pauseBox.Init();

        yield return new WaitForEndOfFrame();
        tranResumeBox = CreateUIBox(UIBoxType.GameResumeBox.ToString(), SecondCanvas);
        resumeBox = tranResumeBox.GetComponent<GameResumeBox>();
        resumeBox.Init();

        yield return new WaitForEndOfFrame();
        tranLevelGiftBox = CreateUIBox(UIBoxType.LevelGiftBox.ToString(), SecondCanvas);
        levelGiftBox = tranLevelGiftBox.GetComponent<LevelGiftBox>();
        levelGiftBox.Init();

        yield return new WaitForEndOfFrame();
        tranRebornBox = CreateUIBox(UIBoxType.GameRebornBox.ToString(), SecondCanvas);
        rebornBox = tranRebornBox.GetComponent<RebornBox>();
        rebornBox.Init();

        yield return new WaitForEndOfFrame();
        tranScoreBox = CreateUIBox(UIBoxType.ScoreBox.ToString(), SecondCanvas);
        scoreBox = tranScoreBox.GetComponent<ScoreBox>();
        scoreBox.Init();

        yield return new WaitForEndOfFrame();
        tranWujinScoreBox = CreateUIBox(UIBoxType.WujinScoreBox.ToString(), SecondCanvas);
        wujinScoreBox = tranWujinScoreBox.GetComponent<WujinScoreBox>();
        wujinScoreBox.Init();

        yield return new WaitForEndOfFrame();
        tranTiaozhanScoreBox = CreateUIBox(UIBoxType.TiaozhanScoreBox.ToString(), SecondCanvas);
        tiaozhanScoreBox = tranTiaozhanScoreBox.GetComponent<TiaoZhanScoreBox>();
        tiaozhanScoreBox.Init();

        yield return new WaitForEndOfFrame();
        tranGameOneKeyFullLevel = CreateUIBox(UIBoxType.OneKeyFullLevelBox.ToString(), SecondCanvas);
        gameOneKeyFullLevel = tranGameOneKeyFullLevel.GetComponent<OneKeyFullLevelBox>();
        gameOneKeyFullLevel.Init();

        yield return new WaitForEndOfFrame();
        tranGameRewardBox = CreateUIBox(UIBoxType.GameRewardBox.ToString(), SecondCanvas);
        gameRewardBox = tranGameRewardBox.GetComponent<GameRewardBox>();
        gameRewardBox.Init();

        yield return new WaitForEndOfFrame();
        // The gift box is the only box on ThirdCanvas; the player UI and the dialog box use
        // FirstCanvas, and the rest use SecondCanvas.
        tranGiftBox = CreateUIBox(UIBoxType.GiftBox.ToString(), ThirdCanvas);
        giftBox = tranGiftBox.GetComponent<GiftBox>();
        giftBox.Init();
    }

    private Transform CreateUIBox(string prefabName, Transform parentTran)
    {
        // With worldPositionStays set to false, the prefab keeps its local position, rotation and
        // scale under the new parent, and the box stays inactive until it is shown.
        Transform tran = boxPrefabPool.Spawn(prefabName);
        tran.SetParent(parentTran, false);
        tran.gameObject.SetActive(false);

        return tran;
    }

    /// <summary>
    /// 单一的画布显示
    /// </summary>
    /// <param name="boxType"></param>
    public void Show(UIBoxType boxType)
    {
        // The previous current type is stored before curBoxType changes, so Hide can return to it.
        // For example, with GamePlayerUI current, Show(GamePauseBox) stores GamePlayerUI in
        // pauseBox.preBoxType, and Hide(GamePauseBox) makes GamePlayerUI current again. Showing
        // the box that is already current stores its own type.
        switch (boxType)
        {
            case UIBoxType.GamePlayerUI:
                playerUI.preBoxType = curBoxType;
                break;
            case UIBoxType.GamePauseBox:
                pauseBox.preBoxType = curBoxType;
                break;
            case UIBoxType.GameResumeBox:
                resumeBox.preBoxType = curBoxType;
                break;
            case UIBoxType.GameRebornBox:
                rebornBox.preBoxType = curBoxType;
                break;
            case UIBoxType.ScoreBox:
                scoreBox.preBoxType = curBoxType;
                break;
            case UIBoxType.WujinScoreBox:
                wujinScoreBox.preBoxType = curBoxType;
                break;
            case UIBoxType.TiaozhanScoreBox:
                tiaozhanScoreBox.preBoxType = curBoxType;
                break;
            case UIBoxType.GiftBox:
                giftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.LevelGiftBox:
                levelGiftBox.preBoxType = curBoxType;
                break;
            case UIBoxType.OneKeyFullLevelBox:
                gameOneKeyFullLevel.preBoxType = curBoxType;
                break;
            case UIBoxType.GameGuideBox:
                gameGuideBox.preBoxType = curBoxType;
                break;
            case UIBoxType.GameRewardBox:
                gameRewardBox.preBoxType = curBoxType;
                break;
            case UIBoxType.DialogBox:
                dialogBox.preBoxType = curBoxType;
                break;
        }

        // curBoxType, the event layer and the background change before the box's own Show, so that
        // Show runs with this box already current.
        curBoxType = boxType;
        EventLayerController.Instance.SetEventLayer(curBoxType);
        BlackBGControl.Instance.Show(curBoxType, 0.4f);

        switch (boxType)
        {
            case UIBoxType.GamePlayerUI:
                playerUI.Show();
                break;
            case UIBoxType.GamePauseBox:
                pauseBox.Show();
                break;
            case UIBoxType.GameResumeBox:
                resumeBox.Show();
                break;
            case UIBoxType.GameRebornBox:
                rebornBox.Show();
                break;
            case UIBoxType.ScoreBox:
                scoreBox.Show();
                break;
            case UIBoxType.WujinScoreBox:
                wujinScoreBox.Show();
                break;
            case UIBoxType.TiaozhanScoreBox:
                tiaozhanScoreBox.Show();
                break;
            case UIBoxType.GiftBox:
                giftBox.Show();
                break;
            case UIBoxType.LevelGiftBox:
                levelGiftBox.Show();
                break;
            case UIBoxType.OneKeyFullLevelBox:
                gameOneKeyFullLevel.Show();
                break;
            case UIBoxType.GameGuideBox:
                gameGuideBox.Show();
                break;
            case UIBoxType.GameRewardBox:
                gameRewardBox.Show();
                break;
            case UIBoxType.DialogBox:
                dialogBox.Show();
                break;
        }
    }

    public void Hide(UIBoxType boxType)
    {
        // Only restores curBoxType and refreshes the event layer and background; hiding the box
        // itself is left to the box's own Hide, which in GameRewardBox calls this method
        // afterwards. Hiding GamePlayerUI leaves curBoxType unchanged.
        switch (boxType)
        {
            case UIBoxType.GamePlayerUI:
                break;
            case UIBoxType.GamePauseBox:
                curBoxType = pauseBox.preBoxType;
                break;
            case UIBoxType.GameResumeBox:
                curBoxType = resumeBox.preBoxType;
                break;
            case UIBoxType.GameRebornBox:
                curBoxType = rebornBox.preBoxType;
                break;
            case UIBoxType.GiftBox:
                curBoxType = giftBox.preBoxType;

                break;
            case UIBoxType.ScoreBox:
                curBoxType = scoreBox.preBoxType;
                break;
            case UIBoxType.WujinScoreBox:
                curBoxType = wujinScoreBox.preBoxType;
                break;
            case UIBoxType.TiaozhanScoreBox:
                curBoxType = tiaozhanScoreBox.preBoxType;
                break;
            case UIBoxType.LevelGiftBox:
                curBoxType = levelGiftBox.preBoxType;
                break;
            case UIBoxType.OneKeyFullLevelBox:
                curBoxType = gameOneKeyFullLevel.preBoxType;
                break;
            case UIBoxType.GameGuideBox:
                curBoxType = gameGuideBox.preBoxType;
                break;
            case UIBoxType.GameRewardBox:
                curBoxType = gameRewardBox.preBoxType;
                break;
            case UIBoxType.DialogBox:
                curBoxType = dialogBox.preBoxType;
                break;
        }

        EventLayerController.Instance.SetEventLayer(curBoxType);
        BlackBGControl.Instance.Show(curBoxType, 0.4f);
    }

    private void AndroidBackOnClick()
    {
        // Types without a case here, such as DialogBox and GameRebornBox, ignore the back key.
        switch (curBoxType)
        {
            case UIBoxType.GamePlayerUI:
                playerUI.Back();
                break;
            case UIBoxType.GiftBox:
                giftBox.Back();

                break;
            case UIBoxType.GamePauseBox:
                pauseBox.Back();
                break;
            case UIBoxType.GameResumeBox:
                resumeBox.Back();
                break;
            case UIBoxType.ScoreBox:
                scoreBox.Back();
                break;
            case UIBoxType.WujinScoreBox:
                wujinScoreBox.Back();
                break;
            case UIBoxType.TiaozhanScoreBox:
                tiaozhanScoreBox.Back();
                break;
            case UIBoxType.LevelGiftBox:
                levelGiftBox.Back();
                break;
            case UIBoxType.OneKeyFullLevelBox:
                gameOneKeyFullLevel.Back();
                break;
            case UIBoxType.GameGuideBox:
                gameGuideBox.Back();
                break;
            case UIBoxType.GameRewardBox:
                gameRewardBox.Back();
                break;
        }
    }

    private void OnEnable()
    {
        // The back-key handler is added each time this object is enabled, and OnDisable removes
        // it, so a disable and re-enable leaves one handler.
        PublicSceneObject.Instance.AndroidBackKeyEvent += AndroidBackOnClick;
    }

    private void OnDisable()
    {
        PublicSceneObject.Instance.AndroidBackKeyEvent -= AndroidBackOnClick;
    }
}
