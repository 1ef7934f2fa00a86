/*
 * Shows one event's title, description, completed or ongoing badge and banner image, and
 * re-applies the sandglass sprite's anchors on every UI update.
 */
using DEFINE;
using EVENT;
using ValtaNix;
using UnityEngine;


public class EventDetailDlg : UIForm
{
	/// <summary>
	/// components
	/// </summary>
	public enum Components
	{
		// Label
		Now,
		Label_Now,
		Sprite_Now_Back,
		Label_Explain,
		Button_Close,
		Label_Title,
		Event_image,
		Sprite_Sandglass,
		Label_Time_Num
	}
	
	
	private long _startTime;
	private long _completeTime;


	private UISprite _sprSandglass;

	#region core
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();
		
		_sprSandglass = GetControl<UISprite>(Components.Sprite_Sandglass);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		
		BindEvent<UIButton>(	Components.Button_Close,
		          Click_Close );
	}

	#endregion
	
	#region override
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
	/// <summary>
	/// Runs the base update first, then refreshes the sandglass anchors.
	/// </summary>
	public override void UIUpdate()
	{
		base.UIUpdate();

		Update_TimeLeft();
	}

	#endregion
	
	#region method 

	private void Click_Close()
	{
		PublicSoundMethod.PlayClickCommon ();
		Close();
	}

	/// <summary>
	/// set event info
	/// </summary>
	/// <param name="title"></param>
	/// <param name="explain"></param>
	/// <param name="startTime"></param>
	/// <param name="completeTime"></param>
	/// <param name="isCompleted"></param>
	public void SetEventInfo(string title, string explain, long startTime, long completeTime, bool isCompleted)
	{
		SetText(Components.Label_Title, title);
		SetText(Components.Label_Explain, explain);

		_startTime = startTime;
		_completeTime = completeTime;

		// isCompleted selects the complete badge text with a grayed background; otherwise the
		// badge shows the ongoing text on a normal background.
		if (isCompleted)
		{
			//완료 표시 
			SetText (Components.Label_Now, NTextManager.Instance.GetText("UI_SEASON_EVENT_LABEL_COMPLETE"));
			GetControl<UISprite>(Components.Sprite_Now_Back).gray = true;
		}
		else
		{
			//진행중 표시
			SetText (Components.Label_Now, NTextManager.Instance.GetText("UI_SEASON_EVENT_LABEL_HOT"));
			GetControl<UISprite>(Components.Sprite_Now_Back).gray = false;
		}
	}

	/// <summary>
	/// event banner set
	/// </summary>
	/// <param name="info"></param>
	public void SetBannerImage(_ImageInfo info)
	{
		// A null info or a missing texture leaves the current banner as it is.
		if (info == null || null == info.realImageTexture1)
			return;
		
		UITexture bannerImage = GetControl<UITexture>(Components.Event_image);
		
		if (null != bannerImage)
			bannerImage.mainTexture = info.realImageTexture1;
	}

	private void Update_TimeLeft()
	{
		// Unity's object test also skips a sprite that has been destroyed. UpdateAnchors re-lays
		// out the sprite against its anchors on each UIUpdate.
		if (_sprSandglass)
		{
			_sprSandglass.UpdateAnchors();
		}
	}

	#endregion
}
