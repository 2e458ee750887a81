using UnityEngine;

/// <summary>
/// The black mask behind popups. The managers spawn it first ("BlackMask") and call Show with the
/// current panel after every Show and Hide, so the mask follows the panel on top.
/// </summary>
public class BlackBGControl : MonoBehaviour
{
    public static BlackBGControl Instance;

    /// <summary>
    /// The mask's sprite; its alpha is the mask's darkness.
    /// </summary>
    public tk2dSprite maskSprite;

    public void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// The base screens (the main interface in the menu, the player UI in a level) have no mask;
    /// every other panel has the mask behind it at the given alpha.
    /// </summary>
    public void Show(UIBoxType boxType, float alpha)
    {
        if (boxType == UIBoxType.MainInterface || boxType == UIBoxType.GamePlayerUI)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        maskSprite.color = new Color(0f, 0f, 0f, alpha);
    }
}
