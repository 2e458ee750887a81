using System;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Turns per-item editor settings into '&amp;'-separated text and back. For each type, the field
/// order in CreateOtherInfo and SetOtherInfoOfTrans must match.
/// </summary>
public class ItemOtherInfo
{

    private static ItemOtherInfo _instance = null;


    private SpawnPool roadPool;
    /// <summary>
    /// Lazy singleton; the "RoadPool" pool must exist on first access or the lookup fails.
    /// </summary>
    private ItemOtherInfo()
    {
        roadPool = PoolManager.Pools["RoadPool"];
    }


    public static ItemOtherInfo Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ItemOtherInfo();
            }
            return _instance;
        }
    }

    //根据Environment的位置组合Environment
    public string CreateOtherInfoWithEnvironment(Transform roadTran)
    {
        //不能保存为预设的物体
        Transform environmentTran = roadTran.Find("EnvironmentGroup");
        // Returns an empty string when the group has no children. The "EnvironmentGroup" child
        // must exist.
        if (environmentTran.childCount <= 0)
            return string.Empty;

        //只记录第一个装饰物
        Transform tempTran = environmentTran.GetChild(0);

        string environmentInfo = string.Empty;

        //物体ID
        environmentInfo += tempTran.name + "&";
        //位置
        environmentInfo += VectorToString(tempTran.localPosition) + "&";

        //欧拉角
        environmentInfo += VectorToString(tempTran.localEulerAngles) + "&";

        //缩放
        environmentInfo += VectorToString(tempTran.localScale);

        return environmentInfo;
    }
    //设置Environment的位置相关的信息
    public void SetOtherInfoWithEnvironment(Transform roadTran, string info)
    {
        //不能保存为预设的物体
        GameObject environmentGroup = new GameObject();
        environmentGroup.name = "EnvironmentGroup";
        environmentGroup.transform.parent = roadTran;
        environmentGroup.transform.localPosition = Vector3.zero;
        environmentGroup.transform.localEulerAngles = Vector3.zero;
        environmentGroup.transform.localScale = Vector3.one;

        //为空直接返回
        if (string.IsNullOrEmpty(info))
            return;

        // Looked up again if the pool was not there when the instance was made.
        if (roadPool == null)
            roadPool = PoolManager.Pools["RoadPool"];
        string[] infoStrs = info.Split('&');
        // The parts are name, position, rotation and scale, as CreateOtherInfoWithEnvironment
        // writes them.
        Transform tempTran = roadPool.Spawn(infoStrs[0]);
        tempTran.parent = environmentGroup.transform;
        tempTran.localPosition = StringToVector(infoStrs[1]);
        tempTran.localEulerAngles = StringToVector(infoStrs[2]);
        tempTran.localScale = StringToVector(infoStrs[3]);
    }

    //根据道具的当前特性生成相关的信息。
    public string CreateOtherInfo(Transform tran)
    {

        if (tran.GetComponent<WoodBoxObs>() != null)
        {
            WoodBoxObs woodBox = tran.GetComponent<WoodBoxObs>();
            // Raw drop id, which may be empty, "null" or "-1".
            return woodBox.dropPropId.ToString();
        }
        else if (tran.GetComponent<ToothKingObs>() != null)
        {
            ToothKingObs toothKing = tran.GetComponent<ToothKingObs>();
            string toothKingInfo = string.Empty;

            toothKingInfo += toothKing.openTime.ToString() + "&";

            toothKingInfo += toothKing.closeTime.ToString();
            return toothKingInfo;

        }
        else if (tran.GetComponent<TaurenCarObs>() != null)
        {
            TaurenCarObs taurenCar = tran.GetComponent<TaurenCarObs>();
            string taurenCarInfo = string.Empty;
            // bool prints "True"/"False", which bool.Parse reads back.
            taurenCarInfo += taurenCar.isMoving.ToString() + "&";
            taurenCarInfo += taurenCar.moveSpeed.ToString();
            return taurenCarInfo;
        }
        else if (tran.GetComponent<CoinProp>() != null)
        {
            CoinProp coin = tran.GetComponent<CoinProp>();
            string coinInfo = string.Empty;
            coinInfo += coin.isMoving.ToString() + "&";
            coinInfo += coin.moveSpeed.ToString();
            return coinInfo;
        }
        else if (tran.GetComponent<LeafProp>() != null)
        {
            LeafProp leaf = tran.GetComponent<LeafProp>();
            return leaf.isMoving.ToString();
        }
        else if (tran.GetComponent<FireBallObs>() != null)
        {
            FireBallObs fireBallObs = tran.GetComponent<FireBallObs>();
            return fireBallObs.moveSpeed.ToString();
        }
        else if (tran.GetComponent<RollWoodBoxObs>() != null)
        {
            RollWoodBoxObs rollWoodBoxObs = tran.GetComponent<RollWoodBoxObs>();
            return rollWoodBoxObs.moveSpeed.ToString();
        }
        else if (tran.GetComponent<ZhiZhuObs>() != null)
        {
            ZhiZhuObs zhiZhuObs = tran.GetComponent<ZhiZhuObs>();
            return zhiZhuObs.moveSpeed.ToString();
        }
        else if (tran.GetComponent<AircraftProp>() != null)
        {
            AircraftProp aircraftProp = tran.GetComponent<AircraftProp>();
            return aircraftProp.isCommonSkyRoad.ToString();
        }
        else if (tran.GetComponent<SpringBedProp>() != null)
        {
            SpringBedProp springBedProp = tran.GetComponent<SpringBedProp>();
            string info = string.Empty;
            // Layout is x*y*z&lane&curve&useTime.
            info += VectorToString(springBedProp.targetPosition.localPosition);
            info += "&";
            // Lane is saved as its integer value and restored by casting the int back.
            info += (int)springBedProp.laneType + "&";
            info += springBedProp.curveValue.ToString() + "&";
            info += springBedProp.useTime.ToString();
            return info;
        }
        else if (tran.GetComponent<BossAttackPoint>() != null)
        {
            BossAttackPoint bossAttackPoint = tran.GetComponent<BossAttackPoint>();
            string info = string.Empty;
            info += bossAttackPoint.id.ToString() + "&";
            // Attack type is saved by enum name and restored by Enum.Parse, so renaming a member
            // breaks saved text.
            info += bossAttackPoint.attackType.ToString() + "&";

            string laneInfo = string.Empty;
            // Lanes are joined by '%', giving text such as "id&type&0%2&speed".
            for (int i = 0; i < bossAttackPoint.attackLane.Count; i++)
            {
                laneInfo += bossAttackPoint.attackLane[i].ToString();
                if (i != bossAttackPoint.attackLane.Count - 1)
                {
                    laneInfo += "%";
                }
            }
            info += laneInfo + "&";
            info += bossAttackPoint.attackSpeed.ToString();
            return info;
        }
        else if (tran.GetComponent<UnSeeProp>() != null)
        {
            UnSeeProp unseeProp = tran.GetComponent<UnSeeProp>();
            string info = string.Empty;
            info += unseeProp.propType.ToString();
            return info;
        }
        else if (tran.GetComponent<UnSeeBossAwardProp>() != null)
        {
            UnSeeBossAwardProp unseeProp = tran.GetComponent<UnSeeBossAwardProp>();
            string info = string.Empty;
            info += unseeProp.propType.ToString();
            return info;
        }
        else if (tran.GetComponent<SnakeBoss>() != null)
        {
            SnakeBoss boss = tran.GetComponent<SnakeBoss>();
            string info = string.Empty;
            info += boss.maxHp.ToString() + "&";
            info += boss.changeLaneInterval.ToString();
            return info;
        }
        else if (tran.GetComponent<BossBase>() != null)
        {
            BossBase boss = tran.GetComponent<BossBase>();
            string info = string.Empty;
            info += boss.maxHp.ToString();
            return info;
        }
        else if (tran.GetComponent<FireCrackerProp>() != null)
        {
            FireCrackerProp fireCrackerProp = tran.GetComponent<FireCrackerProp>();
            string info = string.Empty;
            info += fireCrackerProp.attackBossHP.ToString();
            return info;
        }
        else if (tran.GetComponent<UnseeBossObs>() != null)
        {
            UnseeBossObs unseeBoosProp = tran.GetComponent<UnseeBossObs>();
            string info = string.Empty;
            info += unseeBoosProp.obsType.ToString() + "&";
            info += unseeBoosProp.isChangeLane.ToString();
            return info;
        }
        else if (tran.GetComponent<UnSeeButterflyCoinProp>() != null)
        {
            UnSeeButterflyCoinProp butterflyCoinProp = tran.GetComponent<UnSeeButterflyCoinProp>();
            string info = string.Empty;
            info += butterflyCoinProp.propType.ToString();
            return info;
        }
        return string.Empty;
    }
    //根据道具的生成的额外信息来设置道具相关的信息。
    public void SetOtherInfoOfTrans(Transform tran, string info)
    {
        //为空直接返回
        if (info == null || info.Length < 1)
            return;

        if (tran.GetComponent<WoodBoxObs>() != null)
        {
            WoodBoxObs woodBox = tran.GetComponent<WoodBoxObs>();

            // Stored as is; WoodBoxObs decides what the id means when it lands.
            woodBox.dropPropId = info;

        }
        else if (tran.GetComponent<ToothKingObs>() != null)
        {
            ToothKingObs toothKing = tran.GetComponent<ToothKingObs>();
            string[] toothKingInfoStrs = info.Split('&');

            // Needs both parts; a missing closeTime throws.
            toothKing.openTime = float.Parse(toothKingInfoStrs[0]);

            toothKing.closeTime = float.Parse(toothKingInfoStrs[1]);
        }
        else if (tran.GetComponent<TaurenCarObs>() != null)
        {
            TaurenCarObs taurenCar = tran.GetComponent<TaurenCarObs>();
            string[] taurenCarInfoStrs = info.Split('&');
            taurenCar.isMoving = bool.Parse(taurenCarInfoStrs[0]);
            taurenCar.moveSpeed = float.Parse(taurenCarInfoStrs[1]);
        }

        else if (tran.GetComponent<CoinProp>() != null)
        {
            CoinProp coin = tran.GetComponent<CoinProp>();
            string[] coinInfoStrs = info.Split('&');
            coin.isMoving = bool.Parse(coinInfoStrs[0]);
            // Speed is optional, so text holding only the flag keeps the default speed.
            if (coinInfoStrs.Length > 1)
            {
                coin.moveSpeed = float.Parse(coinInfoStrs[1]);
            }
        }
        else if (tran.GetComponent<LeafProp>() != null)
        {
            LeafProp leaf = tran.GetComponent<LeafProp>();
            leaf.isMoving = bool.Parse(info);
        }
        else if (tran.GetComponent<FireBallObs>() != null)
        {
            FireBallObs fireBallObs = tran.GetComponent<FireBallObs>();
            fireBallObs.moveSpeed = float.Parse(info);
        }
        else if (tran.GetComponent<RollWoodBoxObs>() != null)
        {
            RollWoodBoxObs rollWoodBoxObs = tran.GetComponent<RollWoodBoxObs>();
            rollWoodBoxObs.moveSpeed = float.Parse(info);
        }
        else if (tran.GetComponent<ZhiZhuObs>() != null)
        {
            ZhiZhuObs zhiZhuObs = tran.GetComponent<ZhiZhuObs>();
            zhiZhuObs.moveSpeed = float.Parse(info);
        }
        else if (tran.GetComponent<AircraftProp>() != null)
        {
            AircraftProp aircraftProp = tran.GetComponent<AircraftProp>();
            aircraftProp.isCommonSkyRoad = bool.Parse(info);
        }
        else if (tran.GetComponent<SpringBedProp>() != null)
        {
            SpringBedProp springBedProp = tran.GetComponent<SpringBedProp>();
            string[] spliceInfoStrs = info.Split('&');
            // Needs all four parts, in the order CreateOtherInfo writes them.
            Vector3 targetPos = StringToVector(spliceInfoStrs[0]);
     
            springBedProp.targetPosition.localPosition = targetPos;
            springBedProp.laneType = (LaneType)int.Parse(spliceInfoStrs[1]);
            springBedProp.curveValue = float.Parse(spliceInfoStrs[2]);
            springBedProp.useTime = float.Parse(spliceInfoStrs[3]);
        }
        else if (tran.GetComponent<BossAttackPoint>() != null)
        {
            BossAttackPoint bossAttackPoint = tran.GetComponent<BossAttackPoint>();
            string[] points = info.Split('&');
            bossAttackPoint.id = int.Parse(points[0]);
            bossAttackPoint.attackType = (BossAttackPoint.AttackType)Enum.Parse(typeof(BossAttackPoint.AttackType), points[1]);

            // Every lane part must be an integer; an empty lane field gives no lanes.
            string[] laneInfoStrs = points[2].Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            // Cleared first so restoring replaces the lanes instead of appending.
            bossAttackPoint.attackLane.Clear();
            for (int i = 0; i < laneInfoStrs.Length; i++)
            {
                bossAttackPoint.attackLane.Add(int.Parse(laneInfoStrs[i]));
            }
            // Speed is optional; shorter text keeps the current speed.
            if (points.Length >= 4)
            {
                bossAttackPoint.attackSpeed = float.Parse(points[3]);
            }
        }
        else if (tran.GetComponent<UnSeeProp>() != null)
        {
            UnSeeProp unseeProp = tran.GetComponent<UnSeeProp>();
            string[] points = info.Split('&');
            unseeProp.propType = (UnSeeProp.PropType)Enum.Parse(typeof(UnSeeProp.PropType), points[0]);
        }
        else if (tran.GetComponent<UnSeeBossAwardProp>() != null)
        {
            UnSeeBossAwardProp unseeProp = tran.GetComponent<UnSeeBossAwardProp>();
            string[] points = info.Split('&');
            unseeProp.propType = (UnSeeBossAwardProp.PropType)Enum.Parse(typeof(UnSeeBossAwardProp.PropType), points[0]);
        }
        else if (tran.GetComponent<SnakeBoss>() != null)
        {
            SnakeBoss boss = tran.GetComponent<SnakeBoss>();
            string[] points = info.Split('&');
            boss.maxHp = float.Parse(points[0]);
            // Interval is optional; text with only HP keeps the current interval.
            if (points.Length >= 2)
            {
                boss.changeLaneInterval = float.Parse(points[1]);
            }

        }
        else if (tran.GetComponent<BossBase>() != null)
        {
            BossBase boss = tran.GetComponent<BossBase>();
            string[] points = info.Split('&');
            boss.maxHp = float.Parse(points[0]);
        }
        else if (tran.GetComponent<FireCrackerProp>() != null)
        {
            FireCrackerProp fireCrackerProp = tran.GetComponent<FireCrackerProp>();
            string[] points = info.Split('&');
            fireCrackerProp.attackBossHP = float.Parse(points[0]);
        }
        else if (tran.GetComponent<UnseeBossObs>() != null)
        {
            UnseeBossObs unseeBoosProp = tran.GetComponent<UnseeBossObs>();
            string[] points = info.Split('&');
            unseeBoosProp.obsType = (UnseeBossObs.ObsType)Enum.Parse(typeof(UnseeBossObs.ObsType), points[0]);
            // Lane flag is optional; text with only the type keeps the current flag.
            if (points.Length >= 2)
            {
                unseeBoosProp.isChangeLane = bool.Parse(points[1]);
            }
        }
        else if (tran.GetComponent<UnSeeButterflyCoinProp>() != null)
        {
            UnSeeButterflyCoinProp butterflyCoinProp = tran.GetComponent<UnSeeButterflyCoinProp>();
            string[] points = info.Split('&');
            butterflyCoinProp.propType = (UnSeeButterflyCoinProp.PropType)Enum.Parse(typeof(UnSeeButterflyCoinProp.PropType), points[0]);
        }

    }

    public string VectorToString(Vector3 vec)
    {
        string vecStr = vec.ToString();
        // Commas become '*' so vectors can sit inside '&' fields. For example, "(1.0, 2.5, 0.0)"
        // becomes "1.0* 2.5* 0.0". Precision is whatever Vector3.ToString prints.
        vecStr = vecStr.Replace(",", "*");
        vecStr = vecStr.Replace("(", string.Empty);
        vecStr = vecStr.Replace(")", string.Empty);

        return vecStr;
    }
    public Vector3 StringToVector(string vecStr)
    {
        // Expects at least three '*'-separated numbers.
        string[] vecStrs = vecStr.Split('*');
        Vector3 vec = new Vector3(float.Parse(vecStrs[0]), float.Parse(vecStrs[1]), float.Parse(vecStrs[2]));

        return vec;
    }


}
