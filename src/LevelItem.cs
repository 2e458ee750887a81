using UnityEngine;

/// <summary>
/// One level's entry in level select. The first commit only refers to it (DuplicateClick).
/// </summary>
public class LevelItem : MonoBehaviour
{
}
