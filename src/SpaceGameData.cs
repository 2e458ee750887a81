/*
 * Holds the space stage's run speeds and a pause flag. The flag's setter also turns player control
 * off while paused and back on when unpaused.
 */
using UnityEngine;
using DG.Tweening;

public class SpaceGameData : MonoSingletonBase<SpaceGameData>
{
    public float maxRunSpeed = 12f;
    public float startRunSpeed = 12f;
    public float runSpeed;

    private bool isPause = false;

    public override void Init()
    {
        runSpeed = 0f;
    }

    public bool IsPause { 
        set 
        {
            isPause = value;
            SpacePlayerMoveController.Instance.IsCanControl = !value;
        } 
        get 
        {
            return isPause;
        }
    }
}
