// Stand-in for the Unity engine (not Unity itself): playables, timelines and video. Nothing is played out
// or shown; a director or video player knows whether it plays and when it reaches its end (from Time).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public interface IExposedPropertyTable
    {
        Object GetReferenceValue(PropertyName id, out bool idValid);
        void SetReferenceValue(PropertyName id, Object value);
        void ClearReferenceValue(PropertyName id);
    }

    public struct PropertyName
    {
        private readonly string m_Name;
        public PropertyName(string name) { m_Name = name ?? ""; }
        public static implicit operator PropertyName(string name) { return new PropertyName(name); }
        public static bool IsNullOrEmpty(PropertyName prop) { return string.IsNullOrEmpty(prop.m_Name); }
        public override string ToString() { return m_Name ?? ""; }
        public override bool Equals(object other) { return other is PropertyName p && p.m_Name == m_Name; }
        public override int GetHashCode() { return (m_Name ?? "").GetHashCode(); }
    }

    // A reference to a scene object that a timeline asset resolves through its director.
    [Serializable]
    public struct ExposedReference<T> where T : Object
    {
        public PropertyName exposedName;
        public Object defaultValue;

        public T Resolve(IExposedPropertyTable resolver)
        {
            if (resolver != null)
            {
                Object v = resolver.GetReferenceValue(exposedName, out bool valid);
                if (valid) return v as T;
            }
            return defaultValue as T;
        }
    }
}

namespace UnityEngine.Playables
{
    public enum DirectorWrapMode { Hold = 0, Loop = 1, None = 2 }
    public enum PlayState { Paused = 0, Playing = 1, Delayed = 2 }
    public enum DirectorUpdateMode { DSPClock = 0, GameTime = 1, UnscaledGameTime = 2, Manual = 3 }

    public struct FrameData
    {
        public float deltaTime { get; set; }
        public float weight { get; set; }
        public float effectiveSpeed { get; set; }
    }

    public interface IPlayable { }
    public interface IPlayableBehaviour { }

    public struct PlayableGraph
    {
        internal IExposedPropertyTable m_Resolver;
        public IExposedPropertyTable GetResolver() { return m_Resolver; }
        /// <summary>
        /// Always true here, even for a default graph that Create never made, while in Unity a
        /// default PlayableGraph is not valid.
        /// </summary>
        public bool IsValid() { return true; }
        public static PlayableGraph Create() { return new PlayableGraph(); }
        public static PlayableGraph Create(string name) { return new PlayableGraph(); }
        /// <summary>
        /// Destroy, Play, Stop and both Evaluate overloads do nothing here, while Unity's graph
        /// plays and evaluates its playables.
        /// </summary>
        public void Destroy() { }
        public void Play() { }
        public void Stop() { }
        public void Evaluate() { }
        public void Evaluate(float deltaTime) { }
    }

    public struct Playable : IPlayable
    {
        internal object m_Behaviour;
        internal int m_Inputs;
        public static Playable Null { get { return new Playable(); } }
        public static Playable Create(PlayableGraph graph) { return new Playable(); }
        public static Playable Create(PlayableGraph graph, int inputCount) { return new Playable { m_Inputs = inputCount }; }
        /// <summary>
        /// A playable counts as valid only if it holds a behaviour or has inputs, so
        /// Playable.Create with no inputs gives an invalid one here, unlike Unity.
        /// </summary>
        public bool IsValid() { return m_Behaviour != null || m_Inputs > 0; }
        public int GetInputCount() { return m_Inputs; }
        public void SetInputCount(int value) { m_Inputs = value; }
    }

    public class PlayableBehaviour : IPlayableBehaviour, ICloneable
    {
        public virtual void OnGraphStart(Playable playable) { }
        public virtual void OnGraphStop(Playable playable) { }
        public virtual void OnPlayableCreate(Playable playable) { }
        public virtual void OnPlayableDestroy(Playable playable) { }
        public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
        public virtual void OnBehaviourPause(Playable playable, FrameData info) { }
        public virtual void PrepareFrame(Playable playable, FrameData info) { }
        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData) { }
        public virtual object Clone() { return MemberwiseClone(); }
    }

    public struct ScriptPlayable<T> : IPlayable where T : class, IPlayableBehaviour, new()
    {
        private T m_Behaviour;
        private int m_Inputs;

        public static ScriptPlayable<T> Create(PlayableGraph graph) { return Create(graph, 0); }
        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount) { return new ScriptPlayable<T> { m_Behaviour = new T(), m_Inputs = inputCount }; }
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount)
        {
            T b = template is ICloneable c ? (T)c.Clone() : new T();
            return new ScriptPlayable<T> { m_Behaviour = b, m_Inputs = inputCount };
        }
        public T GetBehaviour() { return m_Behaviour; }
        public int GetInputCount() { return m_Inputs; }
        public void SetInputCount(int value) { m_Inputs = value; }
        public static implicit operator Playable(ScriptPlayable<T> p) { return new Playable { m_Behaviour = p.m_Behaviour, m_Inputs = p.m_Inputs }; }
    }

    public abstract class PlayableAsset : ScriptableObject
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
        /// <summary>
        /// Fixed at one second here, while Unity's PlayableAsset defaults to an infinite duration.
        /// </summary>
        public virtual double duration { get { return 1.0; } }
    }

    public class PlayableDirector : Behaviour, IExposedPropertyTable
    {
        private readonly Dictionary<PropertyName, Object> m_Refs = new Dictionary<PropertyName, Object>();
        private float m_Start = -1f;
        private bool m_Paused;
        private double m_PausedTime;
        private bool m_StoppedNotified;

        public PlayableAsset playableAsset { get; set; }
        public DirectorWrapMode extrapolationMode { get; set; } = DirectorWrapMode.Hold;
        public DirectorUpdateMode timeUpdateMode { get; set; } = DirectorUpdateMode.GameTime;
        public bool playOnAwake { get; set; } = true;
        public double initialTime { get; set; }
        public double duration { get { return playableAsset != null ? playableAsset.duration : 0.0; } }
        public PlayableGraph playableGraph { get { return new PlayableGraph { m_Resolver = this }; } }
        public PlayState state { get { return m_Start < 0f || m_Paused ? PlayState.Paused : PlayState.Playing; } }

        public event Action<PlayableDirector> played;
        public event Action<PlayableDirector> paused;
        public event Action<PlayableDirector> stopped;

        private float Now { get { return timeUpdateMode == DirectorUpdateMode.UnscaledGameTime ? Time.unscaledTime : Time.time; } }

        public double time
        {
            get
            {
                if (m_Start < 0f) return initialTime;
                if (m_Paused) return m_PausedTime;
                double t = Now - m_Start;
                if (extrapolationMode == DirectorWrapMode.Loop && duration > 0) t %= duration;
                return t;
            }
            set { m_Start = Now - (float)value; m_PausedTime = value; }
        }

        public void Play()
        {
            if (m_Paused) { m_Start = Now - (float)m_PausedTime; m_Paused = false; }
            else m_Start = Now - (float)initialTime;
            m_StoppedNotified = false;
            played?.Invoke(this);
            if (extrapolationMode != DirectorWrapMode.Loop)
                FrameLoop.AddTask(() =>
                {
                    if (m_Start < 0f || m_StoppedNotified) return true;
                    if (m_Paused || Now - m_Start < duration) return false;
                    if (extrapolationMode == DirectorWrapMode.None) Stop();
                    return true;
                });
        }
        public void Play(PlayableAsset asset) { playableAsset = asset; Play(); }
        public void Play(PlayableAsset asset, DirectorWrapMode mode) { playableAsset = asset; extrapolationMode = mode; Play(); }
        public void Pause() { if (m_Start < 0f || m_Paused) return; m_PausedTime = time; m_Paused = true; paused?.Invoke(this); }
        public void Resume() { if (m_Paused) Play(); }
        public void Stop()
        {
            m_Start = -1f;
            m_Paused = false;
            if (m_StoppedNotified) return;
            m_StoppedNotified = true;
            stopped?.Invoke(this);
        }
        /// <summary>
        /// Evaluate and RebuildGraph do nothing here, while Unity evaluates the graph at the
        /// current time or rebuilds it.
        /// </summary>
        public void Evaluate() { }
        public void RebuildGraph() { }

        public void SetGenericBinding(Object key, Object value) { m_Refs[new PropertyName("binding:" + (key == null ? 0 : key.GetInstanceID()))] = value; }
        public Object GetGenericBinding(Object key) { return m_Refs.TryGetValue(new PropertyName("binding:" + (key == null ? 0 : key.GetInstanceID())), out Object v) ? v : null; }
        public void SetReferenceValue(PropertyName id, Object value) { m_Refs[id] = value; }
        public Object GetReferenceValue(PropertyName id, out bool idValid) { idValid = m_Refs.TryGetValue(id, out Object v); return v; }
        public void ClearReferenceValue(PropertyName id) { m_Refs.Remove(id); }
    }
}

namespace UnityEngine.Timeline
{
    using UnityEngine.Playables;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TrackClipTypeAttribute : Attribute
    {
        public readonly Type inspectedType;
        public TrackClipTypeAttribute(Type clipClass) { inspectedType = clipClass; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackMediaType : Attribute
    {
        public readonly TimelineAsset.MediaType m_MediaType;
        public TrackMediaType(TimelineAsset.MediaType mt) { m_MediaType = mt; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackBindingTypeAttribute : Attribute
    {
        public readonly Type type;
        public TrackBindingTypeAttribute(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackColorAttribute : Attribute
    {
        public Color color { get; private set; }
        public TrackColorAttribute(float r, float g, float b) { color = new Color(r, g, b); }
    }

    public enum ClipCaps { None = 0, Looping = 1, Extrapolation = 2, ClipIn = 4, SpeedMultiplier = 8, Blending = 16, All = 31 }

    public interface ITimelineClipAsset { ClipCaps clipCaps { get; } }

    public class TimelineClip
    {
        public Object asset { get; set; }
        public string displayName { get; set; } = "";
        public double start { get; set; }
        public double duration { get; set; } = 1.0;
        public double end { get { return start + duration; } }
        public double clipIn { get; set; }
        public double timeScale { get; set; } = 1.0;
        public TrackAsset parentTrack { get; internal set; }
    }

    public abstract class TrackAsset : PlayableAsset
    {
        private readonly List<TimelineClip> m_Clips = new List<TimelineClip>();
        public bool muted { get; set; }
        public TimelineAsset timelineAsset { get; internal set; }
        public IEnumerable<TimelineClip> GetClips() { return m_Clips.ToArray(); }
        public TimelineClip CreateDefaultClip() { var c = new TimelineClip { parentTrack = this }; m_Clips.Add(c); return c; }
        public bool DeleteClip(TimelineClip clip) { return m_Clips.Remove(clip); }
        public virtual Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount) { return Playable.Create(graph, inputCount); }
        public override Playable CreatePlayable(PlayableGraph graph, GameObject go) { return CreateTrackMixer(graph, go, m_Clips.Count); }
        public override double duration { get { double d = 0; foreach (TimelineClip c in m_Clips) d = Math.Max(d, c.end); return d; } }
    }

    public class TimelineAsset : PlayableAsset
    {
        public enum MediaType { Animation = 0, Audio = 1, Texture = 2, Video = 3, Script = 4, Hybrid = 5, Group = 6 }
        public enum DurationMode { BasedOnClips = 0, FixedLength = 1 }

        private readonly List<TrackAsset> m_Tracks = new List<TrackAsset>();
        public DurationMode durationMode { get; set; }
        public double fixedDuration { get; set; }
        public int outputTrackCount { get { return m_Tracks.Count; } }
        public IEnumerable<TrackAsset> GetOutputTracks() { return m_Tracks.ToArray(); }
        public TrackAsset GetOutputTrack(int index) { return m_Tracks[index]; }
        /// <summary>
        /// The parent argument is ignored and every track is added at the top level, while Unity
        /// nests the new track under the given parent.
        /// </summary>
        public T CreateTrack<T>(TrackAsset parent, string name) where T : TrackAsset, new()
        {
            var t = ScriptableObject.CreateInstance<T>();
            t.name = name;
            t.timelineAsset = this;
            m_Tracks.Add(t);
            return t;
        }
        public override double duration
        {
            get
            {
                if (durationMode == DurationMode.FixedLength) return fixedDuration;
                double d = 0;
                foreach (TrackAsset t in m_Tracks) d = Math.Max(d, t.duration);
                return d;
            }
        }
        /// <summary>
        /// Gives only an empty playable with one input per track, and builds none of the track
        /// mixers or clip playables that Unity builds.
        /// </summary>
        public override Playable CreatePlayable(PlayableGraph graph, GameObject go) { return Playable.Create(graph, m_Tracks.Count); }
    }
}

namespace UnityEngine.Video
{
    public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoAspectRatio { NoScaling = 0, FitVertically = 1, FitHorizontally = 2, FitInside = 3, FitOutside = 4, Stretch = 5 }
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }

    public sealed class VideoClip : Object
    {
        public double length { get; set; }
        public ulong frameCount { get; set; }
        public double frameRate { get; set; } = 30.0;
        public uint width { get; set; }
        public uint height { get; set; }
        public string originalPath { get; set; }
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event ErrorEventHandler errorReceived;
        public event EventHandler seekCompleted;

        private float m_Start = -1f;
        private bool m_Paused;
        private double m_PausedAt;
        private int m_Run;

        public VideoSource source { get; set; }
        public string url { get; set; }
        public VideoClip clip { get; set; }
        public VideoRenderMode renderMode { get; set; } = VideoRenderMode.CameraFarPlane;
        public RenderTexture targetTexture { get; set; }
        public Camera targetCamera { get; set; }
        public Renderer targetMaterialRenderer { get; set; }
        public string targetMaterialProperty { get; set; } = "_MainTex";
        public VideoAspectRatio aspectRatio { get; set; } = VideoAspectRatio.FitVertically;
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.Direct;
        public bool playOnAwake { get; set; } = true;
        public bool waitForFirstFrame { get; set; } = true;
        public bool isLooping { get; set; }
        public bool skipOnDrop { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public bool isPrepared { get; private set; }
        public bool isPlaying { get { return m_Start >= 0f && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        /// <summary>
        /// Only targetTexture is returned, so this is null in other render modes, while Unity gives
        /// the texture the player currently draws into.
        /// </summary>
        public Texture texture { get { return targetTexture; } }
        public double length { get { return clip != null ? clip.length : 0.0; } }
        public ulong frameCount { get { return clip != null ? clip.frameCount : 0UL; } }
        public float frameRate { get { return clip != null ? (float)clip.frameRate : 0f; } }
        public double time
        {
            get { return m_Start < 0f ? 0.0 : m_Paused ? m_PausedAt : (Time.time - m_Start) * playbackSpeed; }
            // Setting time takes effect at once and seekCompleted is never raised, while Unity
            // seeks asynchronously and raises it when the seek ends.
            set { m_Start = Time.time - (float)(value / Math.Max(0.0001f, playbackSpeed)); m_PausedAt = value; }
        }
        public long frame { get { return (long)(time * (clip != null ? clip.frameRate : 30.0)); } set { time = value / (clip != null ? clip.frameRate : 30.0); } }

        /// <summary>
        /// These three ignore their arguments, so no audio is routed, enabled or given a volume,
        /// unlike Unity.
        /// </summary>
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }
        public void SetDirectAudioVolume(ushort trackIndex, float volume) { }

        // Ready at the next frame (there is nothing to decode); a source with neither clip nor url fails.
        public void Prepare()
        {
            if (isPrepared) return;
            FrameLoop.AddTask(() =>
            {
                if (clip == null && string.IsNullOrEmpty(url)) { errorReceived?.Invoke(this, "no video source"); return true; }
                isPrepared = true;
                prepareCompleted?.Invoke(this);
                return true;
            });
        }

        // Plays for the clip's length (none is known for a url: it ends at once), then loops or stops.
        public void Play()
        {
            if (m_Paused) { m_Start = Time.time - (float)(m_PausedAt / Math.Max(0.0001f, playbackSpeed)); m_Paused = false; return; }
            // Play marks the player prepared and raises started at once, while Unity prepares
            // first and raises started only when playback begins.
            isPrepared = true;
            m_Start = Time.time;
            int run = ++m_Run;
            started?.Invoke(this);
            FrameLoop.AddTask(() =>
            {
                if (run != m_Run || m_Start < 0f) return true;
                if (m_Paused || time < length) return false;
                loopPointReached?.Invoke(this);
                if (run != m_Run) return true;
                if (isLooping) { m_Start = Time.time; return false; }
                m_Start = -1f;
                return true;
            });
        }
        public void Pause() { if (m_Start >= 0f && !m_Paused) { m_PausedAt = time; m_Paused = true; } }
        public void Stop() { m_Start = -1f; m_Paused = false; isPrepared = false; m_Run++; }
        public void StepForward() { frame = frame + 1; }
    }
}
