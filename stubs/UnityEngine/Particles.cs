// Stand-in for the Unity engine (not Unity itself): particle systems. No particle is drawn; a system
// keeps its settings and knows from Time whether it plays and is alive (duration, looping, lifetime).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }
    public enum ParticleSystemStopAction { None = 0, Disable = 1, Destroy = 2, Callback = 3 }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }
    public enum ParticleSystemShapeType { Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Mesh = 6, Circle = 10, Edge = 12 }

    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public Mesh mesh { get; set; }
        public Material trailMaterial { get; set; }
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
        public float minParticleSize { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
        public int sortingFudge { get; set; }
    }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 velocity { get; set; }
        public Component colliderComponent { get; set; }
    }

    public static class ParticlePhysicsExtensions
    {
        /// <summary>
        /// Always empties the list and reports no events; Unity fills it with the collisions the
        /// system had with the given object.
        /// </summary>
        public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            return 0;
        }
        /// <summary>
        /// Always 0; Unity returns how many collision events the system holds.
        /// </summary>
        public static int GetSafeCollisionEventSize(this ParticleSystem ps) { return 0; }
    }

    public sealed class ParticleSystem : Component
    {
        private float m_PlayStart = -1f;
        private float m_StopTime = -1f;
        private bool m_Paused;
        private int m_Emitted;

        internal float m_Duration = 5f, m_SimSpeed = 1f;
        internal bool m_Loop = true, m_PlayOnAwake = true;
        internal MinMaxCurve m_StartLifetime = 5f, m_StartSpeed = 5f, m_StartSize = 1f, m_StartRotation = 0f, m_StartDelay = 0f, m_Gravity = 0f, m_Rate = 10f;
        internal MinMaxCurve m_StartSizeX = 1f, m_StartSizeY = 1f, m_StartSizeZ = 1f;
        internal bool m_StartSize3D;
        internal MinMaxGradient m_StartColor = Color.white;
        internal int m_MaxParticles = 1000;
        internal ParticleSystemSimulationSpace m_Space;
        internal ParticleSystemScalingMode m_Scaling = ParticleSystemScalingMode.Local;
        internal ParticleSystemStopAction m_StopAction;
        internal bool m_EmissionEnabled = true;
        internal bool m_UseUnscaled;

        private float Now { get { return m_UseUnscaled ? Time.unscaledTime : Time.time; } }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public ShapeModule shape { get { return new ShapeModule(this); } }
        public ColorOverLifetimeModule colorOverLifetime { get { return new ColorOverLifetimeModule(this); } }
        public SizeOverLifetimeModule sizeOverLifetime { get { return new SizeOverLifetimeModule(this); } }
        public RotationOverLifetimeModule rotationOverLifetime { get { return new RotationOverLifetimeModule(this); } }
        public VelocityOverLifetimeModule velocityOverLifetime { get { return new VelocityOverLifetimeModule(this); } }
        public TextureSheetAnimationModule textureSheetAnimation { get { return new TextureSheetAnimationModule(this); } }
        public CollisionModule collision { get { return new CollisionModule(this); } }

        // Old single-value settings.
        public float duration { get { return m_Duration; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        public float startDelay { get { return m_StartDelay.constant; } set { m_StartDelay = value; } }
        public float startLifetime { get { return m_StartLifetime.constant; } set { m_StartLifetime = value; } }
        public float startSpeed { get { return m_StartSpeed.constant; } set { m_StartSpeed = value; } }
        public float startSize { get { return m_StartSize.constant; } set { m_StartSize = value; } }
        public float startRotation { get { return m_StartRotation.constant; } set { m_StartRotation = value; } }
        public Color startColor { get { return m_StartColor.color; } set { m_StartColor = value; } }
        public float gravityModifier { get { return m_Gravity.constant; } set { m_Gravity = value; } }
        public float playbackSpeed { get { return m_SimSpeed; } set { m_SimSpeed = value; } }
        public float emissionRate { get { return m_Rate.constant; } set { m_Rate = value; } }
        public bool enableEmission { get { return m_EmissionEnabled; } set { m_EmissionEnabled = value; } }
        public int maxParticles { get { return m_MaxParticles; } set { m_MaxParticles = value; } }
        public ParticleSystemSimulationSpace simulationSpace { get { return m_Space; } set { m_Space = value; } }
        public ParticleSystemScalingMode scalingMode { get { return m_Scaling; } set { m_Scaling = value; } }
        public uint randomSeed { get; set; }
        public bool useAutoRandomSeed { get; set; } = true;

        public float time
        {
            get { return m_PlayStart < 0f ? 0f : Mathf.Max(0f, (Now - m_PlayStart) * m_SimSpeed - m_StartDelay.constant) % Math.Max(1e-4f, m_Loop ? m_Duration : float.MaxValue); }
            set { m_PlayStart = Now - (value + m_StartDelay.constant) / Math.Max(1e-4f, m_SimSpeed); }
        }

        private float Elapsed { get { return m_PlayStart < 0f ? 0f : (Now - m_PlayStart) * m_SimSpeed - m_StartDelay.constant; } }

        public bool isEmitting { get { return m_PlayStart >= 0f && !m_Paused && m_StopTime < 0f && (m_Loop || Elapsed < m_Duration); } }
        public bool isPlaying { get { return m_PlayStart >= 0f && !m_Paused && (isEmitting || ParticlesLeft); } }
        public bool isStopped { get { return !isPlaying && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        /// <summary>
        /// An estimate rather than a count: rate times the time alive, capped at one start lifetime
        /// and at maxParticles, or the emitted or set count if that is larger; Unity counts the
        /// particles actually alive. With rate 10 and lifetime 5 it gives 20 after 2 seconds and
        /// stays at 50 from 5 seconds on.
        /// </summary>
        public int particleCount { get { return isPlaying ? Math.Min(m_MaxParticles, Math.Max(m_Emitted, (int)(m_Rate.constant * Math.Min(Elapsed, m_StartLifetime.constant)))) : 0; } }

        private bool ParticlesLeft
        {
            get
            {
                float end = m_StopTime >= 0f ? (m_StopTime - m_PlayStart) * m_SimSpeed : (m_Loop ? float.MaxValue : m_Duration);
                return Elapsed < end + m_StartLifetime.constant;
            }
        }

        private IEnumerable<ParticleSystem> With(bool withChildren)
        {
            if (!withChildren) { yield return this; yield break; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) yield return p;
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in With(withChildren))
            {
                if (p.m_Paused) { p.m_PlayStart += p.Now - p.m_PausedAt; p.m_Paused = false; continue; }
                if (p.isPlaying && p.m_StopTime < 0f) continue;
                p.m_PlayStart = p.Now;
                p.m_StopTime = -1f;
                p.m_Emitted = 0;
            }
        }
        private float m_PausedAt;
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem p in With(withChildren))
                if (p.m_PlayStart >= 0f && !p.m_Paused) { p.m_Paused = true; p.m_PausedAt = p.Now; }
        }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem p in With(withChildren))
            {
                p.m_Paused = false;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear || p.m_PlayStart < 0f) { p.m_PlayStart = -1f; p.m_StopTime = -1f; }
                else if (p.m_StopTime < 0f) p.m_StopTime = p.Now;
            }
        }
        public void Clear() { Clear(true); }
        /// <summary>
        /// Only zeroes the emitted count, so the rate-based particleCount and isPlaying do not
        /// change; Unity removes every live particle.
        /// </summary>
        public void Clear(bool withChildren) { foreach (ParticleSystem p in With(withChildren)) p.m_Emitted = 0; }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart) { Simulate(t, withChildren, restart, true); }
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            foreach (ParticleSystem p in With(withChildren))
            {
                if (restart || p.m_PlayStart < 0f) p.m_PlayStart = p.Now;
                p.m_PlayStart -= t / Math.Max(1e-4f, p.m_SimSpeed);
                p.m_Paused = true;
                p.m_PausedAt = p.Now;
            }
        }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem p in With(withChildren)) if (p.isPlaying || p.m_Paused) return true;
            return false;
        }
        /// <summary>
        /// Only adds to a counter; on a system that never played, it starts the clock with emission
        /// already stopped, so the system counts as playing for about one start lifetime. Unity
        /// spawns the particles themselves.
        /// </summary>
        public void Emit(int count)
        {
            m_Emitted += count;
            if (m_PlayStart < 0f) { m_PlayStart = Now; m_StopTime = Now; }
        }

        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get; set; }
            public AnimationCurve curveMin { get; set; }
            public AnimationCurve curveMax { get; set; }

            public MinMaxCurve(float constant) : this() { mode = ParticleSystemCurveMode.Constant; this.constant = constant; constantMax = constant; }
            public MinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; constant = max; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) : this() { mode = ParticleSystemCurveMode.Curve; curveMultiplier = multiplier; this.curve = curve; constant = multiplier; }

            public float Evaluate(float time) { return Evaluate(time, 1f); }
            public float Evaluate(float time, float lerpFactor)
            {
                switch (mode)
                {
                    case ParticleSystemCurveMode.TwoConstants: return Mathf.Lerp(constantMin, constantMax, lerpFactor);
                    case ParticleSystemCurveMode.Curve: return curve == null ? 0f : curve.Evaluate(time) * curveMultiplier;
                    case ParticleSystemCurveMode.TwoCurves: return Mathf.Lerp(curveMin == null ? 0f : curveMin.Evaluate(time), curveMax == null ? 0f : curveMax.Evaluate(time), lerpFactor) * curveMultiplier;
                    default: return constant;
                }
            }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public Gradient gradient { get; set; }
            public Gradient gradientMin { get; set; }
            public Gradient gradientMax { get; set; }

            public MinMaxGradient(Color color) : this() { mode = ParticleSystemGradientMode.Color; this.color = color; colorMax = color; }
            public MinMaxGradient(Color min, Color max) : this() { mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = max; color = max; }
            public MinMaxGradient(Gradient gradient) : this() { mode = ParticleSystemGradientMode.Gradient; this.gradient = gradient; color = gradient == null ? Color.white : gradient.Evaluate(0f); }

            public Color Evaluate(float time) { return Evaluate(time, 1f); }
            public Color Evaluate(float time, float lerpFactor)
            {
                switch (mode)
                {
                    case ParticleSystemGradientMode.TwoColors: return Color.Lerp(colorMin, colorMax, lerpFactor);
                    case ParticleSystemGradientMode.Gradient: return gradient == null ? Color.white : gradient.Evaluate(time);
                    // TwoGradients and RandomColor fall through to the single color; Unity
                    // evaluates the gradients.
                    default: return color;
                }
            }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
            public static implicit operator MinMaxGradient(Gradient gradient) { return new MinMaxGradient(gradient); }
        }

        public struct MainModule
        {
            private readonly ParticleSystem m_PS;
            internal MainModule(ParticleSystem ps) { m_PS = ps; }

            public float duration { get { return m_PS.m_Duration; } set { m_PS.m_Duration = value; } }
            public bool loop { get { return m_PS.m_Loop; } set { m_PS.m_Loop = value; } }
            public bool playOnAwake { get { return m_PS.m_PlayOnAwake; } set { m_PS.m_PlayOnAwake = value; } }
            public MinMaxCurve startDelay { get { return m_PS.m_StartDelay; } set { m_PS.m_StartDelay = value; } }
            public MinMaxCurve startLifetime { get { return m_PS.m_StartLifetime; } set { m_PS.m_StartLifetime = value; } }
            public MinMaxCurve startSpeed { get { return m_PS.m_StartSpeed; } set { m_PS.m_StartSpeed = value; } }
            public MinMaxCurve startSize { get { return m_PS.m_StartSize; } set { m_PS.m_StartSize = value; } }
            public bool startSize3D { get { return m_PS.m_StartSize3D; } set { m_PS.m_StartSize3D = value; } }
            public MinMaxCurve startSizeX { get { return m_PS.m_StartSizeX; } set { m_PS.m_StartSizeX = value; } }
            public MinMaxCurve startSizeY { get { return m_PS.m_StartSizeY; } set { m_PS.m_StartSizeY = value; } }
            public MinMaxCurve startSizeZ { get { return m_PS.m_StartSizeZ; } set { m_PS.m_StartSizeZ = value; } }
            public MinMaxCurve startRotation { get { return m_PS.m_StartRotation; } set { m_PS.m_StartRotation = value; } }
            public MinMaxGradient startColor { get { return m_PS.m_StartColor; } set { m_PS.m_StartColor = value; } }
            public MinMaxCurve gravityModifier { get { return m_PS.m_Gravity; } set { m_PS.m_Gravity = value; } }
            public float simulationSpeed { get { return m_PS.m_SimSpeed; } set { m_PS.m_SimSpeed = value; } }
            public int maxParticles { get { return m_PS.m_MaxParticles; } set { m_PS.m_MaxParticles = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return m_PS.m_Space; } set { m_PS.m_Space = value; } }
            public ParticleSystemScalingMode scalingMode { get { return m_PS.m_Scaling; } set { m_PS.m_Scaling = value; } }
            /// <summary>
            /// Kept but never acted on here: a finished system neither disables nor destroys its
            /// object nor sends a callback, unlike Unity.
            /// </summary>
            public ParticleSystemStopAction stopAction { get { return m_PS.m_StopAction; } set { m_PS.m_StopAction = value; } }
            public bool useUnscaledTime { get { return m_PS.m_UseUnscaled; } set { m_PS.m_UseUnscaled = value; } }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_PS;
            internal EmissionModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return m_PS.m_EmissionEnabled; } set { m_PS.m_EmissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return m_PS.m_Rate; } set { m_PS.m_Rate = value; } }
            public MinMaxCurve rateOverDistance { get { return m_PS.ModuleGet("em.dist", new MinMaxCurve(0f)); } set { m_PS.ModuleSet("em.dist", value); } }
            public MinMaxCurve rate { get { return m_PS.m_Rate; } set { m_PS.m_Rate = value; } }
            /// <summary>
            /// The setter replaces the rate with a constant in every mode; Unity changes only the
            /// multiplier and keeps a curve.
            /// </summary>
            public float rateOverTimeMultiplier { get { return m_PS.m_Rate.constant; } set { m_PS.m_Rate = value; } }
            /// <summary>
            /// Always 0, and bursts cannot be set here; Unity returns the number of bursts
            /// configured.
            /// </summary>
            public int burstCount { get { return 0; } }
        }

        // Modules whose settings the game may touch; kept per system by name.
        internal readonly Dictionary<string, object> m_ModuleValues = new Dictionary<string, object>();
        internal T ModuleGet<T>(string key, T fallback) { return m_ModuleValues.TryGetValue(key, out object v) && v is T t ? t : fallback; }
        internal void ModuleSet(string key, object value) { m_ModuleValues[key] = value; }

        public struct ShapeModule
        {
            private readonly ParticleSystem m_PS;
            internal ShapeModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return m_PS.ModuleGet("shape.enabled", true); } set { m_PS.ModuleSet("shape.enabled", value); } }
            public ParticleSystemShapeType shapeType { get { return m_PS.ModuleGet("shape.type", ParticleSystemShapeType.Cone); } set { m_PS.ModuleSet("shape.type", value); } }
            public float radius { get { return m_PS.ModuleGet("shape.radius", 1f); } set { m_PS.ModuleSet("shape.radius", value); } }
            public float angle { get { return m_PS.ModuleGet("shape.angle", 25f); } set { m_PS.ModuleSet("shape.angle", value); } }
            public float arc { get { return m_PS.ModuleGet("shape.arc", 360f); } set { m_PS.ModuleSet("shape.arc", value); } }
            public Vector3 scale { get { return m_PS.ModuleGet("shape.scale", Vector3.one); } set { m_PS.ModuleSet("shape.scale", value); } }
            public Vector3 position { get { return m_PS.ModuleGet("shape.position", Vector3.zero); } set { m_PS.ModuleSet("shape.position", value); } }
            public Vector3 rotation { get { return m_PS.ModuleGet("shape.rotation", Vector3.zero); } set { m_PS.ModuleSet("shape.rotation", value); } }
        }

        public struct ColorOverLifetimeModule
        {
            private readonly ParticleSystem m_PS;
            internal ColorOverLifetimeModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return m_PS.ModuleGet("col.enabled", false); } set { m_PS.ModuleSet("col.enabled", value); } }
            public MinMaxGradient color { get { return m_PS.ModuleGet("col.color", new MinMaxGradient(Color.white)); } set { m_PS.ModuleSet("col.color", value); } }
        }

        public struct SizeOverLifetimeModule
        {
            private readonly ParticleSystem m_PS;
            internal SizeOverLifetimeModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return m_PS.ModuleGet("sol.enabled", false); } set { m_PS.ModuleSet("sol.enabled", value); } }
            public MinMaxCurve size { get { return m_PS.ModuleGet("sol.size", new MinMaxCurve(1f)); } set { m_PS.ModuleSet("sol.size", value); } }
        }

        public struct RotationOverLifetimeModule
        {
            private readonly ParticleSystem m_PS;
            internal RotationOverLifetimeModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return m_PS.ModuleGet("rol.enabled", false); } set { m_PS.ModuleSet("rol.enabled", value); } }
            public MinMaxCurve z { get { return m_PS.ModuleGet("rol.z", new MinMaxCurve(0f)); } set { m_PS.ModuleSet("rol.z", value); } }
        }

        public struct VelocityOverLifetimeModule
        {
            private readonly ParticleSystem m_PS;
            internal VelocityOverLifetimeModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return m_PS.ModuleGet("vol.enabled", false); } set { m_PS.ModuleSet("vol.enabled", value); } }
            public MinMaxCurve x { get { return m_PS.ModuleGet("vol.x", new MinMaxCurve(0f)); } set { m_PS.ModuleSet("vol.x", value); } }
            public MinMaxCurve y { get { return m_PS.ModuleGet("vol.y", new MinMaxCurve(0f)); } set { m_PS.ModuleSet("vol.y", value); } }
            public MinMaxCurve z { get { return m_PS.ModuleGet("vol.z", new MinMaxCurve(0f)); } set { m_PS.ModuleSet("vol.z", value); } }
        }

        public struct TextureSheetAnimationModule
        {
            private readonly ParticleSystem m_PS;
            internal TextureSheetAnimationModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return m_PS.ModuleGet("tsa.enabled", false); } set { m_PS.ModuleSet("tsa.enabled", value); } }
            public int numTilesX { get { return m_PS.ModuleGet("tsa.x", 1); } set { m_PS.ModuleSet("tsa.x", value); } }
            public int numTilesY { get { return m_PS.ModuleGet("tsa.y", 1); } set { m_PS.ModuleSet("tsa.y", value); } }
        }

        public struct CollisionModule
        {
            private readonly ParticleSystem m_PS;
            internal CollisionModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return m_PS.ModuleGet("col2.enabled", false); } set { m_PS.ModuleSet("col2.enabled", value); } }
            public bool sendCollisionMessages { get { return m_PS.ModuleGet("col2.msg", false); } set { m_PS.ModuleSet("col2.msg", value); } }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            public Color32 startColor { get; set; }
            public float startSize { get; set; }
            public float rotation { get; set; }
        }

        /// <summary>
        /// Always 0 and leaves the array as it is; Unity copies the live particles into it.
        /// </summary>
        public int GetParticles(Particle[] particles) { return 0; }
        /// <summary>
        /// Only stores size as the emitted count and drops the particles' positions and other
        /// fields, unlike Unity, which replaces the live particles with them.
        /// </summary>
        public void SetParticles(Particle[] particles, int size) { m_Emitted = size; }
    }
}
