/*
 * Exercises the character-select card, the pet box and the month card through TestEnv's LoadMenu
 * and Press, which sends a handler name to a component. The Jewels property lets a test set a
 * balance equal to one price and then check that it drops to 0. Each pay flow is pressed twice:
 * once unanswered, where state must not change, then after
 * PayBuildPayManage.TestOnlyAnswerNextPaySuccess, where the grant must happen. Results are read
 * from UIManager.curBoxType and PlayerData.
 */
using static TestEnv;
using PayBuild;
using UnityEngine;
using Xunit;

/// <summary>
/// The hero card, the pets and the month card in the menu the host builds, pressed with SendMessage
/// as the UI toolkit does.
/// </summary>
[Collection("Engine")]
public class HeroPetTests
{
    /// <summary>
    /// Reads and writes the jewel balance straight in PlayerData, so a test sets it without going
    /// through any purchase.
    /// </summary>
    static int Jewels
    {
        get { return PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel); }
        set { PlayerData.Instance.SetItemNum(PlayerData.ItemType.Jewel, value); }
    }

    [Fact]
    public void CardPagesToALockedHeroWithoutSelectingItAndASummonRefreshesTheCard()
    {
        UIManager ui = LoadMenu(true);
        Press(MainInterfaceControl.Instance, "EnterModelBtOnClick");
        ModelInfo card = CharacterSelectBox.Instance.modelInfo;

        // Paging left twice shows cards 700 and then 600, while the selected model stays 101.
        // Paging changes only the card's modelId.
        Press(CharacterSelectBox.Instance, "LeftBtnOnClick");
        Assert.Equal(700, card.modelId);
        Assert.Equal(101, PlayerData.Instance.GetSelectedModel());
        Press(CharacterSelectBox.Instance, "LeftBtnOnClick");
        Assert.Equal(600, card.modelId);

        // The balance is exactly model 601's upgrade count, so the summon must spend it all.
        // Pressing upgrade on card 600 then stores 601 and refreshes the card to 601.
        Jewels = ModelData.Instance.GetUpgradeCount(601);
        Press(card, "UpgradeOnClick");
        Assert.Contains(601, PlayerData.Instance.GetModelState());
        Assert.Equal(601, card.modelId);
        Assert.Equal(0, Jewels);

        // The refreshed card opens the detail instead of summoning again.
        Press(card, "UpgradeOnClick");
        // The second press selects 601 and makes the detail box current, rather than spending
        // again.
        Assert.Equal(UIBoxType.CharacterDetailBox, ui.curBoxType);
        Assert.Equal(601, PlayerData.Instance.GetSelectedModel());
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void CardOfferButtonsOpenTheirOffers()
    {
        UIManager ui = LoadMenu(true);
        Press(MainInterfaceControl.Instance, "EnterModelBtOnClick");

        // Each offer button opens its own box. Closing the gift box must make character select
        // current again.
        Press(CharacterSelectBox.Instance, "AoteJiazhuBtnOnClick");
        Assert.Equal(UIBoxType.CharactersGiftBox, ui.curBoxType);
        Press(CharactersGiftBoxControl.Instance, "CloseBtnOnClick");
        Assert.Equal(UIBoxType.CharacterSelectBox, ui.curBoxType);

        Press(CharacterSelectBox.Instance, "NewPlayerGiftBtnOnClick");
        Assert.Equal(UIBoxType.NewPlayerGiftBox, ui.curBoxType);
    }

    [Fact]
    public void PetBoxUpgradesTheSavedPetUpToItsMaxLevel()
    {
        UIManager ui = LoadMenu(true);
        // Pet 102 is saved before the box shows, so the box's upgrade acts on that pet. The 10000
        // coins are set high enough for one upgrade.
        PlayerData.Instance.UpdatePetState(102);
        ui.Show(UIBoxType.PetBox);
        PlayerData.Instance.SetItemNum(PlayerData.ItemType.Coin, 10000);

        // One upgrade moves 102 to 103 and charges GetCostCount(102), the cost of the level being
        // left rather than the one reached.
        Press(PetBox.Instance, "UpgradeOnClick");
        Assert.Equal(new[] { 103 }, PlayerData.Instance.GetPetState());
        Assert.Equal(10000 - PetData.Instance.GetCostCount(102), PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));

        // At 105 the press changes neither the pet nor the coins, so 105 is the top level this
        // test expects.
        PlayerData.Instance.UpdatePetState(105);
        int coins = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        Press(PetBox.Instance, "UpgradeOnClick");
        Assert.Equal(new[] { 105 }, PlayerData.Instance.GetPetState());
        Assert.Equal(coins, PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin));
    }

    [Fact]
    public void PetOneKeyOfferOpensFromThePetBoxAndRaisesThePetToMaxOnlyWhenPaid()
    {
        UIManager ui = LoadMenu(true);
        ui.Show(UIBoxType.PetBox);

        // Unanswered, GetOnClick leaves the pet at 101. The next press, with a success answer
        // armed, raises it straight to 105 and returns to the pet box.
        Press(PetBox.Instance, "OneKeyFullLevelOnclick");
        Assert.Equal(UIBoxType.OneKeyFullPetLevelBox, ui.curBoxType);
        Press(OneKeyToFullPetControllor.Instance, "GetOnClick");
        Assert.Equal(new[] { 101 }, PlayerData.Instance.GetPetState());

        // Arms one successful answer, which is used by the next pay request.
        PayBuildPayManage.TestOnlyAnswerNextPaySuccess();
        Press(OneKeyToFullPetControllor.Instance, "GetOnClick");
        Assert.Equal(new[] { 105 }, PlayerData.Instance.GetPetState());
        Assert.Equal(UIBoxType.PetBox, ui.curBoxType);
    }

    [Fact]
    public void PaidMonthCardOpensItsRewardBoxAndANewMonthOpensItAgain()
    {
        UIManager ui = LoadMenu(true);
        Press(MainInterfaceControl.Instance, "EnterModelBtOnClick");
        ui.Show(UIBoxType.MonthCardGiftBox);
        // The offer is found by type in the scene, because this test reads no Instance for it.
        MonthCardGiftBox offer = Object.FindObjectOfType<MonthCardGiftBox>();

        // Unpaid, the buy press keeps the offer current and grants no jewels.
        Press(offer, "BuyBtnOnClick");
        Assert.Equal(UIBoxType.MonthCardGiftBox, ui.curBoxType);
        Assert.Equal(0, Jewels);

        PayBuildPayManage.TestOnlyAnswerNextPaySuccess();
        Press(offer, "BuyBtnOnClick");
        Assert.Equal(UIBoxType.MonthCardGiftRewardBox, ui.curBoxType);
        Press(MonthCardGiftRewardBox.Instance, "GetBtnOnClick");
        // Index 1 of the month card's gift counts is its jewel amount;
        // MonthCardRewardGrantsTheCardItems reads index 0 as coins.
        int cardJewels = PayJsonData.Instance.GetGiftItemsCountsArr(PayType.MonthCardGift)[1];
        Assert.Equal(cardJewels, Jewels);
        // The purchase is stored as DateTime.Now.Month, a value from 1 to 12.
        Assert.Equal(System.DateTime.Now.Month, PlayerData.Instance.GetBuyMonthCardDate());

        // Entering character select again this month grants nothing; in another month it does.
        CharacterSelectBox.Instance.Back();
        Press(MainInterfaceControl.Instance, "EnterModelBtOnClick");
        Assert.Equal(UIBoxType.CharacterSelectBox, ui.curBoxType);
        // Month % 12 + 1 is always a different month: 12 gives 1 and 5 gives 6. The next entry to
        // select must therefore open the reward box again.
        PlayerData.Instance.SetBuyMonthCardDate(System.DateTime.Now.Month % 12 + 1);
        CharacterSelectBox.Instance.Back();
        Press(MainInterfaceControl.Instance, "EnterModelBtOnClick");
        Assert.Equal(UIBoxType.MonthCardGiftRewardBox, ui.curBoxType);
    }
}
