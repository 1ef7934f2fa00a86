using UnityEngine;

namespace Cinemachine.Utility
{
    /// <summary>
    /// Extensions for UnityEngine.Quaternion.
    /// </summary>
    public static class UnityQuaternionExtensions
    {
        /// <summary>
        /// A version of Quaternion.Slerp that takes a reference vector for interpolating
        /// the 'up' vector.  In other words, this is exactly like Quaternion.Slerp, except
        /// that instead of taking the shortest arc from qA to qB, the arc is taken such
        /// that the orientation of the 'up' vector is always in the plane defined by referenceUp.
        /// </summary>
        /// <param name="qA"></param>
        /// <param name="qB"></param>
        /// <param name="t"></param>
        /// <param name="up"></param>
        /// <returns>Interpolated value</returns>
        public static Quaternion SlerpWithReferenceUp(Quaternion qA, Quaternion qB, float t, Vector3 up)
        {
            // Project both forward vectors onto the plane normal to up, so the two headings can be
            // compared within that plane.
            Vector3 projA = (qA * Vector3.forward).ProjectOntoPlane(up);
            Vector3 projB = (qB * Vector3.forward).ProjectOntoPlane(up);
            // When either forward is nearly parallel to up, its projection vanishes and
            // LookRotation has no heading to use, so plain Slerp is used instead.
            if (projA.AlmostZero() || projB.AlmostZero())
                return Quaternion.Slerp(qA, qB, t);     // up is parallel to fwd

            // Make a temp Quaternion representing reference from qA to qB
            Quaternion referenceUp = Quaternion.LookRotation(projA, up);
            // Both rotations are expressed relative to A's projected heading, so their Euler
            // angles stay small and near each other. Going back through referenceUp restores world
            // space.
            Quaternion inverseReference = Quaternion.Inverse(referenceUp);
            Quaternion diffA = inverseReference * qA;
            Quaternion diffB = inverseReference * qB;

            // Convert the rotations to eulers, and slerp those
            Vector3 eulerA = diffA.eulerAngles;
            Vector3 eulerB = diffB.eulerAngles;
            // LerpAngle takes each axis the short way round 360 degrees. For example, 350 to 10 at
            // t = 0.5 gives 0, not 180.
            Quaternion e = Quaternion.Euler(
                Mathf.LerpAngle(eulerA.x, eulerB.x, t),
                Mathf.LerpAngle(eulerA.y, eulerB.y, t),
                Mathf.LerpAngle(eulerA.z, eulerB.z, t));

            // Convert back to absolute coords
            return referenceUp * e;
        }

        /// <summary>
        /// Normalize a quaternion.  This ensures that its components are each <= 1
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public static Quaternion Normalized(this Quaternion q)
        {
            // Vector4.normalized gives zero for a near-zero vector, so a degenerate input comes
            // back as an all-zero quaternion, not as identity.
            Vector4 v = new Vector4(q.x, q.y, q.z, q.w).normalized;
            return new Quaternion(v.x, v.y, v.z, v.w);
        }

        /// <summary>
        /// Generate a rotation that, when applied to myself, would transform to target.
        /// </summary>
        /// <param name="orient">My quaternion</param>
        /// <param name="lookAtDir">Direction to look in</param>
        /// <param name="worldUp">Which way is up</param>
        /// <returns>
        /// Returns a Vector2(x, y) of rotation needed to face the target, relative to my rotation.
        /// X is the pitch, Y is the heading.  These are the rotations needed to point myself towards the target.
        /// Amount of roll is not defined.
        /// </returns>
        public static Vector2 GetCameraRotationToTarget(
            this Quaternion orient, Vector3 lookAtDir, Vector3 worldUp)
        {
            // A zero direction has no target, so no rotation is needed.
            if (lookAtDir.AlmostZero())
                return Vector2.zero;
            // Work in orient's local frame, so that both heading and pitch are relative to the
            // current rotation.
            Quaternion toHeadingSpace = Quaternion.Inverse(orient); 
            Vector3 up = toHeadingSpace * worldUp;
            lookAtDir = toHeadingSpace * lookAtDir;
            float heading = 0;
            Vector3 targetDir = lookAtDir.ProjectOntoPlane(up);
            if (!targetDir.AlmostZero())
            {
                Vector3 fwd = Vector3.forward.ProjectOntoPlane(up);
                // Local forward is parallel to up here, so fall back to the projected down or up
                // axis as the heading reference.
                if (fwd.AlmostZero())
                {
                    if (Vector3.Dot(fwd, up) > 0)
                        fwd = Vector3.down.ProjectOntoPlane(up);
                    else
                        fwd = Vector3.up.ProjectOntoPlane(up);
                }
                heading = fwd.SignedAngle(targetDir, up);
            }
            // Pitch is measured after turning by heading around up, using the turned right axis,
            // so that it is independent of the heading. Both values are in degrees.
            Quaternion toPitchSpace = Quaternion.AngleAxis(heading, up);
            float pitch = (toPitchSpace * Vector3.forward).SignedAngle(lookAtDir, toPitchSpace * Vector3.right);
            return new Vector2(pitch, heading);
        }

        /// <summary>
        /// Rotate a quaternion in Heading and Pitch by a Vector2(pitch, heading).
        /// This version defines heading as rotation in world space, and pitch is a local rotation.
        /// Amount of Z roll is not affected.
        /// </summary>
        /// <param name="orient">My quaternion</param>
        /// <param name="rot">X is the pitch, Y is the heading. This is the rotation to apply</param>
        /// <param name="worldUp">Which way is up for heading purposes</param>
        /// <returns>A quaternion with the combined rotations</returns>
        public static Quaternion ApplyCameraRotation(
            this Quaternion orient, Vector2 rot, Vector3 worldUp)
        {
            // Heading is multiplied on the left, so it turns around the world up axis. Pitch is
            // multiplied on the right, so it turns around the local right axis. Swapping the order
            // would mix the two.
            Quaternion pitchSpace = Quaternion.AngleAxis(rot.x, Vector3.right); 
            return  Quaternion.AngleAxis(rot.y, worldUp) * orient * pitchSpace;
        }
    }
}
