/*
 * Scene singleton that turns an item id or type into side effects: playing the configured sound,
 * bumping per-type run counters and reporting daily mission progress.
 */
using UnityEngine;

public class ItemHelpManager : MonoBehaviour
{
    public static ItemHelpManager Instance;

    void Awake()
    {
        Instance = this;
    }


    //播放物品声音
    public void PlaySound(int itemId)
    {
        // Items with a null or empty sound name play nothing.
        string soundName = ItemData.Instance.GetSoundName(itemId);
        if (string.IsNullOrEmpty(soundName))
            return;

        AudioManger.Instance.PlaySoundByName(soundName);
    }

    //计算物品数量
    public void CalculateItemCount(ItemType itemType)
    {
        // Obstacle types only bump run counters, and CarObstacle and MovingCar share JumpCarCount.
        // Enemy types also report one kill to the daily missions. HaMaJing, BianFuJing and
        // HeiChiHei count as small enemies; WuGongJing, EYuJing, ZhiZhuJing and MeiNvGuai count as
        // big ones. Types without a case change nothing.
        switch (itemType)
        {
            case ItemType.JumpObstacle:
                MonoSingletonBase<GameData>.Instance.JumpObstacleCount++;
                break;
            case ItemType.RollObstacle:
                MonoSingletonBase<GameData>.Instance.RollObstacleCount++;
                break;
            // The same counter is also bumped by RollObstacle.GetItem when a rolling player passes
            // a RollAndJump obstacle.
            case ItemType.RollAndJump:
                MonoSingletonBase<GameData>.Instance.XiahuaRollAndJumpCount++;
                break;
            case ItemType.TruckObstacle:
                MonoSingletonBase<GameData>.Instance.TuoBusObstacleCount++;
                break;
            case ItemType.RollStone:
                MonoSingletonBase<GameData>.Instance.DodgeRollStoneCount++;
                break;
            case ItemType.PortraitStone:
                MonoSingletonBase<GameData>.Instance.DodgePortraitstoneCount++;
                break;
            case ItemType.CarObstacle:
            case ItemType.MovingCar:
                MonoSingletonBase<GameData>.Instance.JumpCarCount++;
                break;
            case ItemType.HaMaJing:
                MonoSingletonBase<GameData>.Instance.KillHaMa++;
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillSmallEnemy, 1);
                break;
            case ItemType.BianFuJing:
                MonoSingletonBase<GameData>.Instance.KillBianFu++;
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillSmallEnemy, 1);
                break;
            case ItemType.HeiChiHei:
                MonoSingletonBase<GameData>.Instance.KillHeichihei++;
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillSmallEnemy, 1);
                break;
            case ItemType.WuGongJing:
                MonoSingletonBase<GameData>.Instance.KillWugong++;
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillBigEnemy, 1);
                break;
            case ItemType.EYuJing:
                MonoSingletonBase<GameData>.Instance.KillEyu++;
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillBigEnemy, 1);
                break;
            case ItemType.ZhiZhuJing:
                MonoSingletonBase<GameData>.Instance.KillZhizhu++;
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillBigEnemy, 1);
                break;
            case ItemType.MeiNvGuai:
                MonoSingletonBase<GameData>.Instance.KillMeiNv++;
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillBigEnemy, 1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Counts a collected power-up, kept apart from CalculateItemCount, which handles obstacles and
    /// enemies.
    /// </summary>
    public void DailyMissionCheck(ItemType itemType)
    {
        // Each of these eight power-up types adds one to collectPropCount and one GetPro mission
        // step; any other type is ignored.
        switch (itemType)
        {
            case ItemType.MultiplyCoin:
            case ItemType.MultiplyScore:
            case ItemType.Magnet:
            case ItemType.ProtectShield:
            case ItemType.Aircraft:
            case ItemType.SuperPower:
            case ItemType.AddHpItem:
            case ItemType.AttackBossItem:
                MonoSingletonBase<GameData>.Instance.collectPropCount ++;
                MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetPro, 1);
                break;
        }
    }
}
