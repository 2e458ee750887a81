// EngineHost is NOT a Unity API. It is this stand-in's own driver, which plays the engine's part for the host program
// and the tests: it steps frames (lifecycle, coroutines, Invoke, triggers, destroys), loads scenes through registered
// builders, registers prefabs and sets the input state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static readonly HashSet<long> touching = new HashSet<long>();
        static string pendingScene;
        internal static string activeScene = "";
        static string resourcesRoot;

        /// <summary>Raised each frame after Update and the coroutines, before LateUpdate (tween libraries advance here).</summary>
        public static event Action FrameTick;

        /// <summary>Raised by Reset, so static libraries can clear their state.</summary>
        public static event Action Resetting;

        /// <summary>Every exception a script threw during a frame (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Where Resources.Load looks for text assets; by default Resources/ beside the running assembly.</summary>
        public static string ResourcesRoot
        {
            get { return resourcesRoot ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
            set { resourcesRoot = value; }
        }

        /// <summary>The file PlayerPrefs keeps its values in; setting it reloads them from that file.</summary>
        public static string PlayerPrefsPath
        {
            get { return PlayerPrefs.path; }
            set { PlayerPrefs.Load(value); }
        }

        /// <summary>When false, Debug output is not written to the console.</summary>
        public static bool LogToConsole = true;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Resources.Load(resourcePath) returns this prefab.</summary>
        public static void RegisterPrefab(string resourcePath, Object prefab) { prefabs[resourcePath] = prefab; }

        /// <summary>A prefab asset: not in the scene and not run; Instantiate clones it into the scene.</summary>
        public static GameObject CreatePrefab(string name) { return new GameObject(name, true); }

        public static GameObject CreatePlaceholder(string name, bool asset = false) { return Placeholders.Create(name, asset); }

        public static string ActiveScene { get { return activeScene; } }

        internal static void LoadScene(string name) { pendingScene = name; }

        /// <summary>The key goes down on the next frame and up on the frame after.</summary>
        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

        public static void SetMouseButton(int button, bool down) { Input.Set((KeyCode)(-1 - button), down); }
        public static void SetMousePosition(Vector3 position) { Input.mousePos = position; }
        public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

        /// <summary>Destroys every object, DontDestroyOnLoad ones too, and clears time, input, prefabs and errors.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentTransform == null) DestroyNow(go);
            }
            objects.Clear();
            behaviours.Clear();
            colliders.Clear();
            destroyQueue.Clear();
            prefabs.Clear();
            touching.Clear();
            pendingScene = null;
            activeScene = "";
            Errors.Clear();
            Time.Reset();
            Input.Reset();
            if (Resetting != null) Resetting();
        }

        public static void Run(int frames, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < frames; i++) Step(deltaTime);
        }

        /// <summary>One frame in Unity's order.</summary>
        public static void Step(float deltaTime = 1f / 30f)
        {
            Time.Advance(deltaTime);
            if (pendingScene != null) DoLoadScene();
            Input.NextFrame();
            // FixedUpdate runs exactly once per Step whatever deltaTime is, unlike Unity, which
            // runs it zero or more times a frame to keep a fixed timestep.
            CallAll("FixedUpdate");
            // Unlike Unity, triggers fire for any two enabled colliders on different objects whose
            // axis-aligned world bounds overlap. No isTrigger flag or Rigidbody is needed, the
            // check runs once per frame, and no OnTriggerStay or collision messages are sent.
            CheckTriggers();
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.enableCalled && !b.started && !b.destroyed)
                {
                    b.started = true;
                    object r = Messages.Call(b, "Start");
                    if (r is IEnumerator) ((MonoBehaviour)b).StartCoroutine((IEnumerator)r);
                }
            }
            CallAll("Update");
            RunInvokes();
            RunCoroutines(false);
            if (FrameTick != null) FrameTick();
            CallAll("LateUpdate");
            RunCoroutines(true);
            ProcessDestroys();
        }

        static void CallAll(string method)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.enableCalled && b.started && !b.destroyed) Messages.Call(b, method);
            }
        }

        static void RunInvokes()
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                MonoBehaviour mb = b as MonoBehaviour;
                if (mb == null || mb.destroyed || mb.invocations.Count == 0 || !mb.gameObject.activeInHierarchy) continue;
                foreach (MonoBehaviour.Invocation inv in mb.invocations.ToArray())
                {
                    if (Time.time < inv.time || !mb.invocations.Contains(inv)) continue;
                    if (inv.repeat > 0) inv.time += inv.repeat;
                    else mb.invocations.Remove(inv);
                    Messages.Call(mb, inv.method);
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                MonoBehaviour mb = b as MonoBehaviour;
                if (mb == null || mb.coroutines.Count == 0) continue;
                foreach (Coroutine c in mb.coroutines.ToArray())
                {
                    if (c.done || mb.destroyed || !c.Ready(endOfFrame)) continue;
                    c.Advance();
                    if (c.done) mb.coroutines.Remove(c);
                }
            }
        }

        static void DoLoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentTransform == null && !go.dontDestroyOnLoad && !go.isAsset && !go.destroyed) DestroyNow(go);
            }
            activeScene = name;
            Action build;
            if (scenes.TryGetValue(name, out build)) build();
            else Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder is registered for it.");
        }

        /// <summary>Runs Awake/OnEnable/OnDisable for every script under go whose active or enabled state changed.</summary>
        internal static void Refresh(GameObject root)
        {
            foreach (GameObject go in GameObject.Hierarchy(root))
            {
                bool active = go.activeInHierarchy;
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null || b.destroyed || b.go != go) continue;
                    if (active && !b.awoken)
                    {
                        b.awoken = true;
                        Messages.Call(b, "Awake");
                    }
                    bool shouldEnable = go.activeInHierarchy && b.enabledFlag && !b.destroyed;
                    if (shouldEnable && !b.enableCalled)
                    {
                        b.enableCalled = true;
                        Messages.Call(b, "OnEnable");
                    }
                    else if (!shouldEnable && b.enableCalled)
                    {
                        b.enableCalled = false;
                        Messages.Call(b, "OnDisable");
                    }
                    if (!go.activeInHierarchy && b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
                }
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if ((object)obj == null || obj.destroyed || obj.destroyQueued) return;
            obj.destroyQueued = delay <= 0;
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroys()
        {
            foreach (KeyValuePair<Object, float> p in destroyQueue.ToArray())
            {
                if (p.Value > Time.time) continue;
                destroyQueue.Remove(p);
                DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = obj as Component;
                // Destroying a Transform only marks it as destroyed here, while Unity refuses to
                // destroy a Transform and logs an error.
                if (c == null || c is Transform)
                {
                    obj.destroyed = true;
                    return;
                }
                Teardown(c);
                c.go.components.Remove(c);
                return;
            }
            List<GameObject> all = GameObject.Hierarchy(go);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components.ToArray()) Teardown(c);
            }
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
        }

        static void Teardown(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                if (b.enableCalled)
                {
                    b.enableCalled = false;
                    Messages.Call(b, "OnDisable");
                }
                if (b.awoken) Messages.Call(b, "OnDestroy");
                if (b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
                behaviours.Remove(b);
            }
            if (c is Collider) colliders.Remove((Collider)c);
            c.destroyed = true;
        }

        internal static IEnumerable<Component> SceneComponents(Type type, bool includeInactive)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.InScene || (!includeInactive && !go.activeInHierarchy)) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
                }
            }
        }

        /// <summary>Trigger enter/exit for enabled colliders on active objects that start or stop overlapping.</summary>
        static void CheckTriggers()
        {
            List<Collider> live = new List<Collider>();
            foreach (Collider c in colliders)
            {
                if (c.enabled && !c.destroyed && c.gameObject.activeInHierarchy) live.Add(c);
            }
            List<KeyValuePair<Collider, Bounds>> boxes = new List<KeyValuePair<Collider, Bounds>>();
            foreach (Collider c in live) boxes.Add(new KeyValuePair<Collider, Bounds>(c, c.bounds));
            boxes.Sort((a, b) => a.Value.min.z.CompareTo(b.Value.min.z));
            HashSet<long> now = new HashSet<long>();
            List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count && boxes[j].Value.min.z <= boxes[i].Value.max.z; j++)
                {
                    if (!boxes[i].Value.Intersects(boxes[j].Value)) continue;
                    Collider a = boxes[i].Key, b = boxes[j].Key;
                    if (a.gameObject == b.gameObject) continue;
                    long key = PairKey(a, b);
                    now.Add(key);
                    if (!touching.Contains(key)) entered.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            }
            List<Collider> byId = live;
            foreach (long key in touching)
            {
                if (now.Contains(key)) continue;
                Collider a = byId.Find(c => c.GetInstanceID() == (int)(key >> 32));
                Collider b = byId.Find(c => c.GetInstanceID() == (int)(key & 0xffffffff));
                if (a == null || b == null) continue;
                Messages.Send(a.gameObject, "OnTriggerExit", b);
                Messages.Send(b.gameObject, "OnTriggerExit", a);
            }
            touching.Clear();
            touching.UnionWith(now);
            foreach (KeyValuePair<Collider, Collider> p in entered)
            {
                Messages.Send(p.Key.gameObject, "OnTriggerEnter", p.Value);
                Messages.Send(p.Value.gameObject, "OnTriggerEnter", p.Key);
            }
        }

        static long PairKey(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y) { int t = x; x = y; y = t; }
            return ((long)x << 32) | (uint)y;
        }
    }

    /// <summary>Unity's Instantiate: clones a hierarchy with its scripts; references inside the clone point at the clone.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Pose? pose)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            copy.active = src.active;
            if (pose.HasValue)
            {
                copy.transform.localPosition = pose.Value.position;
                copy.transform.localRotation = pose.Value.rotation;
            }
            foreach (KeyValuePair<Object, Object> p in new List<KeyValuePair<Object, Object>>(map))
            {
                if (p.Key is Component && !(p.Key is Transform)) Serialization.Copy(p.Key, p.Value, map);
                if (p.Key is Animator) CopyStateBehaviours((Animator)p.Key, (Animator)p.Value, map);
            }
            if (parent != null)
            {
                Vector3 lp = copy.transform.localPosition;
                Quaternion lr = copy.transform.localRotation;
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
                if (pose.HasValue || worldPositionStays)
                {
                    copy.transform.position = lp;
                    copy.transform.rotation = lr;
                }
            }
            foreach (GameObject g in GameObject.Hierarchy(copy))
            {
                foreach (Component c in g.components)
                {
                    if (c is Behaviour) EngineHost.behaviours.Add((Behaviour)c);
                    if (c is Collider) EngineHost.colliders.Add((Collider)c);
                }
            }
            EngineHost.Refresh(copy);
            return original is GameObject ? copy : map[original];
        }

        /// <summary>Each animator gets its own instances of its controller's state machine behaviours, as in Unity.</summary>
        static void CopyStateBehaviours(Animator from, Animator to, Dictionary<Object, Object> map)
        {
            foreach (StateMachineBehaviour b in from.stateBehaviours)
            {
                StateMachineBehaviour n = (StateMachineBehaviour)Activator.CreateInstance(b.GetType(), true);
                Serialization.Copy(b, n, map);
                to.stateBehaviours.Add(n);
            }
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(src.name, false);
            g.active = src.active;
            g.tag = src.tag;
            g.layer = src.layer;
            g.isPlaceholder = src.isPlaceholder;
            g.placeholderDepth = src.placeholderDepth;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                if (c is Behaviour) ((Behaviour)n).enabledFlag = ((Behaviour)c).enabledFlag;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cg = CopyTree(child.go, map);
                cg.transform.parentTransform = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }
    }

    /// <summary>Unity's serialized fields: public or [SerializeField], not static, readonly or [NonSerialized], no delegates.</summary>
    internal static class Serialization
    {
        static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

        internal static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> list;
            if (cache.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(StateMachineBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Unlike Unity, the field's type is not checked, so public fields of types
                    // Unity can't serialize, such as dictionaries, are included and copied too.
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) list.Add(f);
                }
            }
            cache[type] = list;
            return list;
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        /// <summary>Unity leaves a serialized array, list or string empty, never null.</summary>
        internal static void FillEmpty(Component c)
        {
            // Only string, array and List<> fields are filled here, while Unity also gives null
            // fields of [Serializable] class types a new instance.
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (IsList(t)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static void Copy(Object from, Object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, Value(f.GetValue(from), map));
        }

        static object Value(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            Object o = v as Object;
            if ((object)o != null)
            {
                Object m;
                return map.TryGetValue(o, out m) ? m : o;
            }
            Array a = v as Array;
            if (a != null)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Value(a.GetValue(i), map), i);
                return n;
            }
            if (IsList(v.GetType()))
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in (IList)v) n.Add(Value(e, map));
                return n;
            }
            // Any other reference value, such as a dictionary or an instance of a serializable
            // class, is shared by reference between the original and the clone, while Unity
            // deep-copies serializable class instances and doesn't serialize dictionaries at all.
            return v;
        }
    }

    /// <summary>Blank stand-ins for the prefabs and art the project lacks (see shared/DESIGN.md).</summary>
    internal static class Placeholders
    {
        const int MaxDepth = 3;

        internal static GameObject Create(string name, bool asset)
        {
            GameObject go = new GameObject(name, asset);
            go.isPlaceholder = true;
            return go;
        }

        internal static bool CanAdd(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Transform);
        }

        /// <summary>Unassigned serialized GameObject, Transform and Component fields get blank placeholder children.</summary>
        internal static void FillReferences(Component c)
        {
            // Unity leaves an unassigned reference null, but here each such field gets a new child
            // object named after the field. No more children are made once the owner is MaxDepth
            // placeholder levels deep.
            GameObject owner = c.gameObject;
            if (owner.placeholderDepth >= MaxDepth) return;
            foreach (FieldInfo f in Serialization.Fields(c.GetType()))
            {
                Type t = f.FieldType;
                bool isGo = t == typeof(GameObject);
                if (!isGo && !typeof(Component).IsAssignableFrom(t)) continue;
                if ((Object)f.GetValue(c) != null) continue;
                if (!isGo && t != typeof(Transform) && !CanAdd(t)) continue;
                GameObject child = Create(f.Name, false);
                child.placeholderDepth = owner.placeholderDepth + 1;
                child.transform.SetParent(owner.transform, false);
                object value = child;
                if (t == typeof(Transform)) value = child.transform;
                else if (!isGo) value = child.AddComponent(t);
                f.SetValue(c, value);
            }
        }
    }
}
