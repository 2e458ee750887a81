/// <summary>
/// Which gift boxes the menu opens by itself, and the visit counters they are judged by.
/// </summary>
public static class AutoGiftChecker
{
    /// <summary>
    /// The C-type versions open the discount bag, or the new-player bag, on level info.
    /// </summary>
    public static bool IsCTypeBagEnabled;

    public static bool IsCTypeNewPlayerBagEnabled;

    /// <summary>
    /// Versions that never open a gift box by themselves.
    /// </summary>
    public static bool IsNoAutoGiftVer;

    public static int iEnterModelSelectTimes;

    public static int iEnterModelUpgradeTimes;

    /// <summary>
    /// Whether the menu will open this offer by itself: never in a no-auto-gift version, otherwise
    /// when the offer is active.
    /// </summary>
    public static bool ForeseeAutoGiftCheck(PayType payType)
    {
        if (IsNoAutoGiftVer)
        {
            return false;
        }
        return SingletonBase<PayJsonData>.Instance.GetIsActivedState(payType);
    }
}
