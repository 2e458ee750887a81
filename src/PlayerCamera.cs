/*
 * Places this camera rig on the player each time UpdateCamera runs, but only after StartGame has
 * been called and while the player's z is zero or more. In the Null, Jump and Roll states the
 * height is eased rather than snapped. The facing always eases toward either goPathMoveDir or the
 * player's forward, at a rate set by PlayerTurnController's turnSpeed.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 玩家相机
/// </summary>
public class PlayerCamera : MonoBehaviour 
{
    public static PlayerCamera Instance;

    //玩家要去的三维坐标点
    private Vector3 targetPos;
    //在空中
    [HideInInspector]
    public bool isJump;

    private bool isStartGame = false;

    public ParticleSystem flyPS;

    public Vector3 goPathMoveDir = Vector3.forward;

    void Awake()
    {
        Instance = this;
        isStartGame = false;
    }

	public void UpdateCamera () 
    {
        if (!isStartGame || PlayerController.Instance.transform.position.z < 0)
        {
            return;
        }
        targetPos = PlayerController.Instance.transform.position;
        //跳跃肉体与相机高度差
        if (GameData.Instance.CurPlayerState != PlayerState.Null && GameData.Instance.CurPlayerState != PlayerState.Jump && GameData.Instance.CurPlayerState != PlayerState.Roll)
        {
            // isJump is cleared once the state is none of Null, Jump and Roll. While it stays
            // true, the target height cannot rise above playerY.
            isJump = false;
        }
        if (isJump)
        {
            targetPos.y = Mathf.Min(PlayerController.Instance.playerY,targetPos.y);
        }

        //跳跃过高调整相机高度
        if (GameData.Instance.CurPlayerState == PlayerState.Null || GameData.Instance.CurPlayerState == PlayerState.Jump || GameData.Instance.CurPlayerState == PlayerState.Roll)
        {
            // Example: turnSpeed 20 and a smoothDeltaTime of 0.02 give a factor of 0.4, so the
            // camera closes 40% of its height gap per call. A factor of 1 or more makes the Lerp
            // snap to the target height.
            targetPos.y = Mathf.Lerp(transform.position.y, targetPos.y, PlayerTurnController.Instance.turnSpeed * Time.smoothDeltaTime);
        }
        transform.position = targetPos;

        if (PlayerController.Instance.isGoingPath)
        {
            // On a path the facing eases at 0.8 times the usual rate, toward goPathMoveDir instead
            // of the player's forward.
            transform.forward = Vector3.Lerp(transform.forward, goPathMoveDir, PlayerTurnController.Instance.turnSpeed * Time.smoothDeltaTime *0.8f);
        }
        else
        {
            transform.forward = Vector3.Lerp(transform.forward, PlayerController.Instance.transform.forward, PlayerTurnController.Instance.turnSpeed * Time.smoothDeltaTime);
        }
    }

    public void StartGame()
    {
        isStartGame = true;
    }
}
