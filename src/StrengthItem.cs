/*
 * Shows one strength offer's amount and coin cost and buys it with coins. If coins run short, it
 * opens the coin gift box with itself as the callback.
 */
using UnityEngine;

public class StrengthItem : MonoBehaviour
{
    public EasyFontTextMesh tmStrengthAdd;
    public EasyFontTextMesh tmCost;
    int cost;
    int strengthAdd;

    StrengthBoxManage parent;

    public void InitItem(StrengthBoxManage parent, int strengthAdd, int cost)
    {
        this.parent = parent;
        this.strengthAdd = strengthAdd;
        this.cost = cost;

        tmStrengthAdd.text = "+" + strengthAdd;
        tmCost.text = cost + "";
    }

    /// <summary>
    /// Price check example: with 50 coins and a cost of 30, 20 coins remain and strength rises by
    /// strengthAdd. A balance exactly equal to the cost is enough.
    /// </summary>
    void BuyStrengthByCoin()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        int current = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin);
        if (current >= cost)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

            // Coins are deducted before strength is added, and the Strength_Buy event carries the
            // amount added.
            SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.Coin, current - cost);

            SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Strength, strengthAdd);

            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Strength_Buy,
                "体力数量", strengthAdd.ToString());

        }
        else
        {

            // BuyStrengthByCoin is passed as the callback, so GiftBox can retry this purchase
            // later.
            GiftBox.Instance.Show(PayType.CoinGift, BuyStrengthByCoin);
        }

    }

}
