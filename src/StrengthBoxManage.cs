/*
 * Fills the strength purchase box with one pooled StrengthItem row per row of StrengthBuyData and
 * opens and closes the box.
 */
using UnityEngine;
using PathologicalGames;

public class StrengthBoxManage : UIBoxBase
{
    public Transform ItemContainer;
    Transform StrengthItemTran;
    StrengthItem itemScript;

    public override void Init()
    {
        SpawnPool prefabsPools;
        // Rows come from the "ItemPrefabPool" pool, so that pool must contain a "StrengthItem"
        // prefab.
        prefabsPools = PoolManager.Pools["ItemPrefabPool"];

        int n = StrengthBuyData.Instance.GetDataRow();

        Object itemPrefab = Resources.Load("UIScene/");
        // Rows are numbered from 1, matching the 1-based indexes passed to GetStrengthAdd and
        // GetCost.
        for (int i = 1; i <= n; i++)
        {


            StrengthItemTran = prefabsPools.Spawn("StrengthItem");
            StrengthItemTran.parent = ItemContainer;
            StrengthItemTran.name = "StrengthItem" + i;
            // Rows are spaced 120 units apart downward: row 1 at y = 111, row 2 at -9, row 3 at
            // -129.
            StrengthItemTran.localPosition = new Vector3(0, 111 - 120 * (i - 1), 0);
            itemScript = StrengthItemTran.GetComponent<StrengthItem>();
            // Each row gets a back-reference to this box plus its own strength amount and coin
            // cost.
            itemScript.InitItem(this, StrengthBuyData.Instance.GetStrengthAdd(i), StrengthBuyData.Instance.GetCost(i));
        }
    }
    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Blink);

        base.Show();
    }

    public override void Hide()
    {
        base.Hide();

        UIManager.Instance.Hide(UIBoxType.StrengthBox);
    }


    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    public void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);

        Hide();
    }
}
