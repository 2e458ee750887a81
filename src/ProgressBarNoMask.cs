using UnityEngine;

/// <summary>
/// A bar drawn without a mask: its front is scaled along x to the progress (0..1).
/// </summary>
public class ProgressBarNoMask : MonoBehaviour
{
    public Transform front;

    public void SetProgress(float progress)
    {
        front.localScale = new Vector3(Mathf.Clamp01(progress), 1f, 1f);
    }
}
