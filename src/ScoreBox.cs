/*
 * Shows the end-of-level result box. Show picks the win or lose content, reports achievements, and
 * calls InitXunBaoData. That method pays out the boosted coins, score, eggs and fruits. On a win,
 * a 0.5 s coroutine then records stars, plays the star effects and steps through per-star rewards
 * and gifts. On a loss, it may open the one-key upgrade offer instead. The buttons at the end hide
 * the box and load a scene chosen through GlobalConst.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 结算界面
/// </summary>
public class ScoreBox : UIBoxBase {

    public GameObject WinContent;
    public GameObject LoseContent;
    public Transform FrontStar;
    public Transform LevelGetObjectContain;

    public ParticleSystem XunBaoWinPS;
    public ParticleSystem XunBaoFirework;

    public static ScoreBox Instance;

    public EasyFontTextMesh levelScoreCount;
    public EasyFontTextMesh levelCoinCount;
    public EasyFontTextMesh levelAddCoinPercent;
    public EasyFontTextMesh levelAddScorePercent;

    [HideInInspector]
    public bool payBoxHide = false;

    [HideInInspector]
    public Vector3 FronStarTempScale;
    Transform FronStarTempTran;
    ParticleSystem FronStarParticle;

    /// <summary>
    /// Set false by ShowStarAward and true elsewhere when a reward is collected. SetLevelAwardIE
    /// waits on it, and on IsTheLastAward, before moving on.
    /// </summary>
    public bool isGetAward = false;
    public bool IsTheLastAward = false;

    [HideInInspector]
    public Vector3 getAwardTempScale;
    Transform getAwartTran;

    int CurLevel;

    /// <summary>
    /// The star count stored before this run. Only stars numbered above it and up to StarCount are
    /// newly earned.
    /// </summary>
    int OldStarCount;
    int StarCount;

    bool showWuJinFlag = false;

    public override void Init() {
        Instance = this;
    }

    public override void Show() {
        base.Show();
        MonoSingletonBase<PublicSceneObject>.Instance.IsReceiveAndroidBackKeyEvent = true;

        if (!MonoSingletonBase<GameData>.Instance.isWin) {
            WinContent.SetActive(false);
            LoseContent.SetActive(true);
        } else {
			WinContent.SetActive(true);
            LoseContent.SetActive(false);

            MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.LevelClean_Total, SingletonBase<PlayerData>.Instance.GetSelectedLevel());
            MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.Victory_Count_Total, 1);

            // For this pay version, a win forces the current challenge level to 40.
            if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangDian) {
                int needUnlock = 40;
                if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() != needUnlock) {
                    SingletonBase<PlayerData>.Instance.SetCurrentChallengeLevel(needUnlock);
                    for (int i = 1; i < needUnlock; i++) {
                        if (SingletonBase<PlayerData>.Instance.GetLevelStarState((i)) == 0) {
                            SingletonBase<PlayerData>.Instance.SetLevelStarState((i), 0);
                        }
                    }
                }
            }
        }

        // Reads the stored star state and pays out rewards, so it must run after the win/lose
        // content is chosen and before the achievement totals below.
        InitXunBaoData();

        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.KillSmallStrange_Count_Total, MonoSingletonBase<GameData>.Instance.KillLittleCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.KillBoss_Count_Total, MonoSingletonBase<GameData>.Instance.KillBigCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectScore_Total, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectScore_Single, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectCoin_Single, (int)MonoSingletonBase<GameData>.Instance.CollectCoin);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.UseItem_Count_Total, MonoSingletonBase<GameData>.Instance.UsePropsCounts);

        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetCoin, (int)MonoSingletonBase<GameData>.Instance.CollectCoin);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetScore, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
    }


    public override void Hide() {
        base.Hide();
        // Also tells the manager to hide this box type, so closing through any button goes through
        // the same path.
        GameUIManager.Instance.Hide(UIBoxType.ScoreBox);
    }

    public override void Back() {
        // The back key only plays a click; it does not close the box.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
    }

    private void InitXunBaoData() {
        CurLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        payBoxHide = false;
        // Stars come from the mission state for this run. A loss always counts as zero, so no star
        // rewards are granted.
        StarCount = MissionState.Instance.MissionAlreadyGet;
        if (!MonoSingletonBase<GameData>.Instance.isWin) {
            StarCount = 0;
        }

        if (StarCount > 0 && QualitySetting.IsHighQuality) {
            XunBaoWinPS.Play();
        }

        // Read before SetFrontStar overwrites it, so the later comparisons see the previous best.
        OldStarCount = SingletonBase<PlayerData>.Instance.GetLevelStarState(CurLevel);

        if (MonoSingletonBase<GameData>.Instance.isWin) {
            for (int i = 1; i <= 3; i++) {
                FrontStar.Find("Star" + i).gameObject.SetActive(false);
            }
        }
        // Collected eggs move into the inventory, and the counter is cleared so a second call adds
        // nothing more.
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.ColorEgg, MonoSingletonBase<GameData>.Instance.curEggCount);
        MonoSingletonBase<GameData>.Instance.curEggCount = 0;

        SetGetInGame();
        SetLevelGet();

        if (MonoSingletonBase<GameData>.Instance.isWin) {
            MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.LevelFinish, 1);
            // Started by name so it can be stopped by name; the win path continues in SetFrontStar
            // after a short delay.
            StartCoroutine("InitXunBaoDataIE");
        } else {
            ShowOneKeyFull();
        }

        if (MonoSingletonBase<GameData>.Instance.isWin) {
            CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Level_, CurLevel.ToString(), "关卡结果", "胜利", "星星数目", StarCount.ToString());
            CollectInfoEvent.FinishLevel(CurLevel);
        } else {
            CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Level_, CurLevel.ToString(), "关卡结果", "失败", "星星数目", StarCount.ToString());
            CollectInfoEvent.FailLevel(CurLevel);
        }
    }

    private void ShowOneKeyFull() {
        // The offer appears only after a loss, only outside three pay versions and only from
        // challenge level 5. It also needs the selected model to be below its max level.
        if (MonoSingletonBase<GameData>.Instance.isWin) {
            return;
        }

        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe) {
            return;
        }

        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.ChangWan) {
            return;
        }

        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangDian) {
            return;
        }

        if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() < 5) {
            return;
        }

        int modelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
        int curLevel = IDTool.GetModelLevel(modelId);
        int maxLevel = ModelData.Instance.GetMaxLevel(modelId);
        if (curLevel >= maxLevel) {
            return;
        }

        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_OneKeyFullLevel, GiftEventType.Auto);

        OneKeyFullLevelBox.Instance.InitData(SingletonBase<PlayerData>.Instance.GetSelectedModel());
        GameUIManager.Instance.Show(UIBoxType.OneKeyFullLevelBox);
    }

    private IEnumerator InitXunBaoDataIE() {
        // Input is blocked during the star sequence; SetLevelAwardIE later restores the dialog
        // layer.
        EventLayerController.Instance.SetEventLayer(EventLayer.Nothing);
        yield return new WaitForSeconds(0.5F);
        SetFrontStar();
    }

    private void SetFrontStar() {
        if (MonoSingletonBase<GameData>.Instance.isWin) {
            showWuJinFlag = false;
            // The challenge level advances only when the frontier level itself was won, capped at
            // MaxLevelCount. Replaying an earlier level leaves it unchanged.
            if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == SingletonBase<PlayerData>.Instance.GetSelectedLevel()) {
                if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == GlobalConst.UnLockWuJinLevel) {
                    showWuJinFlag = true;
                }
                int curChallengeLevel = SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel();
                if (curChallengeLevel < GlobalConst.MaxLevelCount) {
                    SingletonBase<PlayerData>.Instance.SetCurrentChallengeLevel((curChallengeLevel + 1));
                }
            }

            // The saved star state never goes down. For example, old 1 and new 3 stores 3 and
            // reports 2 new stars. Old 3 and new 2 stores nothing.
            if (StarCount >= OldStarCount) {
                SingletonBase<PlayerData>.Instance.SetLevelStarState(CurLevel, StarCount);
                if (StarCount > OldStarCount) {
                    MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.LevelStart_Count_Tota, (StarCount - OldStarCount));
                    if (StarCount == 3) {
                        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.ThreeStarLevel_Count_Total, 1);
                    }
                }
            }

            StartCoroutine("ShowFrontStarEffect");
        }
    }

    /// <summary>
    /// Stars up to StarCount appear one after another, 0.4 s apart, each with sound and particles;
    /// the rest are hidden. On high quality with at least one star, fireworks follow. Rewards start
    /// only after this finishes.
    /// </summary>
    IEnumerator ShowFrontStarEffect() {
        for (int i = 1; i <= 3; i++) {
            FronStarTempTran = FrontStar.Find("Star" + i);
            FronStarParticle = FronStarTempTran.Find("UI_xingxing").GetComponent<ParticleSystem>();
            if (i <= StarCount && MonoSingletonBase<GameData>.Instance.isWin) {
                // Stops any running tween tagged "StarScale" before the scale is set directly, so
                // nothing overrides it.
                DG.Tweening.DOTween.Kill("StarScale");
				FronStarTempScale = new Vector3(1.0f, 1.0f, 1.0f);
                FronStarTempTran.localScale = FronStarTempScale;
                FronStarTempTran.gameObject.SetActive(true);
				AudioManger.Instance.PlaySound(AudioManger.SoundName.Star);
                FronStarParticle.Play();
                yield return new  WaitForSeconds(0.4f);
            } else {
                FronStarTempTran.gameObject.SetActive(false);
            }
        }

        if (StarCount > 0 && QualitySetting.IsHighQuality && MonoSingletonBase<GameData>.Instance.isWin) {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.FireWork);
            XunBaoFirework.Play();
            yield return new  WaitForSeconds(0.5f);
        }
        GetLevelAward();
    }

    void UpdateStarScale() {
        // Applies the stored scale to whichever star ShowFrontStarEffect found last.
        FronStarTempTran.localScale = FronStarTempScale;
    }

    private void SetGetInGame() {

        // Each value is scaled by its bonus and rounded. For example, score 2000 with
        // scoreAddPercent 0.15 gives 2300, and its label reads 15%.
        int levelScoreCountInt = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.ScoreCount * (1.0f + MonoSingletonBase<GameData>.Instance.scoreAddPercent));
        int levelCoinCountInt = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.CollectCoin * (1.0f + MonoSingletonBase<GameData>.Instance.coinAddPercent));

        levelScoreCount.text = levelScoreCountInt.ToString();
        levelCoinCount.text = levelCoinCountInt.ToString();

        levelAddCoinPercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.coinAddPercent * 100) + "%加成";
        levelAddScorePercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.scoreAddPercent * 100) + "%加成";


        // The boosted values, not the raw ones, go into the inventory and into the activity checks
        // below.
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, levelCoinCountInt);
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Score, levelScoreCountInt);

        if (PlatformSetting.Instance.isOpenGamePlayingActivity) {
            // The activity score is cumulative: this run's boosted score is added to the stored
            // total.
            SingletonBase<PlayerData>.Instance.SetGamePlayingActivityScore(levelScoreCountInt + SingletonBase<PlayerData>.Instance.GetGamePlayingActivityScore());
        }

        if (PlatformSetting.Instance.isOpenLuckyNumbersActivity) {
            // These test the boosted score. For example, 2351 sets the "one" flag, and 2168 sets
            // both the "eight" and the "168" flags.
            if (levelScoreCountInt % 10 == 1) {
                SingletonBase<PlayerData>.Instance.SetLuckyNumbersOneState(true);
            } else if (levelScoreCountInt % 10 == 6) {
                SingletonBase<PlayerData>.Instance.SetLuckyNumbersSixState(true);
            } else if (levelScoreCountInt % 10 == 8) {
                SingletonBase<PlayerData>.Instance.SetLuckyNumbersEightState(true);
            }
            if (levelScoreCountInt % 1000 == 168) {
                SingletonBase<PlayerData>.Instance.SetLuckyNumbersOneSixEightState(true);
            }
        }
    }

    private void SetLevelGet() {
        // There are always five fruit slots, taken from the first five children of
        // LevelGetObjectContain. Empty slots are hidden, and filled ones are placed by slot index
        // and the total fruit count.
        for (int i = 0; i < 5; i++) {
            FruitStruct fruitStruct = PlayerInfo.Instance.GetFruitStruct(i);
            int fruitCount = PlayerInfo.Instance.GetFruitCount();
            Transform itemTran = LevelGetObjectContain.GetChild(i);
            if (fruitStruct.itemCount > 0) {
                //设置位置
                itemTran.localPosition = new Vector3(GlobalConst.GetFruitPosX(fruitCount,i), 0);
                itemTran.gameObject.SetActive(true);
                //设置水果图片
                tk2dSprite tempSprite = itemTran.GetComponent<tk2dSprite>();
                tk2dTextMesh countTx = itemTran.Find("CountText").GetComponent<tk2dTextMesh>();
                countTx.text = "X" + fruitStruct.itemCount;
                // The sprite name must equal the lowercased item type name.
                tempSprite.SetSprite(fruitStruct.itemType.ToString().ToLower());
                // Fruits are added to the inventory here, once per shown slot.
                SingletonBase<PlayerData>.Instance.AddItemNum(fruitStruct.itemType, fruitStruct.itemCount);
            } else {
                itemTran.gameObject.SetActive(false);
            }
        }
    }

    private void GetLevelAward() {
        // Grants the items for stars 1 to 3 straight away; SetLevelAwardIE then shows the matching
        // dialogs one at a time.
        for (int starIndex = 1; starIndex < 4; starIndex++) {
            GetLevelAward(starIndex);
        }
        StartCoroutine("SetLevelAwardIE");
    }

    private IEnumerator SetLevelAwardIE() {
        EventLayerController.Instance.SetEventLayer(EventLayer.FirstDialog);
        // The reward box opens up front only when new stars were earned. Otherwise the gift branch
        // below may open it.
        if (StarCount > OldStarCount) {
            GameUIManager.Instance.Show(UIBoxType.GameRewardBox);
        }
        for (int starIndex = 1; starIndex < 4; starIndex++) {
            ShowStarAward(starIndex);
            // Polls once per frame. ShowStarAward sets the flag true at once for stars that earned
            // nothing, so those do not wait.
            while (!isGetAward) {
                yield return 0;
            }
        }
        if (LevelData.Instance.GetIsShowABGift(CurLevel) || LevelData.Instance.GetIsShowEndLevelGfit(CurLevel)) {
            // A win without new stars has not opened the reward box yet, so it is opened here for
            // the gift.
            if (StarCount <= OldStarCount && MonoSingletonBase<GameData>.Instance.isWin) {
                GameUIManager.Instance.Show(UIBoxType.GameRewardBox);
            }
            GameRewardBox.Instance.InitData(AwardType.MiZhang, StarCount);
        } else {
            // With no gift for this level, both flags are set so the wait below ends at once.
            IsTheLastAward = true;
            isGetAward = true;
        }

        //判断礼包展示顺序，最后展示胜利界面
        while ((!isGetAward || !IsTheLastAward)) {
            yield return 0;
        }
        // Runs only after every star reward and any gift have been handled.
        GameGuideBox.Instance.ShowScreenGuide(UIBoxType.ScoreBox);
    }

    private void GetLevelAward(int starIndex) {

        // Takes the reward string for one star of the current level.
        string picKind = LevelData.Instance.GetLevelAwardStarStr(starIndex, CurLevel);
        // Entries are separated by '|'. Each entry, split on '=', must have at least four fields:
        // field 1 is an ItemType name and field 3 an integer count. Otherwise Parse throws or
        // indexing fails.
        string[] picKindArrary = picKind.Split(new char[] { '|' });

        bool canGetAward;
        // New-star window: with old 1 and new 3, only stars 2 and 3 pay out.
        if (starIndex > OldStarCount && starIndex <= StarCount) {
            canGetAward = true;
        } else {
            canGetAward = false;
        }

        for (int i = 0; i < picKindArrary.Length; i++) {
            string[] awardStr = picKindArrary[i].Split(new char[] { '=' });
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), awardStr[1]);
            int itemNum = int.Parse(awardStr[3]);

            if (canGetAward) {
                SingletonBase<PlayerData>.Instance.AddItemNum(itemType, itemNum);
            }
        }
    }

    private void ShowStarAward(int starIndex) {
        isGetAward = false;

        bool canGetAward;
        if (starIndex > OldStarCount && starIndex <= StarCount) {
            canGetAward = true;
        } else {
            canGetAward = false;
        }

        if (canGetAward) {
            // The star number is cast directly to AwardType, so awards 1 to 3 line up with stars 1
            // to 3.
            GameRewardBox.Instance.InitData(((AwardType)starIndex), StarCount);
        } else {
            isGetAward = true;
        }
    }

    private void RestartOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();

        // Outside endless mode a restart costs the level's strength. When there is too little, it
        // goes to character select in the UI scene instead. Endless mode restarts for free.
        if (!MonoSingletonBase<GameData>.Instance.IsWuJingMode) {
            int exspendPower = LevelData.Instance.GetExpendPower(CurLevel);
            if (SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Strength) >= exspendPower) {
                SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Strength, exspendPower);
                GlobalConst.SceneName = SceneStyle.GameScene;
                LoadingPage.Instance.LoadScene();
            } else {
                GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
                GlobalConst.SceneName = SceneStyle.UIScene;
                LoadingPage.Instance.LoadScene();
            }
        } else {
            GlobalConst.SceneName = SceneStyle.GameScene;
            LoadingPage.Instance.LoadScene();
        }
    }

    private void NextLevelOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        Hide();

       // The first matching rule picks the box shown after loading: early challenge levels, no
       // sign-in, then pending gift offers, and otherwise level info.
       if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() <= 5) {
            GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        } else if (!GlobalConst.IsSignIn) {
            GlobalConst.ShowBoxType = UIBoxType.MainInterface;
        } else if (AutoGiftChecker.ForeseeAutoGiftCheck(PayType.CharactersGift)) {
            GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        } else if (AutoGiftChecker.ForeseeAutoGiftCheck(PayType.NewPlayerGift) || AutoGiftChecker.ForeseeAutoGiftCheck(PayType.DoubleCoinGift)) {
            GlobalConst.ShowBoxType = UIBoxType.LevelSelectBox;
        } else {
            GlobalConst.ShowBoxType = UIBoxType.LevelInfoBox;
        }

        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }

    private void GuanKaXuanZeOnClick() {

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();

        GlobalConst.ShowBoxType = UIBoxType.LevelSelectBox;
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }

    private void ShowDuplicateBox() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Opens level select over the current scene without loading a new one.
        UIManager.Instance.Show(UIBoxType.LevelSelectBox);
    }

    private void CloseOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        // Sets the target box before Hide, then loads the UI scene.
        GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;	
        Hide();
		GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }

    private void CloseWuJinQuiteOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        Hide();
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }
}
