using UnityEngine;
//双倍金币道具
public class DoubleCoinProp : PropBase
{
    public override void GetItem()
    {
        base.GetItem();
        // Only sets the flag; nothing here clears it.
        MonoSingletonBase<GameData>.Instance.IsItemDoubleCoinState = true;
        HideObj();
    }
}
