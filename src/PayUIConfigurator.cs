using System;
using UnityEngine;

/// <summary>
/// Lays out a paid offer's popup for its PayType: the title and which hint and description texts
/// show come from PayJsonData, and the button layout from the pay version. The description texts
/// may be null.
/// </summary>
public static class PayUIConfigurator
{
    /// <summary>
    /// setCancelBtn(true) shows Cancel beside Get; false shows only Get with the close button. The
    /// black-pack version (LiBaoHei) has no Cancel button.
    /// </summary>
    public static void PayUIConfig(PayType payType, EasyFontTextMesh title, EasyFontTextMesh hint1, EasyFontTextMesh hint2,
        EasyFontTextMesh desc1, EasyFontTextMesh desc2, GameObject getBtn, GameObject cancelBtn, tk2dSprite closeSprite,
        Action<bool> setCancelBtn)
    {
        PayJsonData payData = SingletonBase<PayJsonData>.Instance;
        title.text = payData.GetGiftTitle(payType);
        hint1.gameObject.SetActive(payData.GetHintText1ActiveState(payType));
        if (desc1 != null)
        {
            desc1.gameObject.SetActive(payData.GetDescText1ActiveState(payType));
        }
        if (desc2 != null)
        {
            desc2.gameObject.SetActive(payData.GetDescText2ActiveState(payType));
        }
        setCancelBtn(PlatformSetting.Instance.PayVersionType != PayVersionItemType.LiBaoHei);
    }
}
