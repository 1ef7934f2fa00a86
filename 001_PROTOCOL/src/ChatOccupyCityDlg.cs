/*
 * Shows actions for an occupied trade city seen from chat: sharing a system mail as a report,
 * requesting the owning guild's info, or moving the field view to the city's trade port. The
 * caller fills cityKind, GuildID, curMailID and curOwnnerID before any button is pressed, because
 * each handler reads them directly. Requests go out through NFlatBufferBuilder.SendBytes with a
 * delegate that builds the packet on the shared builder.
 */
using UnityEngine;
using System;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;


public class ChatOccupyCityDlg : UIForm
{
	public enum Components
	{
		Button_Report = 0,
		Button_GuildInfo = 1,
		Button_Move = 2,
		Button_Close = 3,
		Label_Report = 4,
		Label_GuildInfo = 5,
		Label_Move = 6,
	}
	
	/// <summary>
	/// Set to true when the share request is sent; other code reads it through ShareMailWait.
	/// </summary>
	bool _bShareMailWait;
	public bool ShareMailWait { get { return _bShareMailWait; } }

	/// <summary>
	/// Trade city key, used both for the TradecityInfo lookup and for the trade port position.
	/// </summary>
	public int cityKind;
	public long GuildID;
	public long curMailID = 0;
	public long curOwnnerID = 0;

    #region Bind
	
    public override void BindUIControls()
    {
        base.BindUIControls();
		this.BindControl< Components >( );
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent< UIButton >( Components.Button_Report, Click_Report );
        this.BindEvent< UIButton >( Components.Button_GuildInfo, Click_GuildInfo );
        this.BindEvent< UIButton >( Components.Button_Move, Click_Move );
        this.BindEvent< UIButton >( Components.Button_Close, Click_Close );
    }

	
    #endregion

	#region Init
	public override void Init()
    {
        base.Init();
    }

#endregion

    #region OpenClose
    public override void Open()
    {
        base.Open();

    }

    public override void Close()
    {
        base.Close();
    }
    #endregion

    #region Event Handle
	
	void Click_Report()
	{
		Send_MailShareGetReq();
	}
	
	void Click_GuildInfo()
	{
		// A guild ID of zero or less sends nothing and leaves the dialog open.
		if( GuildID <= 0 )
			return;
			
		// The packet is built inside a delegate so SendBytes decides when the shared FBB builder
		// is used.
		Func< System.Object > func = ( ) =>
		{
			return PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_REQ.CreateGS_GUILD_INFO_REQ( 
				FlatBuffers.NFlatBufferBuilder.FBB, 
				GuildID,
				false,
				false );
		};
		
        FlatBuffers.NFlatBufferBuilder.SendBytes< GS_GUILD_INFO_REQ >( PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INFO_REQ,  PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INFO_REQ, func, false );

		// Closes only after the request is handed off; the guild info reply is not handled here.
		Close();
	}
	
	void Click_Move()
	{	
		// The table entry is only an existence check; an unknown cityKind means no move.
		Datas.TradecityInfoData eventData = Datas.TradecityInfo.Find( cityKind );
		
		if(eventData == null )
			return;
		
		Vector2 pt = FieldMapManager.Get( GameLogic.Field.FieldType.MAIN ).fMap.GetTradePortPosition( cityKind );
		// The map's 2D point becomes a ground-plane point, so (120, 45) turns into (120, 0, 45)
		// with the map's y going to z.
		Vector3 targetPoint = new Vector3( pt.x, 0, pt.y );
        NrTSingleton<User>.Instance.ForceMoveFieldStage( targetPoint );
	}
	
	void Click_Close()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
		Close();
	}
	#endregion
	
	#region Etc
	void Send_MailShareGetReq()
    {
        // The flag is raised before sending, so it is already true when the request goes out.
        _bShareMailWait = true;
		
		// Copying the fields into locals fixes the values the delegate uses, even if the fields
		// change before it runs.
		var mailOwnerID = curOwnnerID ;
		var mailCategory = DEFINE.GameDefine.eMAIL_CATEGORY.MAIL_SYSTEM;
		var mailID = curMailID ;
	
		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB; 
		Func< System.Object > func = ( ) =>
		{
			// The mail category is always MAIL_SYSTEM here and is narrowed to a byte for the
			// packet.
			return GS_MAIL_SHARE_GET_REQ.CreateGS_MAIL_SHARE_GET_REQ( fbb, 
				mailOwnerID,
				(byte)mailCategory, 
				mailID,
                true);
		};
        FlatBuffers.NFlatBufferBuilder.SendBytes< GS_MAIL_SHARE_GET_REQ >( PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_SHARE_GET_REQ,  PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_SHARE_GET_REQ, func, false );
    }
	
	#endregion
}
