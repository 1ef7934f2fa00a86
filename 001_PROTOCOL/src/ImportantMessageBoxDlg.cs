/*
 * Queues messages and shows them one at a time in a modal box. Messages are appended by Show and
 * AddData, replace everything through SetData, or are built by SetNotice from a notice list
 * filtered by platform and by what the day's checker has recorded. ShowNotice displays a message
 * with a forward tween. A button click runs the message's callback and plays the tween backward,
 * and when that ends CheckClose pulls the next message. When the queue is empty, ImmediateClose
 * saves the checker, runs the continue callback once and closes the form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ImportantMessageBoxDlg : UIForm
{
	/// <summary>
	/// Set by every button handler and never cleared here; Close refuses to close until it is true,
	/// and ImmediateClose refuses while a message is current.
	/// </summary>
	private bool okbtnClicked = false;

	private TweenAlpha _tweenAlpha = null;
	private TweenScale _tweenScale = null;

	/// <summary>
	/// Messages waiting behind the one on screen, shown first in, first out.
	/// </summary>
	private Queue<IMessageData> _msgInfos = new Queue<IMessageData>();

	/// <summary>
	/// Run once by ImmediateClose after the last message, then cleared so it cannot fire twice.
	/// </summary>
	private System.Action continue_callback = null;

	private TodayTimeChecker _timeChecker = null;
	/// <summary>
	/// The message on screen, or null when none; AddData uses null to decide whether to show at
	/// once.
	/// </summary>
	private IMessageData _curMsgInfo = null;

	public static void Show(IMessageData iData )
	{
        ImportantMessageBoxDlg dlg =  UIFormManager.Instance.OpenUIForm<ImportantMessageBoxDlg>("ImportantMessageBoxDlg", "UI Root", true);
		// Appends rather than replaces, so a message sent while another is open waits its turn.
		dlg.AddData(iData);
    }
    /// <summary>
    /// Several names share one value; OK, Confirm, ON_OK and YES all equal ePositiveButton, so
    /// comparing against any of them gives the same result.
    /// </summary>
    public enum IMessageCB
    {
		ePositiveButton,
		eNegativeButton,
		eCloseButton,
		Confirm = ePositiveButton,
		OK = ePositiveButton,
		ON_CLOSE = eCloseButton,
		ON_OK = ePositiveButton,
		YES = ePositiveButton,
	}

	public enum Components
	{
		Label_Message,
		Button_Confirm,
		Check_Box_Item,
		Button_Exit,
        Ani_ImportantMessageBox,
        UISprite,
        Window,
        Label_Title,
        Button_Yes,
        Button_No,
        Label_Confirm,
        Label_Yes,
        Label_No,
	}

	public class Builder
	{
		private string title;
		private string content;
        private Action<IMessageCB> OnClickCB;
        private bool oneButton;
		private bool exitButton;

        private string positiveButtonText;
		private string negativeButtonText;

		public Builder SetText(string title, string content)
		{
			this.title = title;
			this.content = content;
			return this;
		}

		public Builder SetTitle(string title)
		{
			this.title = title;
			return this;
		}

		public Builder SetPositiveButtonText(string text)
		{
			this.positiveButtonText = text;
			return this;
		}

		public Builder SetNegativeButtonText(string text)
		{
			this.negativeButtonText = text;
			return this;
		}

		/// <summary>
		/// The positive button's text, then the negative one's.
		/// </summary>
		public Builder SetButtonText( params string[] texts )
		{
			// A single text sets only the positive label and clears the negative one, so Build
			// falls back to the default cancel text.
			this.positiveButtonText = texts.Length > 0 ? texts[0] : null;
			this.negativeButtonText = texts.Length > 1 ? texts[1] : null;
			return this;
		}

		public Builder SetContent(string content)
		{
			this.content = content;
			return this;
		}

		public Builder SetButtonCB(Action<IMessageCB> cb )
		{
            OnClickCB = cb;
			return this;
		}

		public Builder SetOneBtton()
		{
			oneButton = true;
			return this;
		}

        /// <summary>
        /// Unlike SetOneBtton, also sets exitButton, which makes ShowNotice hide Button_Exit.
        /// </summary>
        public Builder SetOnlyOneButton()
        {
            oneButton = true;
			exitButton = true;
			return this;
        }

        public IMessageData Build()
        {
            IMessageData data = new IMessageData();
            // Built messages have idx 0 and useCheckBox left false, so the check box is hidden and
            // the day's checker never records them.
            data.idx = 0;
            data.title = title;
            data.content = content;
            data.OnClickCB = OnClickCB;
            data.oneButton = oneButton;
            data.exitButton = exitButton;
            // The box also reports errors of the start, before the main text table is loaded.
            data.positiveButtonText = string.IsNullOrEmpty(positiveButtonText) ? ValtaNix.NTextManager.GetLText("UI_COMMON_CONFIRM_CHECK") : positiveButtonText;
            data.negativeButtonText = string.IsNullOrEmpty(negativeButtonText) ? ValtaNix.NTextManager.GetLText("UI_COMMON_CONFIRM_CANCEL") : negativeButtonText;
            return data;
        }
	}
	public override void BindUIControls( )
	{
		base.BindUIControls( );

		this.BindControl<Components>();
        _tweenScale = GetControl<TweenScale>(Components.Ani_ImportantMessageBox);
		// CheckClose runs whenever this scale tween finishes, in either direction.
		_tweenScale.AddOnFinished(CheckClose);
	}

	public override void BindUIEvents( )
	{
		base.BindUIEvents( );

		this.BindEvent<UIButton>( Components.Button_Confirm, OnClick_Positive);
		this.BindEvent<UIButton>( Components.Button_Yes, OnClick_Positive);
		this.BindEvent<UIButton>( Components.Button_No, OnClick_Negative);
		this.BindEvent<UIButton>( Components.Button_Exit, OnClick_Close);
	}

	public override void Init( )
	{
		base.Init();

        _tweenAlpha = GetComponent<TweenAlpha>();
	}

	public override void Open()
	{
		base.Open();

		// A fresh checker on each opening, keyed by the form's ToString(); SetNotice reads it and
		// ImmediateClose saves it.
		_timeChecker = new TodayTimeChecker(ToString());

        UIPanel panel = GetComponent<UIPanel>();
		// The root panel and its Window child get very large depths, render queues and sorting
		// orders, the child one above, so the box draws over other UI.
		panel.depth = 100000;
		panel.startingRenderQueue = 100000;
		panel.sortingOrder = 10000;
		
		UIPanel _panel = GetControl<UIPanel>(Components.Window);
        _panel.depth = 100001;
        _panel.startingRenderQueue = 100001;
        _panel.sortingOrder = 10001;
    }

    public override void Close()
	{
		// prevent from closing first place.
		if (!okbtnClicked)
		{
			// Before any button click, requests to close from outside are ignored.
			return;
		}

		// After a click this only plays the hide tween; CheckClose then shows the next message or
		// closes the form.
		PlayTween(false);
    }

	/// <summary>
	/// Left empty, so the escape key does not dismiss the box.
	/// </summary>
	public override void onClick_Escape()
	{
	}

	public void SetNotice(NormalNoticeInfo info, System.Action cb = null)
	{
        continue_callback = cb;

		SetActive(Components.Button_Confirm, true);
		SetActive(Components.Button_Yes, false);
		SetActive(Components.Button_No, false);
		// Replaces anything queued, and the rolling notice list, rather than appending.
		_msgInfos.Clear();
        _curMsgInfo = null;

        RollingNoticeDlg.RollingNoticeData.Clear();

        for (int i = 0; i < info.notice.Count; ++i)
        {
            // Platform 0 shows everywhere, 1 only on Android and 2 only on iPhone; any other value
            // is dropped.
            if (info.notice[i].platform == 0 ||
                (info.notice[i].platform == 1 && Application.platform == RuntimePlatform.Android) ||
                (info.notice[i].platform == 2 && Application.platform == RuntimePlatform.IPhonePlayer))
            {
                // Notices with frequency_time 99 go to the rolling notice list instead of the box.
                if (info.notice[i].frequency_time == 99)
                {
                    RollingNoticeDlg.AddRollingNoticeData(info.notice[i]);
                }
                else
                {
                    // Skips notices already recorded today through a ticked check box; with no
                    // checker every box notice is skipped.
                    if (_timeChecker == null || _timeChecker.Contains(info.notice[i].idx))
                    {
                        continue;
                    }

                    IMessageData msgData = new IMessageData();

                    msgData.Set(info.notice[i]);

                    _msgInfos.Enqueue(msgData);
                }
            }
        }

		// With nothing queued, _curMsgInfo is null, so this closes at once and runs the continue
		// callback.
		PopNextMessage();
	}

	void PopNextMessage()
	{
		if ( _msgInfos.Count > 0 )
		{
			ShowNotice();
		}
		else
		{
			ImmediateClose();
		}
	}

    public void AddData(IMessageData data)
    {
        _msgInfos.Enqueue(data);

		// Shows immediately only when the box is idle; otherwise CheckClose reaches it after the
		// current message closes.
		if(_curMsgInfo == null)
			PopNextMessage();
	}

	public void SetData(IMessageData data)
	{
        // Drops the queue and the current message, so the new one is shown even if another is on
        // screen.
        _msgInfos.Clear();
		_curMsgInfo = null;

		_msgInfos.Enqueue( data );
		PopNextMessage();
    }

	void SetCheckBox(bool visible)
	{
		SetActive( Components.Check_Box_Item, visible );

		// Recompute the buttons' anchors after the check box shows or hides so their layout
		// follows it.
		GetControl<UIWidget>(Components.Button_Confirm).UpdateAnchors();
		GetControl<UIWidget>(Components.Button_Yes).UpdateAnchors();
		GetControl<UIWidget>(Components.Button_No).UpdateAnchors();
	}

    void ShowNotice()
    {
        if (_msgInfos.Count > 0)
        {
            _curMsgInfo = _msgInfos.Dequeue();
			// oneButton picks Confirm alone or the Yes/No pair; exitButton set to true hides
			// Button_Exit.
			SetActive(Components.Button_Confirm, _curMsgInfo.oneButton);
			SetActive(Components.Button_Yes, !_curMsgInfo.oneButton);
			SetActive(Components.Button_No, !_curMsgInfo.oneButton);
			SetActive(Components.Button_Exit, !_curMsgInfo.exitButton);
            SetText(Components.Label_Confirm, _curMsgInfo.positiveButtonText);
            SetText(Components.Label_Yes, _curMsgInfo.positiveButtonText);
			SetText(Components.Label_No, _curMsgInfo.negativeButtonText);
			SetCheckBox(_curMsgInfo.useCheckBox);

            // An empty title falls back to the notice title from the text table, then from the
            // FirstLoading group.
            if (string.IsNullOrEmpty(_curMsgInfo.title))
            {
                string stitle = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                if (stitle.Contains("noTextGroup"))
                {
                    stitle = ValtaNix.NTextManager.Instance.GetText("FirstLoading", "UI_COMMON_NOTICE", string.Empty);
                }
                SetText(Components.Label_Title, stitle);
            }
            else
            {
                SetText(Components.Label_Title, _curMsgInfo.title);
            }
			SetText(Components.Label_Message, _curMsgInfo.content);

            // Reset the scroll view so each message starts from its resting position.
            GetControl<UIScrollViewEx>(Components.Window).ResetPosition();

			PlayTween(true);

		}
		else
		{
			// Only reached from CheckClose after the last message's hide tween, where okbtnClicked
			// is already true, so this closes the form.
			ImmediateClose();
		}
    }

	
    void CheckClose()
	{
		// Scale x above 0.5 means the show tween just ended; otherwise the hide tween ended, so
		// move on to the next message.
		if(_tweenScale.value.x > 0.5f)
		{
			return;
		}

		ShowNotice();
	}

	void OnClick_Close()
	{
		okbtnClicked = true;

		if(_curMsgInfo != null)
			_curMsgInfo.OnClickCB?.Invoke(IMessageCB.eCloseButton);

		PlayTween(false);
    }

    void OnClick_Positive()
	{
		okbtnClicked = true;

		
		// Only a visible, ticked check box records the message's idx for today, which makes
		// SetNotice skip that notice while the checker contains it.
		if (GetControl<UIToggle>(Components.Check_Box_Item).gameObject.activeInHierarchy == true &&
			GetControl<UIToggle>(Components.Check_Box_Item).value == true)
		{
			if (_timeChecker != null && _curMsgInfo != null)
			{
				_timeChecker.AddTodayTime(_curMsgInfo.idx);
			}
		}

		if(_curMsgInfo != null)
			_curMsgInfo.OnClickCB?.Invoke(IMessageCB.ePositiveButton);

		PlayTween(false);
    }

	void OnClick_Negative()
	{
		okbtnClicked = true;

		
		if(_curMsgInfo != null)
			_curMsgInfo.OnClickCB?.Invoke(IMessageCB.eNegativeButton);

		PlayTween(false);
    }

    void PlayTween(bool bForward )
	{
		_tweenAlpha.Play( bForward );
		_tweenScale.Play( bForward );

		if (bForward == false)
		{
			// Untick the box while hiding so the next message starts unticked.
			GetControl<UIToggle>(Components.Check_Box_Item).value = false;
		}
	}

	void ImmediateClose( )
	{
		// Until a button has been clicked, the form stays open while a notice is on screen.
		if ( okbtnClicked == false && _curMsgInfo != null )
			return;

		if(_timeChecker != null)
		{
			// Persist the day's records before the form closes.
			_timeChecker.Save();
		}

		if(continue_callback != null){
			continue_callback();
			continue_callback = null;
		}
        _curMsgInfo = null;
        base.Close( );
	}
}
