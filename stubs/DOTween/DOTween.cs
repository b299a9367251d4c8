// Small working replacement for DOTween (not the library): tweens that move a Transform over
// time, driven each frame by the Unity stand-in, and killed by id. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal Action<float> apply;
        internal float duration, elapsed;
        internal bool active = true;

        public object id { get; set; }

        void Complete()
        {
            if (!active) return;
            elapsed = duration;
            Step(0);
        }

        public void Kill(bool complete = false)
        {
            if (complete) Complete();
            active = false;
            DOTween.tweens.Remove(this);
        }

        internal void Step(float dt)
        {
            elapsed += dt;
            apply(duration <= 0 ? 1 : Math.Min(1, elapsed / duration));
            if (elapsed < duration) return;
            active = false;
            DOTween.tweens.Remove(this);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        public static int Kill(object targetOrId, bool complete = false)
        {
            // Only tweens whose id equals the argument are killed here; DOTween also matches a
            // tween's target, which its DOMove sets to the transform.
            List<Tween> killed = tweens.Where(t => Equals(t.id, targetOrId)).ToList();
            foreach (Tween t in killed) t.Kill(complete);
            return killed.Count;
        }

        internal static Tween Add(Tween t)
        {
            if (driver == null)
            {
                tweens.Clear();
                driver = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
            return t;
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in tweens.ToList())
                if (t.active) t.Step(dt);
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        void Update() => DOTween.Update(Time.deltaTime);
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            var t = new Tween { duration = duration };
            t.apply = p =>
            {
                if (target != null) target.position = Vector3.Lerp(start, endValue, p);
            };
            return DOTween.Add(t);
        }
    }
}
