using UnityEngine;
using System.Collections;
//木箱属性
public class WoodBoxObs : ObstacleBase
{
    //转动的transfrom
    public Transform rotateTran;
    //物体碰撞器
    public BoxCollider itemCollider;
    //道具特效
    public ParticleSystem propPS;
    //阴影
    public GameObject shadow;

    //默认道具掉落者是自己
    [HideInInspector]
    public string dropPropId = string.Empty;

    /// <summary>
    /// Guard so the box is launched only once per Init.
    /// </summary>
    bool isGet = false;

    public override void Init()
    {
        base.Init();
        rotateTran.gameObject.SetActive(true);
        rotateTran.localEulerAngles = Vector3.zero;
        isGet = false;
        itemCollider.enabled = true;
        shadow.SetActive(true);
    }
    public override void GetItem()
    {
        // Rolling into the box knocks it away instead of the normal hit.
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Roll)
        {
            MoveForward();
            return;
        }
        base.GetItem();
    }
    public override void BeAttackedAnimation()
    {
        MoveForward();
    }
    //向前飞行
    void MoveForward()
    {
        if (isGet)
            return;
        //音效
        AudioManger.Instance.PlaySound(AudioManger.SoundName.WoodBox);
        isGet = true;
        // Collider off first so later contacts in flight don't count again.
        itemCollider.enabled = false;
        MonoSingletonBase<GameData>.Instance.HitBowie++;
        StartCoroutine("SimulateMove");
    }

    IEnumerator SimulateMove()
    {
        shadow.SetActive(false);
        // Flies 25 faster than the run speed so it stays ahead of the player.
        float moveSpeed = MonoSingletonBase<GameData>.Instance.runSpeed + 25;
        float upSpeed = 7f;
        float gravity = 20f;
        // Flight lasts until the arc is back at start height: 2*7/20 = 0.7 s, peaking 7*7/40 =
        // 1.225 units up.
        float moveTime = upSpeed * 2 / gravity;
        float runTime = 0;

        Vector3 moveDir = PlayerController.Instance.GetPlayerDir();
        Vector3 targetPos = transform.position;
        float initY = targetPos.y;
        float moveY = 0;

        while (runTime < moveTime)
        {
            runTime += Time.deltaTime;
            targetPos += moveDir * moveSpeed * Time.deltaTime;
            moveY = initY + upSpeed * runTime - gravity * Mathf.Pow(runTime, 2) / 2;
            // Clamp keeps the last frame from dipping below the start height.
            targetPos.y = Mathf.Clamp(moveY, initY, float.MaxValue);
            transform.position = targetPos;

            rotateTran.Rotate(Vector3.right * 1000 * Time.deltaTime, Space.Self);
            yield return null;
        }
        propPS.Play();
        rotateTran.gameObject.SetActive(false);
        //正常百分比掉落
        if (string.IsNullOrEmpty(dropPropId))
        {
            DropItemManager.Instance.DropProp(transform.position, dropPropArr, dropPropRateArr);
        }
        //特殊掉落指定ID
        else
        {
            // "null" in any case, or "-1", means no drop at all.
            if (dropPropId.ToLower() == "null" || dropPropId == "-1")
                yield break;
            DropItemManager.Instance.DropProp(transform.position, dropPropId, "1");
            // Cleared after use, so a reused box falls back to random drops unless set again.
            dropPropId = string.Empty;
        }
    }
}
