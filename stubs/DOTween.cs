// Stand-in for the DOTween tweening library (DG.Tweening): not DOTween, only the tweens src/ calls.
// A tween moves its value evenly with game time, driven by the host's frames, and calls OnComplete
// when done; a tween whose target is destroyed ends.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        private readonly Object target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;
        internal TweenCallback onComplete;

        internal Tween(Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        internal static void Tick(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                if (!tween.target)
                {
                    running.Remove(tween);
                    continue;
                }
                tween.elapsed += deltaTime;
                // Progress here is linear, whereas DOTween eases with OutQuad by default.
                float done = tween.duration > 0f ? Math.Min(1f, tween.elapsed / tween.duration) : 1f;
                tween.apply(done);
                if (done < 1f) continue;
                running.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }

    public static class TweenExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            // The start value is read when the tween is created, while DOTween reads it when the
            // tween starts on its first update.
            Vector3 start = target.position;
            return new Tween(target, duration, done => target.position = start + (endValue - start) * done);
        }

        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color s = target.color;
            return new Tween(target, duration, done => target.color = new Color(
                s.r + (endValue.r - s.r) * done, s.g + (endValue.g - s.g) * done, s.b + (endValue.b - s.b) * done, s.a + (endValue.a - s.a) * done));
        }

        public static Tween DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            float start = target.anchoredPosition.y;
            return new Tween(target, duration, done => target.anchoredPosition = new Vector2(target.anchoredPosition.x, start + (endValue - start) * done));
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
