// The part of the Cinemachine package's utilities that the project's UnityQuaternionExtensions calls
// and that is not in the project: vector helpers for a near-zero test, a projection onto a plane
// and a signed angle about a reference normal.
using UnityEngine;

namespace Cinemachine.Utility
{
    public static class UnityVectorExtensions
    {
        /// <summary>Below this, a length counts as zero.</summary>
        public const float Epsilon = 0.0001f;

        public static bool AlmostZero(this Vector3 v)
        {
            return v.sqrMagnitude < (Epsilon * Epsilon);
        }

        /// <summary>The vector less its part along planeNormal (which need not be of unit length).</summary>
        public static Vector3 ProjectOntoPlane(this Vector3 vector, Vector3 planeNormal)
        {
            float sqr = planeNormal.sqrMagnitude;
            if (sqr < Epsilon * Epsilon)
                return vector;
            return vector - planeNormal * (Vector3.Dot(vector, planeNormal) / sqr);
        }

        /// <summary>Degrees from one vector to the other, positive when turning about refNormal.</summary>
        public static float SignedAngle(this Vector3 from, Vector3 to, Vector3 refNormal)
        {
            return Vector3.SignedAngle(from, to, refNormal);
        }
    }
}
