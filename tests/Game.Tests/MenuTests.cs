/*
 * Tests the menu scene's UIManager: panel building, showing and hiding with the black mask, the
 * back key, stamina-gated level starts, coin purchases that fall back to the coin offer, hero
 * upgrades, pay-gated offers, daily chests, story dialogs and star awards. Expected values come
 * from the data tables' own lookups, such as GetCost, GetExpendPower and GetGiftItemsCountsArr, so
 * the tests follow the tables. The Coins property lets a test set a balance equal to one or two
 * prices. Each paid offer is pressed once unanswered, then again after
 * TestOnlyAnswerNextPaySuccess.
 */
using static TestEnv;
using PayBuild;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu as the host builds the scene "UIScene": UIManager builds its panels from the pool, and
/// buttons are pressed with SendMessage as the UI toolkit does.
/// </summary>
[Collection("Engine")]
public class MenuTests
{
    /// <summary>
    /// Reads and writes the coin balance directly in PlayerData, so tests can set it to an exact
    /// sum of prices.
    /// </summary>
    static int Coins
    {
        get { return PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin); }
        set { PlayerData.Instance.SetItemNum(PlayerData.ItemType.Coin, value); }
    }

    [Fact]
    public void MenuStartsBuildsItsPanelsAndOpensTheInfoBoxThenTheMainInterface()
    {
        // LoadMenu called with no argument leaves the info box current. Tests that need the main
        // interface close that box first.
        UIManager ui = LoadMenu();
        Assert.Equal(UIBoxType.InfoBox, ui.curBoxType);
        // Passing true counts inactive panels too, so the check covers every panel built from the
        // pool and not only the shown ones.
        Assert.True(Object.FindObjectsOfType<UIBoxBase>(true).Length >= 50);
        Assert.NotNull(PlatformSetting.Instance);

        Press(Object.FindObjectOfType<InfoBoxControllor>(), "CloseOnClick");
        Assert.Equal(UIBoxType.MainInterface, ui.curBoxType);
        Assert.True(MainInterfaceControl.Instance.gameObject.activeSelf);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void ShowHideAndTheBackKeyMoveBetweenPanelsWithTheMaskFollowing()
    {
        UIManager ui = LoadMenu();
        Press(Object.FindObjectOfType<InfoBoxControllor>(), "CloseOnClick");
        // The main interface has no mask. Character select shows it at alpha 0.4.
        Assert.False(BlackBGControl.Instance.gameObject.activeSelf);

        Press(MainInterfaceControl.Instance, "EnterModelBtOnClick");
        Assert.Equal(UIBoxType.CharacterSelectBox, ui.curBoxType);
        Assert.True(BlackBGControl.Instance.gameObject.activeSelf);
        Assert.Equal(0.4f, BlackBGControl.Instance.maskSprite.color.a);

        // The money box's back button is the back key of the panel under it.
        Press(MoneyBox.Instance, "BackOnClick");
        Assert.Equal(UIBoxType.MainInterface, ui.curBoxType);
        Assert.False(BlackBGControl.Instance.gameObject.activeSelf);

        // On the main interface the back key asks to quit; on the quit box it closes it.
        EngineHost.PressKey(KeyCode.Escape);
        // The key press is only handled during frames, so two frames run before the current box is
        // read.
        EngineHost.Run(2);
        Assert.Equal(UIBoxType.QuitGameBox, ui.curBoxType);
        Assert.True(BlackBGControl.Instance.gameObject.activeSelf);

        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Run(2);
        Assert.Equal(UIBoxType.MainInterface, ui.curBoxType);
        Assert.False(BlackBGControl.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void LevelInfoStartsTheLevelWhenStaminaSufficesElseOpensTheStaminaOffer()
    {
        UIManager ui = LoadMenu();
        // A flag replaces the game scene's build, so the test can see a start without the level
        // being loaded.
        bool gameSceneLoaded = false;
        EngineHost.RegisterScene("GameScene", () => gameSceneLoaded = true);
        LevelInfoBoxControl levelInfo = LevelInfoBoxControl.Instance;
        // The info box is filled with level 1's data before it is shown.
        levelInfo.InitData(1);
        ui.Show(UIBoxType.LevelInfoBox);

        // With 2 stamina the start opens StrengthBox and loads nothing, so level 1 must cost more
        // than 2.
        PlayerData.Instance.SetItemNum(PlayerData.ItemType.Strength, 2);
        Press(levelInfo, "StartGameBtOnClick");
        Assert.Equal(UIBoxType.StrengthBox, ui.curBoxType);
        Assert.False(gameSceneLoaded);

        // With 7 stamina the start subtracts GetExpendPower(1), stores level 1 as selected and
        // loads the scene.
        PlayerData.Instance.SetItemNum(PlayerData.ItemType.Strength, 7);
        Press(levelInfo, "StartGameBtOnClick");
        Assert.Equal(7 - LevelData.Instance.GetExpendPower(1), PlayerData.Instance.GetItemNum(PlayerData.ItemType.Strength));
        Assert.Equal(1, PlayerData.Instance.GetSelectedLevel());
        Assert.True(gameSceneLoaded);
    }

    [Fact]
    public void StaminaIsBoughtWithCoinsAndShortCoinsOpenTheCoinOfferWhichRetriesWhenPaid()
    {
        UIManager ui = LoadMenu();
        ui.Show(UIBoxType.StrengthBox);
        StrengthItem row = Object.FindObjectOfType<StrengthItem>();
        int strength = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Strength);
        // 600 coins pays for one purchase at GetCost(1). The second press is expected to find too
        // few coins and open GiftBox.
        Coins = 600;

        Press(row, "BuyStrengthByCoin");
        Assert.Equal(600 - StrengthBuyData.Instance.GetCost(1), Coins);
        Assert.Equal(strength + StrengthBuyData.Instance.GetStrengthAdd(1), PlayerData.Instance.GetItemNum(PlayerData.ItemType.Strength));

        // Short on coins, the purchase opens GiftBox and leaves stamina unchanged.
        Press(row, "BuyStrengthByCoin");
        Assert.Equal(UIBoxType.GiftBox, ui.curBoxType);
        Assert.Equal(strength + StrengthBuyData.Instance.GetStrengthAdd(1), PlayerData.Instance.GetItemNum(PlayerData.ItemType.Strength));

        // The coin offer grants nothing unpaid; paid, it grants its coins, closes and retries the purchase.
        Press(GiftBox.Instance, "BuyBtnOnClick");
        Assert.Equal(UIBoxType.GiftBox, ui.curBoxType);
        PayBuildPayManage.TestOnlyAnswerNextPaySuccess();
        // Paid, the offer closes back to StrengthBox and retries the purchase, so stamina gains a
        // second GetStrengthAdd(1).
        Press(GiftBox.Instance, "BuyBtnOnClick");
        Assert.Equal(UIBoxType.StrengthBox, ui.curBoxType);
        Assert.Equal(strength + 2 * StrengthBuyData.Instance.GetStrengthAdd(1), PlayerData.Instance.GetItemNum(PlayerData.ItemType.Strength));
    }

    [Fact]
    public void HeroIsSummonedAndUpgradedWithCoinsAndShortCoinsOpenTheCoinOffer()
    {
        UIManager ui = LoadMenu();
        ui.Show(UIBoxType.CharacterDetailBox);
        // Frames let the detail box's entry animation, and later the switch made by RightOnClick,
        // finish before upgrade presses are taken.
        EngineHost.Run(30);
        CharacterDetailBox detail = CharacterDetailBox.Instance;
        Press(detail, "RightOnClick");
        EngineHost.Run(45);
        // The balance is exactly the price of 201 plus 202, so both upgrades succeed and leave 0.
        Coins = ModelData.Instance.GetUpgradeCount(201) + ModelData.Instance.GetUpgradeCount(202);

        Press(detail, "UpgradeOnClick");
        Assert.Contains(201, PlayerData.Instance.GetModelState());
        Press(detail, "UpgradeOnClick");
        Assert.Contains(202, PlayerData.Instance.GetModelState());
        Assert.Equal(0, Coins);

        // A third press with no coins keeps 202 and opens GiftBox instead.
        Press(detail, "UpgradeOnClick");
        Assert.Contains(202, PlayerData.Instance.GetModelState());
        Assert.Equal(UIBoxType.GiftBox, ui.curBoxType);
    }

    [Fact]
    public void DoubleCoinOfferGrantsNothingUnpaidAndGrantsWhenPaid()
    {
        UIManager ui = LoadMenu(true);
        Press(MainInterfaceControl.Instance, "DoubleCoinBtOnClick");
        DoubleCoinBox box = DoubleCoinBox.Instance;

        Press(box, "BuyBtnOnClick");
        // The purchase is recorded in PlayerPrefs under ForeverDoubleCoin, which reads 0 until
        // paid and 1 after.
        Assert.Equal(0, PlayerPrefs.GetInt("ForeverDoubleCoin", 0));
        Assert.Equal(UIBoxType.DoubleCoinBox, ui.curBoxType);

        PayBuildPayManage.TestOnlyAnswerNextPaySuccess();
        Press(box, "BuyBtnOnClick");
        Assert.Equal(1, PlayerPrefs.GetInt("ForeverDoubleCoin", 0));
        Assert.Equal(UIBoxType.MainInterface, ui.curBoxType);

        // A run's coins then count double: ItemData's coin is 1 coin.
        Load("GameScene", () => GameData.Instance != null && GameData.Instance.isStartRun && GiftBox.Instance != null);
        // The run is paused so nothing but the GetItem call changes CollectCoin before the check.
        GameData.Instance.IsPause = true;
        Object.FindObjectOfType<CoinProp>().GetItem();
        Assert.Equal(2f, GameData.Instance.CollectCoin);
    }

    [Fact]
    public void MonthCardRewardGrantsTheCardItems()
    {
        UIManager ui = LoadMenu();
        // Balances are captured before the reward, so only the increase is compared: count 0 is
        // coins, count 1 is jewels.
        int coins = Coins;
        int jewels = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel);
        ui.Show(UIBoxType.MonthCardGiftRewardBox);

        Press(MonthCardGiftRewardBox.Instance, "GetBtnOnClick");
        int[] counts = PayJsonData.Instance.GetGiftItemsCountsArr(PayType.MonthCardGift);
        Assert.Equal(coins + counts[0], Coins);
        Assert.Equal(jewels + counts[1], PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.NotEqual(UIBoxType.MonthCardGiftRewardBox, ui.curBoxType);
    }

    [Fact]
    public void DailyMissionChestPaysOnceWhenClaimable()
    {
        UIManager ui = LoadMenu();
        DailyMissionControllor.Instance.Show();
        // The chest is built on a placeholder under the mission panel and given mission 1's reward
        // for slot 1, so it does not depend on the scene's own chests.
        GameObject go = EngineHost.CreatePlaceholder("RewardItem1");
        go.transform.SetParent(DailyMissionControllor.Instance.transform, false);
        DailyMissionRewardItem chest = go.AddComponent<DailyMissionRewardItem>();
        chest.SetData(DailyMissionRewardData.Instance.GetMission1Reward(1), 1);
        int coins = Coins;

        // Not yet claimable, so the press pays nothing.
        Press(chest, "RewardOnClick");
        Assert.Equal(coins, Coins);

        // After SetCanGet, two presses pay 100 once. Slot 0's saved state becomes 1 and
        // AwardItemBox shows the reward.
        chest.SetCanGet();
        Press(chest, "RewardOnClick");
        Press(chest, "RewardOnClick");
        Assert.Equal(coins + 100, Coins);
        Assert.Equal(1, DailyMissionCheckManager.Instance.GetState[0]);
        Assert.Equal(UIBoxType.AwardItemBox, ui.curBoxType);
    }

    [Fact]
    public void StoryDialogLinesAdvanceAndTheEndCallsBack()
    {
        UIManager ui = LoadMenu();
        Press(Object.FindObjectOfType<InfoBoxControllor>(), "CloseOnClick");
        bool ended = false;
        ui.Show(UIBoxType.DialogBox);
        DialogBox dialog = DialogBox.Instance;
        // The callback's time argument is ignored; the test only records that the callback ran.
        dialog.ShowUIBeginDialog(time => ended = true);
        Assert.Equal("Dialog line 1", dialog.LeftDialogText.text);

        Press(dialog, "ContinueGameOnClick");
        // One Step after each press lets the dialog move to its next line before the text is read.
        EngineHost.Step();
        Assert.Equal("Dialog line 2", dialog.RightDialogText.text);
        Assert.False(ended);

        Press(dialog, "ContinueGameOnClick");
        EngineHost.Step();
        // After the last line the callback has run, the dialog is hidden and the main interface is
        // current again.
        Assert.True(ended);
        Assert.False(dialog.gameObject.activeSelf);
        Assert.Equal(UIBoxType.MainInterface, ui.curBoxType);
    }

    [Fact]
    public void AHiddenPanelAndAReEnabledManagerLeaveTheBackKeyToThePanelShown()
    {
        UIManager ui = LoadMenu(true);
        ui.Show(UIBoxType.CharacterDetailBox);
        EngineHost.Run(30);
        // Closing the detail box must return to the main interface and take the mask down.
        Press(CharacterDetailBox.Instance, "CloseBtOnClick");
        Assert.Equal(UIBoxType.MainInterface, ui.curBoxType);
        Assert.False(BlackBGControl.Instance.gameObject.activeSelf);

        ui.Show(UIBoxType.LevelSelectBox);
        // The panel is hidden through its own Hide rather than through UIManager, and the main
        // interface still stays current.
        Object.FindObjectOfType<LevelSelectBoxManage>().Hide();
        Assert.Equal(UIBoxType.MainInterface, ui.curBoxType);

        // Disabled and enabled again, the manager takes a back-key press once: the main interface asks to quit.
        ui.enabled = false;
        ui.enabled = true;
        // As in the other back-key test, two frames run after the press before the current box is
        // checked.
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Run(2);
        Assert.Equal(UIBoxType.QuitGameBox, ui.curBoxType);
    }

    [Fact]
    public void LevelInfoFillsTheChosenLevelsStarAwards()
    {
        LoadMenu(true);
        LevelInfoBoxControl levelInfo = LevelInfoBoxControl.Instance;
        // AwardGOList[0] is the one-star row. Its first award's Count text and its GetButton are
        // what get checked.
        Transform oneStar = levelInfo.AwardGOList[0];
        PlayerData.Instance.SetLevelStarState(2, 1);

        // LevelData's level 2 gives 100 coins (RewardData 1, "golden") for one star, which it has.
        levelInfo.InitData(2);
        // The text is read from the tk2dTextMesh under Award0/Count, so the path must match the
        // row's child names.
        Assert.Equal("100", oneStar.Find("Award0").Find("Count").GetComponent<tk2dTextMesh>().text);
        Assert.True(oneStar.Find("GetButton").gameObject.activeSelf);
    }

    [Fact]
    public void ADestroyedCursorStopsBlinking()
    {
        Fresh();
        // A bare object carries only the text mesh and CursorFlash. Ten frames let the blink run
        // first.
        GameObject go = new GameObject("Cursor");
        EasyFontTextMesh text = go.AddComponent<EasyFontTextMesh>();
        go.AddComponent<CursorFlash>();
        EngineHost.Run(10);

        // Destroy takes effect at the next Step. The top colour read after that must stay the same
        // through 10 more frames.
        Object.Destroy(go);
        EngineHost.Step();
        Color top = text.FontColorTop;
        EngineHost.Run(10);
        Assert.Equal(top, text.FontColorTop);
    }
}
