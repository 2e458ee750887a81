using UnityEngine;

/// <summary>
/// SpriteAnimator with deltaTime from tk2dUITime
/// </summary>
[AddComponentMenu("2D Toolkit/UI/Core/tk2dUISpriteAnimator")]
public class tk2dUISpriteAnimator : tk2dSpriteAnimator
{
    /// <summary>
    /// Uses the unscaled step from tk2dUITime, so UI sprite animations keep playing while timeScale
    /// is 0.
    /// </summary>
    public override void LateUpdate()
    {
        UpdateAnimation(tk2dUITime.deltaTime);
    }
}
