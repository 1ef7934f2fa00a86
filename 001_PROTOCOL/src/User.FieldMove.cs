/// <summary>
/// Whether the user may leave the territory for the field now: not before the intro tutorial has
/// been read.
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
		// A running guide doesn't refuse it: the first fleet's guide (QUEST_OPEN_25) blocks escape
		// for its whole run and itself leads the player out through the field button.
		if (!this.isReadTuto_Intro)
			reason = "intro tutorial not read";

		if (reason == null)
			return true;
		if (bNotice)
			NDream.WDebug.FLog("CheckCanMoveToField refused: " + reason);
		return false;
	}
}
