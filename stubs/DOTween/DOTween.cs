// Stand-in for DOTween (DG.Tweening): tweens, sequences, eases and the shortcuts the game calls,
// written from those calls. Tweens run on a hidden updater object made on first use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// This stub has only these three eases; DOTween defines many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        InOutSine,
        InOutBack,
    }

    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        internal object target;
        internal object id;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        /// <summary>
        /// New tweens here default to Linear, while DOTween's default ease is OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal bool unscaled;
        internal TweenCallback onComplete;
        internal float elapsed;
        internal bool started;
        internal bool dead;

        // Time from the tween's start to its end, delay included; infinite loops never end.
        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
        }

        internal bool TargetGone
        {
            get { return target is UnityEngine.Object o && o == null; }
        }

        // Moves the tween to a time since it was made; it dies quietly once its target is gone.
        internal abstract void Goto(float time);

        internal abstract void Kill(bool complete);

        internal virtual IEnumerable<Tween> Nested
        {
            get { return Enumerable.Empty<Tween>(); }
        }

        protected void Finish()
        {
            dead = true;
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly Action begin;
        private readonly Action<float> apply;

        internal Tweener(object target, Action begin, Action<float> apply, float duration)
        {
            this.target = target;
            this.begin = begin;
            this.apply = apply;
            this.duration = duration;
        }

        internal override void Goto(float time)
        {
            if (dead)
            {
                return;
            }
            if (TargetGone)
            {
                dead = true;
                return;
            }
            elapsed = time;
            if (elapsed < delay)
            {
                return;
            }
            if (!started)
            {
                started = true;
                begin();
            }
            float t = elapsed - delay;
            if (loops >= 0 && t >= duration * loops)
            {
                apply(1);
                Finish();
                return;
            }
            apply(DOTween.Evaluate(ease, duration <= 0 ? 1 : (t % duration) / duration));
        }

        internal override void Kill(bool complete)
        {
            if (dead)
            {
                return;
            }
            if (complete && !TargetGone)
            {
                if (!started)
                {
                    started = true;
                    begin();
                }
                apply(1);
                Finish();
            }
            dead = true;
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        private float lastAt;

        internal override IEnumerable<Tween> Nested
        {
            get { return items.Select(i => i.Value); }
        }

        public Sequence Append(Tween t)
        {
            return Insert(duration, t);
        }

        public Sequence Join(Tween t)
        {
            return Insert(lastAt, t);
        }

        private Sequence Insert(float at, Tween t)
        {
            DOTween.active.Remove(t);
            items.Add(new KeyValuePair<float, Tween>(at, t));
            lastAt = at;
            duration = Math.Max(duration, at + t.FullDuration);
            return this;
        }

        // Runs when all its tweens have ended, completed or killed.
        internal override void Goto(float time)
        {
            if (dead)
            {
                return;
            }
            elapsed = time;
            if (elapsed < delay)
            {
                return;
            }
            started = true;
            float t = elapsed - delay;
            // A sequence here ignores its own loops and ease and plays its items only once, unlike
            // DOTween, where SetLoops and SetEase on a sequence apply to the sequence as a whole.
            foreach (KeyValuePair<float, Tween> item in items.ToArray())
            {
                if (t >= item.Key)
                {
                    item.Value.Goto(t - item.Key);
                }
            }
            if (items.All(i => i.Value.dead))
            {
                Finish();
            }
        }

        internal override void Kill(bool complete)
        {
            if (dead)
            {
                return;
            }
            foreach (KeyValuePair<float, Tween> item in items)
            {
                item.Value.Kill(complete);
            }
            if (complete)
            {
                Finish();
            }
            dead = true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        private static GameObject updater;

        internal static T Add<T>(T tween) where T : Tween
        {
            if (updater == null)
            {
                updater = new GameObject("[DOTween]");
                updater.AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(updater);
            }
            active.Add(tween);
            return tween;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0;
            return Add(new Tweener(null, () => start = getter(), e => setter(start + (endValue - start) * e), duration));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        public static int KillAll(bool complete = false)
        {
            Tween[] all = active.ToArray();
            active.Clear();
            foreach (Tween t in all)
            {
                t.Kill(complete);
            }
            return all.Length;
        }

        // Kills the tweens, nested ones included, whose target or id is the given object.
        internal static int Kill(object targetOrId, bool complete)
        {
            List<Tween> found = new List<Tween>();
            Find(active.ToArray(), targetOrId, found);
            foreach (Tween t in found)
            {
                t.Kill(complete);
            }
            active.RemoveAll(t => t.dead);
            return found.Count;
        }

        private static void Find(IEnumerable<Tween> tweens, object targetOrId, List<Tween> found)
        {
            foreach (Tween t in tweens)
            {
                if (!t.dead && (ReferenceEquals(t.target, targetOrId) || ReferenceEquals(t.id, targetOrId)))
                {
                    found.Add(t);
                }
                Find(t.Nested, targetOrId, found);
            }
        }

        internal static void Update()
        {
            foreach (Tween t in active.ToArray())
            {
                t.Goto(t.elapsed + (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime));
            }
            active.RemoveAll(t => t.dead);
        }

        internal static void Reset()
        {
            active.Clear();
            updater = null;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InOutSine:
                    return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1);
                case Ease.InOutBack:
                    const float s = 1.70158f * 1.525f;
                    if (t < 0.5f)
                    {
                        return 0.5f * (2 * t) * (2 * t) * ((s + 1) * 2 * t - s);
                    }
                    float u = 2 * t - 2;
                    return 0.5f * (u * u * ((s + 1) * u + s) + 2);
                default:
                    return t;
            }
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        // True: the tween runs on unscaled time, ignoring Time.timeScale.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        // -1 loops forever; each loop restarts from the start value.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        private static Tweener Move(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(target, () => start = get(), e => set(start + (end - start) * e), duration));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Move(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return MoveAxis(target, endValue, duration, 0);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return MoveAxis(target, endValue, duration, 1);
        }

        // One axis (0: x, 1: y) of the position; the other axes keep following the transform.
        private static Tweener MoveAxis(Transform target, float end, float duration, int axis)
        {
            float start = 0;
            return DOTween.Add(new Tweener(target, () => start = axis == 0 ? target.position.x : target.position.y, e =>
            {
                Vector3 p = target.position;
                float v = start + (end - start) * e;
                target.position = axis == 0 ? new Vector3(v, p.y, p.z) : new Vector3(p.x, v, p.z);
            }, duration));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Move(target, () => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);
        }

        // Shakes the rotation by punch and back: vibrato swings that fade out over the duration,
        // the swings past the start scaled by elasticity.
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(target, () => start = target.localEulerAngles, e =>
            {
                float swing = Mathf.Sin(e * vibrato * Mathf.PI);
                target.localEulerAngles = start + punch * (swing < 0 ? swing * elasticity : swing) * (1 - e);
            }, duration));
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
