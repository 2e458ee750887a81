/*
 * Reads item rows from Data/ItemData by id, returning names and lists as raw strings and parsing
 * other cells into ints, floats, bools or the ItemType and EditItemType enums. RefreshData reloads
 * the file into the same instance.
 */
using System;
using UnityEngine;

public class ItemData : IData
{
	private static ItemData instance;
	
	private ItemData()
	{
		InitData("Data/ItemData");
	}	
	
	public static ItemData Instance
	{
		get
		{		
			if(instance == null )
			{
				instance = new ItemData();
			}			
			return instance;
		}
	}

    /// <summary>
    /// Builds a fresh DataTable from the file in place of the current one.
    /// </summary>
    public void RefreshData()
    {
        InitData("Data/ItemData");
    }

	#region GET Function
	///<summary>
	///	output : return the specific value of list by id 
	///	input : id (Index)
    ///		ItemId , ItemType , EditName , PrefabName , IsSpace , PrefabType , AddCoin , AddScore , AddPower , HurtValue , Hp , Attack , SoundName , IsHitBack
	///</summary>
	public string GetItemId(int Id)
	{
		return GetProperty("ItemId",Id);
	}
	
	public ItemType GetItemType(int Id)
	{
		// ItemType here is its own enum, not PlayerData.ItemType; the cell must hold one of its
		// member names or Enum.Parse throws.
		return (ItemType)Enum.Parse(typeof(ItemType),GetProperty("ItemType",Id));
	}
	
	public string GetEditName(int Id)
	{
		return GetProperty("EditName",Id);
	}

    public string GetPrefabName(int Id)
	{
        return GetProperty("PrefabName",Id);
	}

    // whether can overlap
    public bool GetIsSpace(int Id)
    {
        // bool.Parse throws on an empty cell, so every item row needs an IsSpace value.
        return bool.Parse(GetProperty("IsSpace", Id));
    }

    // item whether be hurted
    public EditItemType GetPrefabType(int Id)
    {
        return (EditItemType)Enum.Parse(typeof(EditItemType), GetProperty("PrefabType", Id));
    }

    public int GetAddCoin(int Id)
	{
		return int.Parse(GetProperty("AddCoin",Id));
	}
	
	public int GetAddScore(int Id)
	{
		return int.Parse(GetProperty("AddScore",Id));
	}
	
	public int GetAddPower(int Id)
	{
		return int.Parse(GetProperty("AddPower",Id));
	}
	
	public float GetHurtValue(int Id)
	{
		// float.Parse reads with the current culture's number format.
		return float.Parse(GetProperty("HurtValue",Id));
	}
	
	public float GetHp(int Id)
	{
		return float.Parse(GetProperty("Hp",Id));
	}
	
	public float GetAttack(int Id)
	{
		return float.Parse(GetProperty("Attack",Id));
	}
	
	public string GetSoundName(int Id)
	{
		return GetProperty("SoundName",Id);
	}
	
	public bool GetIsHitBack(int Id)
	{
		return bool.Parse(GetProperty("IsHitBack",Id));
	}

    public bool GetIsDropFruit(int id)
    {
        return bool.Parse(GetProperty("IsDropFruit", id));
    }

    public string GetDropPropArr(int id)
    {
        // Returned unparsed; a list here cannot use ',' because that splits columns in the data
        // file.
        return GetProperty("DropPropArr", id);
    }

    public string GetDropPropRateArr(int id)
    {
        return GetProperty("DropPropRateArr", id);
    }
	#endregion
}
