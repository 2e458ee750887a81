using UnityEngine;

/// <summary>
/// Base of every panel that UIManager and GameUIManager build. The managers keep which panel is
/// current and call the panel's Show, Hide and Back; a panel tells its manager it has closed by
/// calling the manager's Hide itself. The base methods touch only the panel's own object.
/// </summary>
public class UIBoxBase : MonoBehaviour
{
    /// <summary>
    /// The panel that was current when this one was shown; the manager's Hide returns to it.
    /// </summary>
    public UIBoxType preBoxType;

    /// <summary>
    /// Called once by the manager right after the panel is spawned (inactive).
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// Activates the panel at once, so a coroutine started right after base.Show() runs.
    /// </summary>
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Deactivates the panel.
    /// </summary>
    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The back key while this panel is current. The base does nothing.
    /// </summary>
    public virtual void Back()
    {
    }
}
