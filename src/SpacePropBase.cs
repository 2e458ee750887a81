/*
 * Shared pickup behaviour for space-stage props. SetData loads the coin, score and power rewards
 * for an item ID. GetItem reports the pickup, plays its sound and adds those rewards to GameData,
 * doubling coin and score at random by their configured rates. A magnet coroutine can pull a prop
 * toward a target and calls GetItem when it arrives. Reset stops the animation and particles and
 * clears the absorbing flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class SpacePropBase : ItemBase
{
    public Animation propAnim;
    public ParticleSystem propPS; //用于播放一些特效

    [HideInInspector]
    public int addCoin;   //金币数量
    [HideInInspector]
    public int addScore;  //记分
    [HideInInspector]
    public int addPower;  //炫耀力度
    public bool isCanBeAbsorb = true;   //是否可以被磁铁吸附


    /// <summary>
    /// Holds the last random multiplier, 1 or 2, which is rolled again on each pickup that gives
    /// coins; scoreDouble works the same way for score.
    /// </summary>
    private int coinDouble = 1;
    private int scoreDouble = 1;

    public override void SetData(int id)
    {
        base.SetData(id);

        addCoin = ItemData.Instance.GetAddCoin(id);
        addScore = ItemData.Instance.GetAddScore(id);
        addPower = ItemData.Instance.GetAddPower(id);
    }

    #region 初始化
    public override void Init()
    {

    }
    #endregion

    #region 动画处理
    public override void GetItem()
    {
        ItemHelpManager.Instance.DailyMissionCheck(itemType);
        ItemHelpManager.Instance.PlaySound(id);
        if (addCoin > 0)
        {
            // A roll below coinDoubleRate doubles the coins: with a rate of 0.2, rolls under 0.2
            // give coinDouble 2.
            if (Random.Range(0f, 1f) >= GameData.Instance.coinDoubleRate)
            {
                coinDouble = 1;
            }
            else
            {
                coinDouble = 2;
            }
            // For example, addCoin 5 with CoinMultiple 2 and a doubling roll adds 5 × 2 × 2 = 20
            // coins.
            GameData.Instance.CollectCoin += addCoin * GameData.Instance.CoinMultiple * coinDouble;
        }
        if (addScore > 0)
        {
            if (Random.Range(0f, 1f) >= GameData.Instance.scoreDoubleRate)
            {
                scoreDouble = 1;
            }
            else
            {
                scoreDouble = 2;
            }
            GameData.Instance.ScoreCount += addScore * GameData.Instance.ScoreMultiple * scoreDouble;
        }
        if (addPower > 0)
        {
            // Power is added as it is, with no multiplier and no random doubling.
            GameData.Instance.CurEnergyNum += addPower;
        }
    }

    public override void TriggerItemAnimation()
    {
    }

    public override void PlayItemAnimation()
    {
        if (propAnim != null)
        {
            propAnim.Play();
        }

        if (propPS != null)
        {
            propPS.Play();
        }
    }
    #endregion

    #region 复位
    public override void Reset()
    {
        isUseAbsorbing = false;
        if (propAnim != null)
        {
            propAnim.Stop();
        }

        if (propPS != null)
        {
            propPS.Stop();
        }
    }

    /// <summary>
    /// Deactivating the GameObject also stops any coroutines running on it.
    /// </summary>
    protected virtual void HideObj()
    {
        gameObject.SetActive(false);
    }
    #endregion

    #region 使用道具动画

    public override void UseAbsorbAnim(Transform target, float absorbSpeed = 1f)
    {
        if (!isCanBeAbsorb)
        {
            return;
        }
        // Coroutines cannot start on an inactive object, so hidden props are skipped.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(UseAbsorb(target));
        }
    }

    private IEnumerator UseAbsorb(Transform target)
    {
        float runspeedDelta = 0.5f;
        bool isLoop = true;
        float starttime = Time.time;


        while (isLoop)
        {
            // The lerp factor grows with elapsed time: 0.4 s in, it is 0.4 / 0.8 × 0.5 = 0.25 of
            // the remaining gap per frame, reaching 0.5 at 0.8 s.
            transform.position = Vector3.Lerp(transform.position, target.position, (Time.time - starttime) / 0.8f * runspeedDelta);
            Vector3 dis = transform.position - target.position;
            // Ends when the squared distance drops under 2 (about 1.41 units) or after 0.8 s,
            // whichever comes first, and GetItem runs exactly once.
            if ((dis.sqrMagnitude < 4f * runspeedDelta) || (Time.time - starttime > 0.8f))
            {
                isLoop = false;
                GetItem();
            }
            yield return null;
        }
    }
    #endregion
}
