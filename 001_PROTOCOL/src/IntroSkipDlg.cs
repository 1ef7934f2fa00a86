/*
 * Overlays the intro with a skip button and timed subtitles. Update polls
 * VersionChecker.CompleteBundleVersionCheck and shows the skip button only while that flag is
 * true. Pressing the button or Escape opens a confirmation box, and confirming runs the callback
 * set by SetSkipEvent and then closes. StartSubtitle steps through the IntroSubtitle table,
 * showing each line between its start and end times.
 */
using UnityEngine;
using System.Collections;

public class IntroSkipDlg : UIForm
{
	public enum Components
	{
		Button_skip = 0,
		Label,
		Label_Subtitle
	};

    /// <summary>
    /// Offset in seconds added to every subtitle start and end time.
    /// </summary>
    const float SUBTITLE_TIME_GAP = 1f;

    public delegate void OnSkip();
    /// <summary>
    /// Cleared in both Open and Close, so SetSkipEvent has to be called after Open for a
    /// confirmation to run it.
    /// </summary>
    OnSkip onSkipEvent;

	bool showButton = false;

    string strSubtitle = string.Empty;

    UILabel lbSubtitle;

    float time;

    #region Method
    public override void Open()
    {
        base.Open();
        onSkipEvent = null;
            SetActive(Components.Button_skip, showButton);
    }

    public override void Close()
    {
        onSkipEvent = null;
        base.Close();
	}

	public override void Init ()
	{
		base.Init();
		// Relies on lbSubtitle having been assigned in BindUIControls. Subtitles stay hidden until
		// CoStartSubtitle enables the label.
		lbSubtitle.enabled = false;
	}

    public void SetSkipEvent(OnSkip skip)
    {
        onSkipEvent = skip;
    }
    #endregion

    #region 이벤트 처리
	public override void BindUIControls()
	{
		base.BindUIControls();

        BindControl<Components>();

        lbSubtitle = GetControl<UILabel>(Components.Label_Subtitle);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_skip, delegate()
        {
            OnSkipButton();
        });
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}
  
    private void Update()
    {
		showButton = VersionChecker.CompleteBundleVersionCheck;
		SetActive(Components.Button_skip, showButton);
    }

    void OnSkipButton()
    {
		
		MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		if (null != dlg)
		{
			dlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_INFO"), ValtaNix.NTextManager.Instance.GetText("UI_INTRO_BUTTON_SKIP"), ValtaNix.NTextManager.Instance.GetText("UI_TUTORIAL_BUTTON_SKIP"), () =>
			{
				// Confirming runs the skip callback first and then closes, which also clears the
				// callback; the cancel handler does nothing.
				if (null != onSkipEvent)
				{
					onSkipEvent();
				}

				Close();

			}, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
			{

			});
            // Set 100 above this dialog's panel depth so the confirmation draws in front of it.
            dlg.SetPanelDepth(GetPanelDepth() + 100);
		}

    }

	public override void onClick_Escape()
	{
		OnSkipButton();

	}
    #endregion

    public void StartSubtitle()
    {
        StartCoroutine(CoStartSubtitle());
    }

    IEnumerator CoStartSubtitle()
    {
        if (null != lbSubtitle)
        {
            lbSubtitle.text = string.Empty;
            lbSubtitle.enabled = true;

            int count = Datas.IntroSubtitle.Length;

            float startTime = 0f;
            float endTime = 0f;
            float preEndTime = 0f;
            for (int ii = 0; ii < count; ++ii)
            {
                var data = Datas.IntroSubtitle.Get(ii);
                // Null entries are skipped without waiting a frame.
                if (null != data)
                {
                    // Table times are in hundredths of a second. For example, a start of 250
                    // becomes 2.5 + 1 = 3.5 s of accumulated time.
                    startTime = data.SubtitleStartTime / 100f + SUBTITLE_TIME_GAP;
                    endTime = data.SubtitleEndTime / 100f + SUBTITLE_TIME_GAP;

                    while(true)
                    {
                        // time accumulates frame time across all entries. Snapping it back to the
                        // entry's end means the next entry's wait is measured from that end.
                        time += Time.deltaTime;

                        // The text is set again on every frame after the start until the end
                        // passes.
                        if (time > startTime)
                        {
                            strSubtitle = data.Textkey;
                            lbSubtitle.text = ValtaNix.NTextManager.Instance.GetText(data.Textkey);
                            preEndTime = endTime;
                        }

                        if (time > endTime)
                        {
                            time = endTime;
                            lbSubtitle.text = string.Empty;
                            break;
                        }

                        // Waits one frame before checking again.
                        yield return 0;
                    }
                }
            }

            lbSubtitle.text = string.Empty;

            lbSubtitle.enabled = false;
        }
    }
}
