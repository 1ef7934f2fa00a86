/*
 * Shows a guild's members in a scrolling grid, grouped by rank, with the master in a separate
 * header and pending applicants as the last group. Call Set before Open to choose the user's own
 * guild or the last searched guild; Open and Refresh rebuild every group from GuildManager, and
 * Close_End empties the grid and shows GuildInfoDlg_new again. The write button switches every
 * group into a tag editing mode. Switching it off sends all five rank tags of the user's guild to
 * the server.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using System;
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;



// ----------------------------------------------------------------------------
public class GuildMemberListDlg2 : UIForm
{
	/// <summary>
	/// BindControl binds controls by these names; values count up from 0 in the order listed.
	/// Sprite_Write_Button is bound and used as a UIButton.
	/// </summary>
	public enum Components
	{
		Button_Return		= 0,
		Grid_GuildMemberList,

		Grid_Item									,
		Sprite_LeaderImg							,
		Sprite_Grade								,
		Label_LeaderLevel							,
		Label_LeaderName							,
		Label_Power_Leader							,
		Label_LoginTime_Leader						,
		Sprite_Write_Button							,

		Button_Leader								,
		Sprite_Question								,
		Label_Title
	}

	/// <summary>
	/// Caches the controls that AddItem fills. This must run before Init, because InitGrid uses
	/// _grid.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_grid					= GetControl< ScrollGrid.InfinityGrid >( Components.Grid_GuildMemberList );
		_sprLeaderImg			= GetControl<UISprite>(Components.Sprite_LeaderImg);
		_sprGrade				= GetControl<UISprite>(Components.Sprite_Grade);
		_lblLeaderLevel			= GetControl<UILabel>(Components.Label_LeaderLevel);
		_lblLeaderName			= GetControl<UILabel>(Components.Label_LeaderName);
		_lblPowerLeader			= GetControl<UILabel>(Components.Label_Power_Leader);
		_lblLoginTimeLeader		= GetControl<UILabel>(Components.Label_LoginTime_Leader);

		_btnWriteButton			= GetControl<UIButton>(Components.Sprite_Write_Button);

		_lblTitle = GetControl<UILabel>(Components.Label_Title);
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();		
		BindEvent<UIButton>(Components.Button_Return, Click_Return);
		BindEvent<UIButton>(Components.Sprite_Write_Button, Click_WriteButton);		
		BindEvent<UIButton>(Components.Button_Leader, Click_Leader);
		BindEvent<UIButton>(Components.Sprite_Question, Click_Question);		
	}

	// UIForm method ------------------------------------------------
	
	private System.Collections.Generic.List<object>				listGridItem = new List<object>();
	private ScrollGrid.InfinityGrid				_grid = null;
	private UISprite							_sprLeaderImg = null;
	private UISprite							_sprGrade = null;
	private UILabel								_lblLeaderLevel = null;
	private UILabel								_lblLeaderName = null;
	private UILabel								_lblPowerLeader = null;
	private UILabel								_lblLoginTimeLeader = null;
	private UIButton							_btnWriteButton = null;
	private UILabel								_lblTitle = null;

	
	public override void Init()
	{
		base.Init();

		InitGrid();

	}
	/// <summary>
	/// AddItem sets this when it finds the master, and Click_Leader reads it. It is only replaced
	/// when a master is found.
	/// </summary>
	GuildMember	_guildLeaderInfo = null;
	/// <summary>
	/// Defaults to the user's own guild; false makes AddItem and Click_Leader read GuildManager's
	/// searched guild.
	/// </summary>
	bool _bShowMyGuild = true;
	public void Set( bool bMyGuild )
	{		
		_bShowMyGuild = bMyGuild;
	}

	/// <summary>
	/// The open tween is skipped when the previous form is still open. The grid is rebuilt on every
	/// open and then scrolled back to its first item.
	/// </summary>
	public override void Open()
	{
		if (UIFormManager.IsPrevUIFormOpen(this))
		{
			IsPlayTweenOpenClose = ePlayTween.SkipTween;
		}
		base.Open();
		AddItem();
		_grid.JumpOnTarget(0, false , true);
	}
	public override void Close()
	{
		if( UIFormManager.IsPrevUIFormOpen(this) )
			IsPlayTweenOpenClose = ePlayTween.SkipTween;
		base.Close();
	}
	/// <summary>
	/// Clearing here means a later Open never shows rows from a different guild before AddItem
	/// runs.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();



		ClearGridItem();
		ShowPrevUIForms();
		PublicUIMethod.CheckShowMainUI(this);
	}
	public override void Refresh()
	{
		Open();
	}
	
	public void ExtendGridItem()
	{
	}
			
	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
	
	private void Click_WriteButton()
	{
		AudioManager.Instance.PlayUI (UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// Toggling needs the grid's data list; with no data manager or list, the click only plays
		// its sound.
		if( _grid._dataManager == null || _grid._dataManager._TotalDataList == null )
			return;

		ShowHideInput();
	}
	
	
	/// <summary>
	/// Opens the member detail form for the leader stored by the last AddItem. It does nothing if
	/// no master was found or the chosen guild is gone.
	/// </summary>
	private void Click_Leader()
	{
		AudioManager.Instance.PlayUI (UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		Guild kGuild = null;
		if( _bShowMyGuild == true )
		{
			kGuild = NrTSingleton<GuildManager>.Instance.GetGuild();
		}
		else
		{
			kGuild = NrTSingleton<GuildManager>.Instance.GetSearchedGuild();
		}
		if( _guildLeaderInfo == null || kGuild == null )
			return;
		
		// Any open GuildMemberDlg is closed first; the form is then fetched by name under "UI
		// Root", given the leader and the guild nickname, and opened.
		UIFormManager.Instance.CloseUIForm<GuildMemberDlg>( "GuildMemberDlg" );	
		GuildMemberDlg	kDlg = UIFormManager.Instance.GetUIForm<GuildMemberDlg>( "GuildMemberDlg" , "UI Root" );
		if( null != kDlg )
		{
			kDlg.SetData( _guildLeaderInfo , kGuild.GetGuildNickName());
			kDlg.Open();
		}
	}

	
	private void Click_Question()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.OpenUIForm<GuildAuthorityDlg>( "GuildAuthorityDlg" , "UI Root" , true );
	}
	
	
	// child method ----------------------------------------------------------------------------
	
	private void InitGrid()
	{
		// The serialized item is the template for grid rows: it is renamed, given the row
		// component and hidden. Init then uses it with listGridItem as the data list.
		_grid._serializeInfo.item.name	= "GridItem_GuildMemberList";

        _grid._serializeInfo.item.AddComponent<GridItem_GuildMemberList>();
        _grid._serializeInfo.item.SetActive(false);

        _grid.Init(listGridItem, _grid._serializeInfo.item, new System.Type[] {});

	}
	
	private void UpdateGridItem()
	{
	}
	
	private void ClearGridItem()
	{		
		// Removes every row, from index 0 through the grid's total data count.
		_grid.RemoveRange( 0 , _grid._dataManager._TotalDataCount );
	}
	
	/// <summary>
	/// Rebuilds listGridItem from scratch and replaces the grid contents with it. If there is no
	/// guild, the grid is left empty and the header labels keep their old text.
	/// </summary>
	private void AddItem()
	{
		listGridItem.Clear();
		//기존에 있던 목록 지움
		_grid.RemoveRange( 0 , _grid._dataManager._TotalDataCount );
		
		GridItem_GuildMemberInfo kInfo	= null;

		Guild kGuild = null;
		if( _bShowMyGuild == true )
		{
			kGuild = NrTSingleton<GuildManager>.Instance.GetGuild();
		}
		else
		{
			kGuild = NrTSingleton<GuildManager>.Instance.GetSearchedGuild();
		}
		if( kGuild != null )
		{
			if( null != _lblTitle )
			{
				_lblTitle.text = string.Format( "[{0}]{1}" , kGuild.GetGuildNickName(), kGuild.GetGuildName() );
			}
			// Battle power and login time for the leader are shown only when the displayed guild
			// is the user's own guild.
			bool bMyGuild = kGuild.GetGuildID () == NrTSingleton<User>.Instance.GUILDID;
			{
				if( null != _lblPowerLeader )
					_lblPowerLeader.gameObject.SetActive(bMyGuild);
				if( null != _lblLoginTimeLeader )
					_lblLoginTimeLeader.gameObject.SetActive(bMyGuild);
			}
			if( null != _btnWriteButton )
			{
				// Only the guild master sees the tag editing button.
				_btnWriteButton.gameObject.SetActive(kGuild.GetMasterID() == NrTSingleton<User>.Instance.UID);
			}
		}
		if( kGuild == null )
			return;

		// Groups are added from rank value 5 down to 1, then index 0 for applicants, so the grid
		// lists them in that order.
		for (short i = 5; i >= 0; --i)
		{
			List<GuildMember> member						= new List<GuildMember>();

			if (i == 0)
			{
				//가입요청중
				GuildApplicant kApplicant = null;
				for( int j = 0; j < kGuild.GetApplicantCount() ; j++ )
				{
					kApplicant = kGuild.GetApplicantInfoFromIndex(j);
					// Empty applicant slots, or slots with person ID 0, are skipped.
					if( null == kApplicant || kApplicant.GetPersonID() == 0 ) 
						continue;	


					// An applicant is shown as a member with rank NONE. Level, face, name, online
					// flag, battle power and profile path come from the application, and the
					// application date goes in the fifth argument; the remaining fields are zero.
					GuildMember val = new GuildMember( kApplicant.GetPersonID(),
					                                  NrTSingleton <	User >.Instance.GUILDID,
					                                  kApplicant.GetLevel(),
					                                  DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_NONE,
					                                  kApplicant.GetApplicantDate(),
					                                  kApplicant.GetFaceCharKind(),
					                                  0,
					                                  0,
					                                  0,
					                                  0,
					                                  0,
					                                  kApplicant.GetCharName(),	//name
					                                  0,
					                                  0,
					                                  0,
					                                  kApplicant.GetIsOnline(),  //is online
					                                  kApplicant.GetBattlePower(),	//battle power
					                                  0,
					                                  0,
					                                  kApplicant.m_ProfilePath,
					                                  0,
					                                  0,
					                                  0,
					                                  0);

					                  
                    member.Add( val );
				}
				if( member.Count > 0 )
				{
					// The tag index is i-1, so the applicant group passes -1 while rank group 1
					// would use tag 0.
					kInfo = new GridItem_GuildMemberInfo(kGuild.GetGuildID() , member , (byte)i , kGuild.GetGuildNickName() , kGuild.GetRankTag(i-1) );
                    listGridItem.Add( kInfo );
				}
			}
			else
			{

				for (int j = 0; j < kGuild.GetMemberCount(); j++)
				{
					GuildMember val = kGuild.GetMemberInfoFromIndex(j);
					// Only valid members whose rank value equals the current i go into this group.
					if (val == null || (val.GetPersonID() == 0) || (int)val.GetRank () != i)
					    continue;
					// The master does not appear in any group; it fills the header instead.
					if( val.GetRank() == DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER)
					{
						_guildLeaderInfo = val;
						
						if( null != _lblLeaderLevel )
						{
							_lblLeaderLevel.text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), val.GetLevel() );
						}
						if( null != _lblLeaderName )
						{

							string strColor = string.Empty;
							// The name gets the highlight colour tag only when it belongs to the
							// current user, matching both the UID and the lord's name.
							if( NrTSingleton< User >.Instance.UID == val.GetPersonID() && NrTSingleton< User >.Instance.LORD.GetName().CompareTo( val.m_strCharName ) == 0)
							{
								strColor = "[FFD116FF]";
							}
							else
							{
								strColor = "[E8E8E8FF]";
							}
							_lblLeaderName.text = string.Format( "{0}{1}" , strColor, val.GetCharName() );
						}
						if( null != _sprLeaderImg )
						{
							_sprLeaderImg.spriteName = string.Format( "Lord_BustShot_{0:D2}" , val.m_iFaceCharKind );
						}

						string	strSpriteGrade = "icon_grade{0:D2}";
						int				iMaxRank = 5;
						if( null != _sprGrade )
						{
							// The grade sprite index is 5 minus the rank value, so a rank value of
							// 5 gives "icon_grade00".
							_sprGrade.spriteName = string.Format( strSpriteGrade , iMaxRank - (int)val.GetRank() );
						}

						if( null != _lblPowerLeader )
						{
							_lblPowerLeader.text = string.Format("{0}" , PublicUIMethod.ThousandSeparateString(val.GetBattlePower()));
						}
						
						if( null != _lblLoginTimeLeader )
						{

							long lLoginTime = val.GetLoginDate();
							// A login date of 0 or less is replaced by PublicMethod.GetDueDay(0)
							// before it is formatted.
							if( lLoginTime <= 0 )
							{
								lLoginTime = PublicMethod.GetDueDay(0);
							}
							string strTime = PublicUIMethod.GetRelativeTimeString(lLoginTime);

							// Offline leaders show a grey relative login time. Online leaders show
							// the UI_LOGIN_BUTTON text instead.
							if( val.m_i8IsOnline == 0 )
							{
								_lblLoginTimeLeader.text = string.Format( "[9B9B9BFF]{0}" , strTime );
							}
							else
							{
                                
								_lblLoginTimeLeader.text = string.Format( "[95D23EFF]{0}" , ValtaNix.NTextManager.Instance.GetText("UI_LOGIN_BUTTON") );
							}
						}

					}
					else
					{
						member.Add( val );
					}
				}
				if( member.Count > 0 )
				{
					// Sort order: the user's own entries come first, then online before offline,
					// then higher battle power first. Equal entries return 0.
					member.Sort(
						(GuildMember left, GuildMember right) =>
						{
							// Two entries can share the user's UID. The one whose name equals the
							// lord's name sorts after the other.
							if (NrTSingleton<User>.Instance.UID == left.m_lPersonID && NrTSingleton<User>.Instance.UID == right.m_lPersonID)
							{
								if( left.m_strCharName.CompareTo( NrTSingleton<User>.Instance.LORD.GetName() ) == 0 )
									return 1;
								if( right.m_strCharName.CompareTo( NrTSingleton<User>.Instance.LORD.GetName() ) == 0 )
									return -1;
								
							}

							if( NrTSingleton<User>.Instance.UID == left.m_lPersonID ) 
								return -1;
							if( NrTSingleton<User>.Instance.UID == right.m_lPersonID ) 
								return 1;


							if (left.m_i8IsOnline != 0 && right.m_i8IsOnline == 0 )
							{
								return -1;
							}
							if (left.m_i8IsOnline ==0 && right.m_i8IsOnline != 0 )
							{
								return 1;
							}

							if (left.GetBattlePower() > right.GetBattlePower())
							{
								return -1;
							}
							if (left.GetBattlePower() < right.GetBattlePower())
							{
								return 1;
							}
							return 0;
						}
					);

					kInfo = new GridItem_GuildMemberInfo(kGuild.GetGuildID() , member , (byte)i , kGuild.GetGuildNickName() , kGuild.GetRankTag(i-1) );
					listGridItem.Add( kInfo );
				}
			}
		}
		// All groups are inserted at index 0 in one call, so the grid keeps the order in which
		// listGridItem was built.
		_grid.InsertRange(0 , listGridItem );

	}

	/// <summary>
	/// Flips the input display of every member group and refreshes it. Because all groups flip
	/// together, bChange ends up true when editing mode is being left, and that is when the tags
	/// are sent.
	/// </summary>
	private void ShowHideInput()
	{
		bool bChange = false;
		for( int i = 0 ; i < _grid._dataManager._TotalDataCount ; i++ )
		{

			if( _grid._dataManager._TotalDataList[i] == null )
				continue;

			GridItem_GuildMemberInfo kInfo = _grid._dataManager._TotalDataList[i] as GridItem_GuildMemberInfo;

			if( null == kInfo )
				continue;
			
			kInfo._bDisplayInput = !kInfo._bDisplayInput;
			kInfo.Update();

			if( kInfo._bDisplayInput == false )
			{
				bChange = true;
			}
		}

		if( bChange == true )
		{		
			Send_GS_GUILD_SET_TAG_REQ();		
		}
	}


	
	/// <summary>
	/// Sends the five rank tags of the user's guild (indexes 0 to 4), together with the user's
	/// GUILDID. It returns without sending if GuildManager or the user's guild is null.
	/// </summary>
	void Send_GS_GUILD_SET_TAG_REQ()
	{
		if( null == NrTSingleton< GuildManager >.Instance || null == NrTSingleton<GuildManager >.Instance.GetGuild() )
		{
			return;
		}
		System.Func<object> call = delegate {
			FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;
			
			// In FlatBuffers, nested vectors must be written before the table that refers to them,
			// so the five tag vectors are created before the request table.
			FlatBuffers.VectorOffset vectoroffsetRank1 = GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag1Vector(fbb , TKString.StringBytes(NrTSingleton<GuildManager >.Instance.GetGuild().GetRankTag(0)));
			FlatBuffers.VectorOffset vectoroffsetRank2 = GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag2Vector(fbb , TKString.StringBytes(NrTSingleton<GuildManager >.Instance.GetGuild().GetRankTag(1)));
			FlatBuffers.VectorOffset vectoroffsetRank3 = GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag3Vector(fbb , TKString.StringBytes(NrTSingleton<GuildManager >.Instance.GetGuild().GetRankTag(2)));
			FlatBuffers.VectorOffset vectoroffsetRank4 = GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag4Vector(fbb , TKString.StringBytes(NrTSingleton<GuildManager >.Instance.GetGuild().GetRankTag(3)));
			FlatBuffers.VectorOffset vectoroffsetRank5 = GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag5Vector(fbb , TKString.StringBytes(NrTSingleton<GuildManager >.Instance.GetGuild().GetRankTag(4)));
			
			var res = GS_GUILD_SET_RANK_TAG_REQ.CreateGS_GUILD_SET_RANK_TAG_REQ(FlatBuffers.NFlatBufferBuilder.FBB , NrTSingleton<User >.Instance.GUILDID
			                                                                    , vectoroffsetRank1 , vectoroffsetRank2 , vectoroffsetRank3 , vectoroffsetRank4 , vectoroffsetRank5);
			return res;
		};
		NFlatBufferBuilder.SendBytes<GS_GUILD_SET_RANK_TAG_REQ> (PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SET_RANK_TAG_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SET_RANK_TAG_REQ, call);
	}

	
	
	/// <summary>
	/// Makes the guild info form under "GuildInfoDlg_new" visible again, if it exists, once this
	/// list has closed.
	/// </summary>
	void ShowPrevUIForms()
	{
		GuildInfoDlg kDlg = UIFormManager.Instance.FindUIForm<GuildInfoDlg>( "GuildInfoDlg_new" );
		if( null != kDlg )
		{
			PublicUIMethod.ShowHideUIForm( kDlg , true );
		}
	}

}
// ----------------------------------------------------------------------------
