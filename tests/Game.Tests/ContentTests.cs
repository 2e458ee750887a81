using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What a track holds, met as the program joins it: the props and obstacles ItemData names, on the prefabs the host
/// scene registers.
/// </summary>
[Collection("Engine")]
public class ContentTests
{
    static GameData StartRun(int level)
    {
        TestEnv.Fresh();
        PlayerData.Instance.SetSelectedLevel(level);
        TestEnv.Load("GameScene", () => GameUIManager.Instance != null && GameData.Instance.isStartRun && GiftBox.Instance != null);
        return GameData.Instance;
    }

    [Fact]
    public void MustKillSweepSmashesTheObstaclesAheadBeforeThePlayerGetsThere()
    {
        GameData data = StartRun(1);
        ObstacleBase[] ahead = Object.FindObjectsOfType<ObstacleBase>().Where(o => o.transform.position.z < 30f).ToArray();
        Assert.NotEmpty(ahead);
        data.CurEnergyNum = data.maxEnergyNum;

        PlayerInfo.Instance.SendMessage("UseMustKillOnClick");

        TestEnv.RunUntil(() => ahead.All(o => !o.gameObject.activeSelf), 90);
        Assert.True(PlayerController.Instance.transform.position.z < ahead.Min(o => o.transform.position.z));
    }

    [Fact]
    public void ScorePickupAddsItsScoreAndEnergyWhenThePlayerMeetsIt()
    {
        // Level 2 opens with flowers in the player's lane: ItemData gives each 50 score and 4 energy.
        GameData data = StartRun(2);

        TestEnv.RunUntil(() => data.ScoreCount > 0f, 60);

        Assert.Equal(50f, data.ScoreCount);
        Assert.Equal(4f, data.CurEnergyNum);
        Assert.Contains(Object.FindObjectsOfType<FlowerProp>(true), f => !f.gameObject.activeSelf);
    }

    [Fact]
    public void FreeLevelGiftIsTakenWithoutPayingWhileTheHudsLevelGiftStaysUnpaid()
    {
        GameData data = StartRun(2);
        int coins = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        TestEnv.Press(Object.FindObjectOfType<PlayerUI>(), "GiftBtnOnClick");
        TestEnv.Press(LevelGiftBox.Instance, "BuyBtnOnClick");
        Assert.Equal(coins, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
        Assert.False(data.isMustKill);
        TestEnv.Press(LevelGiftBox.Instance, "CloseBtnOnClick");

        // Level 2's gift pickup offers the free gift (PayJsonData FreeLevelGift: 200 coins); taking it sends the sweep.
        GiftBoxProp gift = new GameObject("GiftBoxProp").AddComponent<GiftBoxProp>();
        gift.Init();
        gift.GetItem();
        TestEnv.Press(LevelGiftBox.Instance, "BuyBtnOnClick");
        Assert.Equal(coins + 200, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
        Assert.True(data.isMustKill);
    }
}
