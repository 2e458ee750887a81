using UnityEngine;

/// <summary>
/// The money bar shown above the current panel. It never becomes UIManager's current panel; its
/// back button acts as the back key for the panel underneath.
/// </summary>
public class MoneyBox : UIBoxBase
{
    public static MoneyBox Instance;

    public override void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// Sends UIManager the back key's own message, so the current panel's Back runs.
    /// </summary>
    public void BackOnClick()
    {
        UIManager.Instance.SendMessage("AndroidBackOnClick");
    }
}
