/*
 * Shows guild-object and guild-cannon mail reports together in one infinite scroll grid. Init
 * prepares the grid's row template once. Open sets the title and rebuilds the rows from the user's
 * mail box, merging both mail kinds and sorting them newest first. AckNewCannon and
 * AckNewGuildObject each add one row at the top without a rebuild. Both buttons close the dialog
 * and send two delete-all requests for guild mails. Once closing ends, a follow-up report dialog
 * may open and the bottom bar rechecks its report mail state.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using MAIL_GUILD_OBJECT = PROTOCOL.COMMON.MAIL_GUILD_OBJECT;
using MAILCONTENTS_GUILD_CANNON = PROTOCOL.COMMON.MAILCONTENTS_GUILD_CANNON;

public class GuildCannonNoteDlg : UIForm {

	public enum Components {
		Label_Title,
		Button_x,
		Button_Storage,
		Grid_GuildCannon,
	}

	private ScrollGrid.InfinityGrid _grid = null;
	
	public GuildCannonNoteDlg() {}
	
	public override void BindUIControls() {
		base.BindUIControls();
		BindControl<Components>();
	}
	
	public override void BindUIEvents() {
		base.BindUIEvents();
		BindEvent<UIButton>( Components.Button_x, new UIEventListener.VoidDelegate( ClickX ) );
		BindEvent<UIButton>( Components.Button_Storage, new UIEventListener.VoidDelegate( ClickX ) );
		// InitGrid and UpdateGrid both use this field, so it must be bound before Init runs.
		this._grid = GetControl<ScrollGrid.InfinityGrid>( Components.Grid_GuildCannon);
	}
	
	public override void Init() {
		base.Init();
		InitGrid();
	}
	
	public override void Open() {
		base.Open();
		
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_REPORT_TITLE"));

		UpdateGrid();
	}
	
	public override void Close() {
		
		base.Close();
	}
	
	public override void Close_End() {
		base.Close_End();
		
		// Picking mails are checked first, and hunting mails only when there are none, so at most
		// one follow-up report dialog opens.
		if( NrTSingleton<User>.Instance.mailBox.HasPickingMails() ) {
			MailReport_ResourcesNoteDlg dlg = UIFormManager.Instance.GetUIForm<MailReport_ResourcesNoteDlg>("MailReport_ResourcesNoteDlg", "UI Root");
			dlg.Open();
		}else {
			if( NrTSingleton<User>.Instance.mailBox.HasHuntingMails() ) {
				UIFormManager.Instance.OpenUIForm<MailReport_MonterNoteDlg>("MailReport_MonterNoteDlg", "UI Root",true);
			}
		}

		MainBottomDlg mainBottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
		if( null != mainBottomDlg )
		{
			mainBottomDlg.CheckReportMail();
		}
		
	}

	
	//_get_mail_report_cannon_ack 처리!
	public void AckNewCannon( MAILCONTENTS_GUILD_CANNON cannon ) {
		List<object> newRows = new List<object>();
		// Wraps the single cannon mail as a CANNON row, so the grid takes it the same way as the
		// rows built in UpdateGrid.
		newRows.Add( new GridItem_GuildObjectInfo( cannon, GridItem_GuildObjectInfo.Guild_Mail_Type.CANNON));
		this._grid.InsertRange(0,newRows);	//가장 상단에 위풰시키자!
	}

	public void AckNewGuildObject( MAIL_GUILD_OBJECT guildObject){
		List<object> newRows = new List<object>();
		newRows.Add( new GridItem_GuildObjectInfo( guildObject, GridItem_GuildObjectInfo.Guild_Mail_Type.OBJECT));
		this._grid.InsertRange(0,newRows);	//가장 상단에 위풰시키자!		
	}
	
	#region Click Event Handler
	/// <summary>
	/// Shared by the close and storage buttons. The dialog closes first, then both delete requests
	/// are sent.
	/// </summary>
	void ClickX( GameObject sender ) {
		Close();
		//길드 메일 삭제!				GS_MAIL_GUILD_OBJECT_DELETE_ALL_REQ
		NFlatBufferBuilder.SendBytes<GS_MAIL_GUILD_OBJECT_DELETE_ALL_REQ>( ePACKET_ID.GS_MAIL_GUILD_OBJECT_DELETE_ALL_REQ, ePACKET_ID.GS_MAIL_GUILD_OBJECT_DELETE_ALL_ACK,
		                     ( System.Func<object> )(()=> {
			GS_MAIL_GUILD_OBJECT_DELETE_ALL_REQ.StartGS_MAIL_GUILD_OBJECT_DELETE_ALL_REQ( NFlatBufferBuilder.FBB);
			return GS_MAIL_GUILD_OBJECT_DELETE_ALL_REQ.EndGS_MAIL_GUILD_OBJECT_DELETE_ALL_REQ( NFlatBufferBuilder.FBB);
		}), false );
				
		//길드 포격 메일 삭제!			GS_MAIL_REPORT_GUILD_CANNON_DELETE_REQ
		NFlatBufferBuilder.SendBytes<GS_MAIL_REPORT_GUILD_CANNON_DELETE_REQ>( ePACKET_ID.GS_MAIL_REPORT_GUILD_CANNON_DELETE_REQ, ePACKET_ID.GS_MAIL_REPORT_GUILD_CANNON_DELETE_ACK,
		                     ( System.Func<object> )(()=> { 
			GS_MAIL_REPORT_GUILD_CANNON_DELETE_REQ.StartGS_MAIL_REPORT_GUILD_CANNON_DELETE_REQ( NFlatBufferBuilder.FBB);
			return GS_MAIL_REPORT_GUILD_CANNON_DELETE_REQ.EndGS_MAIL_REPORT_GUILD_CANNON_DELETE_REQ( NFlatBufferBuilder.FBB);
		}), false );
	}

	#endregion

	private void InitGrid()
	{
		// The template is renamed, given its row component and deactivated before Init, so it
		// stays hidden. The grid starts empty and UpdateGrid supplies the rows.
		this._grid._serializeInfo.item.name ="GridItem_GuildObject";
		this._grid._serializeInfo.item.AddComponent<GridItem_GuildObject>();
		this._grid._serializeInfo.item.SetActive(false);
		this._grid.Init( new List<object>(), this._grid._serializeInfo.item);		
	}
	
	private void UpdateGrid()
	{
		// Clearing first keeps reopening from stacking a second copy of every row.
		this._grid.Clear();
		List<MAIL_GUILD_OBJECT> guildObjectList = NrTSingleton<User>.Instance.mailBox.GetGuildObjectMails();
		List<MAILCONTENTS_GUILD_CANNON> guildCannonList = NrTSingleton<User>.Instance.mailBox.GetGuildOCannonMails();
		List<object> listObject = new List<object>();

		for(int i=0;i < guildObjectList.Count;++i )
		{
			GridItem_GuildObjectInfo item = new GridItem_GuildObjectInfo( guildObjectList[i], GridItem_GuildObjectInfo.Guild_Mail_Type.OBJECT);
			listObject.Add( item);
		}
		
		for(int i=0;i < guildCannonList.Count;++i )
		{
			GridItem_GuildObjectInfo item = new GridItem_GuildObjectInfo( guildCannonList[i], GridItem_GuildObjectInfo.Guild_Mail_Type.CANNON);
			listObject.Add( item);
		}
		
		// The comparer compares second to first, so rows sort by descending SendTime: rows sent at
		// 100 and 200 end up as 200, then 100. Any entry that is not a GridItem_GuildObjectInfo
		// compares equal.
		listObject.Sort( (first,second)=> {
			GridItem_GuildObjectInfo f = ( first as GridItem_GuildObjectInfo);
			GridItem_GuildObjectInfo s = ( second as GridItem_GuildObjectInfo);
			if( null == f || null == s)
				return 0;
			return s.guildobject.SendTime.CompareTo( f.guildobject.SendTime);
		});
		this._grid.InsertRange(0,listObject);	//가장 상단에 위풰시키자!
	}
}
