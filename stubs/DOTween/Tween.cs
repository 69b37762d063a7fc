// Stand-in for DOTween (DG.Tweening), not served as a package: not its code, only what the game calls.
// A tween moves its target linearly over its duration on the engine's frames and then calls
// OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only LocalAxisAdd is defined here; DOTween's RotateMode also has Fast, FastBeyond360 and
    /// WorldAxisAdd, and gives LocalAxisAdd the same value, 3.
    /// </summary>
    public enum RotateMode { LocalAxisAdd = 3 }

    public class Tween
    {
        private static readonly List<Tween> running = new List<Tween>();

        internal TweenCallback onComplete;
        private readonly Transform target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;

        static Tween()
        {
            EngineHost.Tick += Update;
            EngineHost.Resetting += running.Clear;
        }

        internal Tween(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        private static void Update()
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.target == null)
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += Time.deltaTime;
                // Progress is linear here, unlike DOTween, whose default ease is OutQuad, so
                // in-between positions differ from the library's.
                float k = t.duration <= 0 ? 1f : Mathf.Clamp01(t.elapsed / t.duration);
                t.apply(k);
                if (k < 1f) continue;
                running.Remove(t);
                t.onComplete?.Invoke();
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Transform target, float duration, Action<float> apply) : base(target, duration, apply) { }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return new Tweener(target, duration, k => target.position = Vector3.Lerp(start, endValue, k));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            float start = target.position.y;
            return new Tweener(target, duration, k => { Vector3 p = target.position; p.y = start + (endValue - start) * k; target.position = p; });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.x;
            return new Tweener(target, duration, k => { Vector3 p = target.localPosition; p.x = start + (endValue - start) * k; target.localPosition = p; });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.y;
            return new Tweener(target, duration, k => { Vector3 p = target.localPosition; p.y = start + (endValue - start) * k; target.localPosition = p; });
        }

        /// <summary>Turns by endValue about the local axes (RotateMode.LocalAxisAdd, the one mode the game uses).</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Quaternion startLocal = target.localRotation;
            return new Tweener(target, duration, k => target.localRotation = startLocal * Quaternion.Euler(endValue * k));
        }
    }
}
