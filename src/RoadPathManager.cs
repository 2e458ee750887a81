using UnityEngine;

/// <summary>
/// 道路行进路线管理: sits on a GoPathTriggerPoint, whose children mark the path the player follows.
/// </summary>
public class RoadPathManager : MonoBehaviour
{
}
