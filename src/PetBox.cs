using UnityEngine;

/// <summary>
/// My pets (我的宠物界面). The first commit shows only its upgrade: the pet's cost is read at its
/// current id (ToolController.GetPetTipCounnt) and paid in coins or jewels; when short, the coin or
/// jewel offer opens and retries the upgrade after a purchase, as CharacterDetailBox does.
/// </summary>
public class PetBox : UIBoxBase
{
    public static PetBox Instance;

    /// <summary>
    /// The pet shown (type*100+level); the pet guide upgrades pet 101 first (GameGuideBox.cs:594).
    /// </summary>
    public int petId = 101;

    public override void Init()
    {
        Instance = this;
    }

    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.PetBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    public void UpgradeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        int cost = PetData.Instance.GetCostCount(petId);
        if (PetData.Instance.GetCostType(petId).CompareTo("Coin") == 0)
        {
            if (cost > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin))
            {
                GiftBox.Instance.Show(PayType.CoinGift, UpgradeOnClick);
                return;
            }
            SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Coin, cost);
        }
        else
        {
            if (cost > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel))
            {
                GiftBox.Instance.Show(PayType.JewelGift, UpgradeOnClick);
                return;
            }
            SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, cost);
        }
        petId++;
        SingletonBase<PlayerData>.Instance.UpdatePetState(petId);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UpgradePet, 1);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp);
    }
}
