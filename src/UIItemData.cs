using UnityEngine;

/// <summary>
/// An item button of the player UI (magnet, shield, ...) with the count the player holds.
/// </summary>
public class UIItemData : MonoBehaviour
{
    public EasyFontTextMesh numberText;

    public void Init(PlayerData.ItemType itemType)
    {
        SetNumberText(SingletonBase<PlayerData>.Instance.GetItemNum(itemType));
    }

    public void SetNumberText(int number)
    {
        numberText.text = number.ToString();
    }
}
