/*
 * Makes a text mesh blink by tweening its top and bottom font colors between one fixed color at
 * full alpha and the same color at zero alpha. Each phase's completion starts the other, so the
 * blink loops until the tweens tagged with this component are killed.
 */
using UnityEngine;
using DG.Tweening;

public class CursorFlash : MonoBehaviour
{
    private EasyFontTextMesh Cursor;

    private void OnEnable()
    {
        Cursor = gameObject.GetComponent<EasyFontTextMesh>();
        // Lerp with t = 1 returns its second color, so the cursor starts fully transparent and the
        // first phase fades it in.
        Cursor.FontColorTop = Color.Lerp(new Color(212 / 255f, 184 / 255f, 28 / 255f, 1), new Color(212 / 255f, 184 / 255f, 28 / 255f, 0), 1);
        Cursor.FontColorBottom = Color.Lerp(new Color(212 / 255f, 184 / 255f, 28 / 255f, 1), new Color(212 / 255f, 184 / 255f, 28 / 255f, 0), 1);
        FlashToShow();
    }

    private void OnDisable()
    {
        // OnEnable starts the blink again.
        DOTween.Kill(this);
    }

    private void FlashToShow()
    {
        DOTween.To(() => Cursor.FontColorTop, x => Cursor.FontColorTop = x, new Color(212 / 255f, 184 / 255f, 28 / 255f, 1), 0.8f).SetId(this);
        DOTween.To(() => Cursor.FontColorBottom, x => Cursor.FontColorBottom = x, new Color(212 / 255f, 184 / 255f, 28 / 255f, 1), 0.8f).SetId(this).OnComplete(() =>
        {
            FlashToHide();
        });
    }

    private void FlashToHide()
    {
        DOTween.To(() => Cursor.FontColorTop, x => Cursor.FontColorTop = x, new Color(212 / 255f, 184 / 255f, 28 / 255f, 0), 0.5f).SetId(this);
        DOTween.To(() => Cursor.FontColorBottom, x => Cursor.FontColorBottom = x, new Color(212 / 255f, 184 / 255f, 28 / 255f, 0), 0.5f).SetId(this).OnComplete(() =>
        {
            FlashToShow();
        });
    }
}
