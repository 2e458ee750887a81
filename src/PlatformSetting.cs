using UnityEngine;

/// <summary>
/// The build's platform switches, set on the "UIScene/PlatformSetting" prefab. The menu creates it
/// once (GlobalConst.FirstIn), so it outlives scene loads.
/// </summary>
public class PlatformSetting : MonoBehaviour
{
    public static PlatformSetting Instance;

    public bool IsATypeBag;
    public bool IsBTypeBag;
    public bool IsOpenCommonGiftType;
    public bool isOpenGamePlayingActivity;
    public bool isOpenLuckyNumbersActivity;
    public PayVersionItemType PayVersionType;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
