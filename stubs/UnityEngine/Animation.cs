// Stand-in for the Unity engine (not Unity itself): animation. Nothing moves on screen, but the state
// is real: an Animator or Animation knows which state or clip plays and how far it is (from Time),
// curves and gradients evaluate, parameters keep their values; a legacy Animation's playing clip sends
// its events to its object as their times pass.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps animation state without moving anything. Curves and gradients evaluate their keys. A
    /// legacy Animation switches its named clip states on and off, with times read from Time. An
    /// Animator tracks one current state of its controller and a table of parameter values.
    /// Animation components enter a shared live list as they become active and enabled, and the
    /// frame loop's Step sends each playing clip's due events to the object's scripts. Animator
    /// state changes notify the attached state machine behaviours, but fades, queues, Animator
    /// layers, root motion and Animator events are not modelled.
    /// </summary>
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1,
    }

    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public float inWeight { get; set; }
        public float outWeight { get; set; }

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
            inWeight = 0f; outWeight = 0f;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        private List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;
        public Keyframe[] keys
        {
            get { return m_Keys.ToArray(); }
            set { m_Keys = new List<Keyframe>(value ?? new Keyframe[0]); m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        }
        public int length { get { return m_Keys.Count; } }
        public Keyframe this[int index] { get { return m_Keys[index]; } }

        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            foreach (Keyframe k in m_Keys) if (k.time == key.time) return -1;
            m_Keys.Add(key);
            m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
            return m_Keys.IndexOf(key);
        }
        public int MoveKey(int index, Keyframe key) { m_Keys.RemoveAt(index); return AddKey(key); }
        public void RemoveKey(int index) { m_Keys.RemoveAt(index); }
        /// <summary>
        /// Empty here: the key's tangents stay as they were, whereas Unity recomputes them to
        /// smooth the curve through that key.
        /// </summary>
        public void SmoothTangents(int index, float weight) { }

        // Cubic Hermite between the keys around t, with the wrap modes outside them.
        public float Evaluate(float t)
        {
            int n = m_Keys.Count;
            if (n == 0) return 0f;
            if (n == 1) return m_Keys[0].value;
            float start = m_Keys[0].time, end = m_Keys[n - 1].time, span = end - start;
            if (span > 0f && (t < start || t > end))
            {
                WrapMode mode = t < start ? preWrapMode : postWrapMode;
                if (mode == WrapMode.Loop) t = start + Mathf.Repeat(t - start, span);
                else if (mode == WrapMode.PingPong) t = start + Mathf.PingPong(t - start, span);
            }
            if (t <= start) return m_Keys[0].value;
            if (t >= end) return m_Keys[n - 1].value;
            int i = 0;
            while (i < n - 2 && t > m_Keys[i + 1].time) i++;
            Keyframe a = m_Keys[i], b = m_Keys[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float h00 = 2 * s3 - 3 * s2 + 1, h10 = s3 - 2 * s2 + s, h01 = -2 * s3 + 3 * s2, h11 = s3 - s2;
            return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
        {
            return new AnimationCurve(new Keyframe(timeStart, value, 0f, 0f), new Keyframe(timeEnd, value, 0f, 0f));
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public enum GradientMode { Blend = 0, Fixed = 1 }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public GradientMode mode { get; set; }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            var ck = colorKeys;
            if (ck.Length > 0)
            {
                c = ck[0].color;
                for (int i = 0; i < ck.Length; i++)
                {
                    if (time < ck[i].time)
                    {
                        if (i == 0) break;
                        float s = (time - ck[i - 1].time) / Math.Max(1e-6f, ck[i].time - ck[i - 1].time);
                        c = mode == GradientMode.Fixed ? ck[i].color : Color.Lerp(ck[i - 1].color, ck[i].color, s);
                        break;
                    }
                    c = ck[i].color;
                }
            }
            float a = 1f;
            var ak = alphaKeys;
            if (ak.Length > 0)
            {
                a = ak[0].alpha;
                for (int i = 0; i < ak.Length; i++)
                {
                    if (time < ak[i].time)
                    {
                        if (i == 0) break;
                        float s = (time - ak[i - 1].time) / Math.Max(1e-6f, ak[i].time - ak[i - 1].time);
                        a = mode == GradientMode.Fixed ? ak[i].alpha : Mathf.Lerp(ak[i - 1].alpha, ak[i].alpha, s);
                        break;
                    }
                    a = ak[i].alpha;
                }
            }
            c.a = a;
            return c;
        }
    }

    public sealed class AnimationClip : Object
    {
        public AnimationClip() { }

        /// <summary>
        /// Settable here and 1 for a new clip, whereas in Unity the length is read-only and follows
        /// from the clip's curves.
        /// </summary>
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        /// <summary>
        /// Always false here, whereas Unity reports true for a clip that has no curves.
        /// </summary>
        public bool empty { get { return false; } }
        public bool isLooping { get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong; } }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];

        public void AddEvent(AnimationEvent evt)
        {
            var l = new List<AnimationEvent>(events) { evt };
            events = l.ToArray();
        }
        /// <summary>
        /// Does nothing here, whereas Unity writes the clip's animated values at that time onto the
        /// object.
        /// </summary>
        public void SampleAnimation(GameObject go, float time) { }
        /// <summary>
        /// The curve is dropped, so a clip built this way animates nothing; Unity stores it in the
        /// legacy clip.
        /// </summary>
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
        public void ClearCurves() { }
    }

    public enum AnimationEventSource { NoSource = 0, Legacy = 1, Animator = 2 }

    public sealed class AnimationEvent
    {
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public string functionName { get; set; } = "";
        public float time { get; set; }
        public SendMessageOptions messageOptions { get; set; }
        public AnimationState animationState { get; internal set; }
        public AnimatorStateInfo animatorStateInfo { get; internal set; }
        /// <summary>
        /// Always false, matching the Animator in this stub, which never fires clip events; in
        /// Unity it is true for events sent by an Animator.
        /// </summary>
        public bool isFiredByAnimator { get { return false; } }
        public bool isFiredByLegacy { get { return animationState != null; } }
    }

    // ---- legacy Animation ----

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    public sealed class AnimationState
    {
        internal float m_StartTime = -1f;
        internal float m_Sampled;   // the time up to which its clip's events were sent
        internal Animation m_Owner;

        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; } = 1f;
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip != null ? clip.length : 1f; } }

        // The time since it was started, at its speed (set to seek).
        public float time
        {
            get { return m_StartTime < 0f ? 0f : (Time.time - m_StartTime) * speed; }
            set { m_StartTime = speed != 0f ? Time.time - value / speed : Time.time; m_Sampled = value; }
        }
        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

        internal WrapMode Wrap { get { return wrapMode != WrapMode.Default ? wrapMode : (m_Owner != null ? m_Owner.wrapMode : WrapMode.Once); } }

        internal bool Playing
        {
            get
            {
                if (!enabled) return false;
                WrapMode w = Wrap;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                return time < length;
            }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private static readonly List<Animation> s_Live = new List<Animation>();
        private readonly List<AnimationState> m_States = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public Bounds localBounds { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in m_States) if (s.name == name) return s;
                return null;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_States.Add(new AnimationState { clip = clip, name = newName, m_Owner = this, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
        }
        /// <summary>
        /// The frame range is ignored and the whole clip is added, whereas Unity makes a clip of
        /// just those frames.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }
        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }
        public int GetClipCount() { return m_States.Count; }

        private AnimationState StateFor(string name)
        {
            AnimationState s = this[name];
            if (s == null && clip != null && (name == null || clip.name == name))
            {
                AddClip(clip, clip.name);
                s = this[clip.name];
            }
            return s;
        }

        public bool Play() { return Play(clip != null ? clip.name : null, PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return Play(clip != null ? clip.name : null, mode); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = StateFor(animation);
            if (s == null) return false;
            foreach (AnimationState o in m_States) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.enabled = false;
            s.enabled = true;
            s.time = 0f;
            return true;
        }
        /// <summary>
        /// Fades here are instant: the fade length is ignored and the clip plays at once, stopping
        /// the others on its layer as Play does, whereas Unity fades weights over the given time.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        /// <summary>
        /// Unlike Unity, where Blend leaves the other clips playing, this stops the others on the
        /// same layer through Play.
        /// </summary>
        public void Blend(string animation) { Play(animation); }
        public void Blend(string animation, float targetWeight, float fadeLength) { Play(animation); }
        /// <summary>
        /// Plays at once instead of waiting for the others to finish, and returns the clip's own
        /// state, whereas Unity queues a duplicate state and returns that.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
        public AnimationState PlayQueued(string animation, QueueMode queue) { Play(animation); return this[animation]; }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }

        public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.m_StartTime = -1f; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.m_StartTime = -1f; } }
        public void Rewind() { foreach (AnimationState s in m_States) if (s.enabled) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
        /// <summary>
        /// Empty here, whereas Unity applies the current animation state to the object immediately.
        /// </summary>
        public void Sample() { }
        public bool isPlaying { get { foreach (AnimationState s in m_States) if (s.Playing) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.Playing; }

        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States).GetEnumerator(); }

        // Live while its object is active and it is enabled; its default clip plays as it comes on.
        internal override void RefreshState()
        {
            bool on = isActiveAndEnabled && !gameObject.m_IsAsset;
            if (on == s_Live.Contains(this)) return;
            if (!on) { s_Live.Remove(this); return; }
            s_Live.Add(this);
            if (playAutomatically && clip != null) Play();
        }
        internal override void OnDestroying() { s_Live.Remove(this); }

        // The frame loop's animation step (after Update): each playing clip's events whose time has
        // come since the last step go to the object's scripts (each time round for a looping clip).
        internal static void Step()
        {
            foreach (Animation a in s_Live.ToArray())
                foreach (AnimationState s in a.m_States.ToArray())
                {
                    if (!s.enabled || s.clip == null || !s_Live.Contains(a)) continue;
                    float from = s.m_Sampled, to = s.time, len = s.length;
                    s.m_Sampled = to;
                    bool loop = (s.Wrap == WrapMode.Loop || s.Wrap == WrapMode.PingPong) && len > 0f;
                    foreach (AnimationEvent e in s.clip.events)
                    {
                        float at = loop ? e.time + Mathf.Ceil((from - e.time) / len) * len : e.time;
                        if (at >= from && at < to) { e.animationState = s; a.Send(e); }
                    }
                }
        }

        // As the engine does: every script of the object with a method of that name gets the call,
        // with the event's parameter of the type the method takes, if it takes one.
        private void Send(AnimationEvent e)
        {
            bool received = false;
            foreach (Component c in gameObject.ComponentsSnapshot())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                MethodInfo m = null;
                object v = null;
                foreach (object p in new object[] { e, e.floatParameter, e.intParameter, e.stringParameter, e.objectReferenceParameter })
                    if ((m = Messages.Find(c.GetType(), e.functionName, v = p)) != null && m.GetParameters().Length == 1) break;
                if (m == null) continue;
                received = true;
                Messages.Call(c, m, v);
            }
            if (!received) Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + e.animationState.name + "' has no receiver!");
        }
    }

    // ---- Animator ----

    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }
        public int nameHash { get { return Animator.StringToHash(name); } }
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal string m_Tag;
        internal float m_NormalizedTime;
        internal float m_Length;
        internal float m_Speed;
        internal bool m_Loop;

        public bool IsName(string name)
        {
            if (name == null || m_Name == null) return false;
            return name == m_Name || name.EndsWith("." + m_Name, StringComparison.Ordinal);
        }
        public bool IsTag(string tag) { return tag == (m_Tag ?? ""); }
        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + m_Name); } }
        public int shortNameHash { get { return Animator.StringToHash(m_Name); } }
        public int nameHash { get { return fullPathHash; } }
        public int tagHash { get { return Animator.StringToHash(m_Tag ?? ""); } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return m_Speed; } }
        public float speedMultiplier { get { return 1f; } }
        public bool loop { get { return m_Loop; } }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        public AnimationClip clip { get { return m_Clip; } }
        public float weight { get { return 1f; } }
    }

    // The states an Animator can play: one state a clip, named after the clip; a prefab description may list them.
    public class RuntimeAnimatorController : Object
    {
        internal readonly List<AnimationClip> m_Clips = new List<AnimationClip>();
        internal readonly Dictionary<string, string> m_Tags = new Dictionary<string, string>();
        public AnimationClip[] animationClips { get { return m_Clips.ToArray(); } }

        /// <summary>Adds a state (a clip of that name and length).</summary>
        public void AddState(string name, float length, bool loop, string tag)
        {
            m_Clips.Add(new AnimationClip { name = name, length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Once });
            if (tag != null) m_Tags[name] = tag;
        }
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        private readonly Dictionary<string, AnimationClip> m_Overrides = new Dictionary<string, AnimationClip>();
        private RuntimeAnimatorController m_Base;

        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Base; }
            set
            {
                m_Base = value;
                m_Clips.Clear();
                if (value != null) { m_Clips.AddRange(value.m_Clips); foreach (var t in value.m_Tags) m_Tags[t.Key] = t.Value; }
            }
        }
        public AnimationClip this[string name]
        {
            get { return m_Overrides.TryGetValue(name, out AnimationClip c) ? c : null; }
            set
            {
                m_Overrides[name] = value;
                for (int i = 0; i < m_Clips.Count; i++) if (m_Clips[i].name == name && value != null) m_Clips[i] = value;
            }
        }
        public AnimationClip this[AnimationClip clip] { get { return this[clip.name]; } set { this[clip.name] = value; } }
        public int overridesCount { get { return m_Overrides.Count; } }
    }

    public class Avatar : Object
    {
        /// <summary>
        /// Always valid and never humanoid here, whatever the avatar, whereas Unity reports these
        /// from the avatar's setup.
        /// </summary>
        public bool isValid { get { return true; } }
        public bool isHuman { get { return false; } }
    }

    public class Motion : Object
    {
        /// <summary>
        /// Always false here, whereas Unity reports whether the motion loops.
        /// </summary>
        public bool isLooping { get { return false; } }
    }

    public class ScriptableObject : Object
    {
        public ScriptableObject() { }

        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Messages.FindNoArgCall(so, "Awake");
            Messages.FindNoArgCall(so, "OnEnable");
            return so;
        }
        public static ScriptableObject CreateInstance(string className)
        {
            Type t = TypeLookup.Find(className);
            return t == null ? null : CreateInstance(t);
        }
        public void SetDirty() { }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        private readonly List<StateMachineBehaviour> m_Behaviours = new List<StateMachineBehaviour>();
        private string m_State;
        private float m_StateStart;
        private float m_StateOffset;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public Avatar avatar { get; set; }
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        public bool fireEvents { get; set; } = true;
        public bool logWarnings { get; set; } = true;
        /// <summary>
        /// Always one layer here, matching the layer methods below, whereas Unity counts the
        /// controller's layers.
        /// </summary>
        public int layerCount { get { return 1; } }
        public bool isInitialized { get { return runtimeAnimatorController != null; } }
        public bool hasBoundPlayables { get { return runtimeAnimatorController != null; } }
        public float playbackTime { get; set; }
        /// <summary>
        /// Root motion is not computed: these stay zero and identity, whereas Unity gives the last
        /// frame's root movement.
        /// </summary>
        public Vector3 deltaPosition { get { return Vector3.zero; } }
        public Quaternion deltaRotation { get { return Quaternion.identity; } }
        /// <summary>
        /// Lists only the parameters that were set, with their types inferred from the stored
        /// values; Unity lists every parameter the controller defines, with its defaults.
        /// </summary>
        public AnimatorControllerParameter[] parameters
        {
            get
            {
                var l = new List<AnimatorControllerParameter>();
                foreach (var p in m_Params)
                    l.Add(new AnimatorControllerParameter
                    {
                        name = p.Key,
                        type = p.Value is bool ? AnimatorControllerParameterType.Bool : p.Value is int ? AnimatorControllerParameterType.Int : AnimatorControllerParameterType.Float,
                    });
                return l.ToArray();
            }
        }
        public int parameterCount { get { return m_Params.Count; } }

        public static int StringToHash(string name)
        {
            // A stable 32-bit hash of the name (FNV-1a).
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
                return (int)h;
            }
        }

        private AnimationClip ClipOf(string state)
        {
            if (runtimeAnimatorController == null || state == null) return null;
            foreach (AnimationClip c in runtimeAnimatorController.m_Clips) if (c.name == state) return c;
            return null;
        }

        private string FirstState()
        {
            if (runtimeAnimatorController != null && runtimeAnimatorController.m_Clips.Count > 0) return runtimeAnimatorController.m_Clips[0].name;
            return "";
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        /// <summary>
        /// An unknown name still becomes the current state, with the length falling back to 1,
        /// whereas Unity warns and keeps the current state.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName != null)
            {
                int dot = stateName.LastIndexOf('.');
                if (dot >= 0 && stateName.StartsWith("Base Layer.", StringComparison.Ordinal)) stateName = stateName.Substring(dot + 1);
            }
            string old = m_State;
            if (old != null && old != stateName) Notify(false);
            m_State = stateName;
            m_StateStart = Time.time;
            m_StateOffset = float.IsNegativeInfinity(normalizedTime) ? (old == stateName ? CurrentNormalized() : 0f) : normalizedTime;
            if (old != stateName) Notify(true);
        }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        /// <summary>
        /// A hash matching no clip name does nothing and logs nothing, whereas Unity logs a warning
        /// that the state could not be found.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            if (runtimeAnimatorController != null)
                foreach (AnimationClip c in runtimeAnimatorController.m_Clips)
                    if (StringToHash(c.name) == stateNameHash || StringToHash("Base Layer." + c.name) == stateNameHash) { Play(c.name, layer, normalizedTime); return; }
        }
        public void PlayInFixedTime(string stateName) { Play(stateName, -1, 0f); }
        public void PlayInFixedTime(string stateName, int layer, float fixedTime)
        {
            AnimationClip c = ClipOf(stateName);
            Play(stateName, layer, c != null && c.length > 0f ? fixedTime / c.length : 0f);
        }
        /// <summary>
        /// Transitions are instant: the duration is ignored and the state starts at normalized time
        /// 0 (or the given offset).
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName, -1, 0f); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName, layer, 0f); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) { Play(stateName, layer, normalizedTimeOffset); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Play(stateName, -1, 0f); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer) { Play(stateName, layer, 0f); }

        private float CurrentLength()
        {
            AnimationClip c = ClipOf(m_State);
            return c != null && c.length > 0f ? c.length : 1f;
        }

        private float CurrentNormalized()
        {
            if (m_State == null) return 0f;
            return m_StateOffset + (Time.time - m_StateStart) * speed / CurrentLength();
        }

        private AnimatorStateInfo Info()
        {
            if (m_State == null) { m_State = FirstState(); m_StateStart = Time.time; m_StateOffset = 0f; }
            AnimationClip c = ClipOf(m_State);
            string tag = null;
            if (runtimeAnimatorController != null) runtimeAnimatorController.m_Tags.TryGetValue(m_State, out tag);
            return new AnimatorStateInfo
            {
                m_Name = m_State,
                m_Tag = tag,
                m_Length = CurrentLength(),
                m_NormalizedTime = CurrentNormalized(),
                m_Speed = speed,
                m_Loop = c != null && c.isLooping,
            };
        }

        private void Notify(bool enter)
        {
            AnimatorStateInfo info = Info();
            foreach (StateMachineBehaviour b in m_Behaviours.ToArray())
            {
                try
                {
                    if (enter) b.OnStateEnter(this, info, 0);
                    else b.OnStateExit(this, info, 0);
                }
                catch (Exception e) { FrameLoop.ReportException(e); }
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return Info(); }
        /// <summary>
        /// Always an empty info here, since no transition ever runs; IsInTransition below is always
        /// false to match.
        /// </summary>
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip c = ClipOf(m_State);
            return c == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { m_Clip = c } };
        }
        public bool IsInTransition(int layerIndex) { return false; }
        public string GetLayerName(int layerIndex) { return layerIndex == 0 ? "Base Layer" : null; }
        public int GetLayerIndex(string layerName) { return layerName == "Base Layer" ? 0 : -1; }
        public float GetLayerWeight(int layerIndex) { return 1f; }
        /// <summary>
        /// The weight is ignored and GetLayerWeight always gives 1.
        /// </summary>
        public void SetLayerWeight(int layerIndex, float weight) { }

        /// <summary>Attaches a state machine behaviour: it hears the states entered and left.</summary>
        public void AddStateBehaviour(StateMachineBehaviour behaviour) { m_Behaviours.Add(behaviour); }
        public T GetBehaviour<T>() where T : StateMachineBehaviour { foreach (var b in m_Behaviours) if (b is T t) return t; return null; }
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour { var l = new List<T>(); foreach (var b in m_Behaviours) if (b is T t) l.Add(t); return l.ToArray(); }

        // Back to the first state and default parameters.
        public void Rebind()
        {
            m_Params.Clear();
            m_State = null;
            m_StateOffset = 0f;
            m_StateStart = Time.time;
        }
        /// <summary>
        /// Advances the current state's time by moving its start back, and nothing else; in Unity
        /// this evaluates the whole state machine.
        /// </summary>
        public void Update(float deltaTime) { m_StateStart -= deltaTime; }
        /// <summary>
        /// Playback and recording do nothing here.
        /// </summary>
        public void StartPlayback() { }
        public void StopPlayback() { }
        public void StartRecording(int frameCount) { }
        public void StopRecording() { }
        public void WriteDefaultValues() { }

        private T Param<T>(string name, T fallback) { return m_Params.TryGetValue(name, out object v) && v is T t ? t : fallback; }
        private string NameOf(int id) { foreach (string k in m_Params.Keys) if (StringToHash(k) == id) return k; return "#" + id; }

        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public void SetBool(int id, bool value) { m_Params[NameOf(id)] = value; }
        public bool GetBool(string name) { return Param(name, false); }
        public bool GetBool(int id) { return GetBool(NameOf(id)); }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public void SetInteger(int id, int value) { m_Params[NameOf(id)] = value; }
        public int GetInteger(string name) { return Param(name, 0); }
        public int GetInteger(int id) { return GetInteger(NameOf(id)); }
        public void SetFloat(string name, float value) { m_Params[name] = value; }
        /// <summary>
        /// Damping is ignored and the value is set at once, whereas Unity moves toward it over
        /// dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { m_Params[name] = value; }
        public void SetFloat(int id, float value) { m_Params[NameOf(id)] = value; }
        public float GetFloat(string name) { return Param(name, 0f); }
        public float GetFloat(int id) { return GetFloat(NameOf(id)); }
        // A trigger is a bool that the state machine clears when it uses it; here it stays set until reset.
        public void SetTrigger(string name) { m_Params[name] = true; }
        public void SetTrigger(int id) { m_Params[NameOf(id)] = true; }
        public void ResetTrigger(string name) { m_Params[name] = false; }
        public void ResetTrigger(int id) { m_Params[NameOf(id)] = false; }
    }
}
