/*
 * Pooled banner that slides in from x -400 to the origin in 0.4 s, holds 0.8 s, and slides out to
 * x 400 in 0.4 s. It then deactivates and returns itself through DropItemManager.Recycle.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Options;

public class ShowLabel : MonoBehaviour {

    public EasyFontTextMesh coutText;
    public void Show(string text)
    {
        gameObject.SetActive(true);
        coutText.text =  text;
        transform.position = new Vector3(-400f, 0f, 0f);
        Sequence seq = DOTween.Sequence();

        seq.Append(transform.DOMove(Vector3.zero, 0.4f).SetEase(Ease.OutBounce)); 
        seq.Append(transform.DOMove(new Vector3(400, 0, 0), 0.4f).SetEase(Ease.InBounce).SetDelay(0.8f));
        
        seq.OnComplete(Recycle);
    }

    void Recycle()
    {
        gameObject.SetActive(false);
        DropItemManager.Instance.Recycle(transform);


    }
}
