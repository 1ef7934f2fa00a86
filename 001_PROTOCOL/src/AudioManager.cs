using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Plays the game's sounds by clip name: music (BGM) and ambience (AMB) on sources of its own,
/// UI and effect sounds (SFX) on the object they come from, each kind switched and levelled by
/// the player's options. Clips load from the sound bundle folder.
/// </summary>
public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// NONE leaves a clip that already plays on the object, FORCE starts it again, OVERLAP
    /// plays another one over it.
    /// </summary>
    public enum ePlayType
    {
        NONE,
        FORCE,
        OVERLAP,
    }

    /// <summary>
    /// The mixer group a source plays through, by its name in the mixer.
    /// </summary>
    public enum eType
    {
        BGM,
        AMB,
        SFX,
        UI,
        EVENT,
    }

    const string CLIP_PATH = "Assets/Bundles/Sound/{0}.ogg";
    const float FADE_IN_TIME = 2f;

    static AudioManager _instance = null;

    public static AudioManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject managerObject = new GameObject("@AudioManager");
                Object.DontDestroyOnLoad(managerObject);
                _instance = managerObject.AddComponent<AudioManager>();
            }
            return _instance;
        }
    }

    public AudioMixer mixer;

    /// <summary>
    /// The ambience started last.
    /// </summary>
    public string strAMBName = string.Empty;

    bool playBGM = true;
    bool playSFX = true;
    bool playAMB = true;
    float volumeBGM = 1f;
    float volumeSFX = 1f;
    float volumeAMB = 1f;

    AudioSource bgmSource;
    float bgmVolume = 1f;
    readonly Dictionary<string, AudioSource> ambSources = new Dictionary<string, AudioSource>();
    readonly Dictionary<string, float> ambVolumes = new Dictionary<string, float>();
    readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
    readonly List<GameObject> castleBurnObjs = new List<GameObject>();
    readonly Dictionary<AudioSource, string> sourceKeys = new Dictionary<AudioSource, string>();

    void Awake()
    {
        _instance = this;
        bgmSource = gameObject.AddComponent<AudioSource>();
        bgmSource.loop = true;
        SetMixerGroup(eType.BGM, bgmSource, false);
    }

    AudioClip GetClip(string name)
    {
        AudioClip clip;
        if (!clips.TryGetValue(name, out clip) || clip == null)
        {
            clip = Assets.Bundles.Load<AudioClip>(string.Format(CLIP_PATH, name));
            clips[name] = clip;
        }
        return clip;
    }

    // The source on the object that plays the named clip, or a free one made for it.
    AudioSource GetSource(GameObject emitter, string name, bool create)
    {
        AudioSource free = null;
        foreach (AudioSource src in emitter.GetComponents<AudioSource>())
        {
            if (src.clip != null && sourceKeys.TryGetValue(src, out string key) && key == name)
                return src;
            if (free == null && !src.isPlaying)
                free = src;
        }
        if (!create)
            return null;
        return free != null ? free : emitter.AddComponent<AudioSource>();
    }

    void PlayOn(GameObject emitter, string name, ePlayType type, float delay, float volume, bool loop, float spatialBlend, eType group)
    {
        if (emitter == null || string.IsNullOrEmpty(name))
            return;
        PlayClipOn(emitter, GetClip(name), name, type, delay, volume, loop, spatialBlend, group);
    }

    // The source playing it is found again by key: the name the sound was asked by.
    void PlayClipOn(GameObject emitter, AudioClip clip, string key, ePlayType type, float delay, float volume, bool loop, float spatialBlend, eType group)
    {
        if (emitter == null || clip == null)
            return;

        AudioSource src = GetSource(emitter, key, true);
        if (src.isPlaying)
        {
            if (type == ePlayType.NONE)
                return;
            if (type == ePlayType.OVERLAP)
            {
                src.PlayOneShot(clip, volume * volumeSFX);
                return;
            }
            src.Stop();
        }
        src.clip = clip;
        sourceKeys[src] = key;
        src.loop = loop;
        src.volume = volume * volumeSFX;
        src.spatialBlend = spatialBlend;
        SetMixerGroup(group, src, false);
        if (delay > 0f)
            src.PlayDelayed(delay);
        else
            src.Play();
    }

    public void PlayUI(GameObject emitter, string name, ePlayType type = ePlayType.NONE, float delay = 0f, float fadeTime = 0f, float volume = 1f)
    {
        if (!playSFX)
            return;
        PlayOn(emitter, name, type, delay, volume, false, 0f, eType.UI);
    }

    /// <summary>
    /// With bStop, the same sound already playing on the object starts again instead of
    /// overlapping.
    /// </summary>
    public void PlaySFX(GameObject emitter, string name, ePlayType type = ePlayType.NONE, float delay = 0f, float volume = 1f, bool bStop = false)
    {
        if (!playSFX)
            return;
        PlayOn(emitter, name, bStop ? ePlayType.FORCE : type, delay, volume, false, 1f, eType.SFX);
    }

    /// <summary>
    /// Plays at a point: the sound comes from the manager's own object moved there.
    /// </summary>
    public void PlaySFX(Vector3 position, string name, ePlayType type = ePlayType.NONE, float delay = 0f, float volume = 1f, bool bStop = false)
    {
        if (!playSFX)
            return;
        transform.position = position;
        PlayOn(gameObject, name, bStop ? ePlayType.FORCE : type, delay, volume, false, 1f, eType.SFX);
    }

    public void Play3DSound(GameObject emitter, string name, bool loop = false, float minDistance = 1f, float maxDistance = 250f, float volume = 1f, float delay = 0f)
    {
        if (!playSFX)
            return;
        PlayOn(emitter, name, loop ? ePlayType.NONE : ePlayType.OVERLAP, delay, volume, loop, 1f, eType.SFX);
        AudioSource src = GetSource(emitter, name, false);
        if (src != null)
        {
            src.minDistance = minDistance;
            src.maxDistance = maxDistance;
        }
    }

    /// <summary>
    /// Plays a clip the object holds itself, as a sound in space.
    /// </summary>
    public void Play3DSound(GameObject emitter, AudioClip clip, bool loop = false, float minDistance = 1f, float maxDistance = 250f, float volume = 1f, float delay = 0f)
    {
        if (!playSFX || clip == null)
            return;
        PlayClipOn(emitter, clip, clip.name, loop ? ePlayType.NONE : ePlayType.OVERLAP, delay, volume, loop, 1f, eType.SFX);
        AudioSource src = GetSource(emitter, clip.name, false);
        if (src != null)
        {
            src.minDistance = minDistance;
            src.maxDistance = maxDistance;
        }
    }

    public void StopLoop3DSound(GameObject emitter, string name)
    {
        if (emitter == null)
            return;
        AudioSource src = GetSource(emitter, name, false);
        if (src != null)
        {
            src.Stop();
            src.loop = false;
        }
    }

    public void PlayBGM(string name, float volume = 1f)
    {
        AudioClip clip = GetClip(name);
        if (clip == null)
            return;
        bgmVolume = volume;
        if (bgmSource.isPlaying && bgmSource.clip == clip)
            return;
        bgmSource.clip = clip;
        bgmSource.volume = volume * volumeBGM;
        if (playBGM)
            bgmSource.Play();
    }

    public bool IsPlayingBGM()
    {
        return bgmSource.isPlaying;
    }

    public void StopBGM()
    {
        bgmSource.Stop();
    }

    public void PlayTerritoryBGMFadeIn()
    {
        PlayBGM("bgm_territory", 1f);
        StartCoroutine(Increasing_VolumBGM(FADE_IN_TIME));
    }

    public void PlayFieldBGMFadeIn()
    {
        PlayBGM("bgm_field", 1f);
        StartCoroutine(Increasing_VolumBGM(FADE_IN_TIME));
    }

    /// <summary>
    /// Brings the music from silence up to its level over the given time.
    /// </summary>
    public IEnumerator Increasing_VolumBGM(float duration = 1f)
    {
        float start = Time.time;
        while (Time.time - start < duration)
        {
            bgmSource.volume = bgmVolume * volumeBGM * Mathf.Clamp01((Time.time - start) / duration);
            yield return null;
        }
        bgmSource.volume = bgmVolume * volumeBGM;
    }

    public void PlayAMB(string name, float volume = 1f)
    {
        AudioClip clip = GetClip(name);
        if (clip == null)
            return;
        AudioSource src;
        if (!ambSources.TryGetValue(name, out src))
        {
            src = gameObject.AddComponent<AudioSource>();
            src.loop = true;
            SetMixerGroup(eType.AMB, src, false);
            ambSources[name] = src;
        }
        strAMBName = name;
        ambVolumes[name] = volume;
        src.clip = clip;
        src.volume = volume * volumeAMB;
        if (playAMB && !src.isPlaying)
            src.Play();
    }

    public void StopAMB(string name)
    {
        AudioSource src;
        if (name != null && ambSources.TryGetValue(name, out src))
            src.Stop();
    }

    public void StopAllAMB()
    {
        foreach (AudioSource src in ambSources.Values)
            src.Stop();
    }

    public void Stop_AMB_BGM()
    {
        StopAllAMB();
        StopBGM();
    }

    /// <summary>
    /// Levels music and ambience together, for a moment that mutes them; Recovery_AMB_BGM
    /// puts back the player's levels.
    /// </summary>
    public void SetVolume_AMB_BGM(float volume)
    {
        bgmSource.volume = volume;
        foreach (AudioSource src in ambSources.Values)
            src.volume = volume;
    }

    public void Recovery_AMB_BGM()
    {
        bgmSource.volume = bgmVolume * volumeBGM;
        foreach (var pair in ambSources)
            pair.Value.volume = ambVolumes[pair.Key] * volumeAMB;
    }

    /// <summary>
    /// Routes the source through the mixer group of its kind, when the mixer has one.
    /// </summary>
    public void SetMixerGroup(eType type, AudioSource source, bool play = false)
    {
        if (source == null)
            return;
        if (mixer != null)
        {
            AudioMixerGroup[] groups = mixer.FindMatchingGroups(type.ToString());
            if (groups != null && groups.Length > 0)
                source.outputAudioMixerGroup = groups[0];
        }
        if (play)
            source.Play();
    }

    public bool GetPlaySFXOption()
    {
        return playSFX;
    }

    public void SetPlaySFXOption(bool play)
    {
        playSFX = play;
    }

    public void SetPlayBGMOption(bool play)
    {
        playBGM = play;
        if (!play)
            bgmSource.Stop();
        else if (bgmSource.clip != null && !bgmSource.isPlaying)
            bgmSource.Play();
    }

    public void SetPlayAMBOption(bool play)
    {
        playAMB = play;
        foreach (AudioSource src in ambSources.Values)
        {
            if (!play)
                src.Stop();
            else if (src.clip != null && !src.isPlaying)
                src.Play();
        }
    }

    public void VolumeBGM(float volume)
    {
        volumeBGM = volume;
        bgmSource.volume = bgmVolume * volumeBGM;
    }

    public void VolumeSFX(float volume)
    {
        volumeSFX = volume;
    }

    public void VolumeAMB(float volume)
    {
        volumeAMB = volume;
        foreach (var pair in ambSources)
            pair.Value.volume = ambVolumes[pair.Key] * volumeAMB;
    }

    public void addCastleBurnObj(GameObject castle)
    {
        if (castle != null && !castleBurnObjs.Contains(castle))
            castleBurnObjs.Add(castle);
    }

    public void removeCastleBurnObj(GameObject castle)
    {
        castleBurnObjs.Remove(castle);
    }

    public GameObject GetCasltBurnObj(GameObject castle)
    {
        return castleBurnObjs.Contains(castle) ? castle : null;
    }

    /// <summary>
    /// The burning castles sound only while effects are on.
    /// </summary>
    public void UpdateCaslteBurn()
    {
        castleBurnObjs.RemoveAll(castle => castle == null);
        foreach (GameObject castle in castleBurnObjs)
        {
            AudioSource src = GetSource(castle, "select_F_Castle_burn", false);
            if (src == null)
                continue;
            if (!playSFX)
                src.Stop();
            else if (!src.isPlaying)
                src.Play();
        }
    }

    /// <summary>
    /// Stops every sound before the game's data is loaded again.
    /// </summary>
    public void Clear()
    {
        Stop_AMB_BGM();
        foreach (GameObject castle in castleBurnObjs)
        {
            if (castle != null)
                StopLoop3DSound(castle, "select_F_Castle_burn");
        }
        castleBurnObjs.Clear();
        sourceKeys.Clear();
    }
}
