using System;

public class ItemUnitData : IData
{
	private static ItemUnitData instance;
	
	private ItemUnitData()
	{
		InitData("Data/ItemUnitData");
	}
	
	public static ItemUnitData Instance
	{
		get
		{		
			if(instance == null )
			{
				instance = new ItemUnitData();
			}			
			return instance;
		}
	}
	
	#region GET Function
	///<summary>
	///	output : return the specific value of list by id 
	///	input : id (Index)
    ///		Length , Content
	///</summary>
	
	public float GetLength(int Id)
	{
		// An empty Length cell makes float.Parse throw. The decimal separator follows the current
		// culture.
		return float.Parse(GetProperty("Length",Id));
	}
	
	public string GetContent(int Id)
	{
		return GetProperty("Content",Id);
	}
	#endregion
}
