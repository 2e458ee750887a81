/*
 * Shows the results of a challenge-mode run. Show calls InitTiaozhanData, which first lets SetProp
 * pick a reward tier and credit item rewards, then totals coins and score, writes them to the
 * labels, adds them to PlayerData, plays effects and starts a delayed firework coroutine. After
 * that, Show reports the raw GameData totals to the achievement and daily-mission checkers.
 * SetProp and InitTiaozhanData share the coin, score and rewardId fields, so SetProp must run
 * first. SureOnClick hides the box and loads the UI scene.
 */
using System.Collections;
using UnityEngine;

public class TiaoZhanScoreBox : UIBoxBase
{
    public EasyFontTextMesh scoreCount;
    public EasyFontTextMesh coinCount;
    public EasyFontTextMesh addCoinPercent;
    public EasyFontTextMesh addScorePercent;
    public ParticleSystem WuJinWinPS;
    public ParticleSystem WuJinFireWork;
    public tk2dSprite[] propSpriteArray;
    public tk2dTextMesh[] propCountArray;
    public tk2dSprite bossSprite;
    /// <summary>
    /// SetProp adds reward entries with id 1 to this field before InitTiaozhanData adds the run's
    /// collected coins and applies the bonus, so reward coins are multiplied too.
    /// </summary>
    private int coin;
    private int score;
    private int rewardId = 1;

    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        base.Show();
        InitTiaozhanData();
        // These checks use the unmultiplied GameData values, not the bonus-adjusted coin and score
        // shown in the box.
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.KillSmallStrange_Count_Total, MonoSingletonBase<GameData>.Instance.KillLittleCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.KillBoss_Count_Total, MonoSingletonBase<GameData>.Instance.KillBigCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectScore_Total, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectScore_Single, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectCoin_Single, (int)MonoSingletonBase<GameData>.Instance.CollectCoin);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.UseItem_Count_Total, MonoSingletonBase<GameData>.Instance.UsePropsCounts);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetCoin, (int)MonoSingletonBase<GameData>.Instance.CollectCoin);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetScore, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void Back()
    {
        base.Back();
    }

    private void InitTiaozhanData()
    {
        bossSprite.SetSprite(ChallengeModeData.Instance.GetIconNameByLevel(SingletonBase<PlayerData>.Instance.GetTiaoZhanLevel()));
        SetProp();
        // For example, 50 reward coins from SetProp plus 100 collected, with coinAddPercent 0.2,
        // gives round(150 × 1.2) = 180.
        coin += Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.CollectCoin);
        coin = Mathf.RoundToInt(coin * (1f + MonoSingletonBase<GameData>.Instance.coinAddPercent));
        // This replaces the provisional score SetProp used for the tier lookup. The bonus is
        // applied after the dodge points, so those points are multiplied as well.
        score = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.ScoreCount);
        // Each boss obstacle not hit earns GetEludeObs points, so 10 obstacles with 4 hits adds 6
        // times that value.
        score += (MonoSingletonBase<GameData>.Instance.bossObsCount - MonoSingletonBase<GameData>.Instance.hitBossObsCount) * BossAddScore.Instance.GetEludeObs();
        score += (MonoSingletonBase<GameData>.Instance.bossAttackCount - MonoSingletonBase<GameData>.Instance.hitBossAttackCount) * BossAddScore.Instance.GetEludeBossAttack();
        score = Mathf.RoundToInt(score * (1f + MonoSingletonBase<GameData>.Instance.scoreAddPercent));
        if (QualitySetting.IsHighQuality)
        {
            WuJinWinPS.Play();
        }
        addCoinPercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.coinAddPercent * 100f) + "%加成";
        addScorePercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.scoreAddPercent * 100f) + "%加成";
        coinCount.text = coin.ToString();
        scoreCount.text = score.ToString();
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, coin);
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Score, score);
        if (PlatformSetting.Instance.isOpenGamePlayingActivity)
        {
            SingletonBase<PlayerData>.Instance.SetGamePlayingActivityScore(score + SingletonBase<PlayerData>.Instance.GetGamePlayingActivityScore());
        }
        // The coroutine is started by name, so renaming InitWuJinDataIE breaks this call.
        StartCoroutine("InitWuJinDataIE");
        CollectInfoEvent.FinishLevel(0);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.WuJinFinish, 1);
    }

    private void SetProp()
    {
        // The tier lookup score is ScoreCount times the score bonus, without the dodge points
        // InitTiaozhanData adds later. For example, 1000 with a 0.1 bonus gives 1100.
        score = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.ScoreCount);
        score = Mathf.RoundToInt(score * (1f + MonoSingletonBase<GameData>.Instance.scoreAddPercent));
        rewardId = TiaoZhanScoreData.Instance.GetScoreId(SingletonBase<PlayerData>.Instance.GetTiaoZhanLevel().ToString(), score);
        var rewardList = TiaoZhanRewardData.Instance.GetRewardList(rewardId);
        int shownCount = 0;
        for (int i = 0; i < rewardList.Count; i++)
        {
            // At most three non-coin rewards are shown and credited, so propSpriteArray needs at
            // least three elements. Once three are placed, every later entry is skipped, coin
            // entries included.
            if (shownCount >= 3)
            {
                break;
            }
            // Id 1 is added to the coin field instead of taking a slot, and it does not count
            // toward the three.
            if (rewardList[i].id == 1)
            {
                coin += rewardList[i].count;
                continue;
            }
            string iconName = RewardData.Instance.GetIconName(rewardList[i].id);
            propSpriteArray[shownCount].SetSprite(iconName);
            propCountArray[shownCount].text = "X" + rewardList[i].count;
            propSpriteArray[shownCount].gameObject.SetActive(true);
            SingletonBase<PlayerData>.Instance.AddItemNum(RewardData.Instance.GetItemType(rewardList[i].id), rewardList[i].count);
            shownCount++;
        }
        // Zero or one shown item keeps the default layout. Two items sit at x -60 and 40, and
        // three at -90, -10 and 70.
        float startX = -90f;
        float spacing = 80f;
        if (shownCount == 2)
        {
            startX = -60f;
            spacing = 100f;
        }
        else if (shownCount == 3)
        {
            startX = -90f;
            spacing = 80f;
        }
        for (int j = 0; j < propSpriteArray.Length; j++)
        {
            // Only the first shownCount slots are visible, but every slot is still repositioned.
            if (j <= shownCount - 1)
            {
                propSpriteArray[j].gameObject.SetActive(true);
            }
            else
            {
                propSpriteArray[j].gameObject.SetActive(false);
            }
            Vector3 localPosition = propSpriteArray[j].transform.localPosition;
            localPosition.x = startX + j * spacing;
            propSpriteArray[j].transform.localPosition = localPosition;
        }
    }

    private IEnumerator InitWuJinDataIE()
    {
        yield return new WaitForSeconds(0.8f);
        if (QualitySetting.IsHighQuality)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.FireWork);
            WuJinFireWork.Play();
        }
    }

    private void SureOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }
}
