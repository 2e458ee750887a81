/*
 * Hand obstacle that keeps swinging its ItemCollider child between flat and raised, in step with
 * the down and up animations. Init hides it in boss mode once a big boss is dead. Otherwise Init
 * subscribes to game state changes, so the collider tweens pause and resume with the game. Reset
 * unsubscribes and kills the tweens.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class HandKingObs : ObstacleBase
{
    public Animation anim;
    Transform itemCollider;

    public override void Init()
    {
        base.Init();
        if (BossManager.Instance.isBossModel&&BossManager.Instance.deadBigBoss!=null)
        {
            gameObject.SetActive(false);
            return ;
        }
        //获取暂停的事件
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += OnPauseEvent;
        if (itemCollider == null)
        {
            // Found by child name once and kept across pool reuse.
            itemCollider = transform.Find("ItemCollider");
        }
        anim.Play("idle");
        //腿，碰撞器collider;
        itemCollider.localEulerAngles = new Vector3(0, 0, -90);
    }

    private void OnPauseEvent(bool ispause, bool isgameend)
    {
        if (ispause)
        {
            itemCollider.DOPause();
        }
        else
        {
            itemCollider.DOPlay();
        }
    }

    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        //攻击动画
        StartCoroutine("IEHandMove");
    }

    //手在地下向上举再放下的动画
    IEnumerator IEHandMove()
    {
        // One cycle lasts about 4 s: it turns down over 0.4 s, holds 3 s, turns back to -90
        // degrees over 0.5 s, then waits 1 s. The pause check runs only at the start of each
        // cycle.
        while (true)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return null;
            }
            // Checked every cycle, so the hand disappears and the loop ends once a big boss dies.
            if (BossManager.Instance.isBossModel && BossManager.Instance.deadBigBoss != null)
            {
                gameObject.SetActive(false);
                yield break;
            }
            //确保只有当攻击距离足够近时才有声响
            if (Vector3.Distance(PlayerController.Instance.transform.position, this.transform.position) < 15.0f)
                AudioManger.Instance.PlaySound(AudioManger.SoundName.HandKingHit);
            anim.Play("down");
            itemCollider.DOLocalRotate(Vector3.zero, 0.4f).SetEase(Ease.InOutCubic);
            yield return new WaitForSeconds(3.0f);
            anim.Play("up");
            itemCollider.DOLocalRotate(new Vector3(0, 0, -90), 0.5f).SetEase(Ease.InOutCubic);
            yield return new WaitForSeconds(1.0f);
        }
    }

    public override void Reset()
    {
        base.Reset();
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= OnPauseEvent;
        itemCollider.DOKill();
    }
}
