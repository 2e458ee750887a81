using DG.Tweening;
using UnityEngine;

/// <summary>
/// Character select (角色选择界面): the card of the selected hero (ModelInfo), the hero paging,
/// the offer buttons and the way into a level. It slides between GlobalConst.TopHidePos and
/// ShowPos as MonthCardGiftRewardBox does; HideNow closes it without the slide.
/// </summary>
public class CharacterSelectBox : UIBoxBase
{
    public static CharacterSelectBox Instance;

    /// <summary>
    /// Card of the selected hero.
    /// </summary>
    public ModelInfo modelInfo;

    /// <summary>
    /// Opens the all-heroes offer; hidden once every hero is owned (ModelInfo, CharactersGiftBoxControl).
    /// </summary>
    public GameObject aoteJiazhuBtn;

    /// <summary>
    /// Opens the new-player offer; hidden once it is bought (NewPlayerGiftBox).
    /// </summary>
    public GameObject newPlayerGiftBtn;

    public override void Init()
    {
        Instance = this;
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent += UpgradeEvent;
        modelInfo.Init(SingletonBase<PlayerData>.Instance.GetSelectedModel());
    }

    /// <summary>
    /// Refreshes the card when its hero is summoned or upgraded, as CharacterDetailBox.UpgradeEvent
    /// does for the detail.
    /// </summary>
    private void UpgradeEvent(int id)
    {
        if (IDTool.GetModelType(id) == IDTool.GetModelType(modelInfo.modelId))
        {
            modelInfo.Init(id);
        }
    }

    public override void Show()
    {
        base.Show();
        modelInfo.Init(SingletonBase<PlayerData>.Instance.GetSelectedModel());
        transform.localPosition = GlobalConst.TopHidePos;
        DOTween.Kill(transform);
        transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
        // A paid month card grants its items again in each new month; its reward box records the
        // month (closing it back here counts the entry, MonthCardGiftRewardBox.Hide).
        if (SingletonBase<PlayerData>.Instance.GetMonthCardGiftRewardsState() && SingletonBase<PlayerData>.Instance.GetBuyMonthCardDate() != System.DateTime.Now.Month)
        {
            UIManager.Instance.Show(UIBoxType.MonthCardGiftRewardBox);
        }
    }

    public override void Hide()
    {
        DOTween.Kill(transform);
        transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).OnComplete(HideCall);
        UIManager.Instance.Hide(UIBoxType.CharacterSelectBox);
    }

    private void HideCall()
    {
        base.Hide();
    }

    public void HideNow()
    {
        DOTween.Kill(transform);
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.CharacterSelectBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    /// <summary>
    /// Pages the card to the previous hero (wrapping, as CharacterDetailBox.LeftOnClick does) and
    /// selects it if it is owned (PlayerData.SetSelectedModel).
    /// </summary>
    public void LeftBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        int[] allModelIds = ModelData.Instance.GetAllModelIds();
        int index = IDTool.GetModelType(modelInfo.modelId) - 2;
        if (index < 0)
        {
            index = allModelIds.Length - 1;
        }
        SingletonBase<PlayerData>.Instance.SetSelectedModel(allModelIds[index]);
        modelInfo.Init(allModelIds[index]);
    }

    public void AoteJiazhuBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.CharactersGiftBox);
    }

    public void NewPlayerGiftBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.NewPlayerGiftBox);
    }

    /// <summary>
    /// Goes to the level info of the story frontier, over level select, as InfoBoxControllor does
    /// for LevelInfoBox. Its start button spends the stamina and loads the level.
    /// </summary>
    public void StartGameOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        HideNow();
        UIManager.Instance.Show(UIBoxType.LevelSelectBox);
        LevelInfoBoxControl.Instance.InitData(SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel());
        UIManager.Instance.Show(UIBoxType.LevelInfoBox);
    }
}
