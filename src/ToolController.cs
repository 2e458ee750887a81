/*
 * Counts how many upgrades the player can pay for right now on a building or a pet, and places
 * dropped objects on a circle. For a level-0 model the count is 0 or 1, depending on whether the
 * owned amount of the cost's item type covers the next cost. Otherwise it walks IDs up from the
 * current one to a cap made from the model type and the max level. Each step's coin or jewel cost
 * comes off a running balance, and the walk stops at the first step that cannot be paid. Building
 * costs are read at id + 1, pet costs at the ID itself.
 */
using UnityEngine;

public class ToolController
{
    /// <summary>
    /// 获取当前建筑可升级次数
    /// </summary>
    public static int GetTipCounnt(int modelId)
    {
        int curLevel = IDTool.GetModelLevel(modelId);
        int modelType = IDTool.GetModelType(modelId);
        // At level 0 only one step is checked, against whatever item type the data names.
        if (curLevel == 0)
        {
            int upgradeCount = ModelData.Instance.GetUpgradeCount(modelId + 1);
            string upgradeType = ModelData.Instance.GetUpgradeType(modelId + 1);
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), upgradeType);
            int ownNum = PlayerData.Instance.GetItemNum(itemType);
            if (upgradeCount > ownNum)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        int ownCoinNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        int ownJewelNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel);
        // For example, model type 3 with max level 10 gives 310, so from ID 305 the loop checks
        // the costs of IDs 306 to 310, five upgrades at most.
        int maxTipCounnt = modelType * 100 + ModelData.Instance.GetMaxLevel(modelId);
        int tipCount = 0;
        for (int id = modelId; id < maxTipCounnt; id++)
        {
            int upgradeCount = ModelData.Instance.GetUpgradeCount(id + 1);
            string upgradeType = ModelData.Instance.GetUpgradeType(id + 1);
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), upgradeType);
            // A step priced in any type other than coins or jewels never stops the loop, and it is
            // counted without being deducted.
            if ((itemType == PlayerData.ItemType.Coin && ownCoinNum < upgradeCount) || (itemType == PlayerData.ItemType.Jewel && ownJewelNum < upgradeCount))
            {
                break;
            }
            else
            {
                tipCount++;
                // Deducting keeps a running balance: 100 coins against costs of 40, 50 and 30
                // counts two upgrades, and the remaining 10 fails the third.
                if (itemType == PlayerData.ItemType.Coin)
                {
                    ownCoinNum -= upgradeCount;
                }
                if (itemType == PlayerData.ItemType.Jewel)
                {
                    ownJewelNum -= upgradeCount;
                }
            }
        }
        return tipCount;
    }

    /// <summary>
    /// 获取当前宠物可升级次数
    /// </summary>
    public static int GetPetTipCounnt(int petId)
    {
        int curLevel = IDTool.GetModelLevel(petId);
        int modelType = IDTool.GetModelType(petId);
        if (curLevel == 0)
        {
            // Unlike buildings, a pet's cost is read at the pet's own ID.
            int upgradeCount = PetData.Instance.GetCostCount(petId);
            string upgradeType = PetData.Instance.GetCostType(petId);
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), upgradeType);
            int ownNum = PlayerData.Instance.GetItemNum(itemType);
            if (upgradeCount > ownNum)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        int ownCoinNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        int ownJewelNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel);
        int maxTipCounnt = modelType * 100 + PetData.Instance.GetMaxLevel(petId);
        int tipCount = 0;
        // For example, type 2 with max level 5 gives a cap of 205, so from pet ID 203 the costs of
        // IDs 203 and 204 are checked.
        for (int id = petId; id < maxTipCounnt; id++)
        {
            int upgradeCount = PetData.Instance.GetCostCount(id);
            string upgradeType = PetData.Instance.GetCostType(id);
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), upgradeType);
            if ((itemType == PlayerData.ItemType.Coin && ownCoinNum < upgradeCount) || (itemType == PlayerData.ItemType.Jewel && ownJewelNum < upgradeCount))
            {
                break;
            }
            else
            {
                tipCount++;
                if (itemType == PlayerData.ItemType.Coin)
                {
                    ownCoinNum -= upgradeCount;
                }
                if (itemType == PlayerData.ItemType.Jewel)
                {
                    ownJewelNum -= upgradeCount;
                }
            }
        }
        return tipCount;
    }

    /// <summary>
    /// 以某一点为圆心，根据不同角度,求物体掉落的位置
    /// </summary>
    /// <param name="o"></param>
    /// <param name="radius"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static Vector3 GetDropPosition(Vector3 o, float radius, float angle)
    {
        // Radius 2 at 90 degrees gives an offset of about (0, 2, 0) in the XY plane.
        float X_distance = radius * Mathf.Cos(angle * Mathf.Deg2Rad);//点x轴相对圆心的距离
        float Y_distance = radius * Mathf.Sin(angle * Mathf.Deg2Rad);//点y轴相对圆心的距离

        // The offset lies only in the XY plane, and z comes from o; an angle of 0 puts the point
        // radius units along +x.
        return new Vector3() + o + new Vector3(X_distance, Y_distance, 0);
    }
}
