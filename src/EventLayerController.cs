using UnityEngine;

/// <summary>
/// Keeps which UI layer receives touches. Each canvas of the managers is one layer: the base
/// screens are UI, the canvases above them the dialog layers, and the guide its own layer.
/// </summary>
public class EventLayerController : MonoBehaviour
{
    public static EventLayerController Instance;

    /// <summary>
    /// The layer that currently receives touches.
    /// </summary>
    public EventLayer curEventLayer;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Every layer receives touches until the first panel is shown.
    /// </summary>
    public void Init()
    {
        curEventLayer = EventLayer.EveryThing;
    }

    public void SetEventLayer(EventLayer layer)
    {
        curEventLayer = layer;
    }

    /// <summary>
    /// The layer of the canvas the managers spawn the panel into (UIManager/GameUIManager
    /// UIBoxInit).
    /// </summary>
    public void SetEventLayer(UIBoxType boxType)
    {
        switch (boxType)
        {
            case UIBoxType.MainInterface:
            case UIBoxType.LevelSelectBox:
            case UIBoxType.SignInBox:
            case UIBoxType.GamePlayerUI:
                SetEventLayer(EventLayer.UI);
                break;
            case UIBoxType.GameGuideBox:
                SetEventLayer(EventLayer.Guide);
                break;
            case UIBoxType.SettingBox:
            case UIBoxType.ComplainBox:
            case UIBoxType.ConversionCenterBox:
            case UIBoxType.OneKeyFullLevelBox:
            case UIBoxType.OneKeyFullPetLevelBox:
            case UIBoxType.SignInRewardBox:
            case UIBoxType.LevelGiftBox:
            case UIBoxType.PhoneNumberBox:
            case UIBoxType.ExchangeActivity:
            case UIBoxType.InfoBox:
            case UIBoxType.MonthCardGiftBox:
            case UIBoxType.GamePauseBox:
            case UIBoxType.GameResumeBox:
            case UIBoxType.GameRebornBox:
            case UIBoxType.ScoreBox:
            case UIBoxType.WujinScoreBox:
            case UIBoxType.TiaozhanScoreBox:
            case UIBoxType.GameRewardBox:
                SetEventLayer(EventLayer.SecondDialog);
                break;
            case UIBoxType.CommonGift:
            case UIBoxType.CommonGiftAward:
            case UIBoxType.DoubleCoinBox:
            case UIBoxType.NewPlayerGiftBox:
            case UIBoxType.ShopSureBox:
            case UIBoxType.GiftBox:
            case UIBoxType.MonthCardGiftRewardBox:
            case UIBoxType.AwardItemBox:
            case UIBoxType.PetGiftBox:
            case UIBoxType.StrengthBox:
            case UIBoxType.AotemanZaohuan:
            case UIBoxType.ThreeStarGiftBox:
            case UIBoxType.FourStarGiftBox:
            case UIBoxType.FiveStarGiftBox:
            case UIBoxType.DiscountGiftBox:
            case UIBoxType.LockWuJinBox:
            case UIBoxType.MonthCardInfo:
                SetEventLayer(EventLayer.ThirdDialog);
                break;
            default:
                SetEventLayer(EventLayer.FirstDialog);
                break;
        }
    }
}
