/*
 * Turns keyboard keys and mouse or touch drags into PlayerController.CurInputType values whenever
 * CheckInput is called. Neither path runs after a win, while paused, or while isCanTouch is false.
 * Both paths share the activeInput flag: a key press or mouse press arms it, and the first
 * recognised direction disarms it, so one gesture gives one command. The keyboard path also maps
 * many keys straight to power-ups, fog changes, damage, a win or a loss. Up and Down are refused
 * in the Enlarge and Cliff states.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerInputControllor : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the component that wakes last is the one other code reaches.
    /// </summary>
    public static PlayerInputControllor Instance;
    //pc调试
    public bool keyInput;
    //触屏
    public bool touchInput;

    //是否激活输入
    private bool activeInput;
    /// <summary>
    /// Screen position where the current mouse press began; each drag vector is measured from it.
    /// </summary>
    private Vector3 currentPos;

    //是否能响应输入
    public bool isCanTouch = true;


    void Awake()
    {
        Instance = this;   
    }
    //初始化
    public void Init()
    {
        //测试时默认开启
        keyInput = true;
        // With both flags on, CheckInput runs the keyboard path first and then the drag path in
        // the same call.
        touchInput = true;
        isCanTouch = true;
    }
    //检测玩家输入
    public void CheckInput()
    {
        if (keyInput && !GameData.Instance.isWin)
        {
            KeyInput();
        }
        if (touchInput && !GameData.Instance.isWin)
        {
            DirectionAngleInput();
        }
    }
    /// <summary>
    /// IsCanUp and IsCanDown apply the same test: both are false in Enlarge and Cliff and true in
    /// every other state.
    /// </summary>
    bool IsCanUp
    {
        get
        {
            if(GameData.Instance.CurPlayerState == PlayerState.Enlarge || GameData.Instance.CurPlayerState == PlayerState.Cliff)
            {
                return false;
            }
            return true;
        }
    }
    bool IsCanDown
    {
        get
        {
            if (GameData.Instance.CurPlayerState == PlayerState.Enlarge || GameData.Instance.CurPlayerState == PlayerState.Cliff)
            {
                return false;
            }
            return true;
        }
    }
    //键盘输入
    private void KeyInput()
    {
        if (GameData.Instance.IsPause)
        {
            return;
        }
        if (!isCanTouch)
        {
            return;
        }
        // Any key pressed this frame arms the input, and the chain below then finds which key it
        // was. Left, Right and Down disarm at once; the keys after Down leave the flag armed.
        if (Input.anyKeyDown)
        {
            activeInput = true;
        }
        if (activeInput)
        {
            if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                PlayerController.Instance.CurInputType = InputType.Left;
                activeInput = false;
            }
            else if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                PlayerController.Instance.CurInputType = InputType.Right;
                activeInput = false;
            }
            else if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
            {
                // Returning here leaves activeInput armed and also skips the W/Up release check at
                // the end of the method for this frame.
                if (!IsCanUp)
                {
                    return;
                }
                PlayerController.Instance.CurInputType = InputType.Up;
                // Up does not disarm at once. CancleActiveInput clears the flag 0.2 seconds later,
                // and the drag path shares that flag in the meantime. The coroutine is started by
                // name, so the string must match the method name exactly.
                StartCoroutine("CancleActiveInput");
            }
            else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                if (!IsCanDown)
                {
                    return;
                }
                PlayerController.Instance.CurInputType = InputType.Down;
                activeInput = false;
            }
            
            else if (Input.GetKeyDown(KeyCode.C))
            {
                // Each key from here on calls straight into a game system with the GameData
                // duration or value for that effect.
                PlayerController.Instance.StartMagnet(GameData.Instance.magnetTime);
            }
            else if (Input.GetKeyDown(KeyCode.B))
            {
            }
            else if (Input.GetKeyDown(KeyCode.J))
            {
                PlayerController.Instance.StartSpeedUp(GameData.Instance.speedUpTime);
            }
            else if (Input.GetKeyDown(KeyCode.I))
            {
                MissionState.Instance.Win();
            }
            else if (Input.GetKeyDown(KeyCode.Q))
            {
                CameraController.Instance.ActiveShake();
            }
            else if (Input.GetKeyDown(KeyCode.E))
            {
                PlayerController.Instance.StartEnlarge(GameData.Instance.superPowerTime);
            }
            else if (Input.GetKeyDown(KeyCode.F))
            {
                PlayerController.Instance.StartFly(GameData.Instance.aircraftTime);
            }
            else if (Input.GetKeyDown(KeyCode.P))
            {
                // The spring jump starts from this input component's own position, not the
                // player's.
                PlayerController.Instance.StartSpringJump(transform.position);
            }
            else if (Input.GetKeyDown(KeyCode.M))
            {
                PlayerController.Instance.StartMustKill();
            }
            else if (Input.GetKeyDown(KeyCode.X))
            {
                // Deals damage equal to the whole current PlayerHP.
                GameData.Instance.ReducePlayerHP(GameData.Instance.PlayerHP,false,false);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                GameData.Instance.IsItemDoubleCoinState = true;
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                GameData.Instance.IsItemDoubleScoreState = true;
            }
            else if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                FogController.Instance.ChangeFog(EnvironmentType.JiaoWai);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                FogController.Instance.ChangeFog(EnvironmentType.RongYan);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                FogController.Instance.ChangeFog(EnvironmentType.SenLin);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                FogController.Instance.ChangeFog(EnvironmentType.ShanDong);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha0))
            {
                FogController.Instance.ChangeFog(EnvironmentType.Null);
            }
            else if (Input.GetKeyDown(KeyCode.O))
            {
                // The score is set before Loss is called, so Loss sees 200000.
                GameData.Instance.ScoreCount = 200000;
                GameData.Instance.Loss();
            }
        }
        // Releasing W or Up resets the input to Null and disarms, whatever was chosen during the
        // press.
        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
        {
            PlayerController.Instance.CurInputType = InputType.Null;
            activeInput = false;
        }
    }

    //取消激活输入
    IEnumerator CancleActiveInput()
    {
        // WaitForSeconds counts scaled time, so a timeScale of zero holds the flag armed.
        yield return new WaitForSeconds(0.2f);
        activeInput = false;
    }

    //计算从初始位置到手指所在位置的角度
    private void DirectionAngleInput()
    {
        if (GameData.Instance.IsPause)
        {
            return;
        }
        if (!isCanTouch)
        {
            return;
        }
        // A new press records its start point and arms the drag; the direction is chosen on a
        // later held frame.
        if (Input.GetMouseButtonDown(0))
        {
            currentPos = Input.mousePosition;
            activeInput = true;
        }
        if (Input.GetMouseButton(0) && activeInput)
        {
            // Picks the axis with the largest positive projection of the drag. Example: d = (30,
            // -50) gives up -50 (skipped), down 50 (taken), left -30 and right 30, and 30 does not
            // beat 50, so the result is Down. On a tie the earlier axis wins, so (40, 40) gives
            // Up.
            Vector3 d = Input.mousePosition - currentPos;
            InputType dir = InputType.Null;
            float max = 0;
            float dot = Vector3.Dot(d, Vector3.up);
            // When up or down is blocked, only the horizontal part can win. Example: d = (10, 50)
            // in Enlarge gives Right.
            if (dot > max && IsCanUp)
            {
                max = dot;
                dir = InputType.Up;
                activeInput = false;
            }
            dot = Vector3.Dot(d, Vector3.down);
            if (dot > max && IsCanDown)
            {
                max = dot;
                dir = InputType.Down;
                activeInput = false;
            }
            dot = Vector3.Dot(d, Vector3.left);
            if (dot > max )
            {
                max = dot;
                dir = InputType.Left;
                activeInput = false;
            }
            dot = Vector3.Dot(d, Vector3.right);
            if (dot > max)
            {
                max = dot;
                dir = InputType.Right;
                activeInput = false;
            }
            // Written on every armed held frame, so a drag that is still zero writes Null and
            // stays armed.
            PlayerController.Instance.CurInputType = dir;
        }

        // A release while still armed, meaning no direction was chosen, becomes a Click; otherwise
        // the input ends as Null.
        if (Input.GetMouseButtonUp(0))
        {
            PlayerController.Instance.CurInputType = InputType.Null;
            if (activeInput)
            {
                PlayerController.Instance.CurInputType = InputType.Click;
            }
            activeInput = false;
        }
    }
}
