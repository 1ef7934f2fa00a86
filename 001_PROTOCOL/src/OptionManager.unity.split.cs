/*
 * Keeps the game's sound, graphics, UI and push-notification settings in one lazily created
 * instance. It stores them in Unity PlayerPrefs as integers and pushes them into the audio system,
 * cameras, frame rate and screen resolution. Init loads the saved prefs once, and
 * LoadSystemSettingFromPlayerPrefs ends by calling Apply_SystemSetting, so a load also applies
 * everything. Callers change values through the properties, then call
 * SaveSystemSettingToPlayerPrefs, which writes every persisted key, flushes, and applies again.
 * Three quality setters also write derived values into PrefabPathConverter statics, and push
 * toggles live in an in-memory list that Init resets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OptionManager
{
    public enum UIType
    {
        None,
        Android,
        iOS,
        END
    }

    /// <summary>
    /// On is 1 and Off is 2, and those are the integers PlayerPrefs holds. ON and OFF are aliases
    /// with the same values, so either spelling compares equal. None (0) is the value a fresh array
    /// slot gets, which is how the push-message list starts out.
    /// </summary>
    public enum OptionToggle
    {
        None,
        On,
        Off,
        END,
        OFF = Off,
        ON = On,
    }

    /// <summary>
    /// SaveSystemSettingToPlayerPrefs writes this as its plain integer value, with None as 0, High
    /// as 1, Low as 2 and Sleep as 3.
    /// </summary>
    public enum GraphicQualityType
    {
        None,
        High,
        Low,
        Sleep,
        END
    }

    /// <summary>
    /// There are eight entries before END, matching the eight slots Init creates in
    /// _listPushMessage. PUSH_ALL sits at index 0, the slot PushMessage_All reads and writes.
    /// </summary>
    public enum PUSHMESSAGE_TYPE
    {
        PUSH_ALL,
        PUSH_GUILD,
        PUSH_UPGRADE,
        PUSH_PRODUCE,
        PUSH_BATTLE,
        PUSH_FLEET,
        PUSH_NIGHT,
        PUSH_TERRITORY,
        END
    }

    /// <summary>
    /// Signature for OnChangeShadowQuality subscribers, which receive the current shadow-quality
    /// toggle.
    /// </summary>
    public delegate void OptionHandler(OptionManager.OptionToggle enable);

    /// <summary>
    /// This key is public so other code can use it too. Init reads it as an int in which any
    /// nonzero value means true, and SaveSystemSettingToPlayerPrefs never writes it.
    /// </summary>
    public static readonly string OPTION_SKIP_TUTORIAL = "OPTION_SKIP_TUTORIAL";

    /// <summary>
    /// Each string below is the name stored in PlayerPrefs. Editing one makes the loader miss any
    /// value saved under the old name and fall back to that key's default.
    /// </summary>
    private readonly string OPTION_SOUND_BGM = "OPTION_SOUND_BGM";

    private readonly string OPTION_SOUND_VALUE_BGM = "OPTION_SOUND_VALUE_BGM";

    private readonly string OPTION_SOUND_SFX = "OPTION_SOUND_SFX";

    private readonly string OPTION_SOUND_VALUE_SFX = "OPTION_SOUND_VALUE_SFX";

    private readonly string OPTION_SOUND_AMB = "OPTION_SOUND_AMB";

    private readonly string OPTION_SOUND_VALUE_AMB = "OPTION_SOUND_VALUE_AMB";

    private readonly string OPTION_GRAPHIC_QUALITY = "OPTION_GRAPHIC_QUALITY";

    private readonly string OPTION_UI_TYPE = "OPTION_UI_TYPE";

    private readonly string OPTION_UI_FIXED = "OPTION_UI_FIXED";

    private readonly string OPTION_GRAPHIC_OCEAN = "OPTION_GRAPHIC_OCEAN";

    private readonly string OPTION_GRAPHIC_SHADOW = "OPTION_GRAPHIC_SHADOW";

    private readonly string OPTION_GRAPHIC_PARTICLE = "OPTION_GRAPHIC_PARTICLE";

    private readonly string OPTION_GRAPHIC_POSTPROCESS = "OPTION_GRAPHIC_POSTPROCESS_temp";

    private readonly string OPTION_GRAPHIC_SLEEP = "OPTION_GRAPHIC_SLEEP";

    private readonly string OPTION_GRAPHIC_OBJECT_QUALITY = "OPTION_GRAPHIC_OBJECT_QUALITY";

    private readonly string OPTION_INFO_LORD = "OPTION_INFO_LORD";

    private readonly string OPTION_GRAPHIC_COLORBLIND = "OPTION_GRAPHIC_COLORBLIND";

    private readonly string OPTION_VIDEO_REC_UI = "OPTION_VIDEO_REC";

    private readonly string OPTION_GRAPHIC_SHADER_QUALITY = "OPTION_GRAPHIC_SHADER_QUALITY";

    private readonly string OPTION_GRAPHIC_SHADOW_ENABLE = "OPTION_GRAPHIC_SHADOW_ENABLE";

    /// <summary>
    /// Set by the Instance getter on first access and never cleared afterwards.
    /// </summary>
    private static OptionManager _instance;

    /// <summary>
    /// Set at the end of Init, so later calls return without reloading prefs or clearing the push
    /// list.
    /// </summary>
    private bool _bInit;

    /// <summary>
    /// Starts as None (0) and changes only through OptionUIType. The loader does not assign this
    /// field.
    /// </summary>
    private OptionManager.UIType _eOptionUIType;

    /// <summary>
    /// These initializers hold only until LoadSystemSettingFromPlayerPrefs runs. That method
    /// overwrites every setting field except light, graphic quality and UI type.
    /// </summary>
    private OptionManager.OptionToggle _eOptionSoundBgm = OptionManager.OptionToggle.On;

    /// <summary>
    /// Volume floats default to 1 and reach AudioManager unchanged in Apply_SoundSetting.
    /// </summary>
    private float _eOptionSoundValueBgm = 1f;

    private OptionManager.OptionToggle _eOptionSoundSfx = OptionManager.OptionToggle.On;

    private float _eOptionSoundValueSfx = 1f;

    private OptionManager.OptionToggle _eOptionSoundAmb = OptionManager.OptionToggle.On;

    private float _eOptionSoundValueAmb = 1f;

    private OptionManager.OptionToggle _eOptionOcean = OptionManager.OptionToggle.On;

    private OptionManager.OptionToggle _eOptionShadow = OptionManager.OptionToggle.On;

    private OptionManager.OptionToggle _eOptionEffect = OptionManager.OptionToggle.On;

    private OptionManager.OptionToggle _eOptionPostProcess = OptionManager.OptionToggle.Off;

    private OptionManager.OptionToggle _eOptionSleep = OptionManager.OptionToggle.Off;

    private OptionManager.OptionToggle _eOptionObjectQuality = OptionManager.OptionToggle.Off;

    private OptionManager.OptionToggle _eOptionShaderQuality = OptionManager.OptionToggle.Off;

    /// <summary>
    /// Light is neither loaded nor saved here. Its setter is the only place that updates
    /// PrefabPathConverter.OptionLighting.
    /// </summary>
    private OptionManager.OptionToggle _eOptionLight = OptionManager.OptionToggle.Off;

    private OptionManager.OptionToggle _eOptionShadowQuality = OptionManager.OptionToggle.Off;

    private OptionManager.GraphicQualityType _eOptionGraphicQuality = OptionManager.GraphicQualityType.High;

    private OptionManager.OptionToggle _eOptionFixedUI = OptionManager.OptionToggle.Off;

    private OptionManager.OptionToggle _eOptionLord = OptionManager.OptionToggle.On;

    private OptionManager.OptionToggle _eOptionColorBlind = OptionManager.OptionToggle.Off;

    private OptionManager.OptionToggle _eOptionVideoRecUI = OptionManager.OptionToggle.Off;

    private bool _OptionSkipTutorial;

    /// <summary>
    /// Holds one toggle per PUSHMESSAGE_TYPE entry, indexed by that enum's int value. It stays
    /// empty until Init fills it, and this class never writes it to PlayerPrefs.
    /// </summary>
    private List<OptionManager.OptionToggle> _listPushMessage = new List<OptionManager.OptionToggle>();

    /// <summary>
    /// Creates the instance on first access through the private constructor. Creating it does not
    /// read prefs, so Init must still be called before the stored settings are in effect.
    /// </summary>
    public static OptionManager Instance
    {
        get
        {
            if (OptionManager._instance == null)
            {
                OptionManager._instance = new OptionManager();
            }
            return OptionManager._instance;
        }
    }

    public bool OptionSkipTutorial
    {
        get
        {
            return this._OptionSkipTutorial;
        }
        set
        {
            this._OptionSkipTutorial = value;
        }
    }

    /// <summary>
    /// Plain setters like this one only store the value. Nothing reaches audio or graphics until
    /// Apply_SystemSetting or SaveSystemSettingToPlayerPrefs runs.
    /// </summary>
    public OptionManager.OptionToggle OptionSoundBgm
    {
        get
        {
            return this._eOptionSoundBgm;
        }
        set
        {
            this._eOptionSoundBgm = value;
        }
    }

    public float OptionSoundValueBgm
    {
        get
        {
            return this._eOptionSoundValueBgm;
        }
        set
        {
            this._eOptionSoundValueBgm = value;
        }
    }

    public OptionManager.OptionToggle OptionSoundSfx
    {
        get
        {
            return this._eOptionSoundSfx;
        }
        set
        {
            this._eOptionSoundSfx = value;
        }
    }

    public float OptionSoundValueSfx
    {
        get
        {
            return this._eOptionSoundValueSfx;
        }
        set
        {
            this._eOptionSoundValueSfx = value;
        }
    }

    public OptionManager.OptionToggle OptionSoundAmb
    {
        get
        {
            return this._eOptionSoundAmb;
        }
        set
        {
            this._eOptionSoundAmb = value;
        }
    }

    public float OptionSoundValueAmb
    {
        get
        {
            return this._eOptionSoundValueAmb;
        }
        set
        {
            this._eOptionSoundValueAmb = value;
        }
    }

    public OptionManager.GraphicQualityType OptionGraphicQuality
    {
        get
        {
            return this._eOptionGraphicQuality;
        }
        set
        {
            this._eOptionGraphicQuality = value;
        }
    }

    public OptionManager.UIType OptionUIType
    {
        get
        {
            return this._eOptionUIType;
        }
        set
        {
            this._eOptionUIType = value;
        }
    }

    public OptionManager.OptionToggle OptionFixedUI
    {
        get
        {
            return this._eOptionFixedUI;
        }
        set
        {
            this._eOptionFixedUI = value;
        }
    }

    public OptionManager.OptionToggle OptionOcean
    {
        get
        {
            return this._eOptionOcean;
        }
        set
        {
            this._eOptionOcean = value;
        }
    }

    public OptionManager.OptionToggle OptionShadow
    {
        get
        {
            return this._eOptionShadow;
        }
        set
        {
            this._eOptionShadow = value;
        }
    }

    public OptionManager.OptionToggle OptionEffect
    {
        get
        {
            return this._eOptionEffect;
        }
        set
        {
            this._eOptionEffect = value;
        }
    }

    public OptionManager.OptionToggle OptionPostProcess
    {
        get
        {
            return this._eOptionPostProcess;
        }
        set
        {
            this._eOptionPostProcess = value;
        }
    }

    public OptionManager.OptionToggle OptionSleep
    {
        get
        {
            return this._eOptionSleep;
        }
        set
        {
            this._eOptionSleep = value;
        }
    }

    public OptionManager.OptionToggle OptionObjectQuality
    {
        get
        {
            return this._eOptionObjectQuality;
        }
        // Storing the toggle also rewrites three PrefabPathConverter statics. On gives OptionH 0,
        // OptionT 1 and OptionMeshQuailty 1. Off, None and END all take the else branch and give
        // 1, 2 and 0.
        set
        {
            this._eOptionObjectQuality = value;
            if (_eOptionObjectQuality == OptionToggle.On)
            {
                PrefabPathConverter.OptionH = 0;
                PrefabPathConverter.OptionT = 1;
                PrefabPathConverter.OptionMeshQuailty = 1;
            }
            else
            {
                PrefabPathConverter.OptionH = 1;
                PrefabPathConverter.OptionT = 2;
                PrefabPathConverter.OptionMeshQuailty = 0;
            }
        }
    }

    public bool IsOptionObjectQuality
    {
        get
        {
            return this._eOptionObjectQuality == OptionManager.OptionToggle.On;
        }
    }

    public OptionManager.OptionToggle OptionShaderQuality
    {
        get
        {
            return this._eOptionShaderQuality;
        }
        set
        {
            // On sets both OptionShader and OptionShaderQuailty to 1, and any other value sets
            // both to 0.
            this._eOptionShaderQuality = value;
            if (_eOptionShaderQuality == OptionToggle.On)
            {
                PrefabPathConverter.OptionShader = 1;
                PrefabPathConverter.OptionShaderQuailty = 1;
            }
            else
            {
                PrefabPathConverter.OptionShader = 0;
                PrefabPathConverter.OptionShaderQuailty = 0;
            }
        }
    }

    public bool IsOptionShaderQuality
    {
        get
        {
            return this._eOptionShaderQuality == OptionManager.OptionToggle.On;
        }
    }

    public OptionManager.OptionToggle OptionLight
    {
        get
        {
            return this._eOptionLight;
        }
        set
        {
            // On writes 1 to PrefabPathConverter.OptionLighting, and any other value writes 0.
            this._eOptionLight = value;
            if (_eOptionLight == OptionToggle.On)
            {
                PrefabPathConverter.OptionLighting = 1;
            }
            else
            {
                PrefabPathConverter.OptionLighting = 0;
            }
        }
    }

    public bool IsOptionLight
    {
        get
        {
            return this._eOptionLight == OptionManager.OptionToggle.On;
        }
    }

    public OptionManager.OptionToggle OptionShadowQuality
    {
        get
        {
            return this._eOptionShadowQuality;
        }
        set
        {
            // IsOptionShadowQuality, the save and Apply_ShadowEnabled all read this stored toggle.
            this._eOptionShadowQuality = value;
            if (_eOptionShaderQuality == OptionToggle.On)
            {
                PrefabPathConverter.OptionShaderQuailty = 1;
            }
            else
            {
                PrefabPathConverter.OptionShaderQuailty = 0;
            }
        }
    }

    public bool IsOptionShadowQuality
    {
        get { return this._eOptionShadowQuality == OptionManager.OptionToggle.On; }
    }

    /// <summary>
    /// Backed by the same field that is saved under OPTION_INFO_LORD, so this property and that key
    /// hold one setting.
    /// </summary>
    public OptionManager.OptionToggle OptionOpenPrivacy
    {
        get
        {
            return this._eOptionLord;
        }
        set
        {
            this._eOptionLord = value;
        }
    }

    public OptionManager.OptionToggle OptionColorBlind
    {
        get
        {
            return this._eOptionColorBlind;
        }
        set
        {
            this._eOptionColorBlind = value;
        }
    }

    public OptionManager.OptionToggle OptionVideoRecUI
    {
        get
        {
            return this._eOptionVideoRecUI;
        }
        set
        {
            this._eOptionVideoRecUI = value;
        }
    }

    /// <summary>
    /// Private, so the only instance is the one Instance creates.
    /// </summary>
    private OptionManager()
    {
    }

    /// <summary>
    /// Only On maps to Off. Off, None and END all map to On, so flipping a None value switches the
    /// option on.
    /// </summary>
    public static OptionManager.OptionToggle GetReverse(OptionManager.OptionToggle option)
    {
        return (option != OptionManager.OptionToggle.On) ? OptionToggle.On : OptionToggle.Off;
    }

    /// <summary>
    /// Runs once per instance. It loads and applies the saved settings, rebuilds the push list,
    /// then reads the tutorial flag.
    /// </summary>
    public void Init()
    {
        if (this._bInit)
        {
            return;
        }
        this.LoadSystemSettingFromPlayerPrefs();
        // Creates eight default slots, all None (0). Since None is not On, GetIsRecvPushMessage
        // reports false for each slot until one is set.
        OptionManager.OptionToggle[] collection = new OptionManager.OptionToggle[8];
        // Clearing before inserting leaves exactly eight entries, whatever the list held before.
        this._listPushMessage.Clear();
        this._listPushMessage.InsertRange(0, collection);
        // A missing key reads as 0, which gives false.
        this._OptionSkipTutorial = (PlayerPrefs.GetInt(OptionManager.OPTION_SKIP_TUTORIAL, 0) != 0);
        // Set last, so if loading throws, _bInit stays false and a later Init call tries again.
        this._bInit = true;
    }

    public bool IsFixedUI()
    {
        return this._eOptionFixedUI == OptionManager.OptionToggle.On;
    }

    /// <summary>
    /// Reads every persisted key, decodes the ints into toggles, then applies the result. The
    /// defaults passed to GetInt and GetFloat cover a first launch with no saved prefs.
    /// </summary>
    public void LoadSystemSettingFromPlayerPrefs()
    {
        int bgmPref = PlayerPrefs.GetInt(this.OPTION_SOUND_BGM, 1);
        float bgmVolumePref = PlayerPrefs.GetFloat(this.OPTION_SOUND_VALUE_BGM, 1f);
        int sfxPref = PlayerPrefs.GetInt(this.OPTION_SOUND_SFX, 1);
        float sfxVolumePref = PlayerPrefs.GetFloat(this.OPTION_SOUND_VALUE_SFX, 1f);
        int ambPref = PlayerPrefs.GetInt(this.OPTION_SOUND_AMB, 1);
        float ambVolumePref = PlayerPrefs.GetFloat(this.OPTION_SOUND_VALUE_AMB, 1f);
        // These two calls pass no default, so a missing key reads as 0.
        int graphicQualityPref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_QUALITY);
        int uiTypePref = PlayerPrefs.GetInt(this.OPTION_UI_TYPE);
        // A default of 2 decodes as Off, matching the integer the save writes for Off.
        int fixedUIPref = PlayerPrefs.GetInt(this.OPTION_UI_FIXED, 2);
        int oceanPref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_OCEAN, 1);
        int shadowPref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_SHADOW, 1);
        int particlePref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_PARTICLE, 1);
        int postProcessPref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_POSTPROCESS, 2);
        int sleepPref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_SLEEP, 2);
        int objectQualityPref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_OBJECT_QUALITY, 2);
        int shaderQualityPref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_SHADER_QUALITY, 2);
        int shadowEnablePref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_SHADOW_ENABLE, 2);
        int infoLordPref = PlayerPrefs.GetInt(this.OPTION_INFO_LORD, 1);
        int colorBlindPref = PlayerPrefs.GetInt(this.OPTION_GRAPHIC_COLORBLIND, 2);
        int videoRecUIPref = PlayerPrefs.GetInt(this.OPTION_VIDEO_REC_UI, 2);
        // Sound toggles treat only 2 as Off. A stored 1, 0 or any other value turns the channel
        // on.
        switch (bgmPref)
        {
        default:
            this._eOptionSoundBgm = OptionManager.OptionToggle.On;
            break;
        case 1:
            this._eOptionSoundBgm = OptionManager.OptionToggle.On;
            break;
        case 2:
            this._eOptionSoundBgm = OptionManager.OptionToggle.Off;
            break;
        }
        // Copied as stored, so a first launch gives full volume 1.
        this._eOptionSoundValueBgm = bgmVolumePref;
        switch (sfxPref)
        {
        default:
            this._eOptionSoundSfx = OptionManager.OptionToggle.On;
            break;
        case 1:
            this._eOptionSoundSfx = OptionManager.OptionToggle.On;
            break;
        case 2:
            this._eOptionSoundSfx = OptionManager.OptionToggle.Off;
            break;
        }
        this._eOptionSoundValueSfx = sfxVolumePref;
        switch (ambPref)
        {
        default:
            this._eOptionSoundAmb = OptionManager.OptionToggle.On;
            break;
        case 1:
            this._eOptionSoundAmb = OptionManager.OptionToggle.On;
            break;
        case 2:
            this._eOptionSoundAmb = OptionManager.OptionToggle.Off;
            break;
        }
        this._eOptionSoundValueAmb = ambVolumePref;
        // Fixed UI is On only for a stored 1. Any other value, including the default 2, gives Off.
        switch (fixedUIPref)
        {
        default:
            this._eOptionFixedUI = OptionManager.OptionToggle.Off;
            break;
        case 1:
            this._eOptionFixedUI = OptionManager.OptionToggle.On;
            break;
        case 2:
            this._eOptionFixedUI = OptionManager.OptionToggle.Off;
            break;
        }
        // Ocean, shadow, particle and post-process follow the sound rule: only 2 means Off.
        // Post-process defaults to 2 and so starts Off, while the other three default to 1 and
        // start On.
        if (oceanPref == 2)
        {
            this._eOptionOcean = OptionManager.OptionToggle.Off;
        }
        else
        {
            this._eOptionOcean = OptionManager.OptionToggle.On;
        }
        if (shadowPref == 2)
        {
            this._eOptionShadow = OptionManager.OptionToggle.Off;
        }
        else
        {
            this._eOptionShadow = OptionManager.OptionToggle.On;
        }
        if (particlePref == 2)
        {
            this._eOptionEffect = OptionManager.OptionToggle.Off;
        }
        else
        {
            this._eOptionEffect = OptionManager.OptionToggle.On;
        }
        if (postProcessPref == 2)
        {
            this._eOptionPostProcess = OptionManager.OptionToggle.Off;
        }
        else
        {
            this._eOptionPostProcess = OptionManager.OptionToggle.On;
        }
        // From here the rule flips, and only 1 means On. For example, a stored 0 or a missing key
        // (default 2) leaves sleep Off.
        if (sleepPref == 1)
        {
            this._eOptionSleep = OptionManager.OptionToggle.On;
        }
        else
        {
            this._eOptionSleep = OptionManager.OptionToggle.Off;
        }
        // These three assign through the properties rather than the fields, so their setters also
        // update PrefabPathConverter.
        if (objectQualityPref == 1)
        {
            this.OptionObjectQuality = OptionManager.OptionToggle.On;
        }
        else
        {
            this.OptionObjectQuality = OptionManager.OptionToggle.Off;
        }
        if (shaderQualityPref == 1)
        {
            this.OptionShaderQuality = OptionManager.OptionToggle.On;
        }
        else
        {
            this.OptionShaderQuality = OptionManager.OptionToggle.Off;
        }
        if (shadowEnablePref == 1)
        {
            this.OptionShadowQuality = OptionManager.OptionToggle.On;
        }
        else
        {
            this.OptionShadowQuality = OptionManager.OptionToggle.Off;
        }
        // Defaults to 1, so the info-lord toggle starts On when nothing is saved.
        if (infoLordPref == 1)
        {
            this._eOptionLord = OptionManager.OptionToggle.On;
        }
        else
        {
            this._eOptionLord = OptionManager.OptionToggle.Off;
        }
        if (colorBlindPref == 1)
        {
            this._eOptionColorBlind = OptionManager.OptionToggle.On;
        }
        else
        {
            this._eOptionColorBlind = OptionManager.OptionToggle.Off;
        }
        if (videoRecUIPref == 1)
        {
            this._eOptionVideoRecUI = OptionManager.OptionToggle.On;
        }
        else
        {
            this._eOptionVideoRecUI = OptionManager.OptionToggle.Off;
        }
        // Applying after decoding means a load alone changes audio, camera culling, bloom, frame
        // rate and resolution.
        this.Apply_SystemSetting();
    }

    /// <summary>
    /// Writes each toggle as its enum integer, for example Off as 2 and On as 1. That is the same
    /// encoding the loader decodes. Afterwards it flushes and applies the settings again.
    /// </summary>
    public void SaveSystemSettingToPlayerPrefs()
    {
        PlayerPrefs.SetInt(this.OPTION_SOUND_BGM, (int)this._eOptionSoundBgm);
        PlayerPrefs.SetFloat(this.OPTION_SOUND_VALUE_BGM, this._eOptionSoundValueBgm);
        PlayerPrefs.SetInt(this.OPTION_SOUND_SFX, (int)this._eOptionSoundSfx);
        PlayerPrefs.SetFloat(this.OPTION_SOUND_VALUE_SFX, this._eOptionSoundValueSfx);
        PlayerPrefs.SetInt(this.OPTION_SOUND_AMB, (int)this._eOptionSoundAmb);
        PlayerPrefs.SetFloat(this.OPTION_SOUND_VALUE_AMB, this._eOptionSoundValueAmb);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_QUALITY, (int)this._eOptionGraphicQuality);
        PlayerPrefs.SetInt(this.OPTION_UI_TYPE, (int)this._eOptionUIType);
        PlayerPrefs.SetInt(this.OPTION_UI_FIXED, (int)this._eOptionFixedUI);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_OCEAN, (int)this._eOptionOcean);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_SHADOW, (int)this._eOptionShadow);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_PARTICLE, (int)this._eOptionEffect);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_POSTPROCESS, (int)this._eOptionPostProcess);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_SLEEP, (int)this._eOptionSleep);
        // These three read through the properties, which return the same backing fields.
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_OBJECT_QUALITY, (int)this.OptionObjectQuality);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_SHADER_QUALITY, (int)this.OptionShaderQuality);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_SHADOW_ENABLE, (int)this.OptionShadowQuality);
        PlayerPrefs.SetInt(this.OPTION_INFO_LORD, (int)this._eOptionLord);
        PlayerPrefs.SetInt(this.OPTION_GRAPHIC_COLORBLIND, (int)this._eOptionColorBlind);
        PlayerPrefs.SetInt(this.OPTION_VIDEO_REC_UI, (int)this._eOptionVideoRecUI);
        // Writes the pending PlayerPrefs changes to storage before the settings are applied.
        PlayerPrefs.Save();
        this.Apply_SystemSetting();
    }

    /// <summary>
    /// Applies sound first, then graphics, then UI.
    /// </summary>
    public void Apply_SystemSetting()
    {
        this.Apply_SoundSetting();
        this.Apply_GraphicSetting();
        this.Apply_UISetting();
    }

    public void Apply_SoundSetting()
    {
        // Each channel gets a play flag and its stored volume. The volume is sent even when the
        // channel is switched off.
        AudioManager.Instance.SetPlayBGMOption((this._eOptionSoundBgm == OptionManager.OptionToggle.On) ? true : false);
        AudioManager.Instance.VolumeBGM(this.OptionSoundValueBgm);
        AudioManager.Instance.SetPlaySFXOption((this._eOptionSoundSfx == OptionManager.OptionToggle.On) ? true : false);
        AudioManager.Instance.VolumeSFX(this.OptionSoundValueSfx);
        AudioManager.Instance.SetPlayAMBOption((this._eOptionSoundAmb == OptionManager.OptionToggle.On) ? true : false);
        AudioManager.Instance.VolumeAMB(this.OptionSoundValueAmb);
        AudioManager.Instance.UpdateCaslteBurn();

        // The cliff sound starts only when SFX is on and the main stage name equals
        // TerritoryStage. It is stopped whenever SFX is off, whatever the stage.
        if (this._eOptionSoundSfx == OptionManager.OptionToggle.On)
        {
            if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
            {
                NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(true);
            }
        }
        else
        {
            NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);
        }
    }

    public void Apply_GraphicSetting()
    {
        // Ocean off caps the global shader LOD at 200, and ocean on allows 400.
        Shader.globalMaximumLOD = ((this._eOptionOcean != OptionManager.OptionToggle.On) ? 200 : 400);
        this.Apply_CullingSetting();
        // The assignment expression sets targetFrameRate and fixedDeltaTime together. Sleep on
        // gives 20 fps and 1/20 = 0.05 s physics steps, and sleep off gives 30 fps and about 0.033
        // s.
        Time.fixedDeltaTime = 1f / (Application.targetFrameRate = ((this._eOptionSleep == OptionManager.OptionToggle.On) ? 20 : 30));

        if (this._eOptionSleep == OptionManager.OptionToggle.On)
        {
            int width = ScreenResolutionStorage.deviceResolution.width * 1;
            int height = ScreenResolutionStorage.deviceResolution.height * 1;
            Resolution targetScreenResolution = new Resolution();
            // OptimizeLowestResolution fills targetScreenResolution and returns a factor, and the
            // next two lines use both.
            float resolutionFactor = ScreenResolutionStorage.OptimizeLowestResolution(out targetScreenResolution);
            // Scales to 62.5 percent and truncates with the int cast. For example, 1280x720
            // becomes 800x450, and a width of 1366 becomes 853.
            targetScreenResolution.width = (int)(targetScreenResolution.width * 0.625f);
            targetScreenResolution.height = (int)(targetScreenResolution.height * 0.625f);
            
            // The screen is resized only when the factor is below 1. At 1 or above, the current
            // resolution stays.
            if (resolutionFactor >= 1f) 
            {
            }
            else
            {
                Screen.SetResolution(targetScreenResolution.width, targetScreenResolution.height, Screen.fullScreen);
            }
        }
        else
        {
            // Leaving sleep mode restores the stored device resolution at full size and keeps the
            // current fullscreen state.
            int width = ScreenResolutionStorage.deviceResolution.width * 1;
            int height = ScreenResolutionStorage.deviceResolution.height * 1;
            Screen.SetResolution(width, height, Screen.fullScreen);
        }
        GWPlugin.SetKeepScreenOn();
    }

    /// <summary>
    /// Returns without changes when no camera controller exists. Culling and bloom are then left as
    /// they are until this method runs again after the controller is created.
    /// </summary>
    public void Apply_CullingSetting()
    {
        if (GameCameraController.Instance == null)
        {
            return;
        }
        // Visits every component type from Territory up to END and each layer from C0 to C5,
        // skipping slots that have no camera.
        for (GameCameraController.CamComponentType camComponentType = GameCameraController.CamComponentType.Territory; camComponentType < GameCameraController.CamComponentType.END; camComponentType++)
        {
            for (GameCameraController.CameraLayerType cameraLayerType = GameCameraController.CameraLayerType.C0; cameraLayerType <= GameCameraController.CameraLayerType.C5; cameraLayerType++)
            {
                Camera camera = GameCameraController.Instance.GetCamera(camComponentType, cameraLayerType);
                if (!(null == camera))
                {
                    // Only C1 and C2 cameras get both effect and shadow layers, and C4 gets only
                    // an effect layer. C0, C3 and C5 keep their masks.
                    if (cameraLayerType == GameCameraController.CameraLayerType.C1)
                    {
                        this.Apply_CullingMask(camera, "C1_Effect", this._eOptionEffect);
                        this.Apply_CullingMask(camera, "C1_Shadow", this._eOptionShadow);
                    }
                    else if (cameraLayerType == GameCameraController.CameraLayerType.C2)
                    {
                        this.Apply_CullingMask(camera, "C2_Effect", this._eOptionEffect);
                        this.Apply_CullingMask(camera, "C2_Shadow", this._eOptionShadow);
                    }
                    else if (cameraLayerType == GameCameraController.CameraLayerType.C4)
                    {
                        this.Apply_CullingMask(camera, "C4_Effect", this._eOptionEffect);
                    }
                    // Bloom is toggled only on Territory and Field cameras, and only where that
                    // component is attached.
                    if (camComponentType == GameCameraController.CamComponentType.Territory || camComponentType == GameCameraController.CamComponentType.Field)
                    {
                        ImageEffect_Bloom bloom = camera.gameObject.GetComponent<ImageEffect_Bloom>();
                        if (null != bloom)
                        {
                            bloom.enabled = ((this._eOptionPostProcess == OptionManager.OptionToggle.On) ? true : false);
                        }
                    }
                }
            }
        }
    }

    public void Apply_UISetting()
    {
    }

    /// <summary>
    /// Sets the named layer's bit when option is On and clears it otherwise, leaving the other bits
    /// alone. For example, with layer index 9, On ORs in 512 and any other value ANDs with ~512.
    /// </summary>
    private void Apply_CullingMask(Camera cam, string layerName, OptionManager.OptionToggle option)
    {
        if (null != cam)
        {
            cam.cullingMask = ((option != OptionManager.OptionToggle.On) ? (cam.cullingMask & ~(1 << LayerMask.NameToLayer(layerName))) : (cam.cullingMask | 1 << LayerMask.NameToLayer(layerName)));
        }
    }

    public void Apply_MaxZoom(DCamComponent camComponent)
    {
        if (ScreenResolutionStorage.deviceResolution.height == 0f || camComponent == null)
        {
            return;
        }
    }

    /// <summary>
    /// Static, so subscribers hear changes without holding the instance. Only Apply_ShadowEnabled
    /// raises it, and Apply_SystemSetting does not call that method.
    /// </summary>
    public static event OptionManager.OptionHandler OnChangeShadowQuality;

    public void Apply_ShadowEnabled()
    {
        // With no subscribers the event is null and nothing happens.
        if (OptionManager.OnChangeShadowQuality != null)
        {
            OptionManager.OnChangeShadowQuality(this._eOptionShadowQuality);
        }
    }

    /// <summary>
    /// Index 0 is PUSH_ALL. Before Init the list is empty, so both accessors throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public OptionManager.OptionToggle PushMessage_All
    {
        get
        {
            return this._listPushMessage[0];
        }
        set
        {
            this._listPushMessage[0] = value;
        }
    }

    /// <summary>
    /// Returns the live list, so any change a caller makes to it changes this object's state.
    /// </summary>
    public List<OptionManager.OptionToggle> PushMessageList
    {
        get
        {
            return this._listPushMessage;
        }
    }

    public bool GetIsRecvPushMessage(int iIndex)
    {
        // Returns false for a negative or too-large index and for any slot holding None or Off. A
        // slot that was never set therefore reads as not receiving.
        return iIndex >= 0 && this._listPushMessage.Count > iIndex && this._listPushMessage[iIndex] == OptionManager.OptionToggle.On;
    }

    public bool SetIsRecvPushMessage(int iIndex, bool bPush)
    {
        // An out-of-range index returns false and changes nothing, and before Init that covers
        // every index.
        if (iIndex < 0 || this._listPushMessage.Count <= iIndex)
        {
            return false;
        }
        if (bPush)
        {
            this._listPushMessage[iIndex] = OptionManager.OptionToggle.On;
        }
        else
        {
            this._listPushMessage[iIndex] = OptionManager.OptionToggle.Off;
        }
        return true;
    }

    /// <summary>
    /// Delegates to the User singleton's SendGS_OptionUpdate_Req. Nothing here saves or applies
    /// settings first.
    /// </summary>
    public void SendDataToServer()
    {
        NrTSingleton<User>.Instance.SendGS_OptionUpdate_Req();
    }
}
