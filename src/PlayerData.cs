using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's saved progress: items, levels, heroes, pets and the gift, activity and guide flags.
/// Every value is read from and written to PlayerPrefs, so it outlasts the run and the program.
/// </summary>
public class PlayerData : SingletonBase<PlayerData>
{
    /// <summary>
    /// Apple to Radish must stay one contiguous run (PlayerInfo.GetFruitStruct walks it by value), and their
    /// lower-case names are the fruit sprite names (FruitCount).
    /// </summary>
    public enum ItemType
    {
        Coin,
        Jewel,
        Score,
        Strength,
        Magnet,
        ProtectShield,
        SuperPower,
        Aircraft,
        DoubleCoin,
        DoubleScore,
        ColorEgg,
        Apple,
        Pear,
        Banana,
        Grape,
        Radish,
    }

    public enum GameMode
    {
        XunBao,
        WuJin,
        TiaoZhan,
    }

    public event Action<int> MagnetChangeEvent;
    public event Action<int> SheildChangeEvent;
    public event Action<int> SuperPowerChangeEvent;
    public event Action<int> AircraftChangeEvent;
    public event Action<int> DoubleCoinChangeEvent;
    public event Action<int> DoubleScoreChangeEvent;

    /// <summary>
    /// Raised with the new id after a hero is summoned or upgraded.
    /// </summary>
    public event Action<int> UpdateModelChangeEvent;

    /// <summary>
    /// The first hero at level 1 (id 101): CharacterDetailBox needs a selected hero, and the
    /// first guide upgrades hero 1 with the cost of id 102 (GameGuideBox.Init).
    /// </summary>
    private const int FirstModelId = 101;

    /// <summary>
    /// The first pet at level 1 (id 101): the pet box shows it until a pet is saved, and the pet
    /// guide upgrades it first (GameGuideBox.PetDetailUpgradeGuideOnClick).
    /// </summary>
    private const int FirstPetId = 101;

    /// <summary>
    /// Stamina a new player starts with: enough for six levels at the ExpendPower of LevelData.csv
    /// (5).
    /// </summary>
    private const int StartStrength = 30;

    #region Items

    public int GetItemNum(ItemType type)
    {
        int start = type == ItemType.Strength ? StartStrength : 0;
        return PlayerPrefs.GetInt("Item_" + type, start);
    }

    /// <summary>
    /// The six in-run props raise their change event with the new count.
    /// </summary>
    public void SetItemNum(ItemType type, int num)
    {
        PlayerPrefs.SetInt("Item_" + type, num);
        Action<int> handler = null;
        switch (type)
        {
            case ItemType.Magnet: handler = MagnetChangeEvent; break;
            case ItemType.ProtectShield: handler = SheildChangeEvent; break;
            case ItemType.SuperPower: handler = SuperPowerChangeEvent; break;
            case ItemType.Aircraft: handler = AircraftChangeEvent; break;
            case ItemType.DoubleCoin: handler = DoubleCoinChangeEvent; break;
            case ItemType.DoubleScore: handler = DoubleScoreChangeEvent; break;
        }
        if (handler != null)
        {
            handler(num);
        }
    }

    public void AddItemNum(ItemType type, int num)
    {
        SetItemNum(type, GetItemNum(type) + num);
    }

    public void ReduceItemNum(ItemType type, int num)
    {
        SetItemNum(type, GetItemNum(type) - num);
    }

    #endregion

    #region Levels

    /// <summary>
    /// A new player starts on level 1.
    /// </summary>
    public int GetSelectedLevel()
    {
        return PlayerPrefs.GetInt("SelectedLevel", 1);
    }

    public void SetSelectedLevel(int level)
    {
        PlayerPrefs.SetInt("SelectedLevel", level);
    }

    /// <summary>
    /// The highest story level open; 1 for a new player (MonthCardGiftRewardBox.Hide treats 1 as
    /// a new player).
    /// </summary>
    public int GetCurrentChallengeLevel()
    {
        return PlayerPrefs.GetInt("CurrentChallengeLevel", 1);
    }

    public void SetCurrentChallengeLevel(int level)
    {
        PlayerPrefs.SetInt("CurrentChallengeLevel", level);
    }

    /// <summary>
    /// The challenge level to play. Nothing sets it, so it is the first challenge of
    /// ChallengeModeData.
    /// </summary>
    public int GetTiaoZhanLevel()
    {
        return PlayerPrefs.GetInt("TiaoZhanLevel", int.Parse(ChallengeModeData.Instance.GetLevelId(1)));
    }

    /// <summary>
    /// Stars won on a level, 0 when never cleared.
    /// </summary>
    public int GetLevelStarState(int level)
    {
        return PlayerPrefs.GetInt("LevelStar_" + level, 0);
    }

    public void SetLevelStarState(int level, int star)
    {
        PlayerPrefs.SetInt("LevelStar_" + level, star);
    }

    public bool GetLevelKuiZengState(int level)
    {
        return PlayerPrefs.GetInt("LevelKuiZeng_" + level, 0) == 1;
    }

    public bool GetLevelMiZhangState(int level)
    {
        return PlayerPrefs.GetInt("LevelMiZhang_" + level, 0) == 1;
    }

    public void SetLevelMiZhangState(int level, bool state)
    {
        PlayerPrefs.SetInt("LevelMiZhang_" + level, state ? 1 : 0);
    }

    #endregion

    #region Mode

    /// <summary>
    /// The GameMode name; story mode (XunBao) until something stores another.
    /// </summary>
    public string GetGameMode()
    {
        return PlayerPrefs.GetString("GameMode", GameMode.XunBao.ToString());
    }

    public bool IsWuJinGameMode()
    {
        return GetGameMode() == GameMode.WuJin.ToString();
    }

    public void SetGameMode(GameMode mode)
    {
        PlayerPrefs.SetString("GameMode", mode.ToString());
    }

    #endregion

    #region Heroes and pets

    public int GetSelectedModel()
    {
        return PlayerPrefs.GetInt("SelectedModel", FirstModelId);
    }

    /// <summary>
    /// Only an owned hero (level above 0) is stored: paging may show a locked one, but the hero
    /// that runs must be owned.
    /// </summary>
    public void SetSelectedModel(int modelId)
    {
        if (IDTool.GetModelLevel(modelId) > 0)
        {
            PlayerPrefs.SetInt("SelectedModel", modelId);
        }
    }

    /// <summary>
    /// One id (type*100+level) per owned hero.
    /// </summary>
    public int[] GetModelState()
    {
        return ConvertTool.StringToAnyTypeArray<int>(PlayerPrefs.GetString("ModelState", FirstModelId.ToString()), '|');
    }

    /// <summary>
    /// Stores the hero's new id in place of the old one of its type, or adds it.
    /// </summary>
    public void UpdateModelState(int modelId)
    {
        PlayerPrefs.SetString("ModelState", ReplaceSameType(GetModelState(), modelId));
        if (UpdateModelChangeEvent != null)
        {
            UpdateModelChangeEvent(modelId);
        }
    }

    /// <summary>
    /// One id (type*100+level) per pet.
    /// </summary>
    public int[] GetPetState()
    {
        return ConvertTool.StringToAnyTypeArray<int>(PlayerPrefs.GetString("PetState", FirstPetId.ToString()), '|');
    }

    /// <summary>
    /// Stores the pet's new id in place of the old one of its type, or adds it.
    /// </summary>
    public void UpdatePetState(int petId)
    {
        PlayerPrefs.SetString("PetState", ReplaceSameType(GetPetState(), petId));
    }

    private string ReplaceSameType(int[] ids, int newId)
    {
        List<string> list = new List<string>();
        if (ids != null)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                if (IDTool.GetModelType(ids[i]) != IDTool.GetModelType(newId))
                {
                    list.Add(ids[i].ToString());
                }
            }
        }
        list.Add(newId.ToString());
        return string.Join("|", list.ToArray());
    }

    #endregion

    #region Flags and values

    public bool GetCommonGiftIsBuy()
    {
        return PlayerPrefs.GetInt("CommonGiftIsBuy", 0) == 1;
    }

    /// <summary>
    /// The month (1-12) the month card's items were last granted; 0 before any.
    /// </summary>
    public int GetBuyMonthCardDate()
    {
        return PlayerPrefs.GetInt("BuyMonthCardDate", 0);
    }

    public void SetBuyMonthCardDate(int month)
    {
        PlayerPrefs.SetInt("BuyMonthCardDate", month);
    }

    /// <summary>
    /// True once a paid month card's items have been granted (MonthCardGiftRewardBox).
    /// </summary>
    public bool GetMonthCardGiftRewardsState()
    {
        return PlayerPrefs.GetInt("MonthCardGiftRewards", 0) == 1;
    }

    public void SetMonthCardGiftRewardsState(bool state)
    {
        PlayerPrefs.SetInt("MonthCardGiftRewards", state ? 1 : 0);
    }

    public void SetForeverDoubleCoin()
    {
        PlayerPrefs.SetInt("ForeverDoubleCoin", 1);
    }

    public bool GetForeverDoubleCoin()
    {
        return PlayerPrefs.GetInt("ForeverDoubleCoin", 0) == 1;
    }

    public void SetNewPlayerGiftState(bool state)
    {
        PlayerPrefs.SetInt("NewPlayerGift", state ? 1 : 0);
    }

    public void SetOneKeyToFullLevelGetedState(bool state)
    {
        PlayerPrefs.SetInt("OneKeyToFullLevelGeted", state ? 1 : 0);
    }

    public void SetOneKeyToFullPetGetedState(bool state)
    {
        PlayerPrefs.SetInt("OneKeyToFullPetGeted", state ? 1 : 0);
    }

    public void SetLuckyNumbersOneState(bool state)
    {
        PlayerPrefs.SetInt("LuckyNumbersOne", state ? 1 : 0);
    }

    public void SetLuckyNumbersSixState(bool state)
    {
        PlayerPrefs.SetInt("LuckyNumbersSix", state ? 1 : 0);
    }

    public void SetLuckyNumbersEightState(bool state)
    {
        PlayerPrefs.SetInt("LuckyNumbersEight", state ? 1 : 0);
    }

    public void SetLuckyNumbersOneSixEightState(bool state)
    {
        PlayerPrefs.SetInt("LuckyNumbersOneSixEight", state ? 1 : 0);
    }

    public int GetGamePlayingActivityScore()
    {
        return PlayerPrefs.GetInt("GamePlayingActivityScore", 0);
    }

    public void SetGamePlayingActivityScore(int score)
    {
        PlayerPrefs.SetInt("GamePlayingActivityScore", score);
    }

    public int GetWuJinHighestScroe()
    {
        return PlayerPrefs.GetInt("WuJinHighestScore", 0);
    }

    public void SetWuJinHighestScroe(int score)
    {
        PlayerPrefs.SetInt("WuJinHighestScore", score);
    }

    /// <summary>
    /// Marks a menu guide as done.
    /// </summary>
    public void SetUIGuideToFalse(UIGuideType guideType)
    {
        PlayerPrefs.SetInt("UIGuide_" + guideType, 0);
    }

    /// <summary>
    /// True while a menu guide step isn't done.
    /// </summary>
    public bool GetUIGuideState(UIGuideType guideType)
    {
        return PlayerPrefs.GetInt("UIGuide_" + guideType, 1) == 1;
    }

    public void SetIsUIGuideEndToTrue()
    {
        PlayerPrefs.SetInt("IsUIGuideEnd", 1);
    }

    /// <summary>
    /// True for a new player: the first death shows the revive guide once (RebornBox.Show).
    /// </summary>
    public bool GetShowRebornGuide()
    {
        return PlayerPrefs.GetInt("ShowRebornGuide", 1) == 1;
    }

    public void SetShowRebornGuide(bool state)
    {
        PlayerPrefs.SetInt("ShowRebornGuide", state ? 1 : 0);
    }

    #endregion
}
