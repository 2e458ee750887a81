using DG.Tweening;
using UnityEngine;
using System.Collections;

public class NotEnoughTip: SingletonMonoBehaviour<NotEnoughTip>
{
    public EasyFontTextMesh tip;

    public void Show(PayType type)
    {
        // Ignores calls while the pop-in tween runs, so fast repeat taps do not restart it.
        if (tip.transform.DOIsTweening())
        {
            return;
        }

        tip.gameObject.SetActive(true);
        tip.text = GetNameByPayType(type);

        tip.transform.localScale = Vector3.zero;
        tip.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        
        // Started by name, so an earlier Show's pending Hide is stopped first; the tip hides 1
        // second after the latest Show, half a second after the 0.5 second pop-in ends.
        StopCoroutine("Hide");
        StartCoroutine("Hide");
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(1f);
        tip.transform.localScale = Vector3.zero;
        tip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Any pay type not listed falls back to the coin message.
    /// </summary>
    private string GetNameByPayType(PayType type)
    {
        if (type == PayType.CoinGift)
        {
            return "金币不足";
        }
        else if (type == PayType.JewelGift)
        {
            return "钻石不足";
        }
        else if(type == PayType.PowerGift)
        {
            return "体力不足";
        }
        else
        {
            return "金币不足";
        }
    }
}
