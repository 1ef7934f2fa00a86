using UnityEngine;

/// <summary>
/// The radar sweep over an isle being scouted: shown for the given number of seconds (the time
/// left of the scouting), turning its beam meanwhile, then hidden by itself.
/// </summary>
public class RadarController : MonoBehaviour
{
	public GameObject RadarObject;
	public Transform Beam;
	public float BeamDegreesPerSecond = 90f;

	private float remainSeconds;

	public void SetVisible(bool visible, long seconds)
	{
		remainSeconds = visible ? Mathf.Max(0f, seconds) : 0f;
		Show(visible && remainSeconds > 0f);
	}

	void Update()
	{
		if (remainSeconds <= 0f)
			return;

		remainSeconds -= Time.deltaTime;
		if (remainSeconds <= 0f)
		{
			Show(false);
			return;
		}
		if (Beam != null)
			Beam.Rotate(0f, BeamDegreesPerSecond * Time.deltaTime, 0f);
	}

	private void Show(bool visible)
	{
		if (RadarObject != null)
			RadarObject.SetActive(visible);
	}
}
