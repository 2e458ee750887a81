/*
 * Spawns the selected player model from the "ModelPool" pool, parents it under this object and
 * runs its entry, in-game and exit sequences. Init must run before StartGame, because StartGame
 * uses the material and animator that Init sets up. StartGame tweens the player in, then ramps the
 * shared runSpeed up and enables steering. While the game runs, the UpdateAction coroutine scrolls
 * the section root downward by runSpeed, so the level moves past the player. LeaveGame stops that
 * scrolling, disables steering and tweens the player out, restoring the model's rim width at the
 * end.
 */
using System;
using System.Collections;
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

/// <summary>
/// 太空模式游戏 角色
/// </summary>
public class SpacePlayerController : MonoBehaviour
{
    public static SpacePlayerController Instance;

    private SpawnPool modelPool;
    private AnimatorManager animatorController;
    private Transform modelTran;
    private string prefabName;

    private Material modelMaterial;
    private float origRimWidth;

    public ParticleSystem playerPS;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        modelPool = PoolManager.Pools["ModelPool"];

        prefabName = ModelData.Instance.GetPrefabName(GameData.Instance.selectedModelId);
        modelTran = modelPool.Spawn(prefabName);
        ChangeLayer(modelTran, 20);
        modelTran.parent = transform;
        modelTran.localPosition = Vector3.zero;
        modelTran.localScale = Vector3.one;
        modelTran.localEulerAngles = new Vector3(-90, 0, 0);

        SkinnedMeshRenderer[] arrSkinRenderer = modelTran.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < arrSkinRenderer.Length; i++)
        {
            // The last skinned renderer whose name contains the prefab name supplies the material.
            // Init needs at least one such match, or the GetFloat call below has no material to
            // read.
            if (arrSkinRenderer[i].name.Contains(prefabName))
            {
                modelMaterial = arrSkinRenderer[i].sharedMaterial;
            }
        }
        // The rim width is saved so ShowOutBack can restore it after StartGame zeroes it. Because
        // this is the shared material, the change reaches every renderer that uses it.
        origRimWidth = modelMaterial.GetFloat("_RimWidth");

        animatorController = modelTran.GetComponent<AnimatorManager>();
        animatorController.Init(true, false);
        animatorController.PreFly();
    }

    void ChangeLayer(Transform parentTran, int layer)
    {
        parentTran.gameObject.layer = layer;
        for (int i = 0; i < parentTran.childCount; i++)
        {
            ChangeLayer(parentTran.GetChild(i), layer);
        }
    }

    /// <summary>
    /// 角色开始显示
    /// </summary>
    public void StartGame()
    {
        playerPS.Play();
        modelMaterial.SetFloat("_RimWidth", 0);

        SpaceGameData.Instance.runSpeed = 0;

        animatorController.SetSpeed(1.0f);
        ShowIn();

        // The coroutine is started by name so that LeaveGame's StopCoroutine, called with the same
        // string, can stop it.
        StartCoroutine("UpdateAction");
    }

    /// <summary>
    /// 现实开始动作1
    /// </summary>
    void ShowIn()
    {
        transform.localPosition = new Vector3(0, -12, 0);
        // The entry is a chain of tweens: rise from y -12 to -2, settle back to -5, then run
        // FinishShowIn.
        transform.DOLocalMove(new Vector3(0, -2, 0), 0.5f).SetEase(Ease.Linear).OnComplete(ShowInBack);
    }

    /// <summary>
    /// 显示开始动作2
    /// </summary>
    void ShowInBack()
    {
        transform.DOLocalMove(new Vector3(0, -5, 0), 0.5f).SetEase(Ease.Linear).OnComplete(FinishShowIn);
    }

    void FinishShowIn()
    {
        // runSpeed rises linearly from 0 to maxRunSpeed over one second, while steering is enabled
        // at once.
        DOTween.To(()=> { return SpaceGameData.Instance.runSpeed; },
            x => { SpaceGameData.Instance.runSpeed = x; },
            SpaceGameData.Instance.maxRunSpeed, 1.0f).SetEase(Ease.Linear);

        SpacePlayerMoveController.Instance.IsCanControl = true;
    }

    /// <summary>
    /// 角色位置移动到中心点准备离开游戏场景
    /// </summary>
    public void MoveToCenter()
    {
        SpacePlayerMoveController.Instance.IsCanControl = false;
        transform.DORotate(Vector3.zero, 0.5f).SetEase(Ease.Linear);
        transform.DOMove(Vector3.zero, 0.5f).SetEase(Ease.Linear).OnComplete(ShowOut);
    }

    void ShowOut()
    {
        transform.DOMove(new Vector3(0, 12, 0), 0.5f).SetEase(Ease.Linear).OnComplete(ShowOutBack);
    }

    void ShowOutBack()
    {
        playerPS.Stop();
        modelMaterial.SetFloat("_RimWidth", origRimWidth);
    }

    /// <summary>
    /// 回调主界面回调
    /// </summary>
    public void LeaveGame()
    {
        StopCoroutine("UpdateAction");
        MoveToCenter();
    }

    IEnumerator UpdateAction()
    {
        while (true)
        {
            while (SpaceGameData.Instance.IsPause)
            {
                yield return null;
            }

            // Example: with runSpeed 10 and a 0.02 second frame, the section root moves down 0.2
            // units; while paused it does not move at all.
            CreateSpaceSectionManager.Instance.transform.localPosition -= SpaceGameData.Instance.runSpeed * Vector3.up * Time.deltaTime;

            yield return null;
        }
    }
}
