/// <summary>
/// A job under a work category of the work status list (GridItem_WorkStatusList): a field job
/// shows its command's icon and the time left to its end, any other job the time left to its
/// completion and how far it has come; a free build slot shows as empty.
/// </summary>
public class ExtWindowItem_WorkStatus : ExtensionWindowItem
{
	public enum Components
	{
		Sprite_Icon,
		Label_Time,
		Slider_Progress,
		Sprite_Empty,
	}

	private ExtWindowItem_WorkStatusInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetInfo(ExtensionWindowItemInfo pInfo)
	{
		base.SetInfo(pInfo);

		_info = pInfo as ExtWindowItem_WorkStatusInfo;
		if (_info == null)
			return;

		SetActive(Components.Sprite_Empty, _info._bemptyslot);
		SetActive(Components.Label_Time, !_info._bemptyslot);
		SetActive(Components.Slider_Progress, !_info._bemptyslot);
		if (_info._bemptyslot)
			return;

		// Category 0 lists the field jobs; the others carry a territory work.
		if (_info._index == 0)
		{
			FieldWorkInfo work = _info._fieldworkinfo;
			SetSprite(Components.Sprite_Icon, work.GetSpriteIconName(work.commandType, work.moveType));
			SetText(Components.Label_Time, work.GetRemainCompleteTimeString());
			SetSlider(Components.Slider_Progress, Progress(work.startTime, work.compleateTime));
		}
		else
		{
			PROTOCOL.COMMON.WORK_INFO work = _info._workinfo;
			SetText(Components.Label_Time, PublicMethod.leftUTCString(work.COMPLETETIME));
			SetSlider(Components.Slider_Progress, Progress(work.STARTTIME, work.COMPLETETIME));
		}
	}

	/// <summary>
	/// The part of the job's span already past, from 0 to 1.
	/// </summary>
	private static float Progress(long startTime, long completeTime)
	{
		long span = completeTime - startTime;
		if (span <= 0)
			return 1f;
		return UnityEngine.Mathf.Clamp01(1f - (float)PublicMethod.leftUTCDueDay(completeTime) / span);
	}
}
