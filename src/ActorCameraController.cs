using UnityEngine;

/// <summary>
/// The camera that draws the hero models in the menu; its depth puts them over or under the UI.
/// </summary>
public class ActorCameraController : MonoBehaviour
{
    public static ActorCameraController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void SetCameraDepth(float depth)
    {
        GetComponent<Camera>().depth = depth;
    }
}
