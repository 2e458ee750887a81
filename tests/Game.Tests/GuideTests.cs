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
        TestEnv.Fresh();
        TestEnv.Load("GameScene", () => GameData.Instance.isStartRun && GameGuideBox.Instance != null);
        GameData data = GameData.Instance;
        GameObject step = GameGuideBox.Instance.NewPlayerGuideGO;

        TestEnv.RunUntil(() => step.activeInHierarchy);
        Assert.Equal(UIBoxType.GameGuideBox, GameUIManager.Instance.curBoxType);
        Assert.False(data.IsPause);
        float distance = data.RunDistance;
        TestEnv.RunUntil(() => !step.activeInHierarchy, 60);
        Assert.True(data.RunDistance > distance);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);

        // After GuideStepData's three steps for level 1, later obstacles show none and the HUD is current again.
        NewPlayerGuide guide = step.GetComponent<NewPlayerGuide>();
        TestEnv.RunUntil(() => guide.isFinishNewPlayerGuide && !step.activeInHierarchy);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
        TestEnv.RunUntil(() => step.activeInHierarchy || data.isWin, 1200);
        Assert.False(step.activeInHierarchy);
        Assert.Empty(EngineHost.Errors);
    }
}
