using UnityEngine;

public class GuideStepData : IData
{
	private static GuideStepData instance;
	
	private GuideStepData()
	{
		InitData("Data/GuideStepData");
	}	
	
	public static GuideStepData Instance
	{
		get
		{		
			if(instance == null )
			{
				instance = new GuideStepData();
			}			
			return instance;
		}
	}

	/// <summary>
	/// Get guide text id
	/// </summary>
	/// <param name="id">data id</param>
	/// <returns>id</returns>
	public int GetTestID(int id)
	{
		// An empty or missing TextID makes int.Parse throw.
		string prop = GetProperty("TextID", id);
		
		return int.Parse(prop);
	}

	/// <summary>
	/// Get max guide step by level
	/// </summary>
	/// <param name="id">level</param>
	/// <returns>int</returns>
	public int GetMaxStep(int id)
	{
		// Scans ids 1..GetDataRow() and returns MaxStep of the first row with this level, or 0
		// when none matches.
		int iRow = GetDataRow();
		for (int i = 1; i <= iRow; ++i)
		{
			if (id == int.Parse(GetProperty("Level", i).ToString()))
			{
                return int.Parse(GetProperty("MaxStep", i).ToString());
			}
		}
		return 0;
	}

	/// <summary>
	/// Get guide text by level and step
	/// </summary>
	/// <param name="level">int</param>
	/// <param name="step">int</param>
	/// <returns>int</returns>
	public int GetTextID(int level, int step)
	{
		// Returns 0 when no row has both this level and step. Callers cannot tell that apart from
		// a TextID of 0.
		int iRow = GetDataRow();
		for (int i = 1; i <= iRow; ++i)
		{
			if (level == int.Parse(GetProperty("Level", i).ToString()) && step == int.Parse(GetProperty("Step", i).ToString()))
			{
				return int.Parse(GetProperty("TextID", i).ToString());
			}
		}
		return 0;
	}

	//Get guide max level
	public int GetMaxGuideLeve()
	{
		int iRow = GetDataRow();
		// Starting at 1 keeps the result at least 1, even for an empty table.
		int maxLevel = 1;
		for (int i = 1; i <= iRow; ++i)
		{
			int l = int.Parse(GetProperty("Level", i).ToString());
			if (maxLevel < l)
			{
				maxLevel = l;
			}
		}
		return maxLevel;
	}
}
