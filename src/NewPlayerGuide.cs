using UnityEngine;

/// <summary>
/// The new player's in-run hint (left, right, jump or roll) that GameGuideBox shows when an
/// obstacle comes near (NewPlayerGuideCheck). Each hint closes the guide box after showTime
/// seconds (GameGuideBox.HideInvoke).
/// </summary>
public class NewPlayerGuide : MonoBehaviour
{
    /// <summary>
    /// Set by NewPlayerGuideCheck when the level's guide steps are done.
    /// </summary>
    public bool isFinishNewPlayerGuide;

    public float showTime = 1f;

    public void Show(GameGuideType gameGuideType)
    {
        GameGuideBox.Instance.StartCoroutine(GameGuideBox.Instance.HideInvoke(showTime, UIGuideType.NewPlayerGuide));
    }
}
