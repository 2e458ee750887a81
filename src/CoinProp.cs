using UnityEngine;
using System.Collections;
//金币道具
public class CoinProp : PropBase
{
    //是否往前走
    public bool isMoving = false;
    public float moveSpeed = 25f;
    private Vector3 moveDir = Vector3.back;

    public override void Init()
    {
        base.Init();
    }
    public override void GetItem()
    {
        base.GetItem();
        // Cliff state uses its own coin particle.
        if(MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Cliff)
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCliffCoin);
        else
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCoin);
        HideObj();
        DropItemManager.Instance.DropCoin(addCoin, false);
    }
    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        if (isMoving)
        {
            // Started by name so Reset can stop it with the same string.
            StartCoroutine("MovingItem");
        }
    }
    private IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy)
        {
            // Stops while paused, before the run starts, or after death.
            while (MonoSingletonBase<GameData>.Instance.IsPause || !MonoSingletonBase<GameData>.Instance.isStartRun || MonoSingletonBase<GameData>.Instance.IsDead)
            {
                yield return null;
            }
            // Moves along local back at moveSpeed units per second.
            transform.Translate(moveDir * moveSpeed * Time.deltaTime);
            yield return null;
        }
    }
    public override void Reset()
    {
        base.Reset();
        // Stopped only when moving, since that is the only case that starts it.
        if (isMoving)
            StopCoroutine("MovingItem");

        // Undoes any rotation or scale applied to the model during play.
        if (modelTran != null)
        {
            modelTran.localEulerAngles = Vector3.zero;
            modelTran.localScale = Vector3.one;
        }
    }
}
