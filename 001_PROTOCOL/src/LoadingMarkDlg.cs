/*
 * Shows an animated loading mark that is set as static in Init and restarts its animation each
 * time it opens.
 */
using UnityEngine;

public class LoadingMarkDlg : UIForm
{
	public enum Components
	{
	}

	public LoadingMarkDlg() : base()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<LoadingMarkDlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}


	public override void Init()
	{
		base.Init();
		this.IsStatic = true;
	}

	public override void Open()
	{
		base.Open();
		Animator componentInChildren = base.GetComponentInChildren<Animator>();
		if (componentInChildren)
		{
			// Rebind resets the animator, so the "LoadingMark" state on layer 0 plays from the
			// start on every open.
			componentInChildren.Rebind();
			componentInChildren.Play("LoadingMark", 0);
		}
	}

	public override void Close()
	{
		base.Close();
	}
}
