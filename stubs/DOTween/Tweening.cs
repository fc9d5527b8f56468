// Replacement for DOTween (DG.Tweening): own code, just the local move tween that the drawer uses,
// run as a coroutine on a kept object over the engine's frames.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InOutQuad }

    public delegate void TweenCallback();

    public class Tweener
    {
        /// <summary>
        /// Linear by default, unlike DOTween, which uses OutQuad unless told otherwise.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        public Tweener SetEase(Ease e) { ease = e; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
    }

    public static class ShortcutExtensions
    {
        static TweenRunner runner;

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            if (!runner)
            {
                GameObject go = new GameObject("DOTween");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            Tweener t = new Tweener();
            runner.StartCoroutine(Move(t, target, endValue, duration));
            return t;
        }

        static IEnumerator Move(Tweener t, Transform target, Vector3 end, float duration)
        {
            Vector3 start = target.localPosition;
            // A duration of zero or less never moves the target, unlike DOTween, which jumps to
            // the end value.
            for (float time = 0; time < duration && target;)
            {
                yield return null;
                time += Time.deltaTime;
                float k = Math.Min(time / duration, 1);
                if (t.ease == Ease.InOutQuad) k = k < 0.5f ? 2 * k * k : 1 - 2 * (1 - k) * (1 - k);
                if (target) target.localPosition = start + (end - start) * k;
            }
            if (target) t.onComplete?.Invoke();
        }
    }

    public class TweenRunner : MonoBehaviour { }
}
