// Stand-in for DOTween (DG.Tweening), written from the game's callers: tweens of a transform's
// position, rotation and scale, of a camera's field of view, along a path, a jump, a shake and a
// delayed call. Each tween runs over the frame loop (a hidden object's Update, see TweenManager),
// eases, loops, may wait a delay or run by speed, and calls its OnComplete when it ends.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutQuad,
        OutCubic
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum RotateMode
    {
        Fast
    }

    public enum PathType
    {
        Linear,
        CatmullRom
    }

    public enum PathMode
    {
        Ignore,
        Full3D
    }

    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly
    }

    /// <summary>
    /// One running tween. The shortcut that makes it gives the start step (reads the start value
    /// when the delay is over), the apply step (sets the value for an eased position 0..1) and,
    /// for speed-based tweens, the distance the tween covers.
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool speedBased;
        internal bool ignoreTimeScale;
        internal TweenCallback onComplete;
        internal Action onStart;
        internal Action<float> apply;
        internal Func<float> distance;

        internal bool active = true;
        bool started;
        float delayElapsed;
        float elapsed;
        int completedLoops;

        /// <summary>Moves the tween on by dt seconds; returns false once it has ended.</summary>
        internal bool Advance(float dt)
        {
            if (!active)
                return false;
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay)
                    return true;
                dt = delayElapsed - delay;
            }
            if (!started)
            {
                started = true;
                if (onStart != null)
                    onStart();
                if (speedBased && distance != null)
                    duration = duration > 0f ? distance() / duration : 0f;
            }

            elapsed += dt;
            while (duration > 0f && elapsed >= duration && (loops < 0 || completedLoops + 1 < loops))
            {
                elapsed -= duration;
                completedLoops++;
            }
            if (duration <= 0f || (loops >= 0 && completedLoops + 1 >= loops && elapsed >= duration))
            {
                Goto(1f, completedLoops);
                Finish(true);
                return false;
            }
            Goto(elapsed / duration, completedLoops);
            return true;
        }

        void Goto(float position, int loop)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                position = 1f - position;
            if (apply != null)
                apply(EaseCurve.Evaluate(ease, position));
        }

        /// <summary>Ends the tween; a completed one first reaches its end value and calls OnComplete.</summary>
        internal void Finish(bool complete)
        {
            if (!active)
                return;
            active = false;
            if (!complete)
                return;
            if (!started)
            {
                started = true;
                if (onStart != null)
                    onStart();
            }
            if (apply != null)
                Goto(1f, loops > 0 ? loops - 1 : 0);
            if (onComplete != null)
                onComplete();
        }
    }

    public class Tweener : Tween
    {
    }

    static class EaseCurve
    {
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutCubic:
                    {
                        float u = t - 1f;
                        return u * u * u + 1f;
                    }
                default:
                    return -t * (t - 2f);
            }
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
        public bool snapping;
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
    }
}
