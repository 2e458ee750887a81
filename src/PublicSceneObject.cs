using System;
using UnityEngine;

/// <summary>
/// Scene-wide object that turns the Android back key (Escape) into AndroidBackKeyEvent, which
/// UIManager and GameUIManager subscribe to.
/// </summary>
public class PublicSceneObject : MonoSingletonBase<PublicSceneObject>
{
    /// <summary>
    /// Raised once per back-key press while IsReceiveAndroidBackKeyEvent is true.
    /// </summary>
    public event Action AndroidBackKeyEvent;

    /// <summary>
    /// False while a guide is up (GameGuideBox), so the back key does nothing.
    /// </summary>
    public bool IsReceiveAndroidBackKeyEvent = true;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && IsReceiveAndroidBackKeyEvent && AndroidBackKeyEvent != null)
        {
            AndroidBackKeyEvent();
        }
    }
}
