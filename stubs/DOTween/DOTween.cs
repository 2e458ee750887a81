// Stand-in for DOTween (namespace DG.Tweening). This is NOT the real library: a small plain
// tween runner with only the members the game's scripts call. Tweens advance on each
// EngineHost.FrameTick by Time.deltaTime; a tween whose target object is destroyed stops;
// EngineHost.Resetting drops every tween.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Unset means the default ease, OutQuad (Sequences default to Linear).</summary>
    public enum Ease { Unset, Linear, InBack, OutBack, InBounce, OutBounce, OutElastic, InOutCubic }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public abstract class Tween
    {
        internal object target, id;
        internal float duration, delay, elapsed, seqAt;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool paused, begun, killed;
        internal TweenCallback onComplete, onUpdate;

        public void Play() { paused = false; }

        public void Pause() { paused = true; }

        /// <summary>Time of all loops; infinite for loops = -1.</summary>
        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal bool TargetGone { get { return target is UnityEngine.Object o && o == null; } }

        /// <summary>Start values are read here, when the tween first plays (after its delay).</summary>
        internal abstract void Begin();

        /// <summary>Sets the target to the value at eased progress k.</summary>
        internal abstract void Apply(float k);

        /// <summary>Moves dt along; true when the last loop has ended.</summary>
        internal bool Advance(float dt)
        {
            if (delay > 0)
            {
                delay -= dt;
                if (delay > 0) return false;
                dt = -delay;
                delay = 0;
            }
            elapsed += dt;
            bool done = elapsed >= FullDuration;
            Goto(done ? FullDuration : elapsed);
            if (onUpdate != null) onUpdate();
            if (done && onComplete != null) onComplete();
            return done;
        }

        /// <summary>Shows the state at time t counted over all loops (delay excluded).</summary>
        internal void Goto(float t)
        {
            if (!begun)
            {
                begun = true;
                Begin();
            }
            float p = 1;
            int loop = loops - 1;
            if (t < FullDuration && duration > 0)
            {
                loop = (int)(t / duration);
                p = t / duration - loop;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1 - p;
            Apply(Curve(ease, p));
        }

        static float Curve(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                case Ease.InBounce: return 1 - Bounce(1 - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.OutElastic:
                    if (t <= 0 || t >= 1) return t;
                    return MathF.Pow(2, -10 * t) * MathF.Sin((t - 0.075f) * 2 * MathF.PI / 0.3f) + 1;
                case Ease.InOutCubic:
                    if (t < 0.5f) return 4 * t * t * t;
                    t -= 1;
                    return 4 * t * t * t + 1;
                default: return -t * (t - 2);
            }
        }

        static float Bounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    public abstract class Tweener : Tween
    {
        /// <summary>Swaps start and end: the target jumps to the end value now and tweens back.</summary>
        internal abstract void MakeFrom();
    }

    sealed class Tweener<T> : Tweener
    {
        readonly Func<T> get;
        readonly Action<T> set;
        readonly Func<T, T, float, T> lerp;
        T start, end;
        bool from;

        internal Tweener(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.end = end;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Begin()
        {
            if (!from) start = get();
        }

        internal override void Apply(float k) { set(lerp(start, end, k)); }

        internal override void MakeFrom()
        {
            from = true;
            start = end;
            end = get();
            set(start);
        }
    }

    /// <summary>Appended tweens play one after another; a tween's delay becomes a gap before it.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            t.seqAt = duration + t.delay;
            t.delay = 0;
            duration = t.seqAt + t.FullDuration;
            items.Add(t);
            return this;
        }

        internal override void Begin() { }

        /// <summary>Tweens not yet reached wait (they read their start when reached).</summary>
        internal override void Apply(float k)
        {
            float pos = k * duration;
            foreach (Tween t in items)
            {
                if ((!t.begun && pos < t.seqAt) || t.TargetGone) continue;
                t.Goto(Math.Clamp(pos - t.seqAt, 0, t.FullDuration));
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            EngineHost.FrameTick += Update;
            EngineHost.Resetting += active.Clear;
        }

        internal static Tweener Add<T>(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            Tweener t = new Tweener<T>(target, getter, setter, endValue, duration, lerp);
            active.Add(t);
            return t;
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            // Mathf.Lerp clamps its fraction to 0..1, so an OutBack or OutElastic ease on a float
            // tween stops at the end value in this stub, whereas DOTween's float tweens overshoot
            // past it.
            return Add(null, getter, setter, endValue, duration, Mathf.Lerp);
        }

        public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            // Color.Lerp clamps too, so colour tweens here never overshoot with OutBack or
            // OutElastic, unlike DOTween's colour tweens.
            return Add(null, getter, setter, endValue, duration, Color.Lerp);
        }

        public static Tweener To(Func<Vector4> getter, Action<Vector4> setter, Vector4 endValue, float duration)
        {
            return Add(null, getter, setter, endValue, duration, (a, b, k) => new Vector4(
                a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k, a.w + (b.w - a.w) * k));
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            active.Add(s);
            return s;
        }

        /// <summary>Matches tweens by target or by id.</summary>
        public static void Kill(object targetOrId)
        {
            foreach (Tween t in Matching(targetOrId))
            {
                t.killed = true;
                active.Remove(t);
            }
        }

        public static void Pause(object targetOrId)
        {
            foreach (Tween t in Matching(targetOrId)) t.paused = true;
        }

        public static void Play(object targetOrId)
        {
            foreach (Tween t in Matching(targetOrId)) t.paused = false;
        }

        internal static List<Tween> Matching(object targetOrId)
        {
            return active.FindAll(t => ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId));
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in active.ToArray())
            {
                if (t.killed) continue;
                if (t.TargetGone || (!t.paused && t.Advance(dt)))
                {
                    t.killed = true;
                    active.Remove(t);
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        /// <summary>-1 loops forever; 0 counts as 1.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

        public static T From<T>(this T t) where T : Tweener { t.MakeFrom(); return t; }
    }

    /// <summary>The DO... shortcuts; each tween's target is the component it was called on.
    /// The callers pass snapping and complete only as false.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>RotateMode.Fast: each axis turns the short way (at most 180 degrees).</summary>
        static Vector3 Turn(Vector3 a, Vector3 b, float k)
        {
            Vector3 d = b - a;
            return a + new Vector3(Short(d.x), Short(d.y), Short(d.z)) * k;
        }

        static float Short(float deg)
        {
            deg %= 360;
            return deg > 180 ? deg - 360 : deg < -180 ? deg + 360 : deg;
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // snapping is ignored in this stub; in DOTween true rounds each position component to
            // a whole number as the tween runs.
            return DOTween.Add(target, () => target.position, v => target.position = v, endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // snapping is ignored here as well, unlike DOTween, where true rounds the values to
            // whole numbers.
            return DOTween.Add(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            // Mathf.Lerp clamps here, so an overshooting ease on a local x move lands without
            // passing the end value, while DOLocalMove, which uses LerpUnclamped, overshoots as
            // DOTween does.
            return DOTween.Add(target, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                p.x = x;
                target.localPosition = p;
            }, endValue, duration, Mathf.Lerp);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.LerpUnclamped);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, Turn);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, Turn);
        }

        public static Tweener DOColor(this Camera target, Color endValue, float duration)
        {
            return DOTween.Add(target, () => target.backgroundColor, c => target.backgroundColor = c, endValue, duration, Color.Lerp);
        }

        /// <summary>
        /// complete is ignored: the tweens are only dropped where they stand, whereas DOTween given
        /// true first sends them to their end state.
        /// </summary>
        public static void DOKill(this Component target, bool complete = false) { DOTween.Kill(target); }

        public static void DOPause(this Component target) { DOTween.Pause(target); }

        public static void DOPlay(this Component target) { DOTween.Play(target); }

        /// <summary>True while a tween on target is alive, playing or paused.</summary>
        public static bool DOIsTweening(this Component target) { return DOTween.Matching(target).Count > 0; }
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>Empty: exists only so src's `using DG.Tweening.Plugins.Options;` resolves.</summary>
    public struct VectorOptions
    {
    }
}
