/// <summary>
/// Reads five score values from the single data row with id 1 of Data/BossAddScore, loading the
/// file once on first access to Instance and parsing each cell as an int on every call.
/// </summary>
public class BossAddScore : IData
{
	private static BossAddScore instance;
	
	private BossAddScore()
	{
		InitData("Data/BossAddScore");
	}	
	
	public static BossAddScore Instance
	{
		get
		{		
			if(instance == null )
			{
				instance = new BossAddScore();
			}			
			return instance;
		}
	}
	
	public int GetHitBoss()
	{
        return int.Parse(GetProperty("HitBoss",1));
	}
	
	public int GetEludeObs()
	{
        return int.Parse(GetProperty("EludeObs",1));
	}
	
	public int GetEludeBossAttack()
	{
        return int.Parse(GetProperty("EludeBossAttack",1));
	}
	
	public int GetProp()
	{
        return int.Parse(GetProperty("Prop",1));
	}
	
	public int GetHitSnakeBoss()
	{
        return int.Parse(GetProperty("HitSnakeBoss",1));
	}
}
