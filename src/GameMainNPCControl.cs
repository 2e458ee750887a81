/*
 * Drives a pooled animated character: after OpenScene it trails the player each frame at a fixed
 * offset, StartGame flies it off and despawns it, and the end-game methods fire animator triggers.
 */
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

public class GameMainNPCControl : MonoBehaviour
{
    private Animator anim;

    private bool isOpenScene;

    public void Init()
    {
        // Fetched once, so repeated Init calls keep the cached Animator.
        if (null == anim)
        {
            anim = GetComponent<Animator>();
        }
        transform.position = new Vector3(0f, 0f, -85f);
        isOpenScene = false;
    }

    public void OpenScene()
    {
        transform.eulerAngles = new Vector3(0f, 180f, 0f);

        anim.SetTrigger("BeginTrigger");

        isOpenScene = true;
    }

    void Update()
    {
        if (!isOpenScene)
        {
            return;
        }

        // A player at (0,0,10) puts this at (0,2,15).
        transform.position = PlayerController.Instance.transform.position + new Vector3(0f, 2f, 5f);
    }

    public void StartGame()
    {
        // Cleared first so Update stops overriding the tween's position.
        isOpenScene = false;

        transform.DOMove(new Vector3(0f, 20f, 300f), 13f).OnComplete(delegate
        {
            SpawnPool pool = PoolManager.Pools["ModelPool"];
            pool.Despawn(transform);
        });
    }

    public void SetEndGameState()
    {
        isOpenScene = false;
        anim.SetTrigger("EndIdelTrigger");
        transform.eulerAngles = new Vector3(0f, 180f, 0f);
    }

    public void EndGame()
    {
        anim.SetTrigger("EndTrigger");
        anim.speed = 1f;
    }
}
