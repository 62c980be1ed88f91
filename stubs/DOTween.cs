// Stand-in for DOTween (DG.Tweening); not the library. The few tweens the game uses, run by the engine
// stand-in's frame in scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutBounce, InBounce }

    public class Tweener
    {
        internal static readonly List<Tweener> running = new List<Tweener>();
        readonly float _duration;
        readonly Func<Action<float>> _begin;
        Action<float> _apply;
        float _delay, _elapsed;
        Ease _ease;
        Action _onComplete;

        /// <summary>begin runs when the delay is over: it reads the start value and returns the setter.</summary>
        internal Tweener(float duration, Func<Action<float>> begin)
        {
            _duration = duration;
            _begin = begin;
            running.Add(this);
        }

        /// <summary>
        /// An ease that is never set stays Linear here, unlike DOTween, whose default is OutQuad.
        /// </summary>
        public Tweener SetEase(Ease ease) { _ease = ease; return this; }
        public Tweener SetDelay(float delay) { _delay = delay; return this; }
        public Tweener OnComplete(Action action) { _onComplete = action; return this; }

        internal static void Update(float dt)
        {
            foreach (Tweener t in running.ToArray())
                if (t.Step(dt)) running.Remove(t);
        }

        bool Step(float dt)
        {
            if (_delay > 0)
            {
                _delay -= dt;
                return false;
            }
            _apply = _apply ?? _begin();
            _elapsed += dt;
            float k = Math.Min(_elapsed / _duration, 1);
            _apply(_ease == Ease.OutBounce ? Bounce(k) : _ease == Ease.InBounce ? 1 - Bounce(1 - k) : k);
            if (k < 1) return false;
            _onComplete?.Invoke();
            return true;
        }

        static float Bounce(float k)
        {
            if (k < 1 / 2.75f) return 7.5625f * k * k;
            if (k < 2 / 2.75f) return 7.5625f * (k -= 1.5f / 2.75f) * k + 0.75f;
            if (k < 2.5f / 2.75f) return 7.5625f * (k -= 2.25f / 2.75f) * k + 0.9375f;
            return 7.5625f * (k -= 2.625f / 2.75f) * k + 0.984375f;
        }
    }

    public static class ShortcutExtensions
    {
        static Action<float> Between(float from, float to, Action<float> set) => k => set(from + (to - from) * k);

        public static Tweener DOScale(this Transform t, float to, float duration) =>
            new Tweener(duration, () => Between(t.localScale.x, to, v => t.localScale = new Vector3(v, v, v)));

        /// <summary>
        /// Snapping is ignored here, unlike DOTween, which rounds to whole values when it is true.
        /// </summary>
        public static Tweener DOMoveY(this Transform t, float to, float duration, bool snapping = false) =>
            new Tweener(duration, () => Between(t.position.y, to, v => t.position = new Vector3(t.position.x, v, t.position.z)));

        public static Tweener DOAnchorPosY(this RectTransform t, float to, float duration) =>
            new Tweener(duration, () => Between(t.anchoredPosition.y, to, v => t.anchoredPosition = new Vector2(t.anchoredPosition.x, v)));

        /// <summary>Shakes around the start position, less and less, and ends where it started.</summary>
        public static Tweener DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping) =>
            new Tweener(duration, () =>
            {
                // Vibrato, randomness and snapping are ignored here; each step jumps to a new
                // random x and y offset.
                Vector3 from = t.position;
                return k => t.position = from + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)) * (strength * (1 - k));
            });
    }
}
