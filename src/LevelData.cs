/*
 * Reads per-level settings from the "Data/LevelData" table through one lazily created instance and
 * turns them into values and display strings. Mission text comes from MissionData, looked up by
 * the level's mission id. Drop, gift and star-reward lists are expanded through RewardData into
 * name=type=icon entries, with =count added for gifts and awards, and joined by '|'. The
 * gift-visibility checks that look at pay settings run in one order: pay version, whether the pay
 * item is active, the player's per-level state, then membership in the pay item's level list.
 */
using System;
using UnityEngine;

public class LevelData : IData {

    private static LevelData instance;

	private LevelData()
	{
		InitData("Data/LevelData");
	}

	public static LevelData Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LevelData();
			}
			
			return instance;
		}
	}

    /// <summary>
    /// int.Parse throws FormatException when the cell is not a whole number, and the other
    /// int-parsing getters below behave the same way.
    /// </summary>
    public  int GetMissionId(int Id)
    {
        return int.Parse(GetProperty("Mission", Id));

    }

    public int GetExpendPower(int Id)
    {
        return int.Parse(GetProperty("ExpendPower", Id));

    }

    public string GetName(int Id)
    {
        return GetProperty("Name", Id);
    }

    public string GetItemIcon(int Id)
    {
        return GetProperty("ItemIcon", Id);
    }
    public string GetLevelName(int id)
    {
        return GetProperty("LevelName", id);
    }
    public string GetBgMusic(int id)
    {
        return GetProperty("BgMusic", id);
    }
    /// <summary>
    /// float.Parse uses the current culture, so the decimal separator in the cell must match it.
    /// </summary>
    public float GetLevelStartRunSpeed(int id)
    {
        return float.Parse(GetProperty("StartRunSpeed", id));

    }
    /// <summary>
    /// The cell is passed to ConvertTool with '|' as the separator between step counts.
    /// </summary>
    public int[] GetLevelTargetCountArr(int id)
    {
        string gettargetCount = GetProperty("MissionStepNum", id);
       
        int[] targetCountArr = ConvertTool.StringToAnyTypeArray<int>(gettargetCount, '|');
        
        return targetCountArr;
    }

    /// <summary>
    /// Joins the mission's icon, desc and inner desc with ':', so "a", "b" and "c" give "a:b:c".
    /// </summary>
    public string GetLevelTargetStr(int id)
    {
        string targetStr = string.Empty;
        int missionId = GetMissionId(id);
        string missionIcon = MissionData.Instance.GetMissionIcon(missionId);
        string missionDesc = MissionData.Instance.GetMissionDesc(missionId);
        string innerMissionDesc = MissionData.Instance.GetMissionInnerDesc(missionId);
        targetStr += missionIcon + ":" + missionDesc+":"+innerMissionDesc;

        return targetStr;
    }

    /// <summary>
    /// Each drop id becomes name=type=icon, and '|' is added only between entries. Ids 3 and 5
    /// therefore give n3=t3=i3|n5=t5=i5, with no trailing separator.
    /// </summary>
    public string GetLevelDropFruitStr(int id)
    {
        string dropFruitStr = string.Empty;
        int[] dropFruitIdArr = ConvertTool.StringToAnyTypeArray<int>(GetDropFruitArr(id),'|');
        for (int i = 0; i < dropFruitIdArr.Length;i++ )
        {
            dropFruitStr += RewardData.Instance.GetName(dropFruitIdArr[i]);
            // '=' is a char, and adding it to the string result concatenates text instead of doing
            // numeric addition.
            dropFruitStr += '='+ RewardData.Instance.GetItemType(dropFruitIdArr[i]).ToString();
            dropFruitStr += '=' + RewardData.Instance.GetIconName(dropFruitIdArr[i]);
            if (i != dropFruitIdArr.Length - 1)
            {
                dropFruitStr += '|';
            }
        }

        return dropFruitStr;
    }


    /// <summary>
    /// PayJsonData content is a list of id*count pairs separated by '|'. For example "7*2|9*1"
    /// expands to name=type=icon=2 for reward 7 and name=type=icon=1 for reward 9.
    /// </summary>
    public string GetLevelGiftStr(PayType payType)
    {
        string giftStr = string.Empty;
        string[] propArr = SingletonBase<PayJsonData>.Instance.GetContent(payType).Split('|');
        for (int i = 0; i < propArr.Length; i++)
        {
            // A pair without '*' leaves a single element here, so reading index 1 throws
            // IndexOutOfRangeException.
            string[] idToCount = propArr[i].Split('*');
            string rewardId = idToCount[0];
            string count = idToCount[1];
            giftStr += RewardData.Instance.GetName(int.Parse(rewardId));
            giftStr += '=' + RewardData.Instance.GetItemType(int.Parse(rewardId)).ToString();
            giftStr += '=' + RewardData.Instance.GetIconName(int.Parse(rewardId));
            giftStr += '=' + count;
            if (i != propArr.Length - 1)
            {
                giftStr += '|';
            }
        }

        return giftStr;
    }


    /// <summary>
    /// The column name is built from the star count, so starNum 3 reads "LevelAward3Star". These
    /// pairs separate id and count with '=' instead of '*'.
    /// </summary>
    public string GetLevelAwardStarStr(int starNum,int id)
    {
        string levelAwardStr = string.Empty;
        string cellStr = GetProperty("LevelAward" +starNum+ "Star", id);
        string[] propArr = cellStr.Split('|');
        for (int i = 0; i < propArr.Length; i++)
        {
            string[] idToCount = propArr[i].Split('=');
            string rewardId = idToCount[0];
            string count = idToCount[1];
            levelAwardStr += RewardData.Instance.GetName(int.Parse(rewardId));
            levelAwardStr += '=' + RewardData.Instance.GetItemType(int.Parse(rewardId)).ToString();
            levelAwardStr += '=' + RewardData.Instance.GetIconName(int.Parse(rewardId));
            levelAwardStr += '=' + count;
            if (i != propArr.Length - 1)
            {
                levelAwardStr += '|';
            }
        }

        return levelAwardStr;
    }

    /// <summary>
    /// Returns the raw '|'-separated id cell that GetLevelDropFruitStr parses.
    /// </summary>
    public string  GetDropFruitArr(int id)
    {
        return GetProperty("DropFruitArr", id);
    }
    public string GetDropFruitRateArr(int id)
    {
        return GetProperty("DropFruitRateArr", id);
    }


    /// <summary>
    /// Returns false for the GuangDian, ShenHe and ChangWan pay versions, when FreeLevelGift is
    /// inactive, or when GetLevelKuiZengState is true for the level. Otherwise it returns true only
    /// if the id appears in the FreeLevelGift level list.
    /// </summary>
    public bool GetIsShowFreeLevelGift(int id)
    {
        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangDian || PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe || PlatformSetting.Instance.PayVersionType == PayVersionItemType.ChangWan)
        {
            return false;
        }
        if (!SingletonBase<PayJsonData>.Instance.GetIsActivedState(PayType.FreeLevelGift))
        {
            return false;
        }
        if (SingletonBase<PlayerData>.Instance.GetLevelKuiZengState(id))
        {
            return false;
        }

        int[] levelArr = SingletonBase<PayJsonData>.Instance.GetLevelsArrayToShow(PayType.FreeLevelGift);
        for (int i = 0; i < levelArr.Length;i++ )
        {
            if(id == levelArr[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Runs the same checks as GetIsShowFreeLevelGift, but against PayType.LevelGift.
    /// </summary>
    public bool GetIsShowLevelGift(int id)
    {
        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangDian || PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe || PlatformSetting.Instance.PayVersionType == PayVersionItemType.ChangWan)
        {
            return false;
        }
        if (!SingletonBase<PayJsonData>.Instance.GetIsActivedState(PayType.LevelGift))
        {
            return false;
        }
        if (SingletonBase<PlayerData>.Instance.GetLevelKuiZengState(id))
        {
            return false;
        }

        int[] levelArr = SingletonBase<PayJsonData>.Instance.GetLevelsArrayToShow(PayType.LevelGift);
        for (int i = 0; i < levelArr.Length; i++)
        {
            if (id == levelArr[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Has no pay-version or activation check. It is true for an A-type bag on a level GlobalConst
    /// marks as an A level, and likewise for B.
    /// </summary>
    public bool GetIsShowABGift(int id)
    {
        if (PlatformSetting.Instance.IsATypeBag && GlobalConst.IsABagLevel(id))
        {
            return true;
        }

        if (PlatformSetting.Instance.IsBTypeBag && GlobalConst.IsBBagLevel(id))
        {
            return true;
        }
   
        return false;
    }

    /// <summary>
    /// Uses the same gating as the level-gift checks, but for RewardsGift3Stars, and tests
    /// GetLevelMiZhangState instead of GetLevelKuiZengState.
    /// </summary>
    public bool GetIsShowEndLevelGfit(int id)
    {
        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangDian || PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe || PlatformSetting.Instance.PayVersionType == PayVersionItemType.ChangWan)
        {
            return false;
        }
        if (!SingletonBase<PayJsonData>.Instance.GetIsActivedState(PayType.RewardsGift3Stars))
        {
            return false;
        }
        if (SingletonBase<PlayerData>.Instance.GetLevelMiZhangState(id))
        {
            return false;
        }

        int[] levelArr = SingletonBase<PayJsonData>.Instance.GetLevelsArrayToShow(PayType.RewardsGift3Stars);
        for (int i = 0; i < levelArr.Length; i++)
        {
            if (id == levelArr[i])
            {
                return true;
            }
        }

        return false;
    }
}
