// Part of the DOTween stand-in (see Tween.cs): the list of running tweens, moved on every frame by
// the Update of a hidden object that the first tween creates and that survives scene loads.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenRunner runner;

        internal static T Add<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                // No runner (first tween, or the world was torn down): older tweens are gone with it.
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            Tween[] running = tweens.ToArray();
            foreach (Tween tween in running)
            {
                if (!tween.Advance(tween.ignoreTimeScale ? unscaledDeltaTime : deltaTime))
                    tweens.Remove(tween);
            }
        }

        /// <summary>Ends every tween of a target; returns how many there were.</summary>
        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.active && Equals(tween.target, target))
                {
                    tweens.Remove(tween);
                    tween.Finish(complete);
                    count++;
                }
            }
            return count;
        }

        internal static void Kill(Tween tween, bool complete)
        {
            tweens.Remove(tween);
            tween.Finish(complete);
        }
    }

    class TweenRunner : MonoBehaviour
    {
        void Update()
        {
            TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }

    public static class DOTween
    {
        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
        public static bool useSafeMode = true;

        /// <summary>Takes the settings; tweens are never recycled here.</summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            if (useSafeMode.HasValue)
                DOTween.useSafeMode = useSafeMode.Value;
            if (logBehaviour.HasValue)
                DOTween.logBehaviour = logBehaviour.Value;
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after delay seconds, by real time when ignoreTimeScale is set.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Tweener tween = new Tweener();
            tween.delay = delay;
            tween.ignoreTimeScale = ignoreTimeScale;
            tween.onComplete = callback;
            return TweenManager.Add(tween);
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
                TweenManager.Kill(t, complete);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>-1 loops for ever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>The duration given to the tween is then a speed, units (or degrees) a second.</summary>
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween
        {
            t.speedBased = isSpeedBased;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
