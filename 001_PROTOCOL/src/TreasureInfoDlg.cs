/*
 * Dialog form that binds a single name-label component and otherwise leaves initialisation,
 * opening and closing to UIForm.
 */
using ValtaNix;
using UnityEngine;

public class TreasureInfoDlg : UIForm
{
	public enum Components
	{
		Label_Name
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<TreasureInfoDlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}
}
