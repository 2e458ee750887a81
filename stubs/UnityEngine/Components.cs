// Stand-in for UnityEngine's built-in components. Not Unity: colliders give world bounds for EngineHost's trigger
// checks; cameras map screen and world plainly; renderers, materials, particles, animation and fog keep state only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField]
        bool on = true;

        public bool enabled { get { return on; } set { on = value; } }

        /// <summary>
        /// The base class here gives a zero-size box at the transform's position, unlike Unity,
        /// where a collider's bounds enclose its actual shape in world space.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        /// <summary>World-space box around the collider's rotated, scaled box.</summary>
        public override Bounds bounds
        {
            get
            {
                Quaternion r = transform.rotation;
                Vector3 e = Vector3.Scale(transform.lossyScale, size) * 0.5f;
                Vector3 ax = r * new Vector3(e.x, 0, 0), ay = r * new Vector3(0, e.y, 0), az = r * new Vector3(0, 0, e.z);
                Vector3 ext = new Vector3(
                    Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                    Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(transform.TransformPoint(center), ext * 2f);
            }
        }
    }

    /// <summary>Orthographic-style mapping: the camera's position is the screen centre, 100 pixels to a unit.</summary>
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100f;

        public Color backgroundColor;
        public float depth;

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Component c in EngineHost.SceneComponents(typeof(Camera), false))
                {
                    // Unity's Camera.main gives null when no enabled camera is tagged MainCamera,
                    // while this stub falls back to the first camera it finds, whatever its tag.
                    if (c.CompareTag("MainCamera")) return (Camera)c;
                    if (first == null) first = (Camera)c;
                }
                return first;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = transform.InverseTransformPoint(p);
            return new Vector3(local.x * PixelsPerUnit + Screen.width / 2f, local.y * PixelsPerUnit + Screen.height / 2f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return transform.TransformPoint(new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z));
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Material source)
        {
            if (source != null) foreach (KeyValuePair<string, object> p in source.properties) properties[p.Key] = p.Value;
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public float GetFloat(string property) { object v; return properties.TryGetValue(property, out v) ? (float)v : 0f; }
        public void SetFloat(string property, float value) { properties[property] = value; }
        public Color GetColor(string property) { object v; return properties.TryGetValue(property, out v) ? (Color)v : Color.white; }
        public void SetColor(string property, Color value) { properties[property] = value; }
        public void SetVector(string property, Vector4 value) { properties[property] = value; }
    }

    public class Renderer : Component
    {
        [SerializeField] Material shared;
        Material instance;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material sharedMaterial { get { return shared; } set { shared = value; instance = null; } }

        /// <summary>As in Unity, reading material gives this renderer its own copy.</summary>
        public Material material
        {
            get
            {
                if (instance == null)
                {
                    instance = new Material(shared);
                    shared = instance;
                }
                return instance;
            }
            set { shared = instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { Play(true); }

        /// <summary>
        /// This stub reaches a grandchild only through a child that has its own ParticleSystem,
        /// while Unity's withChildren covers every descendant particle system; Stop works the same
        /// way.
        /// </summary>
        public void Play(bool withChildren)
        {
            isPlaying = true;
            if (withChildren) foreach (Transform t in transform) { ParticleSystem p = t.gameObject.GetComponent<ParticleSystem>(); if (p != null) p.Play(true); }
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            isPlaying = false;
            if (withChildren) foreach (Transform t in transform) { ParticleSystem p = t.gameObject.GetComponent<ParticleSystem>(); if (p != null) p.Stop(true); }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string fullPath;

        public float normalizedTime { get; internal set; }

        /// <summary>Matches the full path ("BaseLayer.jump") or the state's own name ("jump").</summary>
        public bool IsName(string name)
        {
            if (fullPath == null) return false;
            return name == fullPath || name == fullPath.Substring(fullPath.LastIndexOf('.') + 1);
        }
    }

    /// <summary>Keeps the current state, triggers and parameters. Play switches state and calls the state machine
    /// behaviours; each frame the state's normalized time advances by speed over StateLength seconds.</summary>
    public class Animator : Behaviour
    {
        /// <summary>Not a Unity API: how long one loop of any state lasts here, in seconds.</summary>
        public static float StateLength = 1f;

        internal readonly List<StateMachineBehaviour> stateBehaviours = new List<StateMachineBehaviour>();
        readonly HashSet<string> triggers = new HashSet<string>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        AnimatorStateInfo state;

        public float speed = 1f;

        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            foreach (StateMachineBehaviour b in stateBehaviours) if (b is T) return (T)b;
            return null;
        }

        /// <summary>Not a Unity API: adds a state machine behaviour, as the controller asset would hold it.</summary>
        public T AddBehaviour<T>() where T : StateMachineBehaviour, new()
        {
            T b = new T();
            stateBehaviours.Add(b);
            return b;
        }

        /// <summary>
        /// Triggers and parameters are only stored here, since no transition reads them and the
        /// state changes only through Play, which also clears the triggers; in Unity, the
        /// controller's transitions use them.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }

        public void Play(string stateName) { Play(stateName, 0, 0f); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (state.fullPath != null) foreach (StateMachineBehaviour b in stateBehaviours.ToArray()) b.OnStateExit(this, state, layer);
            state = new AnimatorStateInfo { fullPath = stateName.Contains(".") ? stateName : "BaseLayer." + stateName, normalizedTime = normalizedTime };
            triggers.Clear();
            foreach (StateMachineBehaviour b in stateBehaviours.ToArray()) b.OnStateEnter(this, state, layer);
        }

        void Update()
        {
            if (state.fullPath == null) return;
            state.normalizedTime += Time.deltaTime * speed / StateLength;
            foreach (StateMachineBehaviour b in stateBehaviours.ToArray()) b.OnStateUpdate(this, state, 0);
        }
    }

    /// <summary>Legacy animation: keeps the clip that plays.</summary>
    public class Animation : Behaviour
    {
        public string clipPlaying { get; private set; }
        public bool isPlaying { get { return clipPlaying != null; } }

        /// <summary>
        /// Both overloads return true even when there is no clip, while Unity's Animation.Play
        /// returns false when the clip can't be played.
        /// </summary>
        public bool Play() { clipPlaying = "default"; return true; }
        public bool Play(string animation) { clipPlaying = animation; return true; }
        public void Stop() { clipPlaying = null; }
    }

    public static class RenderSettings
    {
        public static Color fogColor { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
    }

    public static class GUI
    {
        /// <summary>
        /// The body is empty, so nothing is drawn, unlike Unity's GUI.Label and Gizmos.DrawLine.
        /// </summary>
        public static void Label(Rect position, string text) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
