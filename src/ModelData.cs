using UnityEngine;

/// <summary>
/// Heroes, one row per hero and level: id = type*100+level, five levels each. The cost of
/// reaching a level (UpgradeType, UpgradeCount) sits on that level's row, so level 1's row holds
/// the summon cost.
/// </summary>
public class ModelData : IData
{
    private static ModelData instance;

    private ModelData()
    {
        InitData("Data/ModelData");
    }

    public static ModelData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ModelData();
            }
            return instance;
        }
    }

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    public string GetDesc(int id)
    {
        return GetProperty("Desc", id);
    }

    /// <summary>
    /// Shown as that many HP pips.
    /// </summary>
    public int GetHP(int id)
    {
        return int.Parse(GetProperty("HP", id));
    }

    public int GetMaxLevel(int id)
    {
        return int.Parse(GetProperty("MaxLevel", id));
    }

    /// <summary>
    /// A fraction: 0.15 is +15%.
    /// </summary>
    public float GetCoinAddPercent(int id)
    {
        return float.Parse(GetProperty("CoinAddPercent", id));
    }

    public float GetScoreAddPercent(int id)
    {
        return float.Parse(GetProperty("ScoreAddPercent", id));
    }

    public string GetSkillName(int id)
    {
        return GetProperty("SkillName", id);
    }

    public string GetSkillDesc(int id)
    {
        return GetProperty("SkillDesc", id);
    }

    public string GetSkillIcon(int id)
    {
        return GetProperty("SkillIcon", id);
    }

    public string GetPlayerIcon(int id)
    {
        return GetProperty("PlayerIcon", id);
    }

    /// <summary>
    /// The ModelPool prefab, dawa to qiwa (PlayerShowParticleController).
    /// </summary>
    public string GetPrefabName(int id)
    {
        return GetProperty("PrefabName", id);
    }

    public string GetAudioName(int id)
    {
        return GetProperty("AudioName", id);
    }

    /// <summary>
    /// A PlayerData.ItemType name: "Coin" or "Jewel".
    /// </summary>
    public string GetUpgradeType(int id)
    {
        return GetProperty("UpgradeType", id);
    }

    public int GetUpgradeCount(int id)
    {
        return int.Parse(GetProperty("UpgradeCount", id));
    }

    /// <summary>
    /// The player's id for each hero type in the table, in type order: the owned id, or type*100
    /// (level 0) for a hero not yet summoned.
    /// </summary>
    public int[] GetAllModelIds()
    {
        int count = GetDataRow() / 5;
        int[] owned = SingletonBase<PlayerData>.Instance.GetModelState();
        int[] ids = new int[count];
        for (int i = 0; i < count; i++)
        {
            int type = i + 1;
            ids[i] = type * 100;
            for (int j = 0; j < owned.Length; j++)
            {
                if (IDTool.GetModelType(owned[j]) == type)
                {
                    ids[i] = owned[j];
                }
            }
        }
        return ids;
    }
}
