using System.Collections.Generic;
using ValtaNix;

/// <summary>
/// The ship recovery dialog: the ships waiting for recovery and the recovery works under way. The
/// work answers reach it through its static calls whether it is open or not; it keeps the works
/// under way by their work index and shows the counts again when it is open.
/// </summary>
public class ShipRecoveryDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		Label_Title,
		Label_ShipCount,
		Label_RecoveryCount,
	}

	private static readonly HashSet<long> _recoveryWorks = new HashSet<long>();

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
	}

	public override void Open()
	{
		base.Open();
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_SHIP_RECOVERY"));
		UpdateCounts();
	}

	private void UpdateCounts()
	{
		SetText(Components.Label_ShipCount, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.GetRecoveryShipCount()));
		SetText(Components.Label_RecoveryCount, PublicUIMethod.ThousandSeparateString(_recoveryWorks.Count));
	}

	/// <summary>
	/// The server's answer to a recovery request: a failure shows its error, a success counts the
	/// work as under way.
	/// </summary>
	public static void OnRecovery(int result, long workIdx)
	{
		if (result != 0)
		{
			ErrorNetworkHandler.OnError(result);
			return;
		}

		_recoveryWorks.Add(workIdx);
		RefreshOpenDlg();
	}

	/// <summary>
	/// The work ended and its ship is back in the territory.
	/// </summary>
	public static void OnSuccessRecovery(long workIdx)
	{
		_recoveryWorks.Remove(workIdx);
		RefreshOpenDlg();
	}

	/// <summary>
	/// The work ended without recovering its ship: the ship only leaves the recovery list.
	/// </summary>
	public static void OnRemoveRecovery(long workIdx)
	{
		_recoveryWorks.Remove(workIdx);
		RefreshOpenDlg();
	}

	/// <summary>
	/// Every recovery work is over at once.
	/// </summary>
	public static void ResetWorkInfos()
	{
		_recoveryWorks.Clear();
		RefreshOpenDlg();
	}

	private static void RefreshOpenDlg()
	{
		if (UIFormManager.Instance == null)
			return;

		ShipRecoveryDlg dlg = UIFormManager.Instance.FindUIForm<ShipRecoveryDlg>("ShipRecoveryDlg");
		if (dlg != null && dlg.Visible)
			dlg.UpdateCounts();
	}

	private void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
