/*
 * Spawns pooled pickups, on-screen counters and labels when obstacles break, and returns them to
 * the pool. Init must run first: it caches the pool and both cameras and loads the fruit id and
 * rate tables. Those tables come from a random row when IsWuJingMode is set, and from the selected
 * level otherwise. Fruit and prop drops roll a number from 1 to 100 against cumulative rates to
 * pick an index, keep it in dropIndex, then spawn that entry. Fruit are shown in UI space through
 * GetUIPos, while props are placed in the world. Coin and score pops are batched in counters and
 * shown once a limit is reached or display is forced.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PathologicalGames;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Options;

public class DropItemManager : MonoBehaviour
{


    /// <summary>
    /// Set in Awake to the instance that woke last; other scripts reach the manager only through
    /// this field.
    /// </summary>
    public static DropItemManager Instance;
    //道具池
    SpawnPool itemPool;
    // UI摄像机
    Camera mainCamera;
    Camera uiCamera;
    //掉落偏移量
    float radius;
    float angle;
    //掉落物品在创建的时候确定本轮要掉落物品的索引，设计为成员变量减少不必要的参数传递
    int dropIndex;
    //本次掉落水果应掉落的水果数组 水果掉落ID
    int[] dropFruitIdArr;
    //本次掉落水果应掉落的水果的概率数组 水果掉落概率
    float[] dropFruitRateArr;
    //本次掉落道具应掉落的道具数组
    int[] dropPropIdArr;
    //本次掉落道具应掉落的道具的概率数组
    float[] dropPropRateArr;
    //合并飞金币的数量， 到达指定数量后一起飞
    int showCoinCount = 0;
    //使用count触发的限制数
    int showCoinCountLimit = 10;
    //合并飞积分的数量， 到达指定数量后一起飞
    int showScoreCount = 0;
    //使用count触发的限制数
    int showScoreCountLimit = 25;
    void Awake()
    {
        Instance = this;
    }

    //在创建的脚本中确定，一次创建最多有一个掉落物品
    public void Init()
    {
        itemPool = PoolManager.Pools["ItemPool"];
        uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
        mainCamera = CameraFollow.Instance.transform.GetComponent<Camera>();
        if (MonoSingletonBase<GameData>.Instance.IsWuJingMode)
        {
            // Random.Range with int bounds excludes the maximum, so the row is picked from 1 to
            // GetDataRow() inclusive.
            int selectedLevel = UnityEngine.Random.Range(1, WuJinDropData.Instance.GetDataRow() + 1);
            string dropFruitIdStr = WuJinDropData.Instance.GetDropFruitArr(selectedLevel);
            string dropFruitRateStr = WuJinDropData.Instance.GetDropFruitRateArr(selectedLevel);
            dropFruitIdArr = ConvertTool.StringToAnyTypeArray<int>(dropFruitIdStr, '|');
            dropFruitRateArr = ConvertTool.StringToAnyTypeArray<float>(dropFruitRateStr, '|');
        }
        else
        {
            int selectedLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
            string dropFruitIdStr = LevelData.Instance.GetDropFruitArr(selectedLevel);
            string dropFruitRateStr = LevelData.Instance.GetDropFruitRateArr(selectedLevel);
            dropFruitIdArr = ConvertTool.StringToAnyTypeArray<int>(dropFruitIdStr, '|');
            dropFruitRateArr = ConvertTool.StringToAnyTypeArray<float>(dropFruitRateStr, '|');
        }
        
    }


    //得到水果掉落的索引
    int GetDropFruitIndex()
    {
        if(dropFruitIdArr == null || dropFruitRateArr == null)
        {
            return -1;
        }
        // Adds up the rates as a running total scaled to percent and returns the first index whose
        // total reaches the roll. For rates 0.3 and 0.5 the totals are 30 and 80, so a roll of 45
        // gives index 1 and a roll of 81 to 100 gives -1, meaning nothing drops. Null tables also
        // give -1.
        float randomValue = 0f;
        int rn = UnityEngine.Random.Range(1, 101);
        for (int i = 0; i < dropFruitIdArr.Length; i++)
        {
            // Ids beyond the end of the rate table are never picked.
            if (i >= dropFruitRateArr.Length)
            {
                break;
            }
            randomValue += dropFruitRateArr[i] * 100f;
            if (rn <= randomValue)
            {
                return i;
            }
        }
        return -1 ;
    }
    //得到道具掉落的索引
    int GetDropPropIndex(string dropIdArrStr, string dropRateArrStr)
    {
        // Parses both tables on every call and keeps the ids in dropPropIdArr, which DropProp then
        // reads with the returned index; the roll works as in GetDropFruitIndex.
        dropPropIdArr = ConvertTool.StringToAnyTypeArray<int>(dropIdArrStr,'|');
        dropPropRateArr = ConvertTool.StringToAnyTypeArray<float>(dropRateArrStr,'|');
        if (dropPropIdArr == null || dropPropRateArr == null)
        {
            return -1;
        }
        float randomValue = 0f;
        int rn = UnityEngine.Random.Range(1, 101);
        for (int i = 0; i < dropPropIdArr.Length; i++)
        {
            if(i >= dropPropRateArr.Length)
            {
                break;
            }
            randomValue+=dropPropRateArr[i]*100f;
            if (rn <= randomValue)
            {
                return i;
            }
        }
        return -1;
    }

    //掉落水果
    public void DropFruit(Vector3 worldPos)
    {
        // The index points into dropFruitIdArr, so Init must have loaded the tables before any
        // fruit drops.
        dropIndex = GetDropFruitIndex();
        //-1表示掉落的是空
        if(dropIndex == -1)
        {
            return;
        }
        Transform drop = itemPool.Spawn(RewardData.Instance.GetIconName(dropFruitIdArr[dropIndex]));
        //物品掉落位置
        PlayerData.ItemType itemType = RewardData.Instance.GetItemType(dropFruitIdArr[dropIndex]);
        // Each of the five fruit types bumps its own run counter; every type, listed or not, still
        // refreshes the fruit count on screen.
        switch (itemType)
        {
            case PlayerData.ItemType.Apple:
                MonoSingletonBase<GameData>.Instance.appleConut++;
                break;
            case PlayerData.ItemType.Pear:
                MonoSingletonBase<GameData>.Instance.pearConut++;
                break;
            case PlayerData.ItemType.Banana:
                MonoSingletonBase<GameData>.Instance.bananaConut++;
                break;
            case PlayerData.ItemType.Grape:
                MonoSingletonBase<GameData>.Instance.grapeConut++;
                break;
            case PlayerData.ItemType.Radish:
                MonoSingletonBase<GameData>.Instance.radishConut++;
                break;
            default:
                break;
        }
        PlayerInfo.Instance.ShowFruitCount(itemType);

        // The fruit starts 100 UI units above the projected hit point, and its landing point comes
        // from ToolController.GetDropPosition with radius 120 and an int angle from 45 to 134.
        Vector3 uiPos = GetUIPos(worldPos);
        uiPos.z = 0f;
        uiPos += new Vector3(0f,100f,0f);
        //掉落偏移量
        radius = 120f;
        angle = UnityEngine.Random.Range(45, 135);
        Vector3 targetPos = ToolController.GetDropPosition(uiPos, radius, angle);
        drop.GetComponent<DropFruit>().Move(uiPos, targetPos);
    }

    //掉落道具
    public void DropProp(Vector3 worldPos, string dropPropArr, string dropPropRateArr)
    {
        dropIndex = GetDropPropIndex(dropPropArr, dropPropRateArr);
        //-1表示掉落的是空
        if (dropIndex == -1)
        {
            return;
        }
        // Props stay in world space at the obstacle's position and face the same way as the
        // player. Init runs before SetData, so the id and type set by SetData come from the chosen
        // table entry.
        Transform drop = itemPool.Spawn(ItemData.Instance.GetPrefabName(dropPropIdArr[dropIndex]));
        //物品掉落位置
        drop.position = worldPos;
        drop.eulerAngles = PlayerController.Instance.transform.eulerAngles;
        drop.gameObject.SetActive(true);
        drop.GetComponent<ItemBase>().Init();
        drop.GetComponent<ItemBase>().SetData(dropPropIdArr[dropIndex]);
    }

    /// <summary>
    /// ui摆放，比如格挡部分UI摆设，计时UI摆设
    /// </summary>
    public Transform PlaceItem(ItemDropType type, Vector3 pos)
    {
        // Converts the world point through the main camera and back through the UI camera,
        // flattens z, lifts it 30 units and uses it as a local position under this manager, which
        // is also the spawn parent.
        Vector3 screenPosition = mainCamera.WorldToScreenPoint(pos);//世界坐标转化为屏幕坐标  
        Vector3 worldPosition = uiCamera.ScreenToWorldPoint(screenPosition);//UI摄像机屏幕坐标转到世界坐;  
        Transform item = itemPool.Spawn(type.ToString(), transform);
        worldPosition = new Vector3(worldPosition.x, worldPosition.y, 0);
        worldPosition += Vector3.up * 30f;
        item.localPosition = worldPosition;
        return item;
    }

    public void DropCoin(int count, bool isShow = false)
    {
        // showCoinCount keeps growing while a pop is already on screen, even for a forced call.
        // Otherwise a forced call, or reaching the limit of 10, spawns one pop with the whole
        // total. Example: four calls of 3 reach 12 on the fourth, show 12, and the counter
        // restarts at 0.
        showCoinCount += count;
        bool needDrop = false;
        if (DropItem.isShowing)  //判断如果在显示，并且是强制显示，就不进行显示
            isShow = false;
        else if (isShow) //如果是强制显示就显示
            needDrop = true;
        else if (showCoinCount >= showCoinCountLimit) //如果到了显示数量限制就显示
            needDrop = true;
        if (!needDrop)
            return;

        Transform drop = itemPool.Spawn("coin");
        drop.position = new Vector3(0, -100, 0); //暂时隐藏让其看不见
        drop.GetComponent<DropItem>().Show(showCoinCount);
        showCoinCount = 0;
    }


    public void DropScore(int count, bool isShow = false)
    {
        // Same batching as DropCoin, but with a limit of 25 and the Score prefab.
        showScoreCount += count;
        bool needDrop = false;
        if (DropItem.isShowing)  //判断如果在显示，并且是强制显示，就不进行显示
            isShow = false;
        else if (isShow) //如果是强制显示就显示
            needDrop = true;
        else if (showScoreCount >= showScoreCountLimit) //如果到了显示数量限制就显示
            needDrop = true;
        if (!needDrop)
            return;

        Transform drop = itemPool.Spawn("Score");
        drop.position = new Vector3(0, -100, 0);
        drop.GetComponent<DropItem>().Show(showScoreCount);
        showScoreCount = 0;
    }

    public void BossExplodeCoin(Transform bossTran, float waitTime = 0.3f)
    {
        StartCoroutine(IEBossExplodeCoin(bossTran, waitTime));
    }

    /// <summary>
    /// Spawns 11 coins 4 units above the boss and moves each over 0.3 s to a point on a ring of
    /// radius 1.3. The ring stands across the player's heading, using a sideways axis plus height.
    /// After waitTime, every coin flies to the player.
    /// </summary>
    IEnumerator IEBossExplodeCoin(Transform bossTran, float waitTime = 0.3f)
    {
        float radius = 1.3f; //半径
        List<Transform> coinList = new List<Transform>();
        for (int i = 0; i < 11; i++)
        {
            Transform tran = itemPool.Spawn("CoinProp");
            var coinProp = tran.GetComponent<CoinProp>();
            coinProp.Init();
            // SetData is given the prefab's own id, so each coin keeps its configured item data.
            coinProp.SetData(coinProp.id);

            tran.localScale = Vector3.one * 0.6f;
            tran.position = bossTran.position + new Vector3(0f, 4f, 0f);
            // Mathf.Cos and Mathf.Sin take radians, so the 36 degree step is converted.
            float respectz = radius * Mathf.Cos(i * 36 * Mathf.Deg2Rad); //x轴对应cos
            float respecty = radius * Mathf.Sin(i * 36 * Mathf.Deg2Rad); //y轴对应sin
            var targetPos = tran.position;
            // Crossing world up with the player direction gives the horizontal axis to the
            // player's side, so cos spreads coins sideways and sin spreads them vertically.
            var elementRight = Vector3.Cross(Vector3.up, PlayerController.Instance.GetPlayerDir()); //得到水平面左右方向
            targetPos += respectz * elementRight.normalized;
            targetPos.y += respecty;
            tran.DOMove(targetPos, 0.3f);
            coinList.Add(tran);
        }
        yield return new WaitForSeconds(waitTime);
        // All coins from the list are absorbed at once after the wait, at speed 0.5.
        for (var i = 0; i < coinList.Count; i++)
        {
            coinList[i].GetComponent<CoinProp>().UseAbsorbAnim(PlayerController.Instance.transform, 0.5f);
        }
    }

    public void ShowGetColorEgg()
    {
        // ShowLabel hides itself and returns to the pool when its tween ends.
        Transform bg = itemPool.Spawn("ShowLabel");
        bg.GetComponent<ShowLabel>().Show("收集元宝");
    }

    /// <summary>
    /// 击败巨龙展示字样
    /// </summary>
    /// <param name="bossType"></param>
    public void ShowKillBoss(BossBase.BossType bossType)
    {
        Transform bg = itemPool.Spawn("ShowLabel");
        // Boss types without a case below leave the label text empty.
        string str = string.Empty; //展示字样
        switch (bossType)
        {
            case BossBase.BossType.Senlingulong: //森林古龙
                {
                    str = "击败森林古龙";
                    break;
                } 
            case BossBase.BossType.Huigulong: //灰骨龙
                {
                    str = "击败灰骨龙";
                    break;
                }
            case BossBase.BossType.Qiandianlong: //千电暗龙
                {
                    str = "击败千敌暗龙";
                    break;
                }
        }
        bg.GetComponent<ShowLabel>().Show(str);
    }



    public void DropDisappearLight(Vector3 worldPos)
    {
        // Placed at the UI-space projection of the point with no vertical lift, unlike DropFruit.
        Vector3 uiPos = GetUIPos(worldPos);
        Transform drop = itemPool.Spawn("DropDisappear");
        drop.position = uiPos;
        drop.GetComponent<DropDisappear>().Show();
    }


    //回收道具
    public void Recycle(Transform item)
    {
        // Reparenting first puts items that were spawned under this manager by PlaceItem back
        // under the pool's own transform.
        item.SetParent(itemPool.transform);
        itemPool.Despawn(item);
    }

    Vector3 GetUIPos(Vector3 worldPos)
    {
        // Zeroes the screen depth before converting through the UI camera, so UI-space effects
        // land on a fixed depth.
        Vector3 screenPos = mainCamera.WorldToScreenPoint(worldPos);
        screenPos.z = 0f;
        return uiCamera.ScreenToWorldPoint(screenPos);
    }
}
