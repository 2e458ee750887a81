using UnityEngine;

/// <summary>
/// The game's main camera, which the player camera carries along; others read its transform and
/// Camera.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Instance;

    void Awake()
    {
        Instance = this;
    }
}
