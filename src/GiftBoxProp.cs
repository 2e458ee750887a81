/*
 * Level gift box that appears only in the XunBao game mode, and only on levels LevelData marks for
 * a free or paid gift. Init decides whether the box shows and which kind it is. GetItem opens
 * LevelGiftBox with the matching pay type and hides the box. The purchase callback starts the
 * player's must-kill state.
 */
using UnityEngine;

public class GiftBoxProp : PropBase
{
    private bool isFreeGift;

    private int curLevel = 1;

    public override void Init()
    {
        base.Init();
        if (SingletonBase<PlayerData>.Instance.GetGameMode() != PlayerData.GameMode.XunBao.ToString())
        {
            this.HideObj();
            return;
        }
        this.curLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        // If a level qualifies for both, the free gift wins because it is checked first.
        if (LevelData.Instance.GetIsShowFreeLevelGift(this.curLevel))
        {
            this.isFreeGift = true;
            return;
        }
        if (LevelData.Instance.GetIsShowLevelGift(this.curLevel))
        {
            this.isFreeGift = false;
            return;
        }
        this.HideObj();
    }
    public override void GetItem()
    {
        // Skips base.GetItem, so the box grants no coin, score or energy itself.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetGift);
        if (this.isFreeGift)
        {
            LevelGiftBox.Instance.Show(PayType.FreeLevelGift, new LevelGiftBox.GiftBuyEventHandler(this.LevelGiftCallBack), false);
        }
        else
        {
            LevelGiftBox.Instance.Show(PayType.LevelGift, new LevelGiftBox.GiftBuyEventHandler(this.LevelGiftCallBack), true);
        }
        this.HideObj();
    }

    private void LevelGiftCallBack()
    {
        PlayerController.Instance.StartMustKill();
    }
}
