/*
 * Context menu for one chat message, opened with SetChatItem to supply the ChatItem that every
 * button acts on. The first button is relabelled and rerouted by chat type: shared-mail messages
 * request the shared report, others are translated. Other buttons copy the text, block the sender
 * or request the sender's lord info. Close clears the item, so a later SetChatItem is needed
 * before the menu is used again.
 */
using UnityEngine;
using System;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;


public class ChatOptionDlg : UIForm
{
	public enum Components
	{
		Button_Translation = 0,
		Button_Copy = 1,
		Button_Block = 2,
		Button_Close = 3,
		Button_Lord_Info = 4,
		Label_Translation = 5,
		Back_Collider_01 = 6,
	}
	
	/// <summary>
	/// Held from SetChatItem until Close; the null checks below guard against a menu opened without
	/// it.
	/// </summary>
	ChatItem _item = null;
	
	bool _bShareMailWait;
	public bool ShareMailWait { get { return _bShareMailWait; } }
	
    public override void BindUIControls()
    {
        base.BindUIControls();
		this.BindControl< Components >( );
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent< UIButton >( Components.Button_Translation, Click_ShareOrTrans );
        this.BindEvent< UIButton >( Components.Button_Copy, Click_Copy );		
		this.BindEvent< UIButton >( Components.Button_Block, Click_Block );
		this.BindEvent< UIButton >( Components.Back_Collider_01, Click_Back );
		this.BindEvent< UIButton >( Components.Button_Close, Click_Close );
		this.BindEvent< UIButton >( Components.Button_Lord_Info, Click_LordInfo );		
    }
	
	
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
		// Clearing here keeps a reopened menu from acting on the previous message.
		_item = null;
    }
    #endregion

    #region Event Handle
	
	public void SetChatItem( ChatItem item )
	{		
		_item = item;
		// With no item or no chat data the label keeps its previous text.
		if( null == _item || null == _item._chat )
			return;
		
		// The same SHARE_MAIL test in Click_ShareOrTrans decides what the button does, so label
		// and action stay in step.
		if( _item._chat.ChatType == (byte)DEFINE.GameDefine.eCHAT_TYPE.SHARE_MAIL )
		{
			
			SetText(Components.Label_Translation, ValtaNix.NTextManager.Instance.GetText("UI_MAIL_SHARE_SHOW_REPORT_BUTTON") );
		}else
		{
			SetText(Components.Label_Translation, ValtaNix.NTextManager.Instance.GetText("UI_CHAT_TRANSLATE_TAG") );
		}
	}
	
	public string GetSenderGuildnLordName()
	{
		// Returns an empty string rather than null when no message is set.
		if( null == _item )
			return string.Empty;
		
		return _item.GetMergeGuildnLordName_Sender();
	}
	
	void Click_ShareOrTrans()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
		if( null == _item || null == _item._chat )	
			return;
			
		// A share-mail message sends the request and leaves the menu open; any other message is
		// translated and the menu closes.
		if( _item._chat.ChatType == (int)DEFINE.GameDefine.eCHAT_TYPE.SHARE_MAIL )
		{
			Send_MailShareGetReq();
		}else
		{
			_item.Translate();
			Close();
		}
	}
	
	void Click_LordInfo()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
		if( null == _item )	
			return;

		// The request asks for the lord of the message sender, taken from UserIDSender.
		Func< System.Object > func = ( ) =>
		{
			return PROTOCOL.FLATBUFFERS.GS_LORD_GET_REQ.CreateGS_LORD_GET_REQ( 
					FlatBuffers.NFlatBufferBuilder.FBB, 
					_item._chat.UserIDSender );
		};

        // Unlike the other requests in these dialogs, this one passes true as the last argument.
        FlatBuffers.NFlatBufferBuilder.SendBytes< GS_LORD_GET_REQ >( PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_GET_REQ,  PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_GET_REQ, func, true );
		
		Close();
	}
	
	void Click_Copy()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
		_item.Copy();
		Close();
	}
	
	void Click_Block()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
		_item.Block();
		Close();
	}
	
	/// <summary>
	/// Tapping the background closes without the click sound that Click_Close plays.
	/// </summary>
	void Click_Back()
	{
		Close();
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
            // Raised before sending, as in ChatOccupyCityDlg.
            _bShareMailWait = true;
			
			// Owner, category and mail ID come from the message's share info rather than from
			// fields set by a caller.
			var mailOwnerID = _item._ShareMailInfo._shareUserID;
			var mailCategory = _item._ShareMailInfo._shareMailCategory;
			var mailID = _item._ShareMailInfo._shareMailID;
		
			FlatBufferBuilder fbb = NFlatBufferBuilder.FBB; 
			Func< System.Object > func = ( ) =>
			{
				// The category is narrowed to a byte and the last argument is false here, where
				// ChatOccupyCityDlg passes true.
				return GS_MAIL_SHARE_GET_REQ.CreateGS_MAIL_SHARE_GET_REQ( fbb, 
					mailOwnerID,
					(byte)mailCategory, 
					mailID,
                    false);
			};
            FlatBuffers.NFlatBufferBuilder.SendBytes< GS_MAIL_SHARE_GET_REQ >( PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_SHARE_GET_REQ,  PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_SHARE_GET_REQ, func, false );
    }
	
	#endregion
}
