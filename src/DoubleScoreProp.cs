using UnityEngine;
// 双倍积分
public class DoubleScoreProp : PropBase
{
    public override void GetItem()
    {
        base.GetItem();
        // Only sets the flag; nothing here clears it.
        MonoSingletonBase<GameData>.Instance.IsItemDoubleScoreState = true;
        HideObj();
    }
}
