using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Engine")]
public class EngineCollection
{
}

/// <summary>
/// Puts every test on a clean start: no objects, a PlayerPrefs file of its own, the game's static state
/// (singletons, GlobalConst flags, static events) as it was before any test, and the host's scene builders.
/// </summary>
public static class TestEnv
{
    static List<KeyValuePair<FieldInfo, object>> statics;

    public static void Fresh()
    {
        EngineHost.LogToConsole = false;
        EngineHost.Reset();
        UnityEngine.Random.InitState(1);
        EngineHost.ResourcesRoot = null;
        EngineHost.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N") + ".prefs");
        if (statics == null)
        {
            statics = new List<KeyValuePair<FieldInfo, object>>();
            foreach (FieldInfo f in GameStatics()) statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
        }
        foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, s.Value);
        Program.RegisterScenes();
    }

    /// <summary>Loads a scene as the game does and runs frames until the condition holds (or a limit is reached).</summary>
    public static void Load(string scene, Func<bool> ready, int maxFrames = 600)
    {
        SceneManager.LoadScene(scene);
        EngineHost.Step();
        RunUntil(ready, maxFrames);
    }

    /// <summary>The menu scene, past the new player's first guide step, which the main interface would otherwise show;
    /// with its first info box closed, the main interface is shown.</summary>
    public static UIManager LoadMenu(bool closeInfoBox = false)
    {
        Fresh();
        PlayerData.Instance.SetUIGuideToFalse(UIGuideType.MainInterfaceStartGameGuide);
        Load("UIScene", () => GlobalConst.IsUIReady);
        if (closeInfoBox) Press(InfoBoxControllor.Instance, "CloseOnClick");
        return UIManager.Instance;
    }

    /// <summary>A button press as the UI toolkit sends it, then a frame.</summary>
    public static void Press(Component target, string handler)
    {
        target.SendMessage(handler);
        EngineHost.Step();
    }

    public static void RunUntil(Func<bool> condition, int maxFrames = 600)
    {
        for (int i = 0; i < maxFrames && !condition(); i++) EngineHost.Step();
        Assert.True(condition(), "condition not reached in " + maxFrames + " frames");
    }

    /// <summary>The writable static fields of the game's classes, closed generic singletons included.</summary>
    static IEnumerable<FieldInfo> GameStatics()
    {
        HashSet<Type> types = new HashSet<Type>();
        Assembly game = typeof(UIManager).Assembly;
        foreach (Type t in game.GetTypes())
        {
            if (t.ContainsGenericParameters) continue;
            for (Type b = t; b != null && b.Assembly == game; b = b.BaseType) types.Add(b);
        }
        foreach (Type t in types)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsLiteral && !f.IsInitOnly) yield return f;
            }
        }
    }
}
