using System.Collections;
using UnityEngine;

/// <summary>
/// 相机控制
///     Sits on the game camera under the player camera and keeps the CameraType the road asks for;
///     ActiveShake shakes it about its place for a moment.
/// </summary>
public class CameraController : MonoBehaviour
{
    public static CameraController Instance;

    public CameraType curCameraType = CameraType.Normal;
    //震动时间与幅度
    public float shakeTime = 0.3f;
    public float shakeRange = 0.3f;

    private Vector3 cameraPos;

    void Awake()
    {
        Instance = this;
        cameraPos = transform.localPosition;
    }

    public void SetCameraType(CameraType cameraType)
    {
        curCameraType = cameraType;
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
