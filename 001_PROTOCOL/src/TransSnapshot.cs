/*
 * Switches the audio mixer between two snapshots looked up by enum name in Awake. While
 * eventByActive is set, enabling transitions to snapshot and disabling returns to snapshotBackup.
 * BeginSnapshot and EndSnapshot do the same on demand.
 */
using UnityEngine;
using UnityEngine.Audio;

public class TransSnapshot : MonoBehaviour
{
	public TransSnapshot.Snapshots snapshot;

	public TransSnapshot.Snapshots snapshotBackup;

	public float beginTransitionTime = 0.01f;

	public float endTransitionTime = 0.01f;

	private AudioMixerSnapshot snapshotTo;

	private AudioMixerSnapshot snapshotFrom;

	private bool isUsable;

	public bool eventByActive = true;

	private void Awake()
	{
		this.snapshotTo = AudioManager.Instance.mixer.FindSnapshot(this.snapshot.ToString());
		this.snapshotFrom = AudioManager.Instance.mixer.FindSnapshot(this.snapshotBackup.ToString());
		// Both snapshots must be found in the mixer, or the component does nothing in either
		// direction.
		this.isUsable = !(this.snapshotTo == null || this.snapshotFrom == null);
	}

	private void OnEnable()
	{
		if (this.eventByActive && this.isUsable)
		{
			this.snapshotTo.TransitionTo(this.beginTransitionTime);
		}
	}

	private void OnDisable()
	{
		if (this.eventByActive && this.isUsable)
		{
			this.snapshotFrom.TransitionTo(this.endTransitionTime);
		}
	}

	public void BeginSnapshot()
	{
		if (this.isUsable)
		{
			this.snapshotTo.TransitionTo(this.beginTransitionTime);
		}
	}

	public void EndSnapshot()
	{
		if (this.isUsable)
		{
			this.snapshotFrom.TransitionTo(this.endTransitionTime);
		}
	}

	/// <summary>
	/// Names must match snapshot names in AudioManager's mixer, since FindSnapshot is called with
	/// ToString of the value.
	/// </summary>
	public enum Snapshots
	{
		Default,
		Result,
		Replay,
		Replay_p2_zoomin,
		Replay_p3_control,
		GetFirstUnit
	}
}
