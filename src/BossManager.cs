/*
 * Shared boss-mode state: the active boss, the dying boss, the boss-mode flag and the list of
 * pending attack point transforms, plus the spacing check that picks the alligator's wind-up.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class BossManager : SingletonBase<BossManager>
{
    public BossBase currentBoss;

    public BossBase deadBigBoss;

    public bool isBossModel = false;

    public List<Transform> bossAttackTranList = new List<Transform>();

    public void Reborn()
    {
        // Only the Qiandianlong boss resumes the player's fire on reborn.
        if (isBossModel && currentBoss != null && currentBoss.bossType == BossBase.BossType.Qiandianlong)
        {
            BossModelBulletManager.Instance.StarFire();
        }
    }

    public void Init()
    {
        isBossModel = false;
        currentBoss = null;
        deadBigBoss = null;
    }

    int ComparePosZ(Transform a, Transform b)
    {
        if (a.localPosition.z > b.localPosition.z)
        {
            return 1;
        }
        return 0;
    }

    public bool isLongAttackAction(float frameCount, Transform tran)
    {
        // Destroyed entries are removed in place, and i advances only when nothing was removed.
        for (int i = 0; i < bossAttackTranList.Count;)
        {
            if (bossAttackTranList[i] == null)
            {
                bossAttackTranList.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
        bossAttackTranList.Sort((x, y) => { return x.localPosition.z.CompareTo(y.localPosition.z); });
        int index = bossAttackTranList.IndexOf(tran);
        if (index < 0 || index >= bossAttackTranList.Count - 1)
        {
            return true;
        }
        Transform nextTran = bossAttackTranList[index + 1];
        float dis = Vector3.Distance(tran.localPosition, nextTran.localPosition);
        // This is the number of frames needed to run the gap at the current frame time: 40 units
        // at runSpeed 20 and 0.02 s is 100 frames, more than 85, so the result is true.
        float runFrames = dis / (MonoSingletonBase<GameData>.Instance.runSpeed * Time.deltaTime);
        if (runFrames > frameCount)
            return true;
        return false;
    }

    public BossBase.BossType GetCurrentlyBossType()
    {
        // currentBoss must be set before this is called.
        return currentBoss.bossType;
    }
}
