/*
 * Every frame Update stops while the run hasn't started or the game is paused or over. Otherwise
 * it uses up one input, steps the player along playerDir and eases it toward the current lane's
 * point, then sets the height from playerY, flyOffset and the jump arc. The path and spring-bed
 * coroutines take over the position while isGoingPath or isGoToTarget is set, and they rebase
 * playerY when they end. Each power-up runs as a named coroutine that sets its GameData flag,
 * waits through WaitRunTime, which stands still while paused, and then clears the flag. Starting a
 * power-up again stops its running coroutine, so the timer starts over rather than stacking.
 */
using System.Collections;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 玩家控制器
///     Runs the player forward along its direction at GameData.runSpeed once the run has started,
///     changes lanes through PlayerTurnController, jumps and rolls from CurInputType, follows what
///     the road's trigger points ask, and keeps the power-up timers with the GameData flags they set.
///     Its own trigger messages hand what it meets to the item or the road trigger point.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    //玩家输入, written by PlayerInputControllor and used up in Update
    [HideInInspector]
    public InputType CurInputType = InputType.Null;
    //玩家所在路面的高度
    [HideInInspector]
    public float playerY;
    //飞行高度
    public float maxFlyHeight = 15f;
    //是否正在走路径
    [HideInInspector]
    public bool isGoingPath;
    //是否在攀爬
    [HideInInspector]
    public bool isClimbing;
    //Boss模式下是否抱着葫芦飞
    [HideInInspector]
    public bool isBossModelHuluFlying;
    //Boss模式下是否加速
    [HideInInspector]
    public bool isBossModelSpeedUp;

    //跳跃高度与时间
    public float jumpHeight = 2.5f;
    public float jumpTime = 0.7f;
    //翻滚时间
    public float rollTime = 0.6f;
    //弹簧跳高度与时间
    public float springJumpHeight = 8f;
    public float springJumpTime = 1.5f;
    //起飞与降落的时间
    public float flyChangeTime = 1f;
    //受伤后清除障碍的时间
    public float clearObstacleTime = 1.5f;
    //变大的倍数
    public float enlargeScale = 2f;
    //高度变化速度(攀爬)
    public float climbSpeed = 10f;

    //检测器, children of the player with their own colliders; each is on only while its power-up lasts
    public MagnetCheck magnetCheck;
    public EnlargeCheck enlargeCheck;
    public ClearCheck clearCheck;

    /// <summary>
    /// The run direction. It is kept apart from transform.forward, so paths, hangs and springs can
    /// turn the body and later face it back along playerDir.
    /// </summary>
    private Vector3 playerDir = Vector3.forward;
    /// <summary>
    /// ChangeLane steps this by adding ±1 to its int value and rejects results outside Left..Right,
    /// so it relies on the lanes being consecutive enum values.
    /// </summary>
    private LaneType curLane = LaneType.Center;
    private bool isSingleLane;
    private bool isStay;
    private bool isRunning;
    private bool isFlying;
    private bool isGoToTarget;
    /// <summary>
    /// The height added above playerY by flight. It is 0 except while flying. ExitCliff and
    /// AfterExitHangRoad subtract it from the current height to find the road height.
    /// </summary>
    private float flyOffset;

    private bool isJumping;
    /// <summary>
    /// Seconds into the current jump, compared with curJumpTime.
    /// </summary>
    private float jumpCount;
    private float curJumpHeight;
    private float curJumpTime;
    /// <summary>
    /// Seconds of roll left; above 0 means a roll is in progress.
    /// </summary>
    private float rollCount;

    private BoxCollider playerCollider;
    /// <summary>
    /// The collider's shape as built. Start captures it so RestoreCollider can undo the halved roll
    /// collider.
    /// </summary>
    private Vector3 colliderSize;
    private Vector3 colliderCenter;
    private Transform modelTran;
    private AnimatorManager animatorManager;
    private Coroutine goPathCoroutine;
    private Coroutine goToTargetCoroutine;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        playerDir = transform.forward;
        // The road height starts at the spawn height; later it changes only through paths, cliffs,
        // hangs and springs.
        playerY = transform.position.y;
        PlayerTurnController.Instance.SetLaneData(PlayerTurnController.Instance.GetCenterLane(transform.position, playerDir), playerDir);

        playerCollider = GetComponent<BoxCollider>();
        colliderSize = playerCollider.size;
        colliderCenter = playerCollider.center;

        // The hero model comes from the model pool, as in SpacePlayerController.
        modelTran = PoolManager.Pools["ModelPool"].Spawn(ModelData.Instance.GetPrefabName(PlayerData.Instance.GetSelectedModel()));
        modelTran.parent = transform;
        modelTran.localPosition = Vector3.zero;
        modelTran.localEulerAngles = Vector3.zero;
        modelTran.localScale = Vector3.one;
        animatorManager = modelTran.GetComponent<AnimatorManager>();
        animatorManager.Init(true, false);
        animatorManager.Idle();
    }

    void Update()
    {
        // While paused or dead the roll countdown freezes too, because it is counted here.
        if (!GameData.Instance.isStartRun || GameData.Instance.IsPause || GameData.Instance.IsDead)
        {
            return;
        }
        // The run animation starts once, on the first frame after the run begins.
        if (!isRunning)
        {
            isRunning = true;
            animatorManager.Run();
        }
        float dt = Time.deltaTime;

        // Input is taken before moving, so a lane change picked this frame already sets this
        // frame's lane target.
        DoInput();

        // The forward run is skipped whenever a coroutine or Stay owns the position.
        if (!isGoingPath && !isStay && !isGoToTarget)
        {
            // For example, runSpeed 10 and dt 0.02 advance 0.2 along playerDir. The step from that
            // point toward the lane point is then capped at turnSpeed*dt, so a lane change slides
            // over several frames.
            float runDis = GameData.Instance.runSpeed * dt;
            Vector3 pos = transform.position + playerDir * runDis;
            Vector3 lanePos = PlayerTurnController.Instance.GetTargetPos(pos, playerDir, curLane);
            transform.position = Vector3.MoveTowards(pos, lanePos, PlayerTurnController.Instance.turnSpeed * dt);
        }
        // During a spring flight GoToTargetIE sets the whole position, so height must not be
        // touched here.
        if (!isGoToTarget)
        {
            UpdateHeight(dt);
        }

        if (rollCount > 0)
        {
            rollCount -= dt;
            if (rollCount <= 0)
            {
                EndRoll();
            }
        }
    }

    #region 输入

    void DoInput()
    {
        // Read and cleared at once, so each input acts at most once, even when the action it asks
        // for is refused.
        InputType input = CurInputType;
        CurInputType = InputType.Null;
        switch (input)
        {
            case InputType.Left:
                ChangeLane(-1);
                break;
            case InputType.Right:
                ChangeLane(1);
                break;
            case InputType.Up:
                Jump();
                break;
            case InputType.Down:
                Roll();
                break;
        }
    }

    //换道, -1 left and 1 right of the player's view
    void ChangeLane(int delta)
    {
        if (isSingleLane || isGoingPath || isStay || isGoToTarget)
        {
            return;
        }
        // For example, Center +1 gives Right, and Right +1 falls out of range and is ignored.
        // Lanes never wrap.
        int lane = (int)curLane + delta;
        if (lane < (int)LaneType.Left || lane > (int)LaneType.Right)
        {
            return;
        }
        curLane = (LaneType)lane;
    }

    //Jump is refused in the air and in the states that move the player themselves.
    bool IsBusyState()
    {
        PlayerState state = GameData.Instance.CurPlayerState;
        return isFlying || isStay || isGoToTarget || state == PlayerState.Hang || state == PlayerState.SpringJump;
    }

    void Jump()
    {
        // Grounded means not jumping, not flying and within 0.05 of playerY. That rules out a
        // double jump and a jump while still easing up or down to a new road height.
        if (!IsPlayerGrounded() || IsBusyState())
        {
            return;
        }
        // A jump ends a roll early. Since rollCount is zeroed, Update's countdown will never call
        // EndRoll, so the collider must be restored here.
        if (rollCount > 0)
        {
            rollCount = 0;
            RestoreCollider();
        }
        StartJump(jumpHeight, jumpTime);
        animatorManager.Jump();
    }

    void StartJump(float height, float time)
    {
        // Plain jumps and spring jumps share this arc; only the height and duration differ.
        isJumping = true;
        jumpCount = 0;
        curJumpHeight = height;
        curJumpTime = time;
    }

    void EndJump()
    {
        isJumping = false;
        PlayerState state = GameData.Instance.CurPlayerState;
        // The run animation comes back only if the state is still a jump; any other state keeps
        // the animation it set.
        if (state == PlayerState.Jump || state == PlayerState.SpringJump)
        {
            animatorManager.Run();
        }
    }

    //Rolling in the air drops the player to the road at once; the collider is halved in height.
    void Roll()
    {
        if (IsBusyState())
        {
            return;
        }
        // Rolling mid-air drops the player straight to playerY and ends the arc.
        if (isJumping)
        {
            isJumping = false;
            Vector3 pos = transform.position;
            pos.y = playerY;
            transform.position = pos;
        }
        rollCount = rollTime;
        // The height is halved and the centre lowered by a quarter of the full height, so the
        // bottom stays put. For example, size.y 2 and center.y 1 become size.y 1 and center.y 0.5,
        // with the bottom still at 0.
        playerCollider.size = new Vector3(colliderSize.x, colliderSize.y * 0.5f, colliderSize.z);
        playerCollider.center = new Vector3(colliderCenter.x, colliderCenter.y - colliderSize.y * 0.25f, colliderCenter.z);
        animatorManager.Roll();
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Roll, true, rollTime);
    }

    void EndRoll()
    {
        RestoreCollider();
        if (GameData.Instance.CurPlayerState == PlayerState.Roll)
        {
            animatorManager.Run();
        }
    }

    void RestoreCollider()
    {
        playerCollider.size = colliderSize;
        playerCollider.center = colliderCenter;
    }

    //Height is the road height plus the flight and the jump arc; off those it moves toward the road height.
    void UpdateHeight(float dt)
    {
        float jumpY = 0;
        if (isJumping)
        {
            jumpCount += dt;
            if (jumpCount >= curJumpTime)
            {
                // On the frame the jump ends jumpY stays 0, so the height lands exactly on
                // playerY+flyOffset.
                EndJump();
            }
            else
            {
                // A half sine arc from 0 up to curJumpHeight and back. With height 2.5 and time
                // 0.7, at 0.35 s sin(π/2)=1 gives 2.5, and at 0.175 s about 0.707 gives about
                // 1.77.
                jumpY = curJumpHeight * Mathf.Sin(Mathf.PI * jumpCount / curJumpTime);
            }
        }
        Vector3 pos = transform.position;
        float targetY = playerY + flyOffset + jumpY;
        // Jumps and flight set the height directly. Otherwise y moves toward the target at
        // climbSpeed, which is how a new playerY becomes a climb or drop, for example 10*0.02 =
        // 0.2 per frame.
        if (isJumping || isFlying)
        {
            pos.y = targetY;
        }
        else
        {
            pos.y = Mathf.MoveTowards(pos.y, targetY, climbSpeed * dt);
        }
        transform.position = pos;
    }

    #endregion

    #region 方向

    public Vector3 GetPlayerDir()
    {
        return playerDir;
    }

    /// <summary>
    /// The player will run along the target's forward, with lanes around the target's position.
    /// </summary>
    public void SetPlayerDir(Transform targetTran)
    {
        playerDir = targetTran.forward;
        // curLane and transform.forward are left as they are; only the lane layout and run
        // direction change.
        PlayerTurnController.Instance.SetLaneData(PlayerTurnController.Instance.GetCenterLane(targetTran.position, playerDir), playerDir);
    }

    /// <summary>
    /// Runs on along dir from where the player is, in the centre lane.
    /// </summary>
    public void RunForward(Vector3 dir)
    {
        playerDir = dir;
        transform.forward = dir;
        // The lane is reset with the new layout, so the player keeps running from its current
        // spot.
        curLane = LaneType.Center;
        PlayerTurnController.Instance.SetLaneData(PlayerTurnController.Instance.GetCenterLane(transform.position, dir), dir);
    }

    //跳跃的高度, as a fraction of the jump's top
    public float GetJumpHight()
    {
        if (!isJumping)
        {
            return 0;
        }
        // For example, playerY 0, y 1.25 and curJumpHeight 2.5 give 0.5. The result is 0 off a
        // jump, spring flights included.
        return Mathf.Max(0, transform.position.y - playerY) / curJumpHeight;
    }

    public bool IsPlayerGrounded()
    {
        return !isJumping && !isFlying && transform.position.y - playerY < 0.05f;
    }

    #endregion

    #region 道路

    /// <summary>
    /// Follows the path's points, the children of the path trigger, in order; the height follows
    /// them too when isCorrectPlayerY. StopGoPath or the last point ends it.
    /// </summary>
    public void GoPath(RoadPathManager roadPathManager, bool isCorrectPlayerY)
    {
        if (goPathCoroutine != null)
        {
            // Only one path coroutine may drive the player; a new path replaces the old one.
            StopCoroutine(goPathCoroutine);
        }
        isGoingPath = true;
        // The lane is set to centre now, so the player is in the centre lane when the path hands
        // control back.
        curLane = LaneType.Center;
        goPathCoroutine = StartCoroutine(GoPathIE(roadPathManager.transform, isCorrectPlayerY));
    }

    IEnumerator GoPathIE(Transform pathTran, bool isCorrectPlayerY)
    {
        for (int i = 0; i < pathTran.childCount; i++)
        {
            Vector3 point = pathTran.GetChild(i).position;
            while (true)
            {
                // While paused or dead the loop waits without moving, so the path resumes from the
                // same point.
                while (GameData.Instance.IsPause || GameData.Instance.IsDead)
                {
                    yield return null;
                }
                Vector3 pos = transform.position;
                // The target is taken at the player's own height, so the path steers only across
                // the ground. The height follows through playerY and UpdateHeight when
                // isCorrectPlayerY is set.
                Vector3 target = new Vector3(point.x, pos.y, point.z);
                Vector3 dir = target - pos;
                // A point counts as reached within 0.01, then the next child is taken. MoveTowards
                // can't overshoot, so the point is reached exactly.
                if (dir.magnitude < 0.01f)
                {
                    break;
                }
                transform.forward = dir.normalized;
                PlayerCamera.Instance.goPathMoveDir = dir.normalized;
                transform.position = Vector3.MoveTowards(pos, target, GameData.Instance.runSpeed * Time.deltaTime);
                if (isCorrectPlayerY)
                {
                    playerY = point.y;
                }
                yield return null;
            }
        }
        // Cleared first, so StopGoPath doesn't try to stop the coroutine that is calling it.
        goPathCoroutine = null;
        StopGoPath();
    }

    public void StopGoPath()
    {
        if (!isGoingPath)
        {
            return;
        }
        if (goPathCoroutine != null)
        {
            StopCoroutine(goPathCoroutine);
            goPathCoroutine = null;
        }
        isGoingPath = false;
        // The path turns only the body, so facing playerDir again restores the run direction.
        transform.forward = playerDir;
        curLane = LaneType.Center;
    }

    //单车道: the player goes to the centre lane and then can't change lanes until StopSingleLane
    public void GoPreSingleLane()
    {
        // Only moves to the centre lane; lane changes stay allowed until GoSingleLane locks them.
        curLane = LaneType.Center;
    }

    public void GoSingleLane()
    {
        curLane = LaneType.Center;
        isSingleLane = true;
    }

    public void StopSingleLane()
    {
        isSingleLane = false;
    }

    public void TurnSingleLaneCamera(CameraType cameraType)
    {
        CameraController.Instance.SetCameraType(cameraType);
    }

    //悬崖
    public void PreEnterCliff()
    {
        curLane = LaneType.Center;
    }

    public void EnterCliff()
    {
        GameData.Instance.CurPlayerState = PlayerState.Cliff;
        GetComponent<ShadowController>().SetCliffShadow();
        CameraController.Instance.SetCameraType(CameraType.Cliff);
    }

    public void ExitCliff()
    {
        GameData.Instance.CurPlayerState = PlayerState.Null;
        // playerY is rebased on where the player is now, minus any flight, so UpdateHeight doesn't
        // pull the player back to the height before the cliff.
        playerY = transform.position.y - flyOffset;
        CameraController.Instance.SetCameraType(CameraType.Normal);
        animatorManager.Run();
    }

    //悬挂路
    public void EnterHangRoad(Vector3 dir)
    {
        GameData.Instance.CurPlayerState = PlayerState.Hang;
        CameraController.Instance.SetCameraType(CameraType.ClimbWall);
    }

    public void ExitHangRoad()
    {
        GameData.Instance.CurPlayerState = PlayerState.Null;
        CameraController.Instance.SetCameraType(CameraType.Normal);
    }

    public void AfterExitHangRoad()
    {
        transform.forward = playerDir;
        playerY = transform.position.y - flyOffset;
        animatorManager.Run();
    }

    /// <summary>
    /// Hangs facing hangDir; a first hang trigger gives the top of the wall, which the player climbs to.
    /// </summary>
    public void Hang(Vector3 hangDir, float overHigh)
    {
        transform.forward = hangDir;
        // An overHigh of 0 or less leaves playerY alone. Otherwise UpdateHeight climbs toward it
        // at climbSpeed.
        if (overHigh > 0)
        {
            playerY = overHigh;
        }
    }

    public void HangExit()
    {
        transform.forward = playerDir;
    }

    //停下
    public void Stay()
    {
        // isStay stops the forward run, lane changes, jumps and rolls.
        isStay = true;
        GameData.Instance.CurPlayerState = PlayerState.Stay;
        animatorManager.Idle();
    }

    //胜利前: centre lane, no more input, the win camera
    public void PreWin()
    {
        curLane = LaneType.Center;
        PlayerInputControllor.Instance.isCanTouch = false;
        CameraController.Instance.SetCameraType(CameraType.WinGame);
    }

    /// <summary>
    /// 弹簧床: flies to target along a curve that peaks at curveValue of the distance, taking useTime,
    /// and lands in laneType there. A very short spring is a plain jump.
    /// </summary>
    public void GoToTarget(LaneType laneType, Vector3 target, float curveValue, float useTime, bool isSpringForward, bool isSpringVeryShort)
    {
        if (goToTargetCoroutine != null)
        {
            StopCoroutine(goToTargetCoroutine);
        }
        // The arc is dropped, so it can't resume after landing once GoToTargetIE hands height back
        // to UpdateHeight.
        isJumping = false;
        isGoToTarget = true;
        animatorManager.Jump();
        if (!isSpringVeryShort)
        {
            // A very short spring keeps the current state.
            GameData.Instance.CurPlayerState = PlayerState.SpringBed;
        }
        goToTargetCoroutine = StartCoroutine(GoToTargetIE(laneType, target, curveValue, useTime, isSpringForward));
    }

    IEnumerator GoToTargetIE(LaneType laneType, Vector3 target, float curveValue, float useTime, bool isSpringForward)
    {
        Vector3 from = transform.position;
        // For example, a distance of 20 with curveValue 0.25 gives a peak of 5.
        float peak = Vector3.Distance(from, target) * curveValue;
        Vector3 flatDir = new Vector3(target.x - from.x, 0, target.z - from.z);
        if (isSpringForward && flatDir.magnitude > 0.01f)
        {
            transform.forward = flatDir.normalized;
        }
        float count = 0;
        while (count < useTime)
        {
            // Paused frames don't advance count, so the flight freezes in place.
            if (!GameData.Instance.IsPause)
            {
                count += Time.deltaTime;
                float k = Mathf.Clamp01(count / useTime);
                // 4k(1-k) is 0 at both ends and 1 at k=0.5, so the lift is 5 at the midpoint and
                // 3.75 at k=0.25 in the example above.
                transform.position = Vector3.Lerp(from, target, k) + Vector3.up * peak * 4f * k * (1f - k);
            }
            yield return null;
        }
        // The landing is snapped exactly onto target, and playerY and the lanes are rebuilt there,
        // so the normal run resumes from the landing point in laneType.
        transform.position = target;
        transform.forward = playerDir;
        playerY = target.y;
        curLane = laneType;
        PlayerTurnController.Instance.SetLaneData(PlayerTurnController.Instance.GetCenterLane(target, playerDir) + PlayerTurnController.Instance.GetOffset(laneType), playerDir);
        isGoToTarget = false;
        goToTargetCoroutine = null;
        animatorManager.Run();
    }

    //弹簧跳
    public void StartSpringJump(Vector3 springPos)
    {
        // Like Jump, this ends a roll and restores the collider, since the countdown is cleared.
        rollCount = 0;
        RestoreCollider();
        StartJump(springJumpHeight, springJumpTime);
        animatorManager.Jump();
        // SpringJump makes IsBusyState refuse jumps and rolls while it is set.
        GameData.Instance.CurPlayerState = PlayerState.SpringJump;
    }

    #endregion

    #region 道具

    //Counts time only while the game isn't paused.
    IEnumerator WaitRunTime(float time)
    {
        while (time > 0)
        {
            // For example, a time of 5 with a 2 s pause in the middle lasts 7 s of real time.
            if (!GameData.Instance.IsPause)
            {
                time -= Time.deltaTime;
            }
            yield return null;
        }
    }

    //磁铁
    public void StartMagnet(float time)
    {
        // Stopping by name ends the earlier magnet's coroutine before its cleanup runs, so a new
        // magnet restarts the full time instead of being switched off early.
        StopCoroutine("MagnetIE");
        StartCoroutine("MagnetIE", time);
    }

    IEnumerator MagnetIE(float time)
    {
        GameData.Instance.isMagnet = true;
        magnetCheck.gameObject.SetActive(true);
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Magnet);
        PlayerUI.Instance.ShowTimeProgress(time, "magnet");
        yield return WaitRunTime(time);
        GameData.Instance.isMagnet = false;
        magnetCheck.gameObject.SetActive(false);
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.Magnet);
    }

    //加速: runs at maxRunSpeed and passes through obstacles
    public void StartSpeedUp(float time)
    {
        StopCoroutine("SpeedUpIE");
        StartCoroutine("SpeedUpIE", time);
    }

    IEnumerator SpeedUpIE(float time)
    {
        // The speed ends at origRunSpeed, not at whatever it was before.
        GameData.Instance.runSpeed = GameData.Instance.maxRunSpeed;
        GameData.Instance.isInvincible = true;
        // Records whether the boss mode was on when the speed-up began.
        isBossModelSpeedUp = BossManager.Instance.isBossModel;
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.SpeedUp);
        PlayerUI.Instance.ShowTimeProgress(time, "speedup");
        yield return WaitRunTime(time);
        GameData.Instance.runSpeed = GameData.Instance.origRunSpeed;
        GameData.Instance.isInvincible = false;
        isBossModelSpeedUp = false;
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.SpeedUp);
    }

    //变大
    public bool IsCanEnlarge()
    {
        PlayerState state = GameData.Instance.CurPlayerState;
        return !isFlying && (state == PlayerState.Null || state == PlayerState.Jump || state == PlayerState.Roll);
    }

    public void StartEnlarge(float time)
    {
        StopCoroutine("EnlargeIE");
        StartCoroutine("EnlargeIE", time);
    }

    IEnumerator EnlargeIE(float time)
    {
        GameData.Instance.CurPlayerState = PlayerState.Enlarge;
        // Only the model is scaled; the player's own BoxCollider keeps its size, and enlargeCheck
        // is switched on for the time.
        modelTran.localScale = Vector3.one * enlargeScale;
        enlargeCheck.gameObject.SetActive(true);
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Change, true, 1f);
        PlayerUI.Instance.ShowTimeProgress(time, "superpower");
        yield return WaitRunTime(time);
        modelTran.localScale = Vector3.one;
        enlargeCheck.gameObject.SetActive(false);
        GameData.Instance.CurPlayerState = PlayerState.Null;
        animatorManager.Run();
    }

    //飞行: rises maxFlyHeight over the sky track, and comes down to the road when the time is up
    public void StartFly(float time)
    {
        StopCoroutine("FlyIE");
        // A second pick-up while flying skips the take-off and restarts only the coroutine. With
        // flyOffset already at max, the rise loop ends at once and the timer starts over.
        if (!isFlying)
        {
            isFlying = true;
            isJumping = false;
            rollCount = 0;
            RestoreCollider();
            animatorManager.PreFly();
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Fly);
            CreateSkySectionManage.Instance.CreateFirstSection();
        }
        StartCoroutine("FlyIE", time);
    }

    IEnumerator FlyIE(float time)
    {
        PlayerUI.Instance.ShowTimeProgress(time, "aircraft");
        // The rise and the descent both take flyChangeTime, for example 15/1 = 15 units per
        // second.
        float flySpeed = maxFlyHeight / flyChangeTime;
        while (flyOffset < maxFlyHeight)
        {
            if (!GameData.Instance.IsPause)
            {
                flyOffset = Mathf.MoveTowards(flyOffset, maxFlyHeight, flySpeed * Time.deltaTime);
            }
            yield return null;
        }
        animatorManager.Fly();
        yield return WaitRunTime(time);
        GameData.Instance.CurPlayerState = PlayerState.LastFly;
        animatorManager.LastFly();
        while (flyOffset > 0)
        {
            if (!GameData.Instance.IsPause)
            {
                flyOffset = Mathf.MoveTowards(flyOffset, 0, flySpeed * Time.deltaTime);
            }
            yield return null;
        }
        // isFlying stays set until flyOffset is back at 0, so jumps and grounding stay blocked
        // through the descent.
        isFlying = false;
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.Fly);
        animatorManager.Run();
    }

    //护盾
    public void ShowProtectShield(float time)
    {
        StopCoroutine("ProtectShieldIE");
        StartCoroutine("ProtectShieldIE", time);
    }

    IEnumerator ProtectShieldIE(float time)
    {
        GameData.Instance.isProtectShield = true;
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.Shield);
        PlayerUI.Instance.ShowTimeProgress(time, "protectshield");
        yield return WaitRunTime(time);
        GameData.Instance.isProtectShield = false;
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.Shield);
    }

    //必杀: sends the sweep ahead and smashes what the player meets for superPowerTime
    public bool IsCanStartMustKill()
    {
        PlayerState state = GameData.Instance.CurPlayerState;
        return !GameData.Instance.isMustKill && !isFlying && (state == PlayerState.Null || state == PlayerState.Jump || state == PlayerState.Roll);
    }

    public void StartMustKill()
    {
        StopCoroutine("MustKillIE");
        StartCoroutine("MustKillIE");
    }

    IEnumerator MustKillIE()
    {
        GameData.Instance.isMustKill = true;
        // The sweep comes from the item pool and starts at the player's position, aimed along
        // playerDir.
        Transform skillTran = PoolManager.Pools["ItemPool"].Spawn("SanWaMustKillCheck");
        skillTran.position = transform.position;
        skillTran.forward = playerDir;
        skillTran.GetComponent<SanWaMustKillCheck>().ShowSkill();
        yield return WaitRunTime(GameData.Instance.superPowerTime);
        GameData.Instance.isMustKill = false;
    }

    public void StopMustKill()
    {
        StopCoroutine("MustKillIE");
        GameData.Instance.isMustKill = false;
    }

    //撞到障碍后: passes through the next obstacles for a while
    public void StartClearObstacle()
    {
        StopCoroutine("ClearObstacleIE");
        StartCoroutine("ClearObstacleIE");
    }

    IEnumerator ClearObstacleIE()
    {
        GameData.Instance.isClearObstacle = true;
        clearCheck.gameObject.SetActive(true);
        clearCheck.ShowClearParticle();
        yield return WaitRunTime(clearObstacleTime);
        GameData.Instance.isClearObstacle = false;
        clearCheck.StopClearParticle();
        clearCheck.gameObject.SetActive(false);
    }

    //宠物翻倍特效
    public void ShowPetParticle()
    {
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.PetDoubleCoin, true, 1f);
    }

    //Boss模式抱葫芦飞
    public void HuluFly(bool isFly)
    {
        isBossModelHuluFlying = isFly;
        if (isFly)
        {
            animatorManager.PreFly();
        }
        else
        {
            animatorManager.Run();
        }
    }

    #endregion

    #region 碰撞

    /// <summary>
    /// Items carry their "Item" collider on a child and ItemBase on the parent. The item's
    /// itemAnimCollider ("ItemAnimCollider", which the item checks pass by) starts its animation;
    /// any other is the item itself, which the player gets unless the magnet is already pulling it
    /// in. Road trigger points sit on the collider's object.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item") || col.CompareTag("ItemAnimCollider"))
        {
            // The collider's parent must carry ItemBase; the item's own colliders are its
            // children.
            ItemBase item = col.transform.parent.GetComponent<ItemBase>();
            // Compares collider references, so an item can tell its animation collider from its
            // pick-up collider.
            if (col == item.itemAnimCollider)
            {
                item.TriggerItemAnimation();
            }
            else if (!item.isUseAbsorbing)
            {
                item.GetItem();
            }
            return;
        }
        // Anything that isn't an item is passed on only when it carries a RoadTriggerPointBase.
        RoadTriggerPointBase triggerPoint = col.GetComponent<RoadTriggerPointBase>();
        if (triggerPoint != null)
        {
            triggerPoint.TriggerPointEnter(col);
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Leaving an item needs nothing; only road trigger points get exit calls.
        if (col.CompareTag("Item"))
        {
            return;
        }
        RoadTriggerPointBase triggerPoint = col.GetComponent<RoadTriggerPointBase>();
        if (triggerPoint != null)
        {
            triggerPoint.TriggerPointExit(col);
        }
    }

    #endregion
}
