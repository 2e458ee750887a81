using System.Collections;
using UnityEngine;

/// <summary>
/// A power-up's time bar on the player UI (PlayerUI.ShowTimeProgress). It shows the power-up's
/// icon and empties over the given time; when it ends it hides and frees its slot
/// (PlayerUI.HideTimeProgress).
/// </summary>
public class UIProgress : MonoBehaviour
{
    public tk2dSprite icon;

    /// <summary>
    /// The bar; its x scale is the time left as a fraction.
    /// </summary>
    public Transform bar;

    private string iconName;
    private float totalTime;
    private float leftTime;

    /// <summary>
    /// Starts (or restarts) the bar for iconName with time seconds.
    /// </summary>
    public void StartCountDown(float time, string iconName)
    {
        this.iconName = iconName;
        totalTime = time;
        leftTime = time;
        gameObject.SetActive(true);
        icon.SetSprite(iconName);
        StopCoroutine("CountDownIE");
        StartCoroutine("CountDownIE");
    }

    private IEnumerator CountDownIE()
    {
        while (leftTime > 0)
        {
            if (!MonoSingletonBase<GameData>.Instance.IsPause)
            {
                leftTime -= Time.deltaTime;
            }
            bar.localScale = new Vector3(Mathf.Clamp01(leftTime / totalTime), 1f, 1f);
            yield return null;
        }
        CountDownEnd();
    }

    public void CountDownEnd()
    {
        StopCoroutine("CountDownIE");
        gameObject.SetActive(false);
        PlayerUI.Instance.HideTimeProgress(iconName);
    }
}
