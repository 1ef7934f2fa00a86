using UnityEngine;

namespace Cinemachine.Utility
{
    /// <summary>
    /// Extensions for UnityEngine.Rect.
    /// </summary>
    public static class UnityRectExtensions
    {
        /// <summary>
        /// Return a rectangle that has grown by amount on all sides.
        /// </summary>
        /// <param name="r"></param>
        /// <param name="delta"></param>
        /// <returns>Inflated Rectangle</returns>
        public static Rect Inflated(this Rect r, Vector2 delta)
        {
            // Each side moves out by delta, so the size grows by twice delta. For example,
            // (0,0,10,4) with delta (1,2) becomes (-1,-2,12,8). A negative delta shrinks the
            // rectangle.
            return new Rect(r.xMin - delta.x, r.yMin - delta.y,
                r.width + delta.x * 2, r.height + delta.y * 2);
        }
    }
}
