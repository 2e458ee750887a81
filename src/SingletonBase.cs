/*
 * Creates one shared instance of T with its parameterless constructor the first time Instance is
 * read, and returns that same instance on every later read.
 */
using UnityEngine;

/// <summary>
/// 单例模式基类
/// </summary>
public abstract class SingletonBase<T> where T : new()
{
    private static T instance;
    protected SingletonBase() { }

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
