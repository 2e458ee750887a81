/*
 * On trigger entry, calls the player controller's PreWin; the collider argument is ignored.
 */
using UnityEngine;

public class PreWinTriggerPoint : RoadTriggerPointBase  {

	public override void TriggerPointEnter(Collider col)
    {
        PlayerController.Instance.PreWin();        
    }
}
