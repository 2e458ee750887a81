using UnityEngine;

/// <summary>
/// 物品组中的一个物品: its ItemData id, its place on the road it stands on, and the ItemOtherInfo
/// text that sets its own values.
/// </summary>
public struct ItemContentStru
{
    public int id;
    public Vector3 position;
    public string otherInfo;
}
