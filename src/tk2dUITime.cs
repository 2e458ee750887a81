using UnityEngine;

/// <summary>
/// A helper class for code that need accurate timing even when TimeScale is different from 1.0.
/// (This happens when pausing a game. In order to implement paused game + animation it is generally a good idea to use tk2dUITime.deltaTime
/// instead of Time.deltaTime in your update loops.
/// </summary>
public static class tk2dUITime
{
    /// <summary>
    /// Starts at one 60 Hz frame, so reads before Init or Update get a sensible step.
    /// </summary>
    static float _deltaTime = 1.0f / 60.0f;
    static double lastRealTime = 0;

    /// <summary>
    /// This value corresponds to Time.deltaTime except that it correctly reflects the elapsed time even
    /// when game is paused and timeScale = 0.
    /// </summary>
    public static float deltaTime { get { return _deltaTime; } }

    /// <summary>
    /// Must be called before Time.realtimeSinceStartup stops being updated.
    /// </summary>
    public static void Init()
    {
        // Gives the first Update a baseline; without it the first paused step would span the whole
        // time since startup, though it is still capped.
        lastRealTime = Time.realtimeSinceStartup;
        // Until the first Update, deltaTime reads as Unity's maximum frame step.
        _deltaTime = Time.maximumDeltaTime;
    }

    /// <summary>
    /// Each call measures from the previous call, or from Init.
    /// </summary>
    public static void Update()
    {
        float timeNow = Time.realtimeSinceStartup;
        // A timeScale this close to 0 counts as paused, since dividing Time.deltaTime by it would
        // blow up or be meaningless.
        if (Time.timeScale < 0.001f)
        {
			// Capped at 1/15 s (about 0.067) so a long stall, such as a 2 s hitch while paused,
			// yields 0.067 rather than 2.
			_deltaTime = Mathf.Min(1.0f / 15.0f, (float)(timeNow - lastRealTime));
		}
        else
        {
            // Undoes the scaling: Time.deltaTime 0.008 at timeScale 0.5 gives 0.016.
            _deltaTime = Time.deltaTime / Time.timeScale;
        }
        // Updated on both branches so the paused branch always measures from the last call.
        lastRealTime = timeNow;
    }
}
