using UnityEngine;

/// <summary>
/// My pets (我的宠物界面), with only its upgrade shown: the pet's cost is read at its
/// current id (ToolController.GetPetTipCounnt) and paid in coins or jewels; when short, the coin or
/// jewel offer opens and retries the upgrade after a purchase, as CharacterDetailBox does. The
/// one-key offer raises the pet to its max level, as OneKeyFullLevelBox does for a hero.
/// </summary>
public class PetBox : UIBoxBase
{
    public static PetBox Instance;

    /// <summary>
    /// The pet shown (type*100+level): the saved one, which the upgrade and the one-key offer save.
    /// </summary>
    public int petId
    {
        get { return SingletonBase<PlayerData>.Instance.GetPetState()[0]; }
    }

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

    /// <summary>
    /// Raises the pet one level; at its max level there is no next level to buy.
    /// </summary>
    public void UpgradeOnClick()
    {
        int id = petId;
        if (IDTool.GetModelLevel(id) >= PetData.Instance.GetMaxLevel(id))
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        int cost = PetData.Instance.GetCostCount(id);
        if (PetData.Instance.GetCostType(id).CompareTo("Coin") == 0)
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
        SingletonBase<PlayerData>.Instance.UpdatePetState(id + 1);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UpgradePet, 1);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp);
    }

    /// <summary>
    /// 一键满级界面
    /// </summary>
    public void OneKeyFullLevelOnclick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        OneKeyToFullPetControllor.Instance.InitData(petId);
        UIManager.Instance.Show(UIBoxType.OneKeyFullPetLevelBox);
    }
}
