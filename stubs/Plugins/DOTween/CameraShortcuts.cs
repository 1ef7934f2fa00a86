// Part of the DOTween stand-in (see Tween.cs): the camera tweens the game starts.
using UnityEngine;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions
    {
        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            float from = 0f;
            return ShortcutExtensions.Make(target, duration, () => from = target.fieldOfView,
                t => target.fieldOfView = Mathf.LerpUnclamped(from, endValue, t),
                () => Mathf.Abs(endValue - from));
        }
    }
}
