// Stand-in for the DOTween plug-in (DG.Tweening): a sequence waits its delay, then plays its
// tweens one after another on the engine clock, each moving its transform with its ease.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only Linear and OutCubic exist here; DOTween's Ease enum has many more curves.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutCubic
    }

    public class Tween
    {
        internal float Duration;
        /// <summary>
        /// A tween never given SetEase plays linear here, where DOTween uses its default ease,
        /// which is OutQuad unless changed in its settings.
        /// </summary>
        internal Ease Ease;
        internal Action<float> Apply;
        internal Action Begin;
    }

    public class Tweener : Tween
    {
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> _tweens = new List<Tween>();
        private float _delay;
        private float _start;

        internal Sequence()
        {
            _start = EngineLoop.Time;
            Action<float> update = null;
            update = time =>
            {
                var elapsed = time - _start - _delay;
                foreach (var tween in _tweens)
                {
                    if (elapsed < 0)
                        return;
                    tween.Begin?.Invoke();
                    tween.Begin = null;
                    var t = tween.Duration <= 0 ? 1f : Math.Min(elapsed / tween.Duration, 1f);
                    tween.Apply(tween.Ease == Ease.OutCubic ? 1f - (float)Math.Pow(1f - t, 3) : t);
                    elapsed -= tween.Duration;
                }
                if (elapsed >= 0)
                    EngineLoop.Updaters.Remove(update);
            };
            EngineLoop.Updaters.Add(update);
        }

        public Sequence SetDelay(float delay)
        {
            _delay = delay;
            return this;
        }

        public Sequence Append(Tween tween)
        {
            _tweens.Add(tween);
            return this;
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            var from = Vector3.zero;
            var tweener = new Tweener { Duration = duration };
            tweener.Begin = () => from = target.localPosition;
            tweener.Apply = t => target.localPosition = Vector3.Lerp(from, endValue, t);
            return tweener;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.Ease = ease;
            return tween;
        }
    }
}
