/*
 * Loads the "Data/ItemUnitTypeData" table into a lazily created single instance. For a type id it
 * picks one unit at random and returns that unit's content and length, both read from
 * ItemUnitData.
 */
using UnityEngine;

public class ItemUnitTypeData : IData {

    private static ItemUnitTypeData instance;

    private ItemUnitTypeData()
    {
        InitData("Data/ItemUnitTypeData");
    }

    public static ItemUnitTypeData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ItemUnitTypeData();
            }

            return instance;
        }
    }

    public string GetRandomItemUnit(int Id,out float length)
    {
        int[] unitIdArr = GetItemUnitIds(Id);
        // Integer Random.Range excludes the maximum, so each listed id is a possible pick.
        int unitId = unitIdArr[Random.Range(0, unitIdArr.Length)];
        length = ItemUnitData.Instance.GetLength(unitId);
        return ItemUnitData.Instance.GetContent(unitId);
    }

    public int[] GetItemUnitIds(int Id)
    {
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("ItemUnitIds", Id),'|');
    }
}
