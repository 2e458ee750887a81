// The start: a console program that plays the engine's part (it is not Unity). It registers the scene builders,
// loads the menu scene, runs frames and prints what the game does. Options let a user press the shown panel's
// buttons (by handler name, sent with SendMessage as the UI toolkit does) and give keys in a level.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const float FrameTime = 1f / 30f;

    /// <summary>The builders of the scenes the game loads by name.</summary>
    public static void RegisterScenes()
    {
        EngineHost.RegisterScene("UIScene", UIScene.Build);
        EngineHost.RegisterScene("GameScene", GameScene.Build);
    }

    public static int Main(string[] args)
    {
        int frames = 900;
        Queue<string> presses = new Queue<string>();
        List<KeyValuePair<float, KeyCode>> keys = new List<KeyValuePair<float, KeyCode>>();
        string prefs = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--frames": frames = int.Parse(args[i + 1]); break;
                case "--press": presses.Enqueue(args[i + 1]); break;
                case "--prefs": prefs = args[i + 1]; break;
                case "--key":
                    string[] p = args[i + 1].Split(':');
                    keys.Add(new KeyValuePair<float, KeyCode>(float.Parse(p[0], System.Globalization.CultureInfo.InvariantCulture), ArrowKey(p[1])));
                    break;
                default:
                    Console.WriteLine("usage: [--frames N] [--press Handler]... [--key Seconds:left|right|up|down]... [--prefs File]");
                    return 2;
            }
        }

        EngineHost.LogToConsole = Environment.GetEnvironmentVariable("GAME_LOG") == "1";
        EngineHost.PlayerPrefsPath = prefs;
        RegisterScenes();
        SceneManager.LoadScene("UIScene");

        Watcher watcher = new Watcher();
        float nextPress = 0;
        for (int frame = 0; frame < frames && !Application.QuitRequested; frame++)
        {
            float runTime = watcher.RunTime;
            foreach (KeyValuePair<float, KeyCode> k in keys.ToArray())
            {
                if (EngineHost.ActiveScene == "GameScene" && runTime >= k.Key)
                {
                    Console.WriteLine("key " + k.Value);
                    EngineHost.PressKey(k.Value);
                    keys.Remove(k);
                }
            }
            if (presses.Count > 0 && GlobalConst.IsUIReady && Time.time >= nextPress)
            {
                Press(presses.Dequeue());
                nextPress = Time.time + 1f;
            }
            EngineHost.Step(FrameTime);
            watcher.Look();
        }
        watcher.Summary();
        return 0;
    }

    static KeyCode ArrowKey(string name)
    {
        switch (name)
        {
            case "left": return KeyCode.LeftArrow;
            case "right": return KeyCode.RightArrow;
            case "up": return KeyCode.UpArrow;
            case "down": return KeyCode.DownArrow;
            default: throw new ArgumentException("key must be left, right, up or down: " + name);
        }
    }

    /// <summary>Sends the handler to the shown panel that has it, as a button of the UI toolkit does.</summary>
    static void Press(string handler)
    {
        string shown = Watcher.ShownBox();
        UIBoxBase target = null;
        foreach (UIBoxBase box in UnityEngine.Object.FindObjectsOfType<UIBoxBase>())
        {
            if (box.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) == null) continue;
            if (target == null || box.name.StartsWith(shown)) target = box;
        }
        if (target == null)
        {
            Console.WriteLine("press " + handler + ": no shown panel has this button");
            return;
        }
        Console.WriteLine("press " + handler + " on " + target.GetType().Name);
        target.SendMessage(handler);
    }

    /// <summary>Prints, as they happen, the scene loaded, each panel built, the panel shown and the run's figures.</summary>
    class Watcher
    {
        readonly HashSet<UIBoxBase> built = new HashSet<UIBoxBase>();
        string scene = "";
        string shown = "";
        float runStart;
        float nextFigures;
        string lastFigures;

        public float RunTime { get { return Time.time - runStart; } }

        public static string ShownBox()
        {
            if (EngineHost.ActiveScene == "GameScene" && GameUIManager.Instance != null) return GameUIManager.Instance.curBoxType.ToString();
            if (EngineHost.ActiveScene == "UIScene" && UIManager.Instance != null) return UIManager.Instance.curBoxType.ToString();
            return "";
        }

        public void Look()
        {
            if (EngineHost.ActiveScene != scene)
            {
                scene = EngineHost.ActiveScene;
                built.Clear();
                runStart = Time.time;
                nextFigures = Time.time;
                Console.WriteLine("scene " + scene);
            }
            foreach (UIBoxBase box in UnityEngine.Object.FindObjectsOfType<UIBoxBase>(true))
            {
                if (built.Add(box)) Console.WriteLine("built " + box.GetType().Name);
            }
            string now = ShownBox();
            if (now != shown && (GlobalConst.IsUIReady || scene == "GameScene"))
            {
                shown = now;
                Console.WriteLine("shown " + shown);
            }
            if (scene == "GameScene" && GameData.Instance != null && Time.time >= nextFigures)
            {
                nextFigures = Time.time + 1f;
                string figures = Figures();
                if (figures != lastFigures) Console.WriteLine(string.Format("t={0:F0}s ", RunTime) + figures);
                lastFigures = figures;
            }
        }

        static string Figures()
        {
            GameData d = GameData.Instance;
            return string.Format("coins={0} score={1} hp={2} distance={3:F0}", d.CollectCoin, d.ScoreCount, d.PlayerHP, d.RunDistance);
        }

        public void Summary()
        {
            if (scene == "GameScene" && GameData.Instance != null)
            {
                Console.WriteLine("end " + Figures() + (GameData.Instance.isWin ? " won" : GameData.Instance.IsDead ? " lost" : " running"));
            }
            Console.WriteLine("coins saved " + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin) + ", errors " + EngineHost.Errors.Count);
        }
    }
}
