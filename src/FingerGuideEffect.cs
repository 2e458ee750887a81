using UnityEngine;

/// <summary>
/// A pointing finger on a button; Hide takes it away and leaves the button.
/// </summary>
public class FingerGuideEffect : MonoBehaviour
{
    public GameObject finger;

    public void Hide()
    {
        finger.SetActive(false);
    }
}
