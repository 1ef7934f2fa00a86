// Part of the DOTween stand-in (see Tween.cs): the tweens the game starts on transforms and
// cameras, and DOKill, which ends every tween started on a target.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions
    {
        internal static Tweener Make(object target, float duration, Action onStart, Action<float> apply, Func<float> distance)
        {
            Tweener tween = new Tweener();
            tween.target = target;
            tween.duration = duration;
            tween.onStart = onStart;
            tween.apply = apply;
            tween.distance = distance;
            return TweenManager.Add(tween);
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return Make(target, duration, () => from = target.position,
                t => target.position = Snap(Vector3.LerpUnclamped(from, endValue, t), snapping),
                () => Vector3.Distance(from, endValue));
        }

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return Make(target, duration, () => from = target.position.z,
                t =>
                {
                    Vector3 p = target.position;
                    float z = Mathf.LerpUnclamped(from, endValue, t);
                    p.z = snapping ? Mathf.Round(z) : z;
                    target.position = p;
                },
                () => Mathf.Abs(endValue - from));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.one;
            return Make(target, duration, () => from = target.localScale,
                t => target.localScale = Vector3.LerpUnclamped(from, endValue, t),
                () => Vector3.Distance(from, endValue));
        }

        /// <summary>The same scale on all three axes.</summary>
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// The mode argument is ignored, and the rotation always slerps the short way to the
        /// target; DOTween uses RotateMode to also allow turns beyond 360 degrees or rotations
        /// added to the current one.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = Quaternion.identity;
            Quaternion to = Quaternion.Euler(endValue);
            return Make(target, duration, () => from = target.rotation,
                t => target.rotation = Quaternion.SlerpUnclamped(from, to, t),
                () => Quaternion.Angle(from, to));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = Quaternion.identity;
            Quaternion to = Quaternion.Euler(endValue);
            return Make(target, duration, () => from = target.localRotation,
                t => target.localRotation = Quaternion.SlerpUnclamped(from, to, t),
                () => Quaternion.Angle(from, to));
        }

        /// <summary>Moves to endValue in numJumps arcs that rise jumpPower above the straight line.</summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            // DOTween builds a jump as a Sequence and returns that, while this stub returns one
            // Tweener that adds the arc to a straight move.
            Vector3 from = Vector3.zero;
            int jumps = Math.Max(1, numJumps);
            return Make(target, duration, () => from = target.position,
                t =>
                {
                    Vector3 p = Vector3.LerpUnclamped(from, endValue, t);
                    float phase = t * jumps;
                    phase -= Mathf.Floor(phase);
                    if (t < 1f)
                        p.y += 4f * jumpPower * phase * (1f - phase);
                    target.position = Snap(p, snapping);
                },
                () => Vector3.Distance(from, endValue));
        }

        /// <summary>
        /// Shakes the rotation by up to strength degrees, vibrato times a second, fading to the
        /// rotation it started from.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f)
        {
            Quaternion from = Quaternion.identity;
            System.Random random = new System.Random();
            Vector3 axis = Vector3.up;
            int lastStep = -1;
            Tweener tween = Make(target, duration, () => from = target.localRotation,
                t =>
                {
                    if (t >= 1f)
                    {
                        target.localRotation = from;
                        return;
                    }
                    int step = (int)(t * duration * vibrato);
                    if (step != lastStep)
                    {
                        lastStep = step;
                        float spread = randomness * Mathf.Deg2Rad;
                        float a = (float)(random.NextDouble() * 2.0 - 1.0) * spread;
                        float b = (float)(random.NextDouble() * 2.0 - 1.0) * spread;
                        axis = new Vector3(Mathf.Sin(a), Mathf.Cos(a), Mathf.Sin(b)).normalized;
                    }
                    float angle = strength * (1f - t) * Mathf.Sin(t * duration * vibrato * Mathf.PI * 2f);
                    target.localRotation = from * Quaternion.AngleAxis(angle, axis);
                }, null);
            tween.ease = Ease.Linear;
            return tween;
        }

        /// <summary>
        /// Follows the waypoints from the transform's own position; CatmullRom curves through them.
        /// Speed-based, the duration is a speed along the path.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // pathMode, resolution and gizmoColor are never read here; DOTween uses resolution to
            // sample CatmullRom paths and gizmoColor to draw the path in the editor.
            List<Vector3> points = new List<Vector3>();
            float length = 0f;
            return Make(target, duration, () =>
                {
                    points.Clear();
                    length = 0f;
                    points.Add(target.position);
                    foreach (Vector3 p in path)
                    {
                        if (p != points[points.Count - 1])
                            points.Add(p);
                    }
                    const int samples = 64;
                    Vector3 prev = points[0];
                    for (int i = 1; i <= samples; i++)
                    {
                        Vector3 cur = PointOnPath(points, pathType, (float)i / samples);
                        length += Vector3.Distance(prev, cur);
                        prev = cur;
                    }
                },
                t => target.position = PointOnPath(points, pathType, t),
                () => length);
        }

        static Vector3 PointOnPath(List<Vector3> points, PathType pathType, float t)
        {
            if (points.Count == 1)
                return points[0];
            int segments = points.Count - 1;
            float f = Mathf.Clamp01(t) * segments;
            int i = Math.Min((int)f, segments - 1);
            float u = f - i;
            Vector3 p1 = points[i];
            Vector3 p2 = points[i + 1];
            if (pathType == PathType.Linear)
                return Vector3.LerpUnclamped(p1, p2, u);
            Vector3 p0 = i > 0 ? points[i - 1] : p1;
            Vector3 p3 = i + 2 < points.Count ? points[i + 2] : p2;
            float u2 = u * u;
            float u3 = u2 * u;
            return 0.5f * ((2f * p1) + (-p0 + p2) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (-p0 + 3f * p1 - 3f * p2 + p3) * u3);
        }

        /// <summary>Ends every tween started on this target; complete sends them to their end first.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenManager.Kill(target, complete);
        }
    }
}
