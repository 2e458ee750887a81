using UnityEngine;

public class FruitCount : MonoBehaviour {
    public tk2dSprite iconSprite;
    public tk2dTextMesh countText;

    /// <summary>
    /// Shows the collected count for one fruit type, and hides itself when the count is zero or the
    /// type is not listed.
    /// </summary>
    public void SetFruitCount(PlayerData.ItemType itemType)
    {
        int num = 0;

        switch (itemType)
        {
            case PlayerData.ItemType.Apple:
                num = MonoSingletonBase<GameData>.Instance.appleConut;
                break;
            case PlayerData.ItemType.Pear:
                num = MonoSingletonBase<GameData>.Instance.pearConut;
                break;
            case PlayerData.ItemType.Banana:
                num = MonoSingletonBase<GameData>.Instance.bananaConut;
                break;
            case PlayerData.ItemType.Grape:
                num = MonoSingletonBase<GameData>.Instance.grapeConut;
                break;
            case PlayerData.ItemType.Radish:
                num = MonoSingletonBase<GameData>.Instance.radishConut;
                break;
        }

        if (num > 0)
        {
            this.gameObject.SetActive(true);
            // The sprite name is the lowercase enum name, so Apple needs a sprite named "apple".
            iconSprite.SetSprite(itemType.ToString().ToLower());
            countText.text = "X" + num;
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
