/*
 * Runs the first-play tutorial overlay. Show turns on one panel per guide step and points at the
 * panel's button with a looping hand tween. ShowBubbleTip or ShowBubbleTipByID adds a speech
 * bubble whose text, position and portrait come from GuideTextData. Hide(UIGuideType) tears the
 * step down. Many button handlers hide their step, perform the real action on the underlying
 * screen (upgrade, start, revive, back), clear the step's flag in PlayerData, and then start the
 * next step, either directly or from a DialogBox completion callback. ShowScreenGuide chooses the
 * starting step from the challenge level and those flags. Init must run first: it sets Instance
 * and writes the upgrade prices shown on the guide buttons.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// Overrides Init, Show, Hide and Back from UIBoxBase. The box itself is requested from UIManager
/// in the UI scene and from GameUIManager elsewhere, always as UIBoxType.GameGuideBox.
/// </summary>
public class GameGuideBox : UIBoxBase
{
    /// <summary>
    /// Assigned in Init, so it stays null until Init has run.
    /// </summary>
    public static GameGuideBox Instance;

    /// <summary>
    /// Clickable targets inside each guide panel. ShowHandAnim places the hand at a target's
    /// localPosition plus an offset, so the offsets only line up when the button and HandGO share
    /// the same parent space.
    /// </summary>
    public GameObject goLevelInfoGuideBtn;
    public GameObject goMainInterfaceUpgradeGuideBtn;
    public GameObject goMainInterfaceStartGameGuideBtn;
    public GameObject goCharaterDetailGuideBtn;
    public GameObject goGameRebornGuideBtn;
    public GameObject goGameEndingScoreNextGuideBtn;
    public GameObject goGameEndingScoreCloseGuideBtn;
    public GameObject goGamePlayerUIAttackGuideBtn;
    public GameObject goGamePlayerUIJumpGuideBtn;
    public GameObject goLeftRoleGuideBtn;
    public GameObject goUIShowTextBtn;
	public GameObject ModelBoxGuideBtn;
	public GameObject BackGuideBtn;
	public GameObject MainInterfacePetUpgradeGuideBtn;
	public GameObject PetDetailUpgradeGuideBtn;

    /// <summary>
    /// One root per guide step. Show activates the matching root and Hide(UIGuideType) deactivates
    /// it, so the UIGuideType cases in both switches must stay paired when a step is added.
    /// </summary>
    public GameObject LevelInfoGuideGO;//第一关选择人物引导
    public GameObject MainInterfaceUpgradeGuideGO;//第一次游戏结束后回到游戏主界面
    public GameObject MainInterfaceStartGameGuideGO;//第一次升级后，回到游戏主界面开始游戏
    public GameObject CharaterDetailGuideGO;//第一次开始游戏结束后，显示人物详细信息界面，并升级
    public GameObject GameRebornGuideGO;//第一次开始游戏遇到障碍物了
    public GameObject GameEndingScoreNextGuideGO;
    public GameObject GameEndingScoreCloseGuideGO;
    public GameObject GamePlayerUIAttackGuideGO;//游戏开始后教授怎么攻击
    public GameObject GamePlayerUIJumpGuideGO;//游戏开始并翻滚屏幕显示之后，教授怎么使用翻滚，右滑，
    public GameObject LeftRoleGuideGO;//选择第二个关卡教授选择武器
	/// <summary>
	/// Every step reuses this one hand. Each ShowHandAnim call repositions it and starts a new
	/// looping sequence, and Hide removes every sequence that has the id HandQuence.
	/// </summary>
	public GameObject HandGO;
    public GameObject GamePlayerUIShowTextGuideGO;//第一次翻滚屏显示下面的信息
	public GameObject ModelBoxGuideGO;
    public GameObject BackGuideGO;//第二次遇到障碍结束后 点击返回
	public GameObject MainInterfacePetUpgradeGuideGO;
	public GameObject PetDetailUpgradeGuideGO;
    public GameObject NewPlayerGuideGO;//新关卡玩家引导提示

    /// <summary>
    /// Scaled up from zero by ShowBubbleTip, and hidden while MoveAnim slides a button in.
    /// </summary>
    public Transform BubbleTran;//气泡父物体

    public EasyFontTextMesh TipText;//气泡内的文字
    public EasyFontTextMesh RebornText;
    public EasyFontTextMesh MainInterfaceUpgradeCountText;
    public EasyFontTextMesh CharaterDetailUpgradeCountText;

    private UIGuideType guideType;
    /// <summary>
    /// ShowAnim sets this for the two in-game control guides and MoveAnim uses it. iconPos holds
    /// the button's authored position while the button is moved to the origin and slid back.
    /// </summary>
    private Transform iconTran;
    private Vector3 iconPos;

    //手部指示动作相关参数
    private Vector3 LeftUpHandPos = new Vector3(-40f, 35f, 0f);
    private Vector3 RightUpHandPos = new Vector3(40f, 35f, 0f);
    private Vector3 LeftDownHandPos = new Vector3(-50f, -10f, 0f);
    private Vector3 RightDownHandPos = new Vector3(50f, -10f, 0f);

    /// <summary>
    /// Z angles in degrees, applied through eulerAngles. ShowHandAnim also mirrors the two left
    /// variants with a -1 X scale.
    /// </summary>
    private Vector3 LeftUpHandRotation = new Vector3(0, 0, 270f);
    private Vector3 RightUpHandRotation = new Vector3(0, 0, 90f);
    private Vector3 LeftDownHandRotation = new Vector3(0, 0, 330f);
    private Vector3 RightDownHandRotation = new Vector3(0, 0, 30f);

    /// <summary>
    /// Tween end points, each 20 units further out on both axes than its start offset. LeftUp, for
    /// example, goes from (-40,35) to (-60,55). With Yoyo looping, the hand moves diagonally toward
    /// and away from the button.
    /// </summary>
    private Vector3 LeftUpMovePos = new Vector3(-60f, 55f, 0f);
    private Vector3 RightUpMovePos = new Vector3(60f, 55f, 0f);
    private Vector3 LeftDownMovePos = new Vector3(-70f, -30f, 0f);
    private Vector3 RightDownMovePos = new Vector3(70f, -30f, 0f);

    /// <summary>
    /// Also moves the box to GlobalConst.ShowPos. The price icon and amount must be written here
    /// before the character or pet upgrade guide can show correct costs.
    /// </summary>
    public override void Init() {
        Instance = this;
        transform.localPosition = GlobalConst.ShowPos;

        var TempImage = goCharaterDetailGuideBtn.transform.Find("UpgradeType").GetComponent<tk2dSprite>();
        var TempCount = goCharaterDetailGuideBtn.transform.Find("UpgradeCount").GetComponent<EasyFontTextMesh>();
        string spriteID = string.Empty;
        // Any upgrade type other than "Coin" shows the jewel icon.
        if (ModelData.Instance.GetUpgradeType (102).CompareTo ("Coin") == 0) {
            spriteID = "coin_icon";
        } else {
            spriteID = "jewel_icon";
        }
        TempImage.SetSprite(spriteID);
        TempCount.text = ModelData.Instance.GetUpgradeCount (102).ToString ();

		TempImage = PetDetailUpgradeGuideBtn.transform.Find("UpgradeType").GetComponent<tk2dSprite>();
		TempCount = PetDetailUpgradeGuideBtn.transform.Find("UpgradeCount").GetComponent<EasyFontTextMesh>();
		// Same coin-or-jewel choice for the pet button, with the cost read from PetData. Both
		// displays read the same ids that the upgrade handlers below use for their top-ups, so a
		// change to one must be matched in the other.
		string Currency = PetData.Instance.GetCostType (101);
		string TempSpriteID = string.Empty;
		if (Currency.CompareTo ("Coin") == 0) {
			TempSpriteID = "coin_icon";
		} 
		else {
			TempSpriteID = "jewel_icon";
		}
		TempImage.SetSprite(TempSpriteID);
		TempCount.text = PetData.Instance.GetCostCount (101).ToString ();
    }

    public void SetUpgradeCount() { }

    /// <summary>
    /// Reads all bubble content for a text id from GuideTextData and forwards it to ShowBubbleTip.
    /// Only ids 2, 3 and 4 play a sound first; ids 1 and 5 and any other id play nothing.
    /// </summary>
    public void ShowBubbleTipByID(int id) {
        // 播放对话框音效

        switch (id) {
            case 1:
                break;
            case 2:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.GuideFirstLevelUp);
                break;
            case 3:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.GuideSecondGame);
                break;
            case 4:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.GuidePet);
                break;
            case 5:
                break;
        }

        string str = GuideTextData.Instance.GetText(id);
        Vector3 pos = GuideTextData.Instance.GetPosition(id);
        float xscale = GuideTextData.Instance.GetXScale(id);
        string roleImage = GuideTextData.Instance.GetRoleImage(id);
        ShowBubbleTip(str, pos, xscale, roleImage);
    }

    /// <summary>
    /// XScale is used twice: as the text's own scale, and as the end scale of the bubble's pop-in.
    /// </summary>
    public void ShowBubbleTip(string tipStr, Vector3 showPos, float XScale = 1f, string roleImage = null) {
        BubbleTran.gameObject.SetActive(true);
        TipText.text = tipStr;
        BubbleTran.localPosition = showPos;
        TipText.transform.localScale = new Vector3(XScale, 1f, 1f);
        // With a null roleImage, the first tk2dSprite under the bubble keeps the sprite it already
        // shows.
        if (roleImage != null) {
            BubbleTran.transform.GetComponentInChildren<tk2dSprite>().SetSprite(roleImage);
        }
        // Resetting the scale to zero before the 0.3s linear tween makes every call pop in from
        // nothing, even when the bubble is already visible.
        BubbleTran.localScale = Vector3.zero;
        BubbleTran.DOScale(new Vector3(XScale, 1f, 1f), 0.3f).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Slide-in variant for the two in-game control guides. It shows the box, activates the panel,
    /// records the panel's button as iconTran and starts MoveAnim, which brings the button into
    /// place.
    /// </summary>
    public void ShowAnim(UIGuideType guideType) {
        if (GlobalConst.SceneName == SceneStyle.UIScene) {
            UIManager.Instance.Show(UIBoxType.GameGuideBox);
        }
        else {
            GameUIManager.Instance.Show(UIBoxType.GameGuideBox);
        }
        // The hand stays hidden until MoveAnim ends, so it does not point at the button while the
        // button is still moving.
        HandGO.SetActive(false);
        switch (guideType) {
            case UIGuideType.GamePlayerUILeftGuide:
			GamePlayerUIAttackGuideGO.SetActive(true);
                iconTran = goGamePlayerUIAttackGuideBtn.transform;
                break;
            case UIGuideType.GamePlayerUIRightGuide:
			GamePlayerUIJumpGuideGO.SetActive(true);
                iconTran = goGamePlayerUIJumpGuideBtn.transform;
                break;
        }
        StartCoroutine(MoveAnim(guideType));      
    }

    /// <summary>
    /// Sets the hand's start position, rotation and mirroring from the direction, then loops a 0.5s
    /// move to the farther offset and back. For RightDown on a target at (100,0), the hand starts
    /// at (150,-10) and swings to (170,-30).
    /// </summary>
    private void ShowHandAnim(DirectionType directionType, Transform targetTran) {
        HandGO.SetActive(true);
        // With int.MaxValue loops the sequence does not end on its own; the id is how Hide stops
        // it. The id is shared, so if this is called twice before Hide, a single Kill removes both
        // sequences.
        Sequence HandSequence = DOTween.Sequence().SetLoops(int.MaxValue, LoopType.Yoyo).SetId("HandQuence");
        switch (directionType) {
            case DirectionType.LeftUp:
                HandGO.transform.localPosition = targetTran.localPosition + LeftUpHandPos;
                HandGO.transform.eulerAngles = LeftUpHandRotation;
                // The -1 X scale mirrors the hand for the left-hand directions.
                HandGO.transform.localScale = new Vector3(-1f, 1f, 1f);
                HandSequence.Append(HandGO.transform.DOLocalMove(targetTran.localPosition + LeftUpMovePos, 0.5f));
                break;
            case DirectionType.RightUp:
                HandGO.transform.localPosition = targetTran.localPosition + RightUpHandPos;
                HandGO.transform.eulerAngles = RightUpHandRotation;
                HandGO.transform.localScale = Vector3.one;
                HandSequence.Append(HandGO.transform.DOLocalMove(targetTran.localPosition + RightUpMovePos, 0.5f));
                break;
            case DirectionType.LeftDown:
                HandGO.transform.localPosition = targetTran.localPosition + LeftDownHandPos;
                HandGO.transform.eulerAngles = LeftDownHandRotation;
                HandGO.transform.localScale = new Vector3(-1f, 1f, 1f);
                HandSequence.Append(HandGO.transform.DOLocalMove(targetTran.localPosition + LeftDownMovePos, 0.5f));
                break;
            case DirectionType.RightDown:
                HandGO.transform.localPosition = targetTran.localPosition + RightDownHandPos;
                HandGO.transform.eulerAngles = RightDownHandRotation;
                HandGO.transform.localScale = Vector3.one;
                HandSequence.Append(HandGO.transform.DOLocalMove(targetTran.localPosition + RightDownMovePos, 0.5f));
                break;
        }
        HandSequence.Play();
    }

    /// <summary>
    /// Takes about one second in all. The button jumps to the panel origin with its collider and
    /// the bubble turned off, waits 0.5s, slides back over 0.5s, then both are re-enabled.
    /// </summary>
    private IEnumerator MoveAnim(UIGuideType guideType) {
        iconPos = iconTran.localPosition;
        iconTran.localPosition = Vector3.zero;
        // With the BoxCollider off, the button cannot be clicked while it is away from its place.
        iconTran.GetComponent<BoxCollider>().enabled = false;
        BubbleTran.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        iconTran.DOLocalMove(iconPos, 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f);
        iconTran.GetComponent<BoxCollider>().enabled = true;
        BubbleTran.gameObject.SetActive(true);
        // Only the right-side control guide gets a hand afterwards, placed to the lower left of
        // the button.
        switch (guideType) {
            case UIGuideType.GamePlayerUILeftGuide:
                yield break;
            case UIGuideType.GamePlayerUIRightGuide:
                ShowHandAnim(DirectionType.LeftDown, iconTran);
                break;
            default:
                yield break;
        }
    }

    public override void Back() {
    }

    /// <summary>
    /// Only asks the scene's UI manager to hide the box. Hide(UIGuideType) calls this first and
    /// then does the per-step cleanup.
    /// </summary>
    public override void Hide() {
        if (GlobalConst.SceneName == SceneStyle.UIScene) {
            UIManager.Instance.Hide(UIBoxType.GameGuideBox);
        }
        else {
            GameUIManager.Instance.Hide(UIBoxType.GameGuideBox);
        }
        
    }

    /// <summary>
    /// Turns off the Android back-key flag while the guide is up; Hide(UIGuideType) turns it back
    /// on.
    /// </summary>
    public override void Show() {
        PublicSceneObject.Instance.IsReceiveAndroidBackKeyEvent = false;
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 显示UI引导界面
    /// </summary>
    /// <param name="guideType">界面引导类型</param>
    /// <param name="gameGuideType">游戏引导类型</param>
    public void Show(UIGuideType guideType, GameGuideType gameGuideType = GameGuideType.Null) {
        // Same scene check as in Hide, so a guide shown in the UI scene goes through UIManager and
        // any other guide goes through GameUIManager.
        if (GlobalConst.SceneName == SceneStyle.UIScene) {
            UIManager.Instance.Show(UIBoxType.GameGuideBox);
        }
        else {
            GameUIManager.Instance.Show(UIBoxType.GameGuideBox);
        }

        //发送界面引导统计
        CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Guide, "UIGuide", guideType.ToString() + " max_level" + SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel());
     
        // Each case turns on one panel, and most also start the hand on that panel's button. The
        // two in-game control cases show no hand here; ShowAnim supplies their slide-in.
        // NewPlayerGuide passes gameGuideType on to its own component.
        switch (guideType) {
            case UIGuideType.LevelInfoGuide:
                LevelInfoGuideGO.SetActive(true);
                ShowHandAnim(DirectionType.RightDown, goLevelInfoGuideBtn.transform);
                break;
            case UIGuideType.MainInterfaceUpgradeGuide:
                SetUpgradeCount();
			MainInterfaceUpgradeGuideGO.SetActive(true);
                ShowHandAnim(DirectionType.RightDown, goMainInterfaceUpgradeGuideBtn.transform);
                break;
            case UIGuideType.MainInterfaceStartGameGuide:
			MainInterfaceStartGameGuideGO.SetActive(true);
                ShowHandAnim(DirectionType.RightDown, goMainInterfaceStartGameGuideBtn.transform);
                break;
            case UIGuideType.CharaterDetailGuide:
                SetUpgradeCount();
			CharaterDetailGuideGO.SetActive(true);
                ShowHandAnim(DirectionType.RightDown, goCharaterDetailGuideBtn.transform);
                break;
            case UIGuideType.GameRebornGuide:
			GameRebornGuideGO.SetActive(true);
                // Unless the build is flagged as having no auto gift, the reborn button is
                // restyled in place before the hand is placed: moved to (0,-130), given the
                // btn_gift sprite at 0.8 scale and a size-28 label. Because ShowHandAnim reads the
                // button's position, the hand follows the moved button.
                if (!AutoGiftChecker.IsNoAutoGiftVer) {
                    goGameRebornGuideBtn.transform.localPosition = new Vector3(0, -130f, 0);
                    goGameRebornGuideBtn.GetComponentInChildren<tk2dSprite>().SetSprite("btn_gift");
                    goGameRebornGuideBtn.GetComponentInChildren<tk2dSprite>().scale = Vector3.one * 0.8f;
                    goGameRebornGuideBtn.GetComponentInChildren<tk2dSprite>().transform.localPosition = new Vector3(0, 0, 0);
                    goGameRebornGuideBtn.GetComponentInChildren<EasyFontTextMesh>().FontSize = 28;
                    goGameRebornGuideBtn.GetComponentInChildren<EasyFontTextMesh>().Size = 28;
                    goGameRebornGuideBtn.GetComponentInChildren<EasyFontTextMesh>().OutlineColor = new Color(0.47058824f, 0.043137256f, 0.15686275f, 1f);
                }
                ShowHandAnim(DirectionType.RightDown, goGameRebornGuideBtn.transform);
                break;
            case UIGuideType.GameEndingScoreNextGuide:
			GameEndingScoreNextGuideGO.SetActive(true);
                ShowHandAnim(DirectionType.RightUp, goGameEndingScoreNextGuideBtn.transform);
                break;
            case UIGuideType.GameEndingScoreCloseGuide:
			GameEndingScoreCloseGuideGO.SetActive(true);
                ShowHandAnim(DirectionType.LeftDown, goGameEndingScoreCloseGuideBtn.transform);
                break;
            case UIGuideType.GamePlayerUILeftGuide:
			GamePlayerUIAttackGuideGO.SetActive(true);
                break;
            case UIGuideType.GamePlayerUIRightGuide:
			GamePlayerUIJumpGuideGO.SetActive(true);
                break;
            case UIGuideType.GamePlayerUIShowTextGuide:
			GamePlayerUIShowTextGuideGO.SetActive(true);
                ShowHandAnim(DirectionType.LeftUp, goUIShowTextBtn.transform);
                break;
            case UIGuideType.LeftRoleGuide:
			LeftRoleGuideGO.SetActive(true);
                ShowHandAnim(DirectionType.LeftDown, goLeftRoleGuideBtn.transform);
                break;
		case UIGuideType.ModelBoxGuide:
			ModelBoxGuideGO.SetActive(true);
			ShowHandAnim(DirectionType.RightDown,ModelBoxGuideBtn.transform);
			break;
		case UIGuideType.BackGuide:
			BackGuideGO.SetActive(true);
			ShowHandAnim(DirectionType.LeftDown,BackGuideBtn.transform);
			break;
		case UIGuideType.MainInterfacePetUpgradeGuide:
			MainInterfacePetUpgradeGuideGO.SetActive(true);
			ShowHandAnim(DirectionType.RightDown,MainInterfacePetUpgradeGuideBtn.transform);
			break;
		case UIGuideType.PetDetailUpgradeGuide:
			PetDetailUpgradeGuideGO.SetActive(true);
			ShowHandAnim(DirectionType.RightUp,PetDetailUpgradeGuideBtn.transform);
			break;
        case UIGuideType.NewPlayerGuide:
            NewPlayerGuideGO.SetActive(true);
            NewPlayerGuideGO.GetComponent<NewPlayerGuide>().Show(gameGuideType);
            break;
        }
    }

    /// <summary>
    /// Starts the guide step of the screen just shown while its flag says it isn't done, at the
    /// challenge level its handlers imply: the main interface's start at the first level (where it
    /// offers no sign-in), the hero upgrade at 2 (BackGuide goes on to the model box), the pet
    /// upgrade at 3 (BackGuide ends there), the role choice at 4 (LevelInfoGuideBtnOnClick ends the
    /// menu guide), and the result's next and then close steps on a win up to 5 (the close step is
    /// marked done there).
    /// </summary>
    public void ShowScreenGuide(UIBoxType boxType) {
        PlayerData data = SingletonBase<PlayerData>.Instance;
        int level = data.GetCurrentChallengeLevel();
        switch (boxType) {
            case UIBoxType.MainInterface:
                if (level == 1 && data.GetUIGuideState(UIGuideType.MainInterfaceStartGameGuide)) {
                    Show(UIGuideType.MainInterfaceStartGameGuide);
                }
                break;
            case UIBoxType.CharacterSelectBox:
                // This branch is gated by the CharaterDetailGuide flag but shows
                // MainInterfaceUpgradeGuide. That step chains into CharaterDetailGuide, which is
                // where the flag is finally cleared.
                if (level == 2 && data.GetUIGuideState(UIGuideType.CharaterDetailGuide)) {
                    Show(UIGuideType.MainInterfaceUpgradeGuide);
                    ShowBubbleTipByID(2);
                }
                else if (level == 3 && data.GetUIGuideState(UIGuideType.PetDetailUpgradeGuide)) {
                    Show(UIGuideType.MainInterfacePetUpgradeGuide);
                    ShowBubbleTipByID(4);
                }
                else if (level == 4 && data.GetUIGuideState(UIGuideType.LeftRoleGuide)) {
                    Show(UIGuideType.LeftRoleGuide);
                }
                break;
            case UIBoxType.ScoreBox:
                // Both branches share the level cap. While the next step's flag is still set it
                // wins, so a single result screen never shows both steps.
                if (level <= 5 && data.GetUIGuideState(UIGuideType.GameEndingScoreNextGuide)) {
                    Show(UIGuideType.GameEndingScoreNextGuide);
                }
                else if (level <= 5 && data.GetUIGuideState(UIGuideType.GameEndingScoreCloseGuide)) {
                    Show(UIGuideType.GameEndingScoreCloseGuide);
                }
                break;
        }
    }

    /// <summary>
    /// Must be started with StartCoroutine. It hides the given step after delayTime seconds of
    /// scaled game time.
    /// </summary>
    public IEnumerator HideInvoke(float delayTime,UIGuideType type) {
        yield return new WaitForSeconds(delayTime);
        Hide(type);
    }

    /// <summary>
    /// Runs in this order: manager hide, back key re-enabled, box and bubble off, hand sequences
    /// killed, then the step's panel off. Deactivating the whole box also stops any coroutine
    /// running on it, such as MoveAnim.
    /// </summary>
    public void Hide(UIGuideType guideType) {
        Hide();
        PublicSceneObject.Instance.IsReceiveAndroidBackKeyEvent = true;
        
        gameObject.SetActive(false);
        BubbleTran.gameObject.SetActive(false);
        // HandGO itself is left active. The next ShowHandAnim repositions it, and ShowAnim hides
        // it.
        DG.Tweening.DOTween.Kill("HandQuence");
        switch (guideType) {
            case UIGuideType.LevelInfoGuide:
                LevelInfoGuideGO.SetActive(false);
                break;
            case UIGuideType.MainInterfaceUpgradeGuide:
                MainInterfaceUpgradeGuideGO.SetActive(false);
                break;
            case UIGuideType.MainInterfaceStartGameGuide:
                MainInterfaceStartGameGuideGO.SetActive(false);
                break;
            case UIGuideType.CharaterDetailGuide:
                CharaterDetailGuideGO.SetActive(false);
                break;
            case UIGuideType.GameRebornGuide:
                GameRebornGuideGO.SetActive(false);
                break;
            case UIGuideType.GameEndingScoreNextGuide:
                GameEndingScoreNextGuideGO.SetActive(false);
                break;
            case UIGuideType.GameEndingScoreCloseGuide:
                GameEndingScoreCloseGuideGO.SetActive(false);
                break;
            case UIGuideType.GamePlayerUILeftGuide:
                GamePlayerUIAttackGuideGO.SetActive(false);
                break;
            case UIGuideType.GamePlayerUIRightGuide:
                GamePlayerUIJumpGuideGO.SetActive(false);
                break;
            case UIGuideType.GamePlayerUIShowTextGuide:
                GamePlayerUIShowTextGuideGO.SetActive(false);
                break;
            case UIGuideType.LeftRoleGuide:
                LeftRoleGuideGO.SetActive(false);
                break;
		case UIGuideType.ModelBoxGuide:
			ModelBoxGuideGO.SetActive(false);
			break;
		case UIGuideType.BackGuide:
			BackGuideGO.SetActive(false);
			break;
		case UIGuideType.MainInterfacePetUpgradeGuide:
			MainInterfacePetUpgradeGuideGO.SetActive(false);
			break;
		case UIGuideType.PetDetailUpgradeGuide:
			PetDetailUpgradeGuideGO.SetActive(false);
			break;
        case UIGuideType.NewPlayerGuide:
            NewPlayerGuideGO.SetActive(false);
            break;
        }
    }

    /// <summary>
    /// At any level other than 4, no flag is cleared here, but the game still starts through
    /// LevelInfoBoxControl.
    /// </summary>
    private void LevelInfoGuideBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide(UIGuideType.LevelInfoGuide);
		if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == 4)
		{
			SingletonBase<PlayerData>.Instance.SetUIGuideToFalse(UIGuideType.LevelInfoGuide);
			SingletonBase<PlayerData>.Instance.SetUIGuideToFalse(UIGuideType.LeftRoleGuide);
			// Marks the whole UI guide as finished, after both the level-info and role-choice
			// flags have been cleared.
			SingletonBase<PlayerData>.Instance.SetIsUIGuideEndToTrue();
		}
        LevelInfoBoxControl.Instance.StartGameBtOnClick();
    }

    /// <summary>
    /// The step is hidden before the real upgrade runs. CharaterDetailGuide appears only from the
    /// dialog's completion callback, so the next step waits until the middle dialog has finished.
    /// </summary>
    private void MainInterfaceUpgradeGuideBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide(UIGuideType.MainInterfaceUpgradeGuide);
        ModelInfo.Instance.UpgradeOnClick();
        UIManager.Instance.Show(UIBoxType.DialogBox);
        DialogBox.Instance.ShowUIMiddleDialog(

           (alldialogshowTime) => 
           {
               Show(UIGuideType.CharaterDetailGuide);
           }
        );
    }

    /// <summary>
    /// The flag is cleared before the mode screen opens, so ShowScreenGuide will not offer this
    /// step on the next MainInterface visit.
    /// </summary>
    private void MainInterfaceStartGameGuideBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide(UIGuideType.MainInterfaceStartGameGuide);
        SingletonBase<PlayerData>.Instance.SetUIGuideToFalse(UIGuideType.MainInterfaceStartGameGuide);
        MainInterfaceControl.Instance.EnterModelBtOnClick();
    }

    /// <summary>
    /// Makes sure the scripted upgrade is affordable by granting exactly the shortfall. For
    /// example, a price of 300 coins with 120 held adds 180, so the balance is 300 before
    /// UpgradeOnClick spends it.
    /// </summary>
    private void CharaterDetailGuideBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide(UIGuideType.CharaterDetailGuide);
        int price = ModelData.Instance.GetUpgradeCount(102);
        if (ModelData.Instance.GetUpgradeType(102).CompareTo("Coin") == 0) {
            int coin = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin);
            if (coin < price) {
                SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, price - coin);
            }
        }
        else {
            int jewel = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel);
            if (jewel < price) {
                SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Jewel, price - jewel);
            }
        }
        // The flag is cleared before the upgrade call. BackGuide with bubble 11 follows once the
        // end dialog finishes.
        SingletonBase<PlayerData>.Instance.SetUIGuideToFalse(UIGuideType.CharaterDetailGuide);
        CharacterDetailBox.Instance.UpgradeOnClick();
        UIManager.Instance.Show(UIBoxType.DialogBox);
        DialogBox.Instance.ShowUIEndDialog(
            (alldialogshowTime) =>
            {
                Show(UIGuideType.BackGuide);
                ShowBubbleTipByID(11);
            }
            );
    }

    /// <summary>
    /// The flag is cleared first, then the run is revived through RebornBox.
    /// </summary>
    private void GameRebornGuideBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide(UIGuideType.GameRebornGuide);
        SingletonBase<PlayerData>.Instance.SetUIGuideToFalse(UIGuideType.GameRebornGuide);
        RebornBox.Instance.Reborn();
    }

    /// <summary>
    /// Only hides the step and clears its flag; it takes no action on the result screen itself.
    /// </summary>
    private void GameEndingScoreNextGuideBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide(UIGuideType.GameEndingScoreNextGuide);
        SingletonBase<PlayerData>.Instance.SetUIGuideToFalse(UIGuideType.GameEndingScoreNextGuide);
    }

    private void GameEndingScoreCloseGuideBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide(UIGuideType.GameEndingScoreCloseGuide);
        // At any other level the flag stays set, so ShowScreenGuide keeps showing this step on
        // later result screens while the level is 5 or below.
        if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == 5) {
            SingletonBase<PlayerData>.Instance.SetUIGuideToFalse(UIGuideType.GameEndingScoreCloseGuide);
        }
    }

    /// <summary>
    /// Unlike most handlers here, it plays no click sound and calls DialogBox.Init before the begin
    /// dialog. The model-box step and the camera depth change both wait for that dialog's callback.
    /// </summary>
    private void LeftRoleGuideBtnOnClick() {
        Hide(UIGuideType.LeftRoleGuide);
        CharacterSelectBox.Instance.LeftBtnOnClick();
        UIManager.Instance.Show(UIBoxType.DialogBox);
        DialogBox.Instance.Init();
        DialogBox.Instance.ShowUIBeginDialog(
            (alldialogshowTime) =>
            {
                Show(UIGuideType.ModelBoxGuide);
                ShowBubbleTipByID(5);
                ActorCameraController.Instance.SetCameraDepth(5);
            }
            );
    }

	/// <summary>
	/// Goes straight to CharacterSelectBox's start action and clears no flag.
	/// </summary>
	private void ModelBoxGuideBtnOnClick()
	{
		 Hide(UIGuideType.ModelBoxGuide);
         CharacterSelectBox.Instance.StartGameOnClick();
        
	}

	/// <summary>
	/// Both upgrade chains reach this BackGuide, so the level decides what follows. At level 3 it
	/// only sets the actor camera depth to 2; at any other level it continues to ModelBoxGuide with
	/// bubble 3.
	/// </summary>
	private void BackGuideBtnOnClick()
	{
		Hide(UIGuideType.BackGuide);
		MoneyBox.Instance.BackOnClick();

        int level = SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel();
        if (level == 3)
        {
            ActorCameraController.Instance.SetCameraDepth(2);
        }
        else {
            Show(UIGuideType.ModelBoxGuide);
            ShowBubbleTipByID(3);
        }
		
	}

    /// <summary>
    /// Hide has already killed the hand tween; turning HandGO off also removes the hand left at its
    /// last position.
    /// </summary>
    private void GamePlayerUIShowTextGuideBtnOnClick() {
        Hide(UIGuideType.GamePlayerUIShowTextGuide);
        HandGO.SetActive(false);
    }

	/// <summary>
	/// Opens the pet box and moves straight to PetDetailUpgradeGuide without waiting for a dialog.
	/// The pet detail step is the one that clears the flag.
	/// </summary>
	private void MainInterfacePetUpgradeGuideOnClick()
	{
		Hide(UIGuideType.MainInterfacePetUpgradeGuide);
		ModelInfo.Instance.PetBoxOnClick();
		Show(UIGuideType.PetDetailUpgradeGuide);

	}

	/// <summary>
	/// Uses the same shortfall top-up as the character upgrade, with PetData's cost. For example, a
	/// cost of 5 jewels with 2 held grants 3. Here the flag is cleared after the upgrade call, and
	/// bubble 13 follows the end dialog.
	/// </summary>
	private void PetDetailUpgradeGuideOnClick()
	{
		  Hide(UIGuideType.PetDetailUpgradeGuide);

		int price = PetData.Instance.GetCostCount (101);
		if (PetData.Instance.GetCostType (101).CompareTo ("Coin") == 0) 
		{
			int coin = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin);
			if (coin < price) 
			{
				SingletonBase<PlayerData>.Instance.AddItemNum (PlayerData.ItemType.Coin,price - coin);
			}
		} 
		else
		{
			int jewel = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel);
			if (jewel < price) 
			{
				SingletonBase<PlayerData>.Instance.AddItemNum (PlayerData.ItemType.Jewel,price - jewel);
			}
		}

		PetBox.Instance.UpgradeOnClick ();

		SingletonBase<PlayerData>.Instance.SetUIGuideToFalse (UIGuideType.PetDetailUpgradeGuide);

        UIManager.Instance.Show(UIBoxType.DialogBox);
        DialogBox.Instance.ShowUIEndDialog(
            (alldialogshowTime) =>
            {
                Show(UIGuideType.BackGuide);
                ShowBubbleTipByID(13);
            }
            );
	}
   
}
