/// <summary>
/// Whether the user may leave the territory for the field now: not before the intro tutorial has
/// been read, and not while a running tutorial guide pins the player to its step (the same rule
/// that blocks the escape key).
/// </summary>
public partial class User
{
	/// <summary>
	/// True when the switch to FieldStage may go ahead. With bNotice the refusal is logged with its
	/// reason; the silent form (false) serves re-checks made by packets and chained calls.
	/// </summary>
	public bool CheckCanMoveToField(bool bNotice = true)
	{
		string reason = null;
		if (!this.isReadTuto_Intro)
			reason = "intro tutorial not read";
		else if (NrTSingleton<TutorialManager>.Instance.IsBlockEscape())
			reason = "tutorial guide running";

		if (reason == null)
			return true;
		if (bNotice)
			NDream.WDebug.FLog("CheckCanMoveToField refused: " + reason);
		return false;
	}
}
