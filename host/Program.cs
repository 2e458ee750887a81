// The start: a console program that plays the engine's part (it is not Unity). It registers the scene builders,
// loads the menu scene, runs frames and prints what the game does. Options let a user press the buttons of the
// shown panel and its parts (by handler name, sent with SendMessage as the UI toolkit does), press keys and swipe
// in a level.
using System;
using System.Collections.Generic;
using System.Globalization;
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

    /// <summary>A press, key or swipe, in the order given. One with a second acts in a level once the run's clock
    /// reaches it, in the run of the timed step before it or, where its second is earlier than that step's, in the
    /// next run; a press without one acts once the UI is ready, a second after the step before it.</summary>
    class Step
    {
        public bool Timed;
        public float Second;
        public string What;
        public Action Act;
    }

    public static int Main(string[] args)
    {
        int frames = 900;
        List<Step> steps = new List<Step>();
        string prefs = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string value = args[i + 1];
            int colon = value.IndexOf(':');
            float second = 0;
            bool hasSecond = colon > 0 && float.TryParse(value.Substring(0, colon), NumberStyles.Float, CultureInfo.InvariantCulture, out second);
            string rest = hasSecond ? value.Substring(colon + 1) : value;
            switch (args[i])
            {
                case "--frames": frames = int.Parse(value); break;
                case "--prefs": prefs = value; break;
                case "--press":
                    steps.Add(new Step { Timed = hasSecond, Second = second, Act = () => Press(rest) });
                    break;
                case "--key":
                    KeyCode key = Key(rest);
                    steps.Add(new Step { Timed = true, Second = second, What = "key " + key, Act = () => EngineHost.PressKey(key) });
                    break;
                case "--swipe":
                    Vector3 dir = SwipeDirection(rest);
                    steps.Add(new Step { Timed = true, Second = second, What = "swipe " + rest, Act = () => StartSwipe(dir) });
                    break;
                default:
                    Console.WriteLine("usage: [--frames N] [--press [Seconds:][Name/]Handler|Escape]... [--key Seconds:left|right|up|down|escape]... [--swipe Seconds:left|right|up|down]... [--prefs File]");
                    return 2;
            }
        }

        EngineHost.LogToConsole = Environment.GetEnvironmentVariable("GAME_LOG") == "1";
        EngineHost.PlayerPrefsPath = prefs;
        RegisterScenes();
        SceneManager.LoadScene("UIScene");

        Watcher watcher = new Watcher();
        float nextPress = 0;
        float bar = 0;
        int barRun = 0;
        for (int frame = 0; frame < frames && !Application.QuitRequested; frame++)
        {
            float runTime = watcher.RunTime;
            Swipe();
            // A screen gets a second to settle once its UI is ready.
            if (!GlobalConst.IsUIReady) nextPress = Time.time + 1f;
            while (steps.Count > 0)
            {
                Step step = steps[0];
                if (step.Timed ? EngineHost.ActiveScene != "GameScene" || runTime < step.Second || (watcher.Runs == barRun && step.Second < bar) : !GlobalConst.IsUIReady || Time.time < nextPress) break;
                if (step.What != null) Console.WriteLine(step.What);
                step.Act();
                steps.RemoveAt(0);
                nextPress = Time.time + 1f;
                if (!step.Timed) break;
                bar = step.Second;
                barRun = watcher.Runs;
            }
            EngineHost.Step(FrameTime);
            watcher.Look();
        }
        watcher.Summary();
        return 0;
    }

    static KeyCode Key(string name)
    {
        switch (name)
        {
            case "left": return KeyCode.LeftArrow;
            case "right": return KeyCode.RightArrow;
            case "up": return KeyCode.UpArrow;
            case "down": return KeyCode.DownArrow;
            case "escape": return KeyCode.Escape;
            default: throw new ArgumentException("key must be left, right, up, down or escape: " + name);
        }
    }

    static Vector3 SwipeDirection(string name)
    {
        switch (name)
        {
            case "left": return Vector3.left;
            case "right": return Vector3.right;
            case "up": return Vector3.up;
            case "down": return Vector3.down;
            default: throw new ArgumentException("swipe must be left, right, up or down: " + name);
        }
    }

    /// <summary>Pixels the finger moves each frame of a swipe, and the frames it moves.</summary>
    const float SwipeStep = 20f;
    const int SwipeFrames = 10;
    static Vector3 swipeDirection;
    static int swipeFrame = -1;

    /// <summary>A swipe as the mouse gives it: down at the screen's centre, then (Swipe, each frame) a move in its
    /// direction (the ship follows such a drag), then up.</summary>
    static void StartSwipe(Vector3 direction)
    {
        swipeDirection = direction;
        swipeFrame = 0;
        EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        EngineHost.SetMouseButton(0, true);
    }

    static void Swipe()
    {
        if (swipeFrame < 0) return;
        if (++swipeFrame > SwipeFrames)
        {
            EngineHost.SetMouseButton(0, false);
            swipeFrame = -1;
            return;
        }
        EngineHost.SetMousePosition(Input.mousePosition + swipeDirection * SwipeStep);
    }

    /// <summary>Sends the handler to the script that has it, as a button of the UI toolkit sends a click to the
    /// object clicked: one under the shown panel first. "Name/Handler" picks the object by its name or a parent's
    /// name; "Escape" presses the back key.</summary>
    static void Press(string press)
    {
        if (press == "Escape")
        {
            Console.WriteLine("press Escape");
            EngineHost.PressKey(KeyCode.Escape);
            return;
        }
        int slash = press.LastIndexOf('/');
        string name = slash > 0 ? press.Substring(0, slash) : null;
        string handler = press.Substring(slash + 1);
        string shown = Watcher.ShownBox();
        // The scripts that have the handler, those under the shown panel first.
        List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (script.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) == null) continue;
            if (name != null && !HasName(script.transform, name)) continue;
            if (UnderPanel(script.transform, shown)) scripts.Insert(0, script);
            else scripts.Add(script);
        }
        if (scripts.Count == 0)
        {
            Console.WriteLine("press " + press + ": no shown panel has this button");
            return;
        }
        MonoBehaviour target = scripts[0];
        string others = "";
        for (int i = 1; i < scripts.Count && UnderPanel(scripts[i].transform, shown) == UnderPanel(target.transform, shown); i++)
        {
            others += (others == "" ? "; also on " : ", ") + scripts[i].name;
        }
        Console.WriteLine("press " + handler + " on " + target.GetType().Name + " (" + target.name + others + ")");
        target.SendMessage(handler);
    }

    static bool HasName(Transform tran, string name)
    {
        for (; tran != null; tran = tran.parent)
        {
            if (tran.name == name) return true;
        }
        return false;
    }

    /// <summary>Whether the object is the shown panel (named after its UIBoxType) or lies under it.</summary>
    static bool UnderPanel(Transform tran, string shown)
    {
        for (; tran != null; tran = tran.parent)
        {
            if (tran.GetComponent<UIBoxBase>() != null && tran.name.StartsWith(shown)) return true;
        }
        return false;
    }

    /// <summary>Prints, as they happen, the scene loaded, each panel built, the panel shown, the run's figures and the
    /// space stage entered and left.</summary>
    class Watcher
    {
        readonly HashSet<UIBoxBase> built = new HashSet<UIBoxBase>();
        string scene = "";
        string shown = "";
        float runStart;
        float nextFigures;
        string lastFigures;
        object run;
        bool inSpace;

        /// <summary>Runs of a level so far; a restart starts a new one.</summary>
        public int Runs;

        public float RunTime { get { return Time.time - runStart; } }

        public static string ShownBox()
        {
            if (EngineHost.ActiveScene == "GameScene" && GameUIManager.Instance != null) return GameUIManager.Instance.curBoxType.ToString();
            if (EngineHost.ActiveScene == "UIScene" && UIManager.Instance != null) return UIManager.Instance.curBoxType.ToString();
            return "";
        }

        public void Look()
        {
            // A restart loads the level again: a new run, with its own GameData.
            if (EngineHost.ActiveScene != scene || (scene == "GameScene" && (object)GameData.Instance != run))
            {
                scene = EngineHost.ActiveScene;
                run = scene == "GameScene" ? GameData.Instance : null;
                if (run != null) Runs++;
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
            if (scene == "GameScene" && GameData.Instance != null && GameData.Instance.isSpaceGame != inSpace)
            {
                inSpace = GameData.Instance.isSpaceGame;
                Console.WriteLine(inSpace ? "space stage entered" : "space stage left");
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
            return string.Format("coins={0} score={1} hp={2} distance={3:F0} energy={4}", d.CollectCoin, d.ScoreCount, d.PlayerHP, d.RunDistance, d.CurEnergyNum);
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
