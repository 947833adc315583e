// Stand-in for DOTween (DG.Tweening): only the members the UI scripts call. A tween jumps to its end value on the
// next frame (DOTween.ManualUpdate, called by the host) and then runs its callbacks; an endless loop rests at its start.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>
    /// Each tween joins a shared active list when built; the host's ManualUpdate finishes every
    /// listed tween at once, a sequence finishes its members in order, and DOKill finds tweens by
    /// their target.
    /// </summary>
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        internal object target;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool autoKill = true;
        internal bool relative;
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        internal bool done;
        internal bool inSequence;

        internal Tween() { DOTween.active.Add(this); }

        // Sets the value at progress t (0 start, 1 end).
        internal abstract void Apply(float t);

        internal void Finish()
        {
            if (done) return;
            done = true;
            DOTween.active.Remove(this);
            bool endless = loops < 0;
            Apply(endless || (loopType == LoopType.Yoyo && loops % 2 == 0) ? 0f : 1f);
            if (!endless && onComplete != null) onComplete();
        }

        public int Loops() { return loops; }
        public void Complete() { Finish(); }
        public void Kill(bool complete = false)
        {
            if (complete) Finish();
            done = true;
            DOTween.active.Remove(this);
        }
    }

    public class Tweener : Tween
    {
        internal Action<float, bool> apply;
        internal override void Apply(float t) { apply(t, relative); }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<object> m_items = new List<object>();

        internal override void Apply(float t)
        {
            foreach (object item in m_items)
                if (item is Tween tw) tw.Finish();
                else ((TweenCallback)item)();
        }

        // A sequence that has played takes nothing more; the tween given then plays on its own.
        public Sequence Append(Tween t) { return Add(t); }
        /// <summary>
        /// In this stub atPosition is ignored and the tween just joins the end of the list; in
        /// DOTween it starts at that time in the sequence, alongside the others.
        /// </summary>
        public Sequence Insert(float atPosition, Tween t) { return Add(t); }
        public Sequence AppendCallback(TweenCallback callback) { if (!done) m_items.Add(callback); return this; }

        private Sequence Add(Tween t)
        {
            if (done || t == null || t.inSequence) return this;
            t.inSequence = true;
            DOTween.active.Remove(t);
            m_items.Add(t);
            return this;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence() { return new Sequence(); }

        public static Tweener To(Core.DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return new Tweener { apply = (t, rel) => setter(startValue + ((rel ? startValue + endValue : endValue) - startValue) * t) };
        }

        // Host hook (as in DOTween's manual update mode): completes every tween started before this frame ends.
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in active.ToArray()) t.Finish();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        /// <summary>
        /// In this stub the flag is stored but never read, so a finished tween is always dropped;
        /// DOTween keeps a tween with autoKill off after it completes, so it can be played again.
        /// </summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener Vector(Transform target, Vector3 end, Func<Transform, Vector3> get, Action<Transform, Vector3> set)
        {
            Vector3 start = get(target);
            return new Tweener
            {
                target = target,
                apply = (t, rel) => set(target, start + ((rel ? start + end : end) - start) * t)
            };
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, endValue, tr => tr.localScale, (tr, v) => tr.localScale = v);
        }
        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            Vector3 s = target.localScale;
            return Vector(target, new Vector3(s.x, endValue, s.z), tr => tr.localScale, (tr, v) => tr.localScale = new Vector3(tr.localScale.x, v.y, tr.localScale.z));
        }
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            Vector3 p = target.position;
            return Vector(target, new Vector3(p.x, endValue, p.z), tr => tr.position, (tr, v) => tr.position = new Vector3(tr.position.x, v.y, tr.position.z));
        }
        public static Tweener DOBlendableLocalRotateBy(this Transform target, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = target.localEulerAngles;
            return new Tweener { target = target, apply = (t, rel) => target.localEulerAngles = start + byValue * t };
        }
        public static Tweener DOFade(this TMP_Text target, float endValue, float duration)
        {
            float start = target.alpha;
            return new Tweener { target = target, apply = (t, rel) => target.alpha = start + ((rel ? start + endValue : endValue) - start) * t };
        }

        // Kills the tweens started on this target; returns how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in DOTween.active.ToArray())
                if (ReferenceEquals(t.target, target)) { t.Kill(complete); n++; }
            return n;
        }
    }
}
