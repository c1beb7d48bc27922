// Replacement for DOTween (Demigiant), written from its callers in src: DOTween.To (float and
// Vector3 getter/setter tweens), DOTween.Pause(targetOrId), the Transform shortcuts DOMove,
// DOLocalMove, DOLocalMoveX, DOLocalMoveY, DOScale, DOLocalRotate, Camera.DOFieldOfView, the
// settings SetEase / SetDelay / OnComplete, Tween.Kill and Tween.id; Ease values Linear, OutQuad
// (DOTween's default), OutCubic, OutQuint.
// Behaviour kept from DOTween: start values are read when a tween starts (after its delay); every
// frame the tween advances by Time.deltaTime and on its last step the end value is written as given,
// then OnComplete fires; a tween whose target object was destroyed, or whose getter/setter throws,
// is killed quietly (DOTween's safe mode). Tweens are driven by a "[DOTween]" GameObject with a
// DOTweenComponent, made on first use and kept across scene loads (DontDestroyOnLoad); it is made
// again if it has been destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Linear, OutQuad, OutCubic, OutQuint }

    public abstract class Tween
    {
        /// <summary>Any object to find the tween by (DOTween.Pause(id)).</summary>
        public object id;
        internal object target;
        internal float duration, delay, position;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool playing = true, started, killed;
        internal Action startup;            // reads the start value
        internal Action<float, bool> apply; // writes the eased value; bool = final step (exact end)

        internal void Step(float dt)
        {
            if (killed || !playing) return;
            UnityEngine.Object uo = target as UnityEngine.Object;
            if ((object)uo != null && uo == null) { killed = true; return; } // destroyed target
            position += dt;
            if (position < delay) return;
            float t = duration <= 0f ? 1f : Math.Min(1f, (position - delay) / duration);
            try
            {
                if (!started) { started = true; startup(); }
                apply(t >= 1f ? 1f : DOTween.Evaluate(ease, t), t >= 1f);
            }
            catch (Exception) { killed = true; return; }
            if (t >= 1f) { killed = true; Fire(onComplete); }
        }

        internal void Complete()
        {
            if (killed) return;
            try { if (!started) { started = true; startup(); } apply(1f, true); }
            catch (Exception) { killed = true; return; }
            killed = true;
            Fire(onComplete);
        }

        static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public sealed class Tweener : Tween { }

    /// <summary>Drives all tweens: Update is called by the engine every frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Update(Time.deltaTime); }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent updater;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(null, () => getter(), v => setter(v), endValue, duration, (a, b, e) => a + (b - a) * e);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(null, () => getter(), v => setter(v), endValue, duration, LerpV3);
        }

        /// <summary>Pauses the tweens whose id or target is the given object; returns how many.</summary>
        public static int Pause(object targetOrId)
        {
            if (targetOrId == null) return 0;
            int n = 0;
            foreach (Tween t in tweens)
                if (!t.killed && t.playing && (Equals(t.id, targetOrId) || Equals(t.target, targetOrId))) { t.playing = false; n++; }
            return n;
        }

        internal static Tweener Make<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            Tweener tw = new Tweener();
            T from = default(T);
            tw.target = target;
            tw.duration = duration;
            tw.startup = () => from = get();
            tw.apply = (e, last) => set(last ? end : lerp(from, end, e));
            if (updater == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tw);
            return tw;
        }

        internal static Vector3 LerpV3(Vector3 a, Vector3 b, float e)
        {
            return new Vector3(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e);
        }

        internal static void Update(float dt)
        {
            int count = tweens.Count; // tweens made by callbacks start with the next frame
            for (int i = 0; i < count && i < tweens.Count; i++) tweens[i].Step(dt);
            tweens.RemoveAll(t => t.killed);
        }

        internal static float Evaluate(Ease ease, float t)
        {
            float u = 1f - t;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutCubic: return 1f - u * u * u;
                case Ease.OutQuint: return 1f - u * u * u * u * u;
                default: return 1f - u * u; // OutQuad
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete = true it first jumps to the end and fires OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null) return;
            if (complete) t.Complete();
            t.killed = true;
        }
    }

    public static class ShortcutExtensions
    {
        static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }
        static Vector3 Snap(Vector3 v, bool snapping) { return snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v; }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(target, () => target.position, v => target.position = Snap(v, snapping), endValue, duration, DOTween.LerpV3);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration, DOTween.LerpV3);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(target, () => target.localPosition.x, v =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(Snap(v, snapping), p.y, p.z);
            }, endValue, duration, (a, b, e) => a + (b - a) * e);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(target, () => target.localPosition.y, v =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, Snap(v, snapping), p.z);
            }, endValue, duration, (a, b, e) => a + (b - a) * e);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, DOTween.LerpV3);
        }

        /// <summary>Rotates the local Euler angles to endValue along the shortest way (RotateMode.Fast).</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v.x, v.y, v.z), endValue, duration,
                (a, b, e) => new Vector3(a.x + Delta(a.x, b.x) * e, a.y + Delta(a.y, b.y) * e, a.z + Delta(a.z, b.z) * e));
        }

        static float Delta(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return DOTween.Make(target, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration, (a, b, e) => a + (b - a) * e);
        }
    }
}
