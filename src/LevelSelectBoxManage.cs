using PathologicalGames;
using UnityEngine;

/// <summary>
/// Level select (章节介绍界面): one LevelItem a story level of LevelData. The back key hides it
/// and opens character select, the screen it is reached from (as CharacterDetailBox.Back does).
/// </summary>
public class LevelSelectBoxManage : UIBoxBase
{
    public Transform ItemContainer;

    /// <summary>
    /// Spawns the items from "ItemPrefabPool" as StrengthBoxManage spawns its rows, named
    /// LevelItem1.. after their level.
    /// </summary>
    public override void Init()
    {
        for (int i = 1; i <= LevelData.Instance.GetDataRow(); i++)
        {
            Transform itemTran = PoolManager.Pools["ItemPrefabPool"].Spawn("LevelItem");
            itemTran.parent = ItemContainer;
            itemTran.name = "LevelItem" + i;
            itemTran.GetComponent<LevelItem>().level = i;
        }
    }

    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.LevelSelectBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
    }
}
