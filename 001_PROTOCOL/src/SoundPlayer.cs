/*
 * Component that plays its clip on Start or OnEnable according to timing, or whenever Play is
 * called, which is the only path for OnPlayEvent. Awake caches the AudioSource and its starting
 * volume first. Play then picks one of four modes in fixed precedence: keep source settings,
 * replay preset, AudioManager 2D, or AudioManager 3D.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
	public SoundPlayer.Timing timing;

	public bool loop;

	public AudioClip clip;

	public bool keepSourceSetting;

	public bool replayPhase2Preset;

	public bool play2D;

	private AudioSource source;

	/// <summary>
	/// Volume of the AudioSource as set at Awake; the first two modes scale it by the SFX option
	/// rather than by the last applied volume.
	/// </summary>
	private float baseVolume;

	private void Awake()
	{
		this.source = base.GetComponent<AudioSource>();
		if (this.source != null)
		{
			this.baseVolume = this.source.volume;
		}
	}

	private void Start()
	{
		if (this.timing == SoundPlayer.Timing.OnStart)
		{
			this.Play();
		}
	}

	private void OnEnable()
	{
		if (this.timing == SoundPlayer.Timing.OnEnable)
		{
			this.Play();
		}
	}

	public void Play()
	{
		// Without an AudioSource nothing plays, even in the 2D and 3D modes that go through
		// AudioManager.
		if (this.source != null)
		{
			if (this.keepSourceSetting)
			{
				this.source.clip = this.clip;
				this.source.loop = this.loop;
				// Volume is the source's original volume scaled by the SFX option, so each replay
				// sets the same value.
				this.source.volume = this.baseVolume * OptionManager.Instance.OptionSoundValueSfx;
				AudioManager.Instance.SetMixerGroup(AudioManager.eType.SFX, this.source, false);
				this.source.Play();
			}
			else if (this.replayPhase2Preset)
			{
				this.source.clip = this.clip;
				this.source.loop = this.loop;
				this.source.volume = this.baseVolume * OptionManager.Instance.OptionSoundValueSfx;
				// A flat 0.8 spatial-blend curve over distances 1 to 250 with linear rolloff.
				Keyframe[] keys = new Keyframe[]
				{
					new Keyframe(0f, 0.8f),
					new Keyframe(1f, 0.8f)
				};
				AnimationCurve curve = new AnimationCurve(keys);
				this.source.SetCustomCurve(AudioSourceCurveType.SpatialBlend, curve);
				this.source.minDistance = 1f;
				this.source.maxDistance = 250f;
				this.source.rolloffMode = AudioRolloffMode.Linear;
				AudioManager.Instance.SetMixerGroup(AudioManager.eType.SFX, this.source, false);
				this.source.Play();
			}
			else if (this.play2D)
			{
				AudioManager.Instance.PlaySFX(base.gameObject, this.clip.name, AudioManager.ePlayType.OVERLAP, 0f, 1f, false);
			}
			else
			{
				// Uses the source only as a settings template, passing its distances (truncated to
				// int) and current volume to AudioManager.
				AudioManager.Instance.Play3DSound(base.gameObject, this.clip, this.loop, (int)this.source.minDistance, (int)this.source.maxDistance, this.source.volume, 0f);
			}
		}
	}

	public enum Timing
	{
		OnPlayEvent,
		OnStart,
		OnEnable
	}
}
