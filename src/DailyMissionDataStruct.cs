using UnityEngine;

/// <summary>
/// 任务的数据结构
/// </summary>
public class DailyMissionDataStruct
{
    /// <summary>
    /// id
    /// </summary>
    public int id;

    /// <summary>
    /// 任务名称
    /// </summary>
    public string missionName;

    /// <summary>
    /// 任务描述
    /// </summary>
    public string missionDes;

    /// <summary>
    /// 任务类型
    /// </summary>
    public DailyMissionType missionType;

    /// <summary>
    /// 任务当前完成度
    /// </summary>
    public int missionCurCount;

    /// <summary>
    /// 任务目标
    /// </summary>
    public int missionTarget;

    /// <summary>
    /// 图标表示
    /// </summary>
    public string icon;
}
