// Stands in for DOTween (Demigiant): tweens of transforms and UI images that run on the player loop, reach
// their end value when their time has passed, then run their callbacks; ids, loops, eases, Rewind and Kill as
// the game calls them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only two of DOTween's loop types are defined here; DOTween also has Incremental.
    /// </summary>
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>
    /// Only two of DOTween's many eases are defined. Evaluate applies OutQuad's curve and treats
    /// every other value as linear.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad
    }

    /// <summary>
    /// Only two of DOTween's four rotate modes are defined; FastBeyond360 and WorldAxisAdd are
    /// missing.
    /// </summary>
    public enum RotateMode
    {
        Fast,
        LocalAxisAdd
    }

    public abstract class Tween
    {
        internal object id;
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal float elapsed;
        internal bool active = true;

        /// <summary>Sets the target to the eased position (0 = start, 1 = end).</summary>
        internal abstract void Apply(float position);

        internal void Goto(float time)
        {
            int loop = duration > 0 ? (int)(time / duration) : 0;
            float t = duration > 0 ? (time - loop * duration) / duration : 1;
            if (loops >= 0 && loop >= loops)
            {
                loop = loops - 1;
                t = 1;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                t = 1 - t;
            }
            Apply(Evaluate(t));
        }

        private float Evaluate(float t)
        {
            if (ease == Ease.OutQuad)
            {
                return -t * (t - 2);
            }
            return t;
        }

        internal bool IsDone
        {
            get { return loops >= 0 && elapsed >= duration * loops; }
        }
    }

    public class Tweener : Tween
    {
        private readonly Action<float> apply;

        internal Tweener(object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
        }

        internal override void Apply(float position)
        {
            apply(position);
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static bool hooked;
        private static readonly Action reset = tweens.Clear;

        /// <summary>Kills the tweens with this id or target; with complete, sends them to their end first.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int killed = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && (Equals(t.id, targetOrId) || Equals(t.target, targetOrId)))
                {
                    Kill(t, complete);
                    killed++;
                }
            }
            return killed;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (!hooked)
            {
                hooked = true;
                AssetsLoop.Tick += Update;
            }
            AssetsLoop.Keep(reset);
            tweens.Add(tween);
            return tween;
        }

        internal static void Kill(Tween tween, bool complete)
        {
            if (!tween.active)
            {
                return;
            }
            tween.active = false;
            tweens.Remove(tween);
            if (complete)
            {
                tween.Goto(tween.loops >= 0 ? tween.duration * tween.loops : tween.duration);
                Complete(tween);
            }
        }

        private static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active)
                {
                    continue;
                }
                UnityEngine.Object o = t.target as UnityEngine.Object;
                if (o == null)
                {
                    // The target was destroyed: the tween goes with it, as in DOTween's safe mode.
                    t.active = false;
                    tweens.Remove(t);
                    continue;
                }
                t.elapsed += deltaTime;
                t.Goto(t.elapsed);
                if (t.IsDone)
                {
                    t.active = false;
                    tweens.Remove(t);
                    Complete(t);
                }
            }
        }

        private static void Complete(Tween tween)
        {
            if (tween.onComplete == null)
            {
                return;
            }
            try
            {
                tween.onComplete();
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: an error inside a tween callback was silently taken care of > " + e.Message);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            t.id = objectId;
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Kills the tween; a null tween is left alone.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null)
            {
                return;
            }
            DOTween.Kill(t, complete);
        }

        /// <summary>Sends the tween back to its start (DOTween also pauses it); a null or killed tween is left alone.</summary>
        public static void Rewind(this Tween t)
        {
            if (t == null || !t.active)
            {
                return;
            }
            t.elapsed = 0;
            t.Goto(0);
        }
    }
}
