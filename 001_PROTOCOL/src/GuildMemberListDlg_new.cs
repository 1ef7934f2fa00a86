/*
 * Hosts a GuildMemberControl component that builds the member list, and manages its scroll view.
 * Init adds the control; Open opens it and resets the scroll. Close_End shows GuildInfoDlg_new
 * again and resets the scroll.
 */
using UnityEngine;




public class GuildMemberListDlg_new : UIForm
{
	public enum Components
	{
		Button_Return	= 0,
		Tab_Member				,
		Tab_Attendance			,
		Member_On				,
		Attendance_On			,
		Member_Off				,
		Attendance_Off			,
		ScrollView_GuildMemberList
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Return);
	}
	// UIForm method ------------------------------------------------
	public GuildMemberListDlg_new()
						: base()
	{
	}
	private GuildMemberControl MemberControl;
	/// <summary>
	/// The control is added and initialised here, so Open and SetMyGuild must not be called before
	/// Init. The panel is updated before ResetPosition so the reset uses the panel's current state.
	/// </summary>
	public override void Init()
	{
		MemberControl					= gameObject.AddComponent<GuildMemberControl>();
		MemberControl.Init(gameObject);

		_panel							= GetControl<UIPanel>(Components.ScrollView_GuildMemberList);		
		_scrollView						= GetControl<UIScrollView>(Components.ScrollView_GuildMemberList);
		_panel.Update();
		_scrollView.ResetPosition();		
	}
	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}


	UIPanel _panel = null;
	UIScrollView _scrollView = null;
	public override void Open()
	{
		if (UIFormManager.IsPrevUIFormOpen(this))
			IsPlayTweenOpenClose = ePlayTween.SkipTween;
		base.Open();
		MemberControl.Open();
		_scrollView.ResetPosition();
	}
	public override void Close()
	{
		if( UIFormManager.IsPrevUIFormOpen(this) )
			IsPlayTweenOpenClose = ePlayTween.SkipTween;
		base.Close();
	}
	public override void Close_End()
	{
		base.Close_End();


		ShowPrevUIForms();
		_scrollView.ResetPosition();

	}
	public override void Refresh()
	{
		Open();
	}



	void ShowPrevUIForms()
	{
		GuildInfoDlg kDlg = UIFormManager.Instance.FindUIForm<GuildInfoDlg>( "GuildInfoDlg_new" );
		if( null != kDlg )
		{
			PublicUIMethod.ShowHideUIForm( kDlg , true );
		}
	}

	/// <summary>
	/// Forwards the choice between own guild and searched guild to the control; call this before
	/// Open.
	/// </summary>
	public void SetMyGuild( bool bMyGuild )
	{		
		MemberControl.Set( bMyGuild );
	}
	
}
