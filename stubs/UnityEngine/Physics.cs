// Stand-in for the Unity engine (not Unity itself): colliders, rigidbodies and ray casts. There is no
// simulation; a ray cast is real geometry against the live colliders' boxes and spheres, by layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Nothing in this stub simulates physics: the enum values are only stored, and a ray cast
    /// tests the live colliders' geometry directly.
    /// </summary>
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
    public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2, ContinuousSpeculative = 3 }

    public struct LayerMask
    {
        private int m_Mask;
        private static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast"; s_Names[4] = "Water"; s_Names[5] = "UI";
        }

        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        /// <summary>Names a layer (the project's layer list; the player sets the game's names).</summary>
        public static void SetLayerName(int layer, string name) { s_Names[layer] = name; }

        // A name not listed yet gets the next free user layer (8..31), so each name keeps one layer.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            for (int i = 0; i < 32; i++) if (s_Names[i] == layerName) return i;
            // An unknown name is given the next free user layer here, unlike Unity, where
            // NameToLayer returns -1 for any layer not defined in the project.
            for (int i = 8; i < 32; i++)
                if (s_Names[i] == null) { s_Names[i] = layerName; return i; }
            return -1;
        }
        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? s_Names[layer] ?? "" : ""; }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
        public Rigidbody rigidbody { get { return m_Collider == null ? null : m_Collider.attachedRigidbody; } }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        /// <summary>
        /// This is always zero in this stub, unlike Unity, which gives the UV at the hit point on a
        /// mesh collider.
        /// </summary>
        public Vector2 textureCoord { get { return Vector2.zero; } }
        public int triangleIndex { get { return -1; } }
    }

    public class PhysicMaterial : Object
    {
        public float bounciness { get; set; }
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public float contactOffset { get; set; } = 0.01f;
        public PhysicMaterial material { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        /// <summary>
        /// Colliders that do not override this are tested as a point-sized box here, unlike Unity,
        /// which tests their real shape.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        // Where the ray meets this collider (world space), if it does within maxDistance.
        internal virtual bool Hit(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            if (!bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            hit.m_Collider = this;
            hit.distance = d;
            hit.point = ray.GetPoint(d);
            // The normal is the reversed ray direction in this stub, unlike Unity, which gives the
            // surface normal at the hit point.
            hit.normal = -ray.direction;
            return true;
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Hit(ray, maxDistance, out hitInfo); }
        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }
        public Vector3 ClosestPoint(Vector3 position) { return bounds.ClosestPoint(position); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                Vector3 e = size * 0.5f;
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return b;
            }
        }

        // The ray in the box's own space against the box.
        internal override bool Hit(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 far = transform.InverseTransformPoint(ray.GetPoint(1f));
            Vector3 dir = far - o;
            var local = new Bounds(center, size);
            var r = new Ray(o, dir);
            if (dir.sqrMagnitude < 1e-12f || !local.IntersectRay(r, out float d)) return false;
            Vector3 worldPoint = transform.TransformPoint(r.GetPoint(d));
            float dist = Vector3.Distance(ray.origin, worldPoint);
            if (dist > maxDistance) return false;
            hit.m_Collider = this;
            hit.point = worldPoint;
            hit.distance = dist;
            // The normal is the reversed ray direction here, unlike Unity, which gives the normal
            // of the box face that was hit.
            hit.normal = -ray.direction;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        private float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
        public override Bounds bounds { get { float r = WorldRadius; return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2f); } }

        internal override bool Hit(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 c = transform.TransformPoint(center);
            float r = WorldRadius;
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r;
            float disc = b * b - q;
            if (disc < 0f) return false;
            float t = -b - Mathf.Sqrt(disc);
            // An origin inside the sphere counts as a hit at distance 0 here, unlike Unity, whose
            // ray casts do not detect a collider that contains the origin.
            if (t < 0f) t = q <= 0f ? 0f : -b + Mathf.Sqrt(disc);
            if (t < 0f || t > maxDistance) return false;
            hit.m_Collider = this;
            hit.distance = t;
            hit.point = ray.GetPoint(t);
            hit.normal = (hit.point - c).normalized;
            return true;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        /// <summary>
        /// A capsule is cast against and overlapped as this box, and the box ignores rotation,
        /// unlike Unity, which uses the real capsule shape.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = new Vector3(radius * 2f, radius * 2f, radius * 2f);
                s[direction] = Mathf.Max(height, radius * 2f);
                return new Bounds(transform.TransformPoint(center), Vector3.Scale(s, transform.lossyScale));
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
        public override Bounds bounds
        {
            get
            {
                if (sharedMesh == null || sharedMesh.vertices.Length == 0) return new Bounds(transform.position, Vector3.zero);
                var b = new Bounds(transform.TransformPoint(sharedMesh.vertices[0]), Vector3.zero);
                foreach (Vector3 v in sharedMesh.vertices) b.Encapsulate(transform.TransformPoint(v));
                return b;
            }
        }
    }

    public class TerrainCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public bool freezeRotation { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public Vector3 centerOfMass { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        /// <summary>
        /// This moves the transform at once, unlike Unity, which moves a kinematic body during the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
        // Forces change the velocity as the mode says; nothing integrates it (no simulation runs).
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                // The velocity changes at once here, unlike Unity, which applies the force during
                // the next physics step.
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        /// <summary>
        /// The torque methods and AddExplosionForce do nothing in this stub, unlike Unity, where
        /// they change the body's motion.
        /// </summary>
        public void AddTorque(Vector3 torque) { }
        public void AddTorque(Vector3 torque, ForceMode mode) { }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }
        public bool IsSleeping() { return velocity == Vector3.zero && angularVelocity == Vector3.zero; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Collider thisCollider { get; set; }
        public Collider otherCollider { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        public Vector3 relativeVelocity { get; set; }
        /// <summary>
        /// Contacts stay empty and relativeVelocity stays zero here, unlike Unity, which fills both
        /// for each collision.
        /// </summary>
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool autoSimulation { get; set; } = true;

        // Every hit along the ray by the enabled colliders of active objects on the masked layers, nearest first.
        private static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction triggers)
        {
            var hits = new List<RaycastHit>();
            bool hitTriggers = triggers == QueryTriggerInteraction.Collide || (triggers == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (Object o in Object.Live(typeof(Collider), false))
            {
                var c = (Collider)o;
                if (!c.enabled || (c.isTrigger && !hitTriggers)) continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.Hit(ray, maxDistance, out RaycastHit h)) hits.Add(h);
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        public static bool Raycast(Ray ray) { return Raycast(ray, out RaycastHit h, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float maxDistance) { return Raycast(ray, out RaycastHit h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) { return Raycast(ray, out RaycastHit h, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            var hits = Cast(ray, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(new Ray(origin, direction)); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(new Ray(origin, direction), maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }

        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return RaycastAll(ray, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            return Cast(ray, maxDistance, layerMask, queryTriggerInteraction).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return RaycastAll(new Ray(origin, direction), maxDistance, layerMask); }
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance, int layerMask)
        {
            var hits = Cast(ray, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal);
            int n = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = hits[i];
            return n;
        }

        public static bool Linecast(Vector3 start, Vector3 end) { return Linecast(start, end, out RaycastHit h, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { return Linecast(start, end, out RaycastHit h, layerMask); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            return Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), layerMask);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            var l = new List<Collider>();
            foreach (Object o in Object.Live(typeof(Collider), false))
            {
                var c = (Collider)o;
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // This tests the collider's bounding box, not its real shape as Unity does, so it
                // can report colliders the sphere does not touch.
                if (c.bounds.SqrDistance(position) <= radius * radius) l.Add(c);
            }
            return l.ToArray();
        }

        private static readonly HashSet<(Collider, Collider)> s_Ignored = new HashSet<(Collider, Collider)>();
        private static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
        {
            if (ignore) { s_Ignored.Add((collider1, collider2)); s_Ignored.Add((collider2, collider1)); }
            else { s_Ignored.Remove((collider1, collider2)); s_Ignored.Remove((collider2, collider1)); }
        }

        // After each fixed step: pairs whose boxes overlap, where one has a rigidbody, get
        // OnTriggerEnter/Stay/Exit (one is a trigger) or OnCollisionEnter/Stay/Exit (neither is).
        internal static void StepContacts()
        {
            bool anyBody = false;
            foreach (Object o in Object.Live(typeof(Rigidbody), false)) { anyBody = true; break; }
            if (!anyBody && s_Touching.Count == 0) return;
            var all = new List<Collider>();
            foreach (Object o in Object.Live(typeof(Collider), false))
            {
                var c = (Collider)o;
                if (c.enabled) all.Add(c);
            }
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in all)
            {
                if (a.attachedRigidbody == null) continue;
                Bounds ba = a.bounds;
                foreach (Collider b in all)
                {
                    if ((object)a == b || a.gameObject == b.gameObject) continue;
                    if (b.attachedRigidbody != null && b.GetInstanceID() < a.GetInstanceID()) continue;
                    if (s_Ignored.Contains((a, b))) continue;
                    // Overlap is judged by bounding boxes here, unlike Unity, which uses the
                    // colliders' real shapes.
                    if (!ba.Intersects(b.bounds)) continue;
                    now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            }
            foreach (var p in now) Contact(p, s_Touching.Contains(p) ? "Stay" : "Enter");
            foreach (var p in s_Touching) if (!now.Contains(p) && p.Item1 && p.Item2) Contact(p, "Exit");
            s_Touching = now;
        }

        private static void Contact((Collider, Collider) pair, string phase)
        {
            Collider a = pair.Item1, b = pair.Item2;
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.Deliver("OnTrigger" + phase, b);
                if (b) b.gameObject.Deliver("OnTrigger" + phase, a);
            }
            else
            {
                a.gameObject.Deliver("OnCollision" + phase, new Collision { collider = b });
                if (b) b.gameObject.Deliver("OnCollision" + phase, new Collision { collider = a });
            }
        }
        /// <summary>
        /// Layer pairs are never ignored in this stub, unlike Unity, so colliders on those layers
        /// still get contact messages.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2) { }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
        /// <summary>
        /// Simulate does nothing here, unlike Unity, which advances the simulation by the given
        /// step.
        /// </summary>
        public static void Simulate(float step) { }
        public static void SyncTransforms() { }
    }
}
