using System.Collections;
using UnityEngine;

/// <summary>
/// 掉落消失的闪光 on the UI: plays once and returns to the pool.
/// </summary>
public class DropDisappear : MonoBehaviour
{
    public ParticleSystem disappearPS;

    public float showTime = 0.5f;

    public void Show()
    {
        disappearPS.Play();
        StartCoroutine(Recycle());
    }

    IEnumerator Recycle()
    {
        yield return new WaitForSeconds(showTime);
        DropItemManager.Instance.Recycle(transform);
    }
}
