// Stand-in for the Unity engine (not Unity itself): sound. Nothing is heard; a source knows its clip,
// volume and whether it plays (a clip of known length stops after it, unless it loops).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }
    public enum AudioSourceCurveType { CustomRolloff = 0, SpatialBlend = 1, ReverbZoneMix = 2, Spread = 3 }
    public enum AudioVelocityUpdateMode { Auto = 0, Fixed = 1, Dynamic = 2 }

    public sealed class AudioClip : Object
    {
        private float[] m_Data;

        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public bool loadInBackground { get { return false; } }
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
        public bool preloadAudioData { get { return true; } }
        public bool ambisonic { get { return false; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // The stream argument is ignored, so every clip gets a full zeroed buffer of
            // lengthSamples times channels samples; Unity streams a clip created with stream set
            // to true.
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[lengthSamples * channels] };
        }

        /// <summary>A clip of that many seconds of silence (placeholders and loaded sound files).</summary>
        internal static AudioClip Silent(string name, float seconds)
        {
            return Create(name, (int)(seconds * 44100), 1, 44100, false);
        }

        /// <summary>
        /// LoadAudioData and UnloadAudioData only return true here, and loadState always reports
        /// Loaded, whereas Unity actually loads or frees the sample data and reports its real
        /// state.
        /// </summary>
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_Data == null) return false;
            Array.Copy(m_Data, Math.Min(offsetSamples, m_Data.Length), data, 0, Math.Min(data.Length, m_Data.Length - Math.Min(offsetSamples, m_Data.Length)));
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_Data == null) return false;
            Array.Copy(data, 0, m_Data, offsetSamples, Math.Min(data.Length, m_Data.Length - offsetSamples));
            return true;
        }
    }

    public class AudioBehaviour : Behaviour { }

    public class AudioSource : AudioBehaviour
    {
        private float m_PlayStart = -1f;
        private float m_PlayDelay;
        private bool m_Paused;
        private float m_PausedAt;
        private readonly Dictionary<AudioSourceCurveType, AnimationCurve> m_Curves = new Dictionary<AudioSourceCurveType, AnimationCurve>();

        public AudioClip clip { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public int priority { get; set; } = 128;
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public bool spatialize { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float spread { get; set; }
        public float reverbZoneMix { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }

        // Playing: started, not paused or stopped, and (unless looping) within the clip's length.
        public bool isPlaying
        {
            get
            {
                if (m_PlayStart < 0f || m_Paused || clip == null) return false;
                if (loop) return true;
                return time < clip.length || clip.length <= 0f;
            }
        }
        public float time
        {
            get
            {
                if (m_PlayStart < 0f) return 0f;
                float t = ((m_Paused ? m_PausedAt : Time.unscaledTime) - m_PlayStart - m_PlayDelay) * Mathf.Abs(pitch);
                if (t < 0f) t = 0f;
                if (loop && clip != null && clip.length > 0f) t = Mathf.Repeat(t, clip.length);
                return t;
            }
            set { m_PlayStart = Time.unscaledTime - value / Mathf.Max(0.0001f, Mathf.Abs(pitch)); m_PlayDelay = 0f; }
        }
        public int timeSamples { get { return clip == null ? 0 : (int)(time * clip.frequency); } set { if (clip != null) time = (float)value / clip.frequency; } }

        public void Play() { Play(0UL); }
        public void Play(ulong delay) { m_PlayStart = Time.unscaledTime; m_PlayDelay = delay / 44100f; m_Paused = false; }
        public void PlayDelayed(float delay) { m_PlayStart = Time.unscaledTime; m_PlayDelay = delay; m_Paused = false; }
        public void PlayScheduled(double time) { PlayDelayed((float)Math.Max(0.0, time - AudioSettings.dspTime)); }
        public void Stop() { m_PlayStart = -1f; m_Paused = false; }
        public void Pause() { if (m_PlayStart >= 0f && !m_Paused) { m_Paused = true; m_PausedAt = Time.unscaledTime; } }
        public void UnPause()
        {
            if (!m_Paused) return;
            m_PlayStart += Time.unscaledTime - m_PausedAt;
            m_Paused = false;
        }

        /// <summary>The clips started with PlayOneShot (nothing is heard here).</summary>
        public readonly List<AudioClip> OneShots = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        /// <summary>
        /// In this stub volumeScale is ignored and the clip is only appended to OneShots, whereas
        /// Unity plays it over the source.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) OneShots.Add(clip); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var s = go.AddComponent<AudioSource>();
            s.clip = clip;
            s.volume = volume;
            s.Play();
            Object.Destroy(go, clip.length);
        }

        public void SetCustomCurve(AudioSourceCurveType type, AnimationCurve curve) { m_Curves[type] = curve; }
        public AnimationCurve GetCustomCurve(AudioSourceCurveType type) { return m_Curves.TryGetValue(type, out AnimationCurve c) ? c : null; }
        /// <summary>
        /// The buffer always comes back as zeros here; Unity fills it with the audio the source is
        /// playing, and likewise for GetSpectrumData and AudioListener.GetOutputData.
        /// </summary>
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
    }

    public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }

    public sealed class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
        public static void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
    }

    public sealed class AudioReverbZone : Behaviour
    {
        public float minDistance { get; set; } = 10f;
        public float maxDistance { get; set; } = 15f;
    }

    public static class AudioSettings
    {
        /// <summary>
        /// This stub's dspTime is Time.unscaledTime, whereas Unity's follows the audio system's own
        /// sample clock.
        /// </summary>
        public static double dspTime { get { return Time.unscaledTime; } }
        public static int outputSampleRate { get; set; } = 44100;
        public static AudioSpeakerMode speakerMode { get; set; } = AudioSpeakerMode.Stereo;
        public static AudioSpeakerMode driverCapabilities { get { return AudioSpeakerMode.Stereo; } }
        public delegate void AudioConfigurationChangeHandler(bool deviceWasChanged);
        public static event AudioConfigurationChangeHandler OnAudioConfigurationChanged;
        internal static void Raise(bool changed) { OnAudioConfigurationChanged?.Invoke(changed); }
    }

    public enum AudioSpeakerMode { Raw = 0, Mono = 1, Stereo = 2, Quad = 3, Surround = 4, Mode5point1 = 5, Mode7point1 = 6, Prologic = 7 }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> m_Params = new Dictionary<string, float>();
        private readonly List<AudioMixerSnapshot> m_Snapshots = new List<AudioMixerSnapshot>();
        private readonly List<AudioMixerGroup> m_Groups = new List<AudioMixerGroup>();

        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public AudioMixerSnapshot current { get; internal set; }
        public AudioMixerUpdateMode updateMode { get; set; }

        /// <summary>
        /// SetFloat stores any name and always returns true here; Unity returns false for a name
        /// that is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value) { m_Params[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return m_Params.TryGetValue(name, out value); }
        public bool ClearFloat(string name) { return m_Params.Remove(name); }

        /// <summary>
        /// A name with no snapshot yields a new snapshot that is kept for later calls; Unity
        /// returns null instead.
        /// </summary>
        public AudioMixerSnapshot FindSnapshot(string name)
        {
            foreach (AudioMixerSnapshot s in m_Snapshots) if (s.name == name) return s;
            var n = new AudioMixerSnapshot { name = name, audioMixer = this };
            m_Snapshots.Add(n);
            return n;
        }
        /// <summary>
        /// When no group matches, this stub adds and returns a new group named after subPath, or
        /// Master for null, whereas Unity returns an empty array.
        /// </summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            var l = new List<AudioMixerGroup>();
            foreach (AudioMixerGroup g in m_Groups) if (g.name.Contains(subPath ?? "")) l.Add(g);
            if (l.Count == 0)
            {
                var g = new AudioMixerGroup { name = subPath ?? "Master", audioMixer = this };
                m_Groups.Add(g);
                l.Add(g);
            }
            return l.ToArray();
        }
        /// <summary>
        /// The snapshot with the largest weight becomes current at once, with ties going to the
        /// earliest; Unity blends all weighted snapshots over timeToReach.
        /// </summary>
        public void TransitionToSnapshots(AudioMixerSnapshot[] snapshots, float[] weights, float timeToReach)
        {
            int best = 0;
            for (int i = 1; i < weights.Length; i++) if (weights[i] > weights[best]) best = i;
            if (snapshots.Length > 0) current = snapshots[best];
        }
    }

    public enum AudioMixerUpdateMode { Normal = 0, UnscaledTime = 1 }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; internal set; }
        /// <summary>
        /// The switch is immediate and timeToReach is ignored, while Unity moves to the snapshot
        /// over that time.
        /// </summary>
        public void TransitionTo(float timeToReach) { if (audioMixer != null) audioMixer.current = this; }
    }
}
