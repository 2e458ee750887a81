/*
 * Turns pointer drags into player motion and tilt while IsCanControl is true. A press records the
 * pointer's world point. On each later frame the player moves by the pointer's world-space change,
 * clamped to the view bounds, and tilts toward the drag. A release ends the drag and sets a flag
 * that eases the tilt back to zero, three degrees per frame, until the next press.
 */
using UnityEngine;

/// <summary>
/// 太空模式游戏 角色移动管理
/// </summary>
public class SpacePlayerMoveController : MonoBehaviour
{
    public static SpacePlayerMoveController Instance;

    /// <summary>
    /// 记录鼠标前一帧坐标
    /// </summary>
    Vector3 preMousePos = Vector3.zero;
    /// <summary>
    /// 记录鼠标当前帧坐标
    /// </summary>
    Vector3 curMousePos = Vector3.zero;

    /// <summary>
    /// 当前场景的摄像机
    /// </summary>
    public Camera mainCamera;

    /// <summary>
    /// 角色移动速度（根据此处和摄像机视角决定）
    /// </summary>
    public float moveSpeed = 40;

    /// <summary>
    /// 角色移动飞机朝向角度限制
    /// </summary>
    private float MaxAngle = 40.0f;

    /// <summary>
    /// 角色方向由依靠倾斜值回归到中立状态时的 一帧的旋转角度
    /// </summary>
    private float angleSpeed = 3.0f;

    bool bMove = false;
    bool isCanControl;

    bool isReleasePlayer = false;

    /// <summary>
    /// Turning control off also ends any drag, so after control is enabled again nothing moves
    /// until a fresh press sets a new start point.
    /// </summary>
    public bool IsCanControl
    {
        set
        {
            isCanControl = value;
            if (!isCanControl)
            {
                bMove = false;
            }
        }
        get
        {
            return isCanControl;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (!isCanControl)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            bMove = false;
            curMousePos = Input.mousePosition;
            // Every conversion uses the same depth, so differences between converted points give
            // the drag distance in world units.
            curMousePos.z = -mainCamera.transform.position.z;
            curMousePos = mainCamera.ScreenToWorldPoint(curMousePos);
            preMousePos = curMousePos;
            isReleasePlayer = true;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            if (Input.touchCount > 1)
            {
                return;
            }
            bMove = true;
            preMousePos = Input.mousePosition;
            preMousePos.z = -mainCamera.transform.position.z;
            preMousePos = mainCamera.ScreenToWorldPoint(preMousePos);
            isReleasePlayer = false;
        }

        if (bMove)
        {
            if (Input.touchCount > 1)
            {
                return;
            }
            // On touch devices, frames where the first touch did not move are skipped, so neither
            // position nor tilt changes. With no touch down, the mouse drives the drag.
            if (Input.touchSupported && Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase != TouchPhase.Moved)
                {
                    return;
                }
            }
            curMousePos = Input.mousePosition;
            curMousePos.z = -mainCamera.transform.position.z;
            curMousePos = mainCamera.ScreenToWorldPoint(curMousePos);
            RotatePlayer(preMousePos.x, curMousePos.x);
            // The player follows the pointer by its world-space delta rather than jumping to it.
            // This keeps the offset between pointer and player from the press, unless clamping
            // changes it.
            transform.position = LimitPlayerInView(transform.position + (curMousePos - preMousePos));
            preMousePos = curMousePos;
        }

        if (isReleasePlayer)
        {
            ReleasePlayer();
        }
    }

    /// <summary>
    /// 限制角色不能跑出太空视野
    /// </summary>
    /// <returns>The player position in view.</returns>
    Vector3 LimitPlayerInView(Vector3 spacePos)
    {
        Vector3 pos = spacePos;
        // Example: a position of (7.5, -12) comes back as (6, -10); x stays within -6..6, y within
        // -10..10, and z is untouched.
        if (pos.x > 6)
        {
            pos.x = 6;
        }
        else if (pos.x < -6)
        {
            pos.x = -6;
        }
        if (pos.y < -10)
        {
            pos.y = -10;
        }
        else if (pos.y > 10)
        {
            pos.y = 10;
        }

        return pos;
    }

    /// <summary>
    /// 角色朝向的角度
    /// </summary>
    /// <param name="orgX">Org x.</param>
    /// <param name="curX">Current x.</param>
    void RotatePlayer(float orgX, float curX)
    {
        Vector3 eAngle = transform.eulerAngles;
        // Euler y is read in 0..360, so values above 180 are shifted into -180..180 to compare
        // against ±MaxAngle.
        if (eAngle.y > 180)
        {
            eAngle.y = eAngle.y - 360;
        }

        // A rightward drag tilts toward negative angles and a leftward drag toward positive ones;
        // a tilt on the opposite side first snaps to zero. Rightward example: 0, -3, ..., -39,
        // then -42 since round(-39) > -40, then clamped to -40. With no x change, the angle is
        // left as it is.
        if ((curX - orgX) > 0)
        {
            if (eAngle.y > 0)
            {
                eAngle.y = 0;
            }
            if (Mathf.RoundToInt(eAngle.y) > -MaxAngle)
            {
                eAngle.y -= angleSpeed;
            }
            else
            {
                eAngle.y = -MaxAngle;
            }
        }
        else if ((curX - orgX) < 0)
        {
            if (eAngle.y < 0)
            {
                eAngle.y = 0;
            }
            if (Mathf.RoundToInt(eAngle.y) < MaxAngle)
            {
                eAngle.y += angleSpeed;
            }
            else
            {
                eAngle.y = MaxAngle;
            }
        }

        transform.eulerAngles = eAngle;
    }

    /// <summary>
    /// 角色朝向释放
    /// </summary>
    void ReleasePlayer()
    {
        Vector3 eAngle = transform.eulerAngles;
        if (eAngle.y > 180)
        {
            eAngle.y = eAngle.y - 360;
        }

        // Example: 10 becomes 7, 4, 1, then 0 once it is within 3 degrees of zero; -5 becomes -2,
        // then 0.
        if ((eAngle.y < angleSpeed) && (eAngle.y > -angleSpeed))
        {
            eAngle.y = 0;
        }
        else if (eAngle.y >= angleSpeed)
        {
            eAngle.y -= angleSpeed;
        }
        else if (eAngle.y <= angleSpeed)
        {
            eAngle.y += angleSpeed;
        }

        transform.eulerAngles = eAngle;
    }
}
