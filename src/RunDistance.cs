/*
 * In endless mode, each time the run distance passes the next multiple of wujinLen, this labels
 * and animates the milestone and raises the base run speed. OnEnable and OnDisable pair the event
 * subscription under the same mode check.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class RunDistance : MonoBehaviour {

    Transform DistanceTextTran;
    int wujinLenIndex = 1;
    /// <summary>
    /// Milestone spacing; the next threshold is wujinLen * wujinLenIndex, giving 2000, 4000, 6000
    /// and so on.
    /// </summary>
    int wujinLen = 2000;

    void OnEnable() {
        if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.WuJin.ToString()) {
            MonoSingletonBase<GameData>.Instance.RunDistanceEvent += WujinDistanceChange;
            wujinLenIndex = 1;
            DistanceTextTran = transform;
        }
    }

    void OnDisable() {
        if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.WuJin.ToString()) {
            MonoSingletonBase<GameData>.Instance.RunDistanceEvent -= WujinDistanceChange;
        }
    }

    IEnumerator ShowRunDistance() {
        // StartCoroutine runs this line before wujinLenIndex++, so crossing 2000 shows 2000.
        DistanceTextTran.GetComponent<EasyFontTextMesh>().text = wujinLen * wujinLenIndex + "米";
        DistanceTextTran.DOLocalMove(new Vector3(0, 200, 0), 1.5f, false).SetEase(Ease.OutBounce);
        yield return new WaitForSeconds(2.5f);
        DistanceTextTran.DOLocalMove(new Vector3(0, 500, 0), 1.5f, false).SetEase(Ease.OutBounce);
    }

    void WujinDistanceChange(float distance) {
        if (distance > wujinLen * wujinLenIndex) {
            StartCoroutine(ShowRunDistance());
            wujinLenIndex++;
            // At most one milestone counts per event, even when the distance jumps past several
            // thresholds.
            if (MonoSingletonBase<GameData>.Instance.origRunSpeed > MonoSingletonBase<GameData>.Instance.wujinMaxRunSpeed) {
                return;
            }
            float oldval = MonoSingletonBase<GameData>.Instance.origRunSpeed;
            MonoSingletonBase<GameData>.Instance.origRunSpeed += MonoSingletonBase<GameData>.Instance.wujinStartSpeed * 0.1f;
            // runSpeed follows the new base only if it was within 0.3 of the old base.
            if (Mathf.Abs((oldval - MonoSingletonBase<GameData>.Instance.runSpeed)) < 0.3f) {
                MonoSingletonBase<GameData>.Instance.runSpeed = MonoSingletonBase<GameData>.Instance.origRunSpeed;
            }
        }
    }
}
