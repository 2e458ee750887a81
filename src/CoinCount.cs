/*
 * Keeps the coin HUD in step with GameData while the object is enabled. A new coin total is
 * counted up or down over one second, with the rounded value shown each frame. The multiplier
 * label is hidden when the multiplier is 1 and shown as "X" plus the value otherwise.
 */
using UnityEngine;
using DG.Tweening;

public class CoinCount : MonoBehaviour {
    public tk2dTextMesh coinMultiText;
    public tk2dTextMesh coinCountText;

    [HideInInspector]
    public float TempCoin;

    private void OnEnable()
    {
        MonoSingletonBase<GameData>.Instance.CollectCoinEvent += CoinCountChange;
        MonoSingletonBase<GameData>.Instance.CoinMultipleEvent += CoinMultiChange;
    }

    private void OnDisable()
    {
        MonoSingletonBase<GameData>.Instance.CollectCoinEvent -= CoinCountChange;
        MonoSingletonBase<GameData>.Instance.CoinMultipleEvent -= CoinMultiChange;
    }

    private void CoinCountChange(float coinNum)
    {
        // Killing the tween with this id first means a new total starts from the value now on
        // screen, so two count tweens never run at once.
        DG.Tweening.DOTween.Kill("CoinTweener");

        DG.Tweening.DOTween.To(()=> TempCoin, x => TempCoin = x, coinNum, 1f).SetId("CoinTweener").OnUpdate(CoinUpdate);
    }

    private void CoinUpdate()
    {
        coinCountText.text = Mathf.RoundToInt(TempCoin).ToString();
    }

    private void CoinMultiChange(float coinMulti)
    {
        // The cast drops the fraction, so a multiplier of 1.5 also hides the label, while 2.5
        // shows "X2.5".
        if ((int)coinMulti == 1)
        {
            coinMultiText.gameObject.SetActive(false);
        }
        else
        {
            coinMultiText.gameObject.SetActive(true);
            coinMultiText.text = "X" + coinMulti;
        }
    }
}
