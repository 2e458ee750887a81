using UnityEngine;

/// <summary>
/// MonoBehaviour singleton base of NotEnoughTip; nothing reaches its instance.
/// </summary>
public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
}
