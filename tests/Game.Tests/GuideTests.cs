/*
 * Drives the new-player guide and the story dialogs through scenes that TestEnv loads and
 * EngineHost steps frame by frame. Each test calls TestEnv.Fresh, sets the level in PlayerData
 * where it needs one, and loads a scene until a readiness predicate holds. It then checks which UI
 * box is current, whether the run is paused and whether RunDistance grew. Guide buttons are
 * pressed through SendMessage with their handler names. Each test ends by asserting that
 * EngineHost recorded no errors.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The new player's guide and the story dialogs, through the scenes the host builds.
/// </summary>
[Collection("Engine")]
public class GuideTests
{
    [Fact]
    public void ANewPlayersLevelOneShowsItsGuideStepsAndTheRunGoesOn()
    {
        // Fresh comes first so the level 1 run begins from a reset environment, the state the test
        // name calls a new player's.
        TestEnv.Fresh();
        // The predicate also waits for the GameGuideBox singleton, because its NewPlayerGuideGO is
        // read on the next lines.
        TestEnv.Load("GameScene", () => GameData.Instance.isStartRun && GameGuideBox.Instance != null);
        GameData data = GameData.Instance;
        GameObject step = GameGuideBox.Instance.NewPlayerGuideGO;

        // This RunUntil has no frame limit and waits until the first guide step's object is active
        // in the hierarchy.
        TestEnv.RunUntil(() => step.activeInHierarchy);
        Assert.Equal(UIBoxType.GameGuideBox, GameUIManager.Instance.curBoxType);
        // The guide box is current but the run is not paused, so the distance sampled next must
        // grow while the step is showing.
        Assert.False(data.IsPause);
        float distance = data.RunDistance;
        // The step gets up to 60 frames to hide. The distance check after it is what proves the
        // run went on during the step.
        TestEnv.RunUntil(() => !step.activeInHierarchy, 60);
        Assert.True(data.RunDistance > distance);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);

        // After GuideStepData's three steps for level 1, later obstacles show none and the HUD is current again.
        NewPlayerGuide guide = step.GetComponent<NewPlayerGuide>();
        // The finished flag and the hidden object are checked together, so the assertions run
        // after the last step and not in a gap between steps.
        TestEnv.RunUntil(() => guide.isFinishNewPlayerGuide && !step.activeInHierarchy);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
        // Runs up to 1200 frames until a step reappears or the level is won. The next assertion
        // accepts only the win, so any extra step fails the test.
        TestEnv.RunUntil(() => step.activeInHierarchy || data.isWin, 1200);
        Assert.False(step.activeInHierarchy);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void TheHeroUpgradeStepsChainAndTheFinishedStepDoesNotShowAgain()
    {
        TestEnv.Fresh();
        // Challenge level 2 is set before the menu loads. In that state, showing
        // CharacterSelectBox leaves GameGuideBox current, as the next assertion expects.
        PlayerData.Instance.SetCurrentChallengeLevel(2);
        TestEnv.Load("UIScene", () => GlobalConst.IsUIReady);
        GameGuideBox guide = GameGuideBox.Instance;

        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
        Assert.Equal(UIBoxType.GameGuideBox, UIManager.Instance.curBoxType);
        // Pressing the guide's own button is expected to open the character detail box underneath
        // it.
        guide.SendMessage("MainInterfaceUpgradeGuideBtnOnClick");
        Assert.True(CharacterDetailBox.Instance.gameObject.activeSelf);
        // The detail box takes its upgrade press once its entry animation ends.
        EngineHost.Run(30);
        guide.SendMessage("CharaterDetailGuideBtnOnClick");
        // Model 102 in the saved model state shows that the upgrade press made through the guide
        // went through.
        Assert.Contains(102, PlayerData.Instance.GetModelState());

        // Back on character select, the finished upgrade step gives way to the model box step.
        guide.SendMessage("BackGuideBtnOnClick");
        Assert.True(CharacterSelectBox.Instance.gameObject.activeSelf);
        // After Back, the upgrade step's object is inactive, so the finished step is not shown
        // again even though the guide box stays current.
        Assert.False(guide.MainInterfaceUpgradeGuideGO.activeSelf);
        Assert.Equal(UIBoxType.GameGuideBox, UIManager.Instance.curBoxType);
        // The model box step keeps the guide box current while it opens the level info box.
        guide.SendMessage("ModelBoxGuideBtnOnClick");
        Assert.Equal(UIBoxType.GameGuideBox, UIManager.Instance.curBoxType);
        Assert.True(LevelInfoBoxControl.Instance.gameObject.activeSelf);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void AStoryRunWaitsWhileItsBeginAndEndDialogsShow()
    {
        TestEnv.Fresh();
        // Challenge and selected level are both 2, so the loaded run is the level at the player's
        // frontier. That is the case where the begin dialog is expected.
        PlayerData.Instance.SetCurrentChallengeLevel(2);
        PlayerData.Instance.SetSelectedLevel(2);
        TestEnv.Load("GameScene", () => GameData.Instance.isStartRun);
        GameData data = GameData.Instance;

        // The run is already paused right after the load, because the begin dialog is up with its
        // first line on the left.
        Assert.True(data.IsPause);
        Assert.Equal("Dialog line 3", DialogBox.Instance.LeftDialogText.text);
        // The dialog gets up to 90 frames to release the pause. Ten more frames must then add
        // distance, which shows the run resumed.
        TestEnv.RunUntil(() => !data.IsPause, 90);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
        float distance = data.RunDistance;
        EngineHost.Run(10);
        Assert.True(data.RunDistance > distance);

        // Win is called directly. The end dialog must be current before any frame runs, and the
        // score box must follow within 90 frames.
        MissionState.Instance.Win();
        Assert.Equal(UIBoxType.DialogBox, GameUIManager.Instance.curBoxType);
        Assert.Equal("Dialog line 4", DialogBox.Instance.RightDialogText.text);
        TestEnv.RunUntil(() => GameUIManager.Instance.curBoxType == UIBoxType.ScoreBox, 90);
        Assert.Empty(EngineHost.Errors);
    }
}
