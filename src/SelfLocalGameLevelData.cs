using System.Collections.Generic;

/// <summary>
/// A level list of one's own for CreateSectionManage's test mode, in LevelRoadData's form: Content
/// holds section ids joined by '|'. InitData reloads the file.
/// </summary>
public class SelfLocalGameLevelData : IData
{
    private static SelfLocalGameLevelData instance;

    private SelfLocalGameLevelData()
    {
        InitData();
    }

    public static SelfLocalGameLevelData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SelfLocalGameLevelData();
            }
            return instance;
        }
    }

    public void InitData()
    {
        InitData("Data/SelfLocalGameLevelData");
    }

    /// <summary>
    /// An empty Content cell gives an empty list.
    /// </summary>
    public List<string> GetSectionIDList(int levelID)
    {
        List<string> idStrList = new List<string>();
        string roadData = GetProperty("Content", levelID);
        if (roadData == string.Empty)
        {
            return idStrList;
        }
        idStrList.AddRange(roadData.Split('|'));
        return idStrList;
    }
}
