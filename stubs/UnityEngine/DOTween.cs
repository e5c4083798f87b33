// Stands in for the DOTween tweening library: anchored-position tweens of RectTransforms, run on unscaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal Func<float> getter;
        internal Action<float> setter;
        internal float from, to, duration, elapsed;
        internal bool started, killed;
        internal TweenCallback onUpdate, onComplete;
    }

    public class Tweener : Tween
    {
        public Tweener OnUpdate(TweenCallback action)
        {
            onUpdate = action;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class DOTween
    {
        private static readonly List<Tweener> tweens = new List<Tweener>();

        /// <summary>Removes the target's tweens without completing them.</summary>
        public static void Kill(object target)
        {
            // DOTween's Kill also takes a complete flag and returns how many tweens it killed.
            // Here no tween is completed and no count comes back.
            foreach (Tweener t in tweens.FindAll(t => t.target == target))
                t.killed = true;
            tweens.RemoveAll(t => t.killed);
        }

        internal static Tweener To(object target, Func<float> getter, Action<float> setter, float to, float duration)
        {
            var t = new Tweener { target = target, getter = getter, setter = setter, to = to, duration = duration };
            tweens.Add(t);
            return t;
        }

        /// <summary>
        /// Advances every running tween (the start value is taken on its first step; ease out-quad),
        /// calls onUpdate, and at the end onComplete. Tweens made during a step start on the next one.
        /// </summary>
        internal static void Step(float unscaledDelta)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.killed)
                    continue;
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.killed = true;
                    tweens.Remove(t);
                    continue;
                }
                if (!t.started)
                {
                    t.started = true;
                    t.from = t.getter();
                }
                // Elapsed grows by the unscaled step, so setting Time.timeScale to 0 does not
                // pause these tweens; DOTween's tweens follow timeScale by default.
                t.elapsed += unscaledDelta;
                float k = t.duration <= 0 ? 1 : Mathf.Clamp01(t.elapsed / t.duration);
                t.setter(t.from + (t.to - t.from) * (1 - (1 - k) * (1 - k)));
                t.onUpdate?.Invoke();
                if (k < 1 || t.killed)
                    continue;
                t.killed = true;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }

        internal static void Clear()
        {
            foreach (Tweener t in tweens)
                t.killed = true;
            tweens.Clear();
        }
    }

    public static class RectTransformTweenExtensions
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            DOTween.To(target, () => target.anchoredPosition.x,
                x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            DOTween.To(target, () => target.anchoredPosition.y,
                y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration);
    }
}
