/*
 * Shows the results of an endless-mode run. Show calls InitWuJinData, which rounds the run's
 * collected coins and score, shows them with the bonus percentages and credits them to PlayerData.
 * It then lets SetLevelGet show and credit up to five collected item stacks, updates the stored
 * best score and starts a delayed firework coroutine. After that, Show reports GameData totals to
 * the achievement and daily-mission checkers. The two button handlers either return to character
 * selection in the UI scene or reload the game scene.
 */
using System.Collections;
using UnityEngine;

public class WujinScoreBox : UIBoxBase
{
    public EasyFontTextMesh scoreCount;
    public EasyFontTextMesh coinCount;
    public EasyFontTextMesh addCoinPercent;
    public EasyFontTextMesh addScorePercent;
    public Transform LevelGetObjectContain;
    public ParticleSystem WuJinWinPS;
    public ParticleSystem WuJinFireWork;

    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        base.Show();
        InitWuJinData();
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

    private void SetLevelGet()
    {
        // This always visits five slots, so LevelGetObjectContain needs at least five children,
        // each with a tk2dSprite and a child named CountText.
        for (int i = 0; i < 5; i++)
        {
            FruitStruct fruitStruct = PlayerInfo.Instance.GetFruitStruct(i);
            int fruitCount = PlayerInfo.Instance.GetFruitCount();
            Transform child = LevelGetObjectContain.GetChild(i);
            if (fruitStruct.itemCount > 0)
            {
                // The position comes from GlobalConst.GetFruitPosX using the total fruit count and
                // this slot's index, so the visible slots are spread according to how many there
                // are.
                child.localPosition = new Vector3(GlobalConst.GetFruitPosX(fruitCount, i), 0f, 0f);
                child.gameObject.SetActive(true);
                tk2dSprite sprite = child.GetComponent<tk2dSprite>();
                tk2dTextMesh countText = child.Find("CountText").GetComponent<tk2dTextMesh>();
                countText.text = "X" + fruitStruct.itemCount;
                // The sprite name is the item type's enum name in lower case, so the sprite
                // collection must use matching names.
                sprite.SetSprite(fruitStruct.itemType.ToString().ToLower());
                // Each visible stack is credited to PlayerData here, separately from the coin and
                // score credited in InitWuJinData.
                SingletonBase<PlayerData>.Instance.AddItemNum(fruitStruct.itemType, fruitStruct.itemCount);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    private void InitWuJinData()
    {
        // The coin and score shown and credited are the rounded GameData values with no bonus
        // applied here. The percent labels only display coinAddPercent and scoreAddPercent.
        int coins = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.CollectCoin);
        int score = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.ScoreCount);
        if (QualitySetting.IsHighQuality)
        {
            WuJinWinPS.Play();
        }
        addCoinPercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.coinAddPercent * 100f) + "%加成";
        addScorePercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.scoreAddPercent * 100f) + "%加成";
        coinCount.text = coins.ToString();
        scoreCount.text = score.ToString();
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, coins);
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Score, score);
        SetLevelGet();
        // The record is stored only when the score is strictly greater, so an equal score leaves
        // it unchanged.
        if (score > SingletonBase<PlayerData>.Instance.GetWuJinHighestScroe())
        {
            SingletonBase<PlayerData>.Instance.SetWuJinHighestScroe(score);
        }
        if (PlatformSetting.Instance.isOpenGamePlayingActivity)
        {
            // The activity score accumulates: this run's score is added to the stored total.
            SingletonBase<PlayerData>.Instance.SetGamePlayingActivityScore(score + SingletonBase<PlayerData>.Instance.GetGamePlayingActivityScore());
        }
        // The coroutine is started by name, so renaming InitWuJinDataIE breaks this call.
        StartCoroutine("InitWuJinDataIE");
        CollectInfoEvent.FinishLevel(0);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.WuJinFinish, 1);
    }

    private IEnumerator InitWuJinDataIE()
    {
        // The fireworks and their sound wait 0.8 seconds after the win effect and play only on
        // high quality.
        yield return new WaitForSeconds(0.8f);
        if (QualitySetting.IsHighQuality)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.FireWork);
            WuJinFireWork.Play();
        }
    }

    private void GuanKaXuanZeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }

    private void RestartOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Unlike GuanKaXuanZeOnClick, this neither hides the box nor sets ShowBoxType before
        // loading.
        GlobalConst.SceneName = SceneStyle.GameScene;
        LoadingPage.Instance.LoadScene();
    }
}
