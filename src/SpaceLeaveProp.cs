/*
 * Picking this prop up starts leaving the space stage, then hides the prop.
 */
using UnityEngine;

public class SpaceLeaveProp : SpacePropBase
{
    public override void GetItem()
    {
        SpaceGameController.Instance.LeaveGame();
        HideObj();
    }
}
