/*
 * Shows download progress as a slider and a percentage label. Each frame, Update polls
 * VersionChecker.DownloadRate, and the form closes itself one second after the download is nearly
 * complete.
 */
using System;
using UnityEngine;

public class LoadingBarDlg : UIForm
{
	public enum Components
	{
		Slider_Loading,
		Label_Per,
		Label_Step
	}

	private UISlider slider;

	private UILabel percentageLabel;

	private bool closing;

	public LoadingBarDlg() : base()
	{
	}

	public override void Init()
	{
		base.Init();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<LoadingBarDlg.Components>();
		this.slider = this.GetControl<UISlider>(LoadingBarDlg.Components.Slider_Loading);
		this.percentageLabel = this.GetControl<UILabel>(LoadingBarDlg.Components.Label_Per);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void OpenInitialize()
	{
		base.OpenInitialize();
		this.closing = false;
	}

	public void SetPercentage(float rate)
	{
		this.slider.value = Util.Bound(rate, 0f, 1f);
		// The percentage is truncated, then clamped to 0–100. For example, a rate of 0.456 shows
		// 45.
		int value = (int)(rate * 100f);
		this.percentageLabel.text = PublicUIMethod.GetTextFormat("LOGIN_MESSAGE_DOWNLOAD_IN_PROGRESS", new object[]
		{
			Util.Bound(value, 0, 100)
		});
	}

	public void Update()
	{
		if (!this.closing)
		{
			float downloadRate = VersionChecker.DownloadRate;
			this.SetPercentage(downloadRate);
			if (downloadRate >= 0.999f)
			{
				// Setting closing stops the polling, so Close is scheduled only once.
				// OpenInitialize clears the flag, so the bar polls again the next time it is
				// opened.
				this.closing = true;
				MonoBehaviourInvoke.Invoke(this, new Action(this.Close), 1f);
			}
		}
	}
}
