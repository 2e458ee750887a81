using System.Collections;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 相机控制
///     Sits on the game camera under the player camera. Each CameraType places the camera at its own
///     local position and angle behind the player; ActiveShake shakes it for a moment.
/// </summary>
public class CameraController : MonoBehaviour
{
    public static CameraController Instance;

    public CameraType curCameraType = CameraType.Normal;
    //切换时间
    public float changeTime = 0.5f;
    //震动时间与幅度
    public float shakeTime = 0.3f;
    public float shakeRange = 0.3f;

    private Vector3 cameraPos = new Vector3(0, 4, -7);

    void Awake()
    {
        Instance = this;
    }

    public void SetCameraType(CameraType cameraType)
    {
        curCameraType = cameraType;
        Vector3 angles;
        switch (cameraType)
        {
            case CameraType.StartGame:
            case CameraType.WinGame:
                // In front of the player, looking back at it.
                cameraPos = new Vector3(0, 2, 6);
                angles = new Vector3(10, 180, 0);
                break;
            case CameraType.SingleLane:
                cameraPos = new Vector3(0, 3, -6);
                angles = new Vector3(10, 0, 0);
                break;
            case CameraType.ClimbWall:
                cameraPos = new Vector3(0, 1, -9);
                angles = new Vector3(-10, 0, 0);
                break;
            case CameraType.Cliff:
                cameraPos = new Vector3(0, 8, -5);
                angles = new Vector3(45, 0, 0);
                break;
            case CameraType.BossSpeedUp:
                cameraPos = new Vector3(0, 4, -10);
                angles = new Vector3(15, 0, 0);
                break;
            default:
                cameraPos = new Vector3(0, 4, -7);
                angles = new Vector3(15, 0, 0);
                break;
        }
        transform.DOLocalMove(cameraPos, changeTime);
        transform.DOLocalRotate(angles, changeTime);
    }

    public void ActiveShake()
    {
        StopCoroutine("ShakeIE");
        StartCoroutine("ShakeIE");
    }

    IEnumerator ShakeIE()
    {
        float time = shakeTime;
        while (time > 0)
        {
            time -= Time.deltaTime;
            transform.localPosition = cameraPos + new Vector3(Random.Range(-shakeRange, shakeRange), Random.Range(-shakeRange, shakeRange), 0);
            yield return null;
        }
        transform.localPosition = cameraPos;
    }
}
