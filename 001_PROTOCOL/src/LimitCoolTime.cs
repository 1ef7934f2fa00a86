/*
 * Shows a countdown of the territory's shield restriction time, refreshed every second while the
 * form is open. It closes itself when the remaining time reaches zero, or when the user clicks
 * close.
 */
using UnityEngine;



public class LimitCoolTime : UIForm
{
	public enum Components
	{
		Label_CoolTime_Title_1,
		Button_Close
	}

	public LimitCoolTime() : base()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<LimitCoolTime.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(LimitCoolTime.Components.Button_Close, new EventDelegate.Callback(this.Click_Close));
	}


	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();
		// Calls UpdateRemainTime right away and then once per second. The CancelInvoke in Close
		// stops these calls whichever way the form closes.
		base.InvokeRepeating("UpdateRemainTime", 0f, 1f);
	}

	public override void Close()
	{
		base.Close();
		base.CancelInvoke();
	}

	public void UpdateRemainTime()
	{
		long shieldRestrictionRemainTime = NrTSingleton<Territory>.Instance.GetShieldRestrictionRemainTime();
		if (shieldRestrictionRemainTime > 0L)
		{
			this.SetText(LimitCoolTime.Components.Label_CoolTime_Title_1, PublicMethod.TimeToString(shieldRestrictionRemainTime));
		}
		else
		{
			this.Close();
		}
	}

	private void Click_Close()
	{
		this.Close();
	}
}
