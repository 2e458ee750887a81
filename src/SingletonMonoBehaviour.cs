using UnityEngine;

/// <summary>
/// MonoBehaviour base whose static Instance is the object of type T that woke last. Subclasses
/// that turn isSingletonObject off are left out of Instance.
/// </summary>
public abstract class SingletonMonoBehaviour<T> : MonoBehaviour, ISingletonMonoBehaviour where T : MonoBehaviour
{
    public static T Instance;

    public virtual bool isSingletonObject
    {
        get { return true; }
    }

    protected virtual void Awake()
    {
        if (isSingletonObject)
        {
            Instance = this as T;
        }
    }

    protected virtual void OnDestroy()
    {
        // A destroyed object no longer answers as the instance.
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
