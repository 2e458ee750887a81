using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 一局游戏的数据. The scene's GameData object starts the run: Init resets the run from
/// PlayerData and the tables (selected hero, level, mode), Start starts the scene's managers, and
/// each frame it reads input, counts the distance and moves the camera. Setting a property below raises its event, which the
/// HUD and the obstacles listen to.
/// </summary>
public class GameData : MonoSingletonBase<GameData>
{
    public event Action<bool, bool> GameStateChangeEvent;
    public event Action<PlayerState> PlayerStateChangeEvent;
    public event Action<float> CollectCoinEvent;
    public event Action<float> CoinMultipleEvent;
    public event Action<float> ScoreCountEvent;
    public event Action<float> ScoreMultipleEvent;
    public event Action<float> RunDistanceEvent;
    public event Action<float> PlayerHPEvent;
    public event Action<float> PlayerEnergyEvent;

    //运行状态
    public bool isWin;
    public bool IsDead;
    public bool isStartRun;
    public bool IsWuJingMode;
    public bool isTiaoZhanModel;
    public bool isSpaceGame;
    public bool isJump;
    public bool isMagnet;
    public bool isMustKill;
    public bool isProtectShield;
    public bool isClearObstacle;
    public bool isInvincible;
    public bool isImmuneOnce;

    //道具时间
    public float magnetTime = 10f;
    public float speedUpTime = 5f;
    public float superPowerTime = 5f;
    public float aircraftTime = 10f;
    public float commonAircraftTime = 5f;
    public float protectShieldTime = 10f;
    public float coinDoubleRate;
    public float scoreDoubleRate;
    public float coinAddPercent;
    public float scoreAddPercent;

    //速度与战斗
    public float runSpeed;
    public float origRunSpeed;
    public float maxRunSpeed = 40f;
    public float wujinMaxRunSpeed = 30f;
    public float wujinStartSpeed = 15f;
    public float mustKillDistance = 100f;
    public float playerAttack;
    public float maxEnergyNum = 100f;

    public int CurRoadIndex;
    public int selectedModelId;
    public int selectedModelType;

    //计数
    public int appleConut;
    public int pearConut;
    public int bananaConut;
    public int grapeConut;
    public int radishConut;
    public int curEggCount;
    public int KillHaMa;
    public int KillBianFu;
    public int KillHeichihei;
    public int KillWugong;
    public int KillEyu;
    public int KillZhizhu;
    public int KillMeiNv;
    public int UsePropsCounts;
    public int collectPropCount;
    public int HitBowie;
    public int JumpObstacleCount;
    public int RollObstacleCount;
    public int XiahuaRollAndJumpCount;
    public int BusObstacleCount;
    public int TuoBusObstacleCount;
    public int DodgeRollStoneCount;
    public int DodgePortraitstoneCount;
    public int JumpCarCount;
    public int bossAttackCount;
    public int hitBossAttackCount;
    public int bossObsCount;
    public int hitBossObsCount;

    /// <summary>
    /// The small-enemy and big-enemy kills, grouped as ItemHelpManager groups them for the daily
    /// missions.
    /// </summary>
    public int KillLittleCount { get { return KillHaMa + KillBianFu + KillHeichihei; } }
    public int KillBigCount { get { return KillWugong + KillEyu + KillZhizhu + KillMeiNv; } }

    private bool isPause;
    private PlayerState curPlayerState;
    private float collectCoin;
    private float scoreCount;
    private float curEnergyNum;
    private float playerHP;
    private float maxPlayerHP;
    private float runDistance;
    private bool isItemDoubleCoinState;
    private bool isItemDoubleScoreState;

    public bool IsPause
    {
        get { return isPause; }
        set { isPause = value; if (GameStateChangeEvent != null) GameStateChangeEvent(value, IsDead || isWin); }
    }

    public PlayerState CurPlayerState
    {
        get { return curPlayerState; }
        set { curPlayerState = value; if (PlayerStateChangeEvent != null) PlayerStateChangeEvent(value); }
    }

    public float CollectCoin
    {
        get { return collectCoin; }
        set { collectCoin = value; if (CollectCoinEvent != null) CollectCoinEvent(value); }
    }

    public float ScoreCount
    {
        get { return scoreCount; }
        set { scoreCount = value; if (ScoreCountEvent != null) ScoreCountEvent(value); }
    }

    public float PlayerHP
    {
        get { return playerHP; }
        set { playerHP = value; if (PlayerHPEvent != null) PlayerHPEvent(value); }
    }

    public float RunDistance
    {
        get { return runDistance; }
        set { runDistance = value; if (RunDistanceEvent != null) RunDistanceEvent(value); }
    }

    /// <summary>
    /// Energy stops at maxEnergyNum; the event carries the filled fraction.
    /// </summary>
    public float CurEnergyNum
    {
        get { return curEnergyNum; }
        set { curEnergyNum = Mathf.Min(value, maxEnergyNum); if (PlayerEnergyEvent != null) PlayerEnergyEvent(curEnergyNum / maxEnergyNum); }
    }

    /// <summary>
    /// Double coins (and double score below) last for the rest of the run and make the multiplier 2;
    /// a bought double coin (DoubleCoinBox) doubles every run's coins again.
    /// </summary>
    public bool IsItemDoubleCoinState
    {
        get { return isItemDoubleCoinState; }
        set { isItemDoubleCoinState = value; if (CoinMultipleEvent != null) CoinMultipleEvent(CoinMultiple); }
    }

    public bool IsItemDoubleScoreState
    {
        get { return isItemDoubleScoreState; }
        set { isItemDoubleScoreState = value; if (ScoreMultipleEvent != null) ScoreMultipleEvent(ScoreMultiple); }
    }

    public int CoinMultiple { get { return (isItemDoubleCoinState ? 2 : 1) * (PlayerData.Instance.GetForeverDoubleCoin() ? 2 : 1); } }
    public int ScoreMultiple { get { return isItemDoubleScoreState ? 2 : 1; } }

    /// <summary>
    /// 重置本局数据 from the selected hero, level and mode; MonoSingletonBase runs it in Awake.
    /// </summary>
    public override void Init()
    {
        IsWuJingMode = PlayerData.Instance.IsWuJinGameMode();
        isTiaoZhanModel = PlayerData.Instance.GetGameMode() == PlayerData.GameMode.TiaoZhan.ToString();
        selectedModelId = PlayerData.Instance.GetSelectedModel();
        selectedModelType = IDTool.GetModelType(selectedModelId);
        maxPlayerHP = ModelData.Instance.GetHP(selectedModelId);
        PlayerHP = maxPlayerHP;
        coinAddPercent = ModelData.Instance.GetCoinAddPercent(selectedModelId);
        scoreAddPercent = ModelData.Instance.GetScoreAddPercent(selectedModelId);
        origRunSpeed = IsWuJingMode ? wujinStartSpeed : LevelData.Instance.GetLevelStartRunSpeed(PlayerData.Instance.GetSelectedLevel());
        runSpeed = origRunSpeed;
    }

    /// <summary>
    /// 开始一局: once every object of the scene is awake, the managers start in the order the
    /// scene needs them. The run itself starts when the HUD is built.
    /// </summary>
    void Start()
    {
        GlobalConst.IsUIReady = false;
        GameUIManager.Instance.Init();
        CreateSectionManage.Instance.Init();
        CreateSkySectionManage.Instance.Init();
        PlayerInputControllor.Instance.Init();
        FindObjectOfType<PlayerParticleController>().Init();
        DropItemManager.Instance.Init();
        BossManager.Instance.Init();
        SpaceGameController.Instance.Init();
        PlayerCamera.Instance.StartGame();
        // The new player's in-run guide, up to the guide's last level.
        FindObjectOfType<NewPlayerGuideCheck>().gameObject.SetActive(PlayerData.Instance.GetCurrentChallengeLevel() <= GuideStepData.Instance.GetMaxGuideLeve());
        AudioManger.Instance.PlayMusicByName(LevelData.Instance.GetBgMusic(PlayerData.Instance.GetSelectedLevel()));
        StartCoroutine("StartRun");
    }

    IEnumerator StartRun()
    {
        while (!GlobalConst.IsUIReady)
        {
            yield return null;
        }
        GameUIManager.Instance.Show(UIBoxType.GamePlayerUI);
        isStartRun = true;
        ShowStoryDialog(DialogBox.Instance.GameBeginDialogCount, DialogBox.Instance.ShowBeginDialog, () => IsPause = false);
    }

    /// <summary>
    /// 剧情对话: a story run on its frontier level (as BossEnterTipsProp plays the middle dialog)
    /// waits while the level's dialog shows, then goes on with next; other runs go straight on.
    /// </summary>
    public void ShowStoryDialog(int dialogCount, Action<DialogBox.DialogEndEventHandler> show, Action next)
    {
        PlayerData data = PlayerData.Instance;
        if (dialogCount == 0 || data.GetCurrentChallengeLevel() != data.GetSelectedLevel() || data.GetGameMode() != PlayerData.GameMode.XunBao.ToString())
        {
            next();
            return;
        }
        IsPause = true;
        GameUIManager.Instance.Show(UIBoxType.DialogBox);
        show(alldialogshowTime => next());
    }

    void Update()
    {
        if (!isStartRun)
        {
            return;
        }
        PlayerInputControllor.Instance.CheckInput();
        if (!IsPause && !IsDead && !isWin)
        {
            RunDistance += runSpeed * Time.deltaTime;
        }
    }

    void LateUpdate()
    {
        if (isStartRun)
        {
            PlayerCamera.Instance.UpdateCamera();
        }
    }

    /// <summary>
    /// isHitBack is the obstacle's own reaction and needs nothing here; isShake is false for the
    /// debug kill. At zero HP the run stops and the revive box opens.
    /// </summary>
    public void ReducePlayerHP(float value, bool isHitBack, bool isShake = true)
    {
        if (IsDead)
        {
            return;
        }
        PlayerHP = Mathf.Max(PlayerHP - value, 0f);
        if (isShake)
        {
            CameraController.Instance.ActiveShake();
        }
        if (PlayerHP <= 0f)
        {
            IsDead = true;
            IsPause = true;
            GameUIManager.Instance.Show(UIBoxType.GameRebornBox);
        }
    }

    public void AddPlayerHP(float value)
    {
        PlayerHP = Mathf.Min(PlayerHP + value, maxPlayerHP);
    }

    /// <summary>
    /// 复活: full HP and one free hit; the resume box counts down and then unpauses.
    /// </summary>
    public void Reborn()
    {
        IsDead = false;
        PlayerHP = maxPlayerHP;
        isImmuneOnce = true;
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.PetShield2);
        BossManager.Instance.Reborn();
        GameUIManager.Instance.Show(UIBoxType.GameResumeBox);
    }

    /// <summary>
    /// 失败结算: the result box of the mode.
    /// </summary>
    public void Loss()
    {
        isWin = false;
        IsDead = true;
        IsPause = true;
        if (IsWuJingMode)
        {
            GameUIManager.Instance.Show(UIBoxType.WujinScoreBox);
        }
        else if (isTiaoZhanModel)
        {
            GameUIManager.Instance.Show(UIBoxType.TiaozhanScoreBox);
        }
        else
        {
            GameUIManager.Instance.Show(UIBoxType.ScoreBox);
        }
    }
}
