/*
 * Lists the members of a chat room, one merged guild-and-lord name per line under the room's
 * title. UpdateRoomMember fills both labels from the room passed in, and the return button only
 * closes the dialog.
 */
using UnityEngine;
using System.Text;
using CHAT;
using ValtaNix;

public class ChatRoomMemberDlg : UIForm 
{
	public enum Components
	{
		Button_Return = 0,
		Label_BuffList= 1,
		Label_Title = 2,
	}

	
	#region Bind

    public override void BindUIControls()
    {
        base.BindUIControls();
		this.BindControl< Components >( );
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent< UIButton >( Components.Button_Return, Click_Return );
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
	
	public void UpdateRoomMember( ChatRoom chatroom )
	{
		// A null room leaves the title and list as they were.
		if( null == chatroom )
			return;
			
		SetText( Components.Label_Title, chatroom.Title ); 
		
		StringBuilder sb = new StringBuilder();
		// Each member adds one line ending in a newline, so two members give two lines with a
		// trailing line break.
		for(int i=0; i<chatroom.ChatRoomMembers.Count; ++i)
		{			
			string mergedGuildLordName = PublicUIMethod.MergeGuildAndLordName(
				chatroom.ChatRoomMembers[i].GuildName, 
				chatroom.ChatRoomMembers[i].LordName ); 
			sb.AppendLine( mergedGuildLordName );
		}
		// The member list goes into the label named Label_BuffList.
		SetText( Components.Label_BuffList, sb.ToString() );
	}
	
	#region Event Handle
    void Click_Return()
    {
        Close();
    }
    #endregion
}
