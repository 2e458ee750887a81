/*
 * Shows how many of one fruit type GameData has counted, as an icon and an "X" count, and hides
 * its own object when the count is zero or less. The caller passes the type, and the matching
 * GameData counter is read fresh on every call.
 */
using UnityEngine;

public class FruitCount : MonoBehaviour {
    public tk2dSprite iconSprite;
    public tk2dTextMesh countText;

    public void SetFruitCount(PlayerData.ItemType itemType)
    {
        int count = 0;

        // Any item type outside these five cases leaves the count at 0, so the object is hidden.
        switch (itemType)
        {
            case PlayerData.ItemType.Apple:
                count = MonoSingletonBase<GameData>.Instance.appleConut;
                break;
            case PlayerData.ItemType.Pear:
                count = MonoSingletonBase<GameData>.Instance.pearConut;
                break;
            case PlayerData.ItemType.Banana:
                count = MonoSingletonBase<GameData>.Instance.bananaConut;
                break;
            case PlayerData.ItemType.Grape:
                count = MonoSingletonBase<GameData>.Instance.grapeConut;
                break;
            case PlayerData.ItemType.Radish:
                count = MonoSingletonBase<GameData>.Instance.radishConut;
                break;
        }

        if (count > 0)
        {
            this.gameObject.SetActive(true);
            // The sprite name is the enum name in lower case, so Apple looks up "apple".
            iconSprite.SetSprite(itemType.ToString().ToLower());
            countText.text = "X" + count;
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
