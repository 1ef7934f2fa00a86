using UnityEngine;

/// <summary>
/// One milestone marker of the daily event's point bar: the cloned marker object, its reward
/// box button and sprite, the label with the points it needs, and the effect that shows while
/// its reward can be taken. Its state comes from the event's current points and the rewards
/// already taken (the first dailyEventRewardStep milestones).
/// </summary>
public class DailyEventItemInfo
{
	public byte index;
	public GameObject obj;
	public UIButton button;
	public UISprite sprite;
	public UILabel label;
	public GameObject obj_ef;

	public DailyEventItemInfo(byte index, GameObject obj, UIButton button, UISprite sprite, UILabel label, GameObject obj_ef)
	{
		this.index = index;
		this.obj = obj;
		this.button = button;
		this.sprite = sprite;
		this.label = label;
		this.obj_ef = obj_ef;
	}

	public Vector3 Position()
	{
		return obj.transform.position;
	}

	public Vector3 LocalPosition()
	{
		return obj.transform.localPosition;
	}

	public void ChangePos(Vector3 position)
	{
		obj.transform.position = position;
	}

	public void PlusLocalPositionY(float y)
	{
		Vector3 pos = obj.transform.localPosition;
		pos.y += y;
		obj.transform.localPosition = pos;
	}

	public void ChangeText(string text)
	{
		if (label != null)
			label.text = text;
	}

	/// <summary>
	/// Taken when its step is below the reward step; reached when the event points come to its
	/// grade; otherwise not reached. A marker past the event's grades is never reached.
	/// </summary>
	public DailyPoint.PointState GetPointState()
	{
		EVENT.EventManager manager = NrTSingleton<EVENT.EventManager>.Instance;
		if (index < manager.dailyEventRewardStep)
			return DailyPoint.PointState.REWARDED;

		var grades = manager.GetCurrentDailyEventData().pointGrade;
		if (index < grades.Count && manager.dailyEventPoint >= grades[index])
			return DailyPoint.PointState.COMPLEDTED;

		return DailyPoint.PointState.NOT_COMPLETED;
	}

	/// <summary>
	/// The box is grey until reached, the effect shows while the reward waits, and the button
	/// works only then.
	/// </summary>
	public void Update()
	{
		DailyPoint.PointState state = GetPointState();

		if (sprite != null)
			sprite.gray = state == DailyPoint.PointState.NOT_COMPLETED;
		if (obj_ef != null)
			obj_ef.SetActive(state == DailyPoint.PointState.COMPLEDTED);
		if (button != null)
			button.isEnabled = state == DailyPoint.PointState.COMPLEDTED;
	}
}
