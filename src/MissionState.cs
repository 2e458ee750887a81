using UnityEngine;

/// <summary>
/// 关卡任务状态 on the HUD. The level's mission (LevelData Mission → MissionData CheckType: 1 coins,
/// 2 score) is counted against the level's MissionStepNum steps: each step reached is one star, and
/// reaching the level's end earns at least one.
/// </summary>
public class MissionState : MonoBehaviour
{
    public static MissionState Instance;

    /// <summary>
    /// 已获得的星数, set by Win for ScoreBox.
    /// </summary>
    public int MissionAlreadyGet;

    private int checkType;
    private int[] targetCountArr;
    private bool isEndOneStar;

    /// <summary>
    /// Set here too: the finish (WinItem) reaches it in every mode, and Init runs only in story mode
    /// (PlayerUI.Init).
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        Instance = this;
        int level = PlayerData.Instance.GetSelectedLevel();
        checkType = MissionData.Instance.GetCheckType(LevelData.Instance.GetMissionId(level));
        targetCountArr = LevelData.Instance.GetLevelTargetCountArr(level);

        // The in-game banner shows the mission's icon and inner description.
        string[] strs = LevelData.Instance.GetLevelTargetStr(level).Split(':');
        ShowMission.Instance.SetMissionIcon(strs[0]);
        ShowMission.Instance.SetMissionText(strs[2]);
        ShowMission.Instance.Show();
    }

    /// <summary>
    /// 到达终点至少一星
    /// </summary>
    public void SetGameEneOneStart()
    {
        isEndOneStar = true;
    }

    /// <summary>
    /// A challenge run counts no stars: its finish shows its own result box.
    /// </summary>
    public void Win()
    {
        GameData.Instance.isWin = true;
        if (GameData.Instance.isTiaoZhanModel)
        {
            GameData.Instance.IsPause = true;
            GameUIManager.Instance.Show(UIBoxType.TiaozhanScoreBox);
            return;
        }
        float count = checkType == 2 ? GameData.Instance.ScoreCount : GameData.Instance.CollectCoin;
        MissionAlreadyGet = 0;
        for (int i = 0; i < targetCountArr.Length; i++)
        {
            if (count >= targetCountArr[i])
            {
                MissionAlreadyGet++;
            }
        }
        if (isEndOneStar && MissionAlreadyGet < 1)
        {
            MissionAlreadyGet = 1;
        }
        GameData.Instance.IsPause = true;
        GameUIManager.Instance.Show(UIBoxType.ScoreBox);
    }
}
