// Stand-in for DOTween (DG.Tweening): tweens move their values over the engine's clock and fire their
// callbacks in order; sequences, loops, delays, Kill, Complete, Pause and Play. Calls on a null tween do nothing.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InExpo, OutExpo, InOutExpo, InBack, OutBack, InOutBack, OutBounce, Flash }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        public float timeScale = 1f;
        internal object target;
        internal float duration, delay, elapsed;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal float overshoot = 1.70158f;
        internal bool playing = true, killed, started, relative, from, inSequence;
        internal TweenCallback onComplete;

        /// <summary>Moves the tween to a time inside one loop (0..duration) in the given loop.</summary>
        internal abstract void Goto(float loopTime, int loop);
        internal virtual void Startup() { }
        internal float Eased(float t) { return EaseMath.Evaluate(ease, duration <= 0 ? 1f : Math.Min(1f, t / duration), overshoot); }

        /// <summary>Advances the tween by dt; returns true when it has finished.</summary>
        internal bool Advance(float dt)
        {
            if (killed) return true;
            if (!playing) return false;
            if (target is UnityEngine.Object o && !o) { killed = true; return true; }
            dt *= timeScale;
            if (delay > 0) { float d = Math.Min(delay, dt); delay -= d; dt -= d; if (delay > 0) return false; }
            try
            {
                if (!started) { started = true; Startup(); }
                return Move(dt);
            }
            catch (NullReferenceException)
            {
                // Safe mode, as DOTween's default: a tween whose target is missing is killed with a warning.
                Debug.Log("DOTween safe mode: a tween's target is missing; the tween was killed");
                killed = true;
                return true;
            }
        }
        bool Move(float dt)
        {
            elapsed += dt;
            if (duration <= 0) { Goto(0, 0); return Finish(); }
            while (elapsed >= duration && !killed)
            {
                if (loops >= 0 && completedLoops + 1 >= loops) { Goto(duration, completedLoops); completedLoops++; return Finish(); }
                elapsed -= duration;
                completedLoops++;
                Goto(duration, completedLoops - 1);
            }
            if (!killed) Goto(elapsed, completedLoops);
            return false;
        }
        bool Finish()
        {
            killed = true;
            onComplete?.Invoke();
            return true;
        }
        internal void DoComplete()
        {
            if (killed) return;
            if (!started) { started = true; Startup(); }
            delay = 0;
            // Completing a tween with infinite loops only kills it in this stub, without moving it
            // to its end or running OnComplete; in DOTween, Complete has no effect on such a
            // tween.
            if (loops < 0) { killed = true; return; }
            Goto(duration, Math.Max(0, loops - 1));
            Finish();
        }
    }

    public class Tweener : Tween
    {
        readonly Func<object> m_Get;
        readonly Action<object> m_Set;
        readonly Func<object, object, float, object> m_Lerp;
        object m_Start, m_End;

        internal Tweener(object target, Func<object> get, Action<object> set, object end, float duration, Func<object, object, float, object> lerp)
        {
            this.target = target; m_Get = get; m_Set = set; m_End = end; this.duration = duration; m_Lerp = lerp;
            DOTween.Add(this);
        }
        internal override void Startup()
        {
            m_Start = m_Get();
            if (relative) m_End = DOTween.Sum(m_Start, m_End);
            if (from) { object t = m_Start; m_Start = m_End; m_End = t; m_Set(m_Start); }
        }
        internal void ApplyFrom()
        {
            // From only sets a flag here, and the target jumps to the from value in Startup, on
            // the first advance after any delay; DOTween's From sends the target there at once.
            from = true;
        }
        internal override void Goto(float loopTime, int loop)
        {
            float t = Eased(loopTime);
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            m_Set(m_Lerp(m_Start, m_End, t));
        }
    }

    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        internal TweenerCore(object target, Func<object> get, Action<object> set, object end, float duration, Func<object, object, float, object> lerp)
            : base(target, get, set, end, duration, lerp) { }
    }
    public struct NoOptions { }
    public struct VectorOptions { }
    public struct QuaternionOptions { }

    public sealed class Sequence : Tween
    {
        sealed class Item { public float at, end; public Tween tween; public TweenCallback callback; public bool fired; }
        readonly List<Item> m_Items = new List<Item>();
        float m_Position;

        internal Sequence() { duration = 0; ease = Ease.Linear; DOTween.Add(this); }
        internal float LastStart { get; set; }
        internal void Add(float at, Tween t, TweenCallback cb)
        {
            if (t != null) { t.inSequence = true; DOTween.Remove(t); }
            float end = at + (t == null ? 0 : t.delay + t.duration * Math.Max(1, t.loops));
            m_Items.Add(new Item { at = at, end = end, tween = t, callback = cb });
            if (end > duration) duration = end;
        }
        internal override void Goto(float loopTime, int loop)
        {
            if (loopTime < m_Position) Restart();
            float from = m_Position;
            m_Position = loopTime;
            foreach (Item item in m_Items.ToArray())
            {
                if (killed) return;
                if (loopTime < item.at) continue;
                if (item.tween == null)
                {
                    if (!item.fired) { item.fired = true; item.callback?.Invoke(); }
                }
                else if (!item.tween.killed)
                {
                    // Past its end, a tween of finite loops is moved all the way, whatever the sum of the steps came to.
                    bool past = loopTime >= item.end && item.tween.loops > 0;
                    item.tween.Advance(past ? float.PositiveInfinity : loopTime - Math.Max(from, item.at));
                }
            }
        }
        void Restart()
        {
            foreach (Item item in m_Items)
            {
                item.fired = false;
                if (item.tween != null) { item.tween.killed = false; item.tween.elapsed = 0; item.tween.completedLoops = 0; }
            }
            m_Position = 0;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        internal static void Add(Tween t) { s_Tweens.Add(t); }
        internal static void Remove(Tween t) { s_Tweens.Remove(t); }

        /// <summary>Called by the engine once a frame.</summary>
        public static void Update(float dt)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.killed) { s_Tweens.Remove(t); continue; }
                if (t.Advance(dt)) s_Tweens.Remove(t);
            }
        }
        public static void KillAll() { foreach (Tween t in s_Tweens) t.killed = true; s_Tweens.Clear(); }
        public static Sequence Sequence() { return new Sequence(); }
        public static int Kill(object targetOrId, bool complete = false)
        {
            // No target or id names no tween: sequences, which have no target, are left alone.
            if (targetOrId == null) return 0;
            int n = 0;
            foreach (Tween t in s_Tweens.ToArray())
                if (Equals(t.target, targetOrId)) { t.Kill(complete); n++; }
            return n;
        }
        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new TweenerCore<int, int, NoOptions>(null, () => getter(), v => setter((int)v), endValue, duration,
                (a, b, t) => (int)Math.Round((int)a + ((int)b - (int)a) * t));
        }
        internal static object Sum(object a, object b)
        {
            if (a is float f) return f + (float)b;
            if (a is int i) return i + (int)b;
            if (a is Vector3 v3) return v3 + (Vector3)b;
            if (a is Vector2 v2) return v2 + (Vector2)b;
            return b;
        }

        // ---- value lerps ----
        internal static object LerpF(object a, object b, float t) { return (float)a + ((float)b - (float)a) * t; }
        internal static object LerpV3(object a, object b, float t)
        {
            Vector3 x = (Vector3)a, y = (Vector3)b;
            return x + (y - x) * t;
        }
        internal static object LerpV2(object a, object b, float t)
        {
            Vector2 x = (Vector2)a, y = (Vector2)b;
            return x + (y - x) * t;
        }
        internal static object LerpC(object a, object b, float t)
        {
            Color x = (Color)a, y = (Color)b;
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null) return;
            if (complete) t.DoComplete();
            t.killed = true;
        }
        public static void Complete(this Tween t) { t?.DoComplete(); }
        public static T Pause<T>(this T t) where T : Tween { if (t != null) t.playing = false; return t; }
        public static T Play<T>(this T t) where T : Tween { if (t != null) t.playing = true; return t; }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s == null) return s;
            s.LastStart = s.duration;
            s.Add(s.duration, t, null);
            return s;
        }
        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s == null) return s;
            s.Add(s.LastStart, t, null);
            return s;
        }
        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s == null) return s;
            s.duration += interval;
            return s;
        }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s == null) return s;
            s.Add(s.duration, null, callback);
            return s;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { if (t != null) { t.ease = ease; t.overshoot = overshoot; } return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null) t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { if (t != null) { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; } return t; }
        public static T SetRelative<T>(this T t) where T : Tween { if (t != null) t.relative = true; return t; }
        public static T From<T>(this T t) where T : Tweener { t?.ApplyFrom(); return t; }
    }

    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> V3(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => get(), v => set((Vector3)v), end, duration, DOTween.LerpV3);
        }
        static TweenerCore<float, float, NoOptions> F(object target, Func<float> get, Action<float> set, float end, float duration)
        {
            return new TweenerCore<float, float, NoOptions>(target, () => get(), v => set((float)v), end, duration, DOTween.LerpF);
        }
        /// <summary>
        /// Here and in the other shortcuts that take it, the snapping argument is ignored; in
        /// DOTween, snapping rounds the tweened values to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        { return V3(target, () => target.position, v => target.position = v, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        { return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration); }
        public static TweenerCore<float, float, NoOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        { return F(target, () => target.localPosition.x, v => target.localPosition = new Vector3(v, target.localPosition.y, target.localPosition.z), endValue, duration); }
        public static TweenerCore<float, float, NoOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        { return F(target, () => target.localPosition.y, v => target.localPosition = new Vector3(target.localPosition.x, v, target.localPosition.z), endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        { return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        { return DOScale(target, new Vector3(endValue, endValue, endValue), duration); }
        public static TweenerCore<float, float, NoOptions> DOScaleX(this Transform target, float endValue, float duration)
        { return F(target, () => target.localScale.x, v => target.localScale = new Vector3(v, target.localScale.y, target.localScale.z), endValue, duration); }
        public static TweenerCore<float, float, NoOptions> DOScaleY(this Transform target, float endValue, float duration)
        { return F(target, () => target.localScale.y, v => target.localScale = new Vector3(target.localScale.x, v, target.localScale.z), endValue, duration); }
        /// <summary>
        /// The rotate mode is ignored and the Euler angles are lerped one by one, so going from 350
        /// to 10 degrees turns back through 180; DOTween's Fast mode takes the shortest way round.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        { return V3(target, () => target.m_LocalEuler, v => target.m_LocalEuler = v, endValue, duration); }
        /// <summary>
        /// In this stub DORotate turns the local rotation; DOTween's DORotate turns the world
        /// rotation, which differs from it under a rotated parent.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        { return DOLocalRotate(target, endValue, duration, mode); }

        // UI, sprite and audio modules
        public static TweenerCore<float, float, NoOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        { return F(target, () => target.alpha, v => target.alpha = v, endValue, duration); }
        public static TweenerCore<float, float, NoOptions> DOFade(this Graphic target, float endValue, float duration)
        { return F(target, () => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration); }
        public static TweenerCore<float, float, NoOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        { return F(target, () => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration); }
        public static TweenerCore<float, float, NoOptions> DOFade(this AudioSource target, float endValue, float duration)
        { return F(target, () => target.volume, v => target.volume = v, endValue, duration); }
        public static TweenerCore<Color, Color, NoOptions> DOColor(this Graphic target, Color endValue, float duration)
        { return new TweenerCore<Color, Color, NoOptions>(target, () => target.color, v => target.color = (Color)v, endValue, duration, DOTween.LerpC); }
        public static TweenerCore<Color, Color, NoOptions> DOColor(this SpriteRenderer target, Color endValue, float duration)
        { return new TweenerCore<Color, Color, NoOptions>(target, () => target.color, v => target.color = (Color)v, endValue, duration, DOTween.LerpC); }
        public static TweenerCore<float, float, NoOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        { return F(target, () => target.anchoredPosition.x, v => target.anchoredPosition = new Vector2(v, target.anchoredPosition.y), endValue, duration); }
        public static TweenerCore<float, float, NoOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        { return F(target, () => target.anchoredPosition.y, v => target.anchoredPosition = new Vector2(target.anchoredPosition.x, v), endValue, duration); }
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        { return new TweenerCore<Vector2, Vector2, VectorOptions>(target, () => target.sizeDelta, v => target.sizeDelta = (Vector2)v, endValue, duration, DOTween.LerpV2); }
        public static TweenerCore<float, float, NoOptions> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        { return F(target, () => target.value, v => target.value = v, endValue, duration); }
        /// <summary>
        /// The rich-text and scramble arguments are ignored, and the text shows only a growing
        /// start of the new string, dropping the old text at once; DOTween writes the new text over
        /// the existing one character by character.
        /// </summary>
        public static TweenerCore<string, string, NoOptions> DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            string full = endValue ?? "";
            return new TweenerCore<string, string, NoOptions>(target, () => 0f, v => target.text = full.Substring(0, (int)Math.Round((float)v * full.Length)), 1f, duration,
                DOTween.LerpF);
        }
        public static TweenerCore<float, float, NoOptions> DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
        { return F(target, () => target.horizontalNormalizedPosition, v => target.horizontalNormalizedPosition = v, endValue, duration); }
    }
    public enum ScrambleMode { None }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<float, float, NoOptions> DOHorizontalNormalizedPos(ScrollRect target, float endValue, float duration, bool snapping = false)
        { return ShortcutExtensions.DOHorizontalNormalizedPos(target, endValue, duration, snapping); }
    }

    static class EaseMath
    {
        internal static float Evaluate(Ease ease, float t, float s)
        {
            const float PI = (float)Math.PI;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(PI * t) - 1);
                case Ease.InQuad: return t * t;
                case Ease.Unset:
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { float u = t - 1; return u * u * u + 1; }
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: { float u = t - 1; return 1 - u * u * u * u; }
                case Ease.InOutQuart: { if (t < 0.5f) return 8 * t * t * t * t; float u = t - 1; return 1 - 8 * u * u * u * u; }
                case Ease.InExpo: return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t == 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo: return t == 0 || t == 1 ? t : t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1 - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: { float u = t - 1; return u * u * ((s + 1) * u + s) + 1; }
                case Ease.InOutBack:
                    {
                        float s2 = s * 1.525f;
                        if (t < 0.5f) { float u = 2 * t; return 0.5f * (u * u * ((s2 + 1) * u - s2)); }
                        float v = 2 * t - 2; return 0.5f * (v * v * ((s2 + 1) * v + s2) + 2);
                    }
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                // Flash is a plain linear ease in this stub, whereas DOTween's Flash makes the
                // value flash back and forth.
                case Ease.Flash: return t;
                default: return t;
            }
        }
    }
}
