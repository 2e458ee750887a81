using PathologicalGames;
using UnityEngine;

/// <summary>
/// Hidden spawner of a boss obstacle: when the live boss comes within 8 units it puts an obstacle of
/// obsType from "ItemPool" here, in a random lane when isChangeLane, and counts it for the challenge
/// score.
/// </summary>
public class UnseeBossObs : PropBase
{
    /// <summary>
    /// Member names are the pool prefab names of the obstacles.
    /// </summary>
    public enum ObsType
    {
        CommonObstacle,
        RollObstacle,
        JumpObstacle,
    }

    public ObsType obsType;

    public bool isChangeLane;

    private SpawnPool itemPool;

    private bool isChanged;

    public override void Init()
    {
        base.Init();
        this.itemPool = PoolManager.Pools["ItemPool"];
        this.isChanged = false;
        for (int i = 0; i < base.transform.childCount; i++)
        {
            base.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        if (!this.isChanged && Vector3.Distance(SingletonBase<BossManager>.Instance.currentBoss.transform.position, base.transform.position) < 8f)
        {
            this.isChanged = true;
            Transform obsTran = this.itemPool.Spawn(this.obsType.ToString());
            obsTran.parent = base.transform.parent;
            obsTran.position = base.transform.position;
            obsTran.rotation = base.transform.rotation;
            if (this.isChangeLane)
            {
                obsTran.position += base.transform.right * PlayerTurnController.Instance.deltaLane * Random.Range(-1, 2);
            }
            this.belongSection.itemList.Add(obsTran);
            ObstacleBase obs = obsTran.GetComponent<ObstacleBase>();
            obs.Init();
            obs.SetData(obs.id);
            MonoSingletonBase<GameData>.Instance.bossObsCount++;
            base.gameObject.SetActive(false);
        }
    }
}
