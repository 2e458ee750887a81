using UnityEngine;
using Xunit;

/// <summary>
/// Level 4 as its data lays it and the host's scene builds it: the monsters of its first section, then the boss
/// fight with its entry tip, fireworks, attacks and kill.
/// </summary>
[Collection("Engine")]
public class MonsterBossTests
{
    /// <summary>Loads level 4 as the game does, on its first play (it is the level the player is on).</summary>
    static GameData StartLevel4()
    {
        TestEnv.Fresh();
        PlayerData.Instance.SetSelectedLevel(4);
        PlayerData.Instance.SetCurrentChallengeLevel(4);
        TestEnv.Load("GameScene", () => GameData.Instance.isStartRun);
        return GameData.Instance;
    }

    [Fact]
    public void MonstersRunAtThePlayerAndTheEnlargedPlayerSmashesThem()
    {
        GameData data = StartLevel4();
        HaMaObs haMa = Object.FindObjectOfType<HaMaObs>();
        float z = haMa.transform.position.z;

        TestEnv.RunUntil(() => haMa.transform.position.z < z - 10f, 200);
        // The super power laid before them makes the player smash the monsters in the middle lane.
        TestEnv.RunUntil(() => data.KillHaMa + data.KillBianFu + data.KillHeichihei + data.KillMeiNv + data.KillEyu + data.KillWugong == 6, 300);
        Assert.Equal(3f, data.PlayerHP);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void ATalkingMonsterThatHitsThePlayerIsKilledOnce()
    {
        // The talking bat waits in the right lane; it takes a heart, and the clearing after the hit kills it.
        GameData data = StartLevel4();
        EngineHost.PressKey(KeyCode.RightArrow);
        TalkBianFuObs bat = null;
        TestEnv.RunUntil(() => (bat = Object.FindObjectOfType<TalkBianFuObs>()) != null, 300);
        float z = bat.transform.position.z;
        Transform player = PlayerController.Instance.transform;
        TestEnv.RunUntil(() => player.position.z > z - 5f, 600);
        float hp = data.PlayerHP;
        int kills = data.KillBianFu;

        TestEnv.RunUntil(() => player.position.z > z + 5f, 60);
        Assert.Equal(hp - 1f, data.PlayerHP);
        Assert.Equal(kills + 1, data.KillBianFu);
    }

    [Fact]
    public void TheBossFightRunsToTheKillAndTheWin()
    {
        GameData data = StartLevel4();
        // The entry tip starts boss mode and shows its middle dialog.
        TestEnv.RunUntil(() => BossManager.Instance.isBossModel, 600);
        BossBase boss = BossManager.Instance.currentBoss;
        Assert.IsType<AlligatorBoss>(boss);
        Assert.Equal(UIBoxType.DialogBox, GameUIManager.Instance.curBoxType);
        // Each firework the player picks up flies to the boss and takes 5 of the 20 HP the level gives it; the
        // boss drops 11 coins that fly to the player.
        TestEnv.RunUntil(() => boss.curHp < 20f, 600);
        Assert.Equal(15f, boss.curHp);
        float coins = data.CollectCoin;
        TestEnv.RunUntil(() => data.CollectCoin >= coins + 11f, 90);

        TestEnv.RunUntil(() => BossManager.Instance.deadBigBoss == boss, 600);
        Assert.True(data.isMagnet);
        // Its death plays out: the kill banner, then BossManager is reset; the finish wins the level.
        TestEnv.RunUntil(() => !BossManager.Instance.isBossModel, 600);
        Assert.Null(BossManager.Instance.deadBigBoss);
        Assert.Contains(Object.FindObjectsOfType<ShowLabel>(true), label => label.coutText.text == "击败森林古龙");
        TestEnv.RunUntil(() => data.isWin, 300);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void AFirecrackerStillFlyingWhenTheBossDiesGoesBackToThePool()
    {
        GameData data = StartLevel4();
        // Past the boss's entry dialog, which pauses the run.
        TestEnv.RunUntil(() => BossManager.Instance.isBossModel && !data.IsPause, 900);
        BossBase boss = BossManager.Instance.currentBoss;
        PathologicalGames.SpawnPool pool = PathologicalGames.PoolManager.Pools["ItemPool"];
        Transform fly = pool.Spawn("FireCrackerFlyAttackProp");
        fly.position = boss.transform.position + new Vector3(0f, 0f, -60f);
        fly.GetComponent<FireCrackerFlyAttackProp>().SetFire(5f, true);
        EngineHost.Step();

        boss.BeAttack(boss.curHp);
        EngineHost.Step();
        Assert.False(fly.gameObject.activeSelf);
        Assert.Same(fly, pool.Spawn("FireCrackerFlyAttackProp"));
    }
}
