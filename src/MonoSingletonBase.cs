using UnityEngine;

/// <summary>
/// MonoBehaviour singleton base, so T.Instance and MonoSingletonBase&lt;T&gt;.Instance are one
/// object. The first T to wake becomes the instance and runs Init; after the instance is destroyed
/// with its scene, the next T to wake takes its place. When no T has woken yet, Instance creates one
/// on a new object: no scene holds DailyMissionCheckManager or AchievementCheckManager.
/// </summary>
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // A destroyed instance is still returned until a new T wakes, so code that unsubscribes
            // while its scene is torn down does not create a new object.
            if ((object)instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                // Awake below sets instance and runs Init.
                go.AddComponent<T>();
            }
            return instance;
        }
    }

    /// <summary>
    /// A subclass that needs its own Awake must override this one and call base.Awake().
    /// </summary>
    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = (T)this;
            Init();
        }
    }

    public virtual void Init()
    {
    }
}
