/// <summary>
/// Serves the Desc and Content text of the complaint rows, with ComplainType values doubling as row
/// ids.
/// </summary>
public class ComplainData : IData
{
	private static ComplainData instance;

	public enum ComplainType
	{
		Phone = 1,
		Email = 2
	}
	
	private ComplainData()
	{
		InitData("Data/ComplainData");
	}	
	
	public static ComplainData Instance
	{
		get
		{		
			if(instance == null)
			{
				instance = new ComplainData();
			}			
			return instance;
		}
	}

    /// <summary>
    /// The private int overloads keep callers to rows 1 and 2, the ids of Phone and Email.
    /// </summary>
    private string GetDesc(int id)
    {
        return GetProperty("Desc", id);
    }

    public string GetDesc(ComplainType type)
    {
        return GetDesc((int)type);
    }

    private string GetContent(int id)
    {
        return GetProperty("Content", id);
    }

    public string GetContent(ComplainType type)
    {
        return GetContent((int)type);
    }
}
