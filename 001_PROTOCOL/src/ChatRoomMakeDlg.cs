/*
 * Collects a title and description for a new chat room and hands them to ChatIndividualDlg to
 * create it. Click_Send checks in order: title not empty, description not empty, title length and
 * line breaks, then the nickname filter on both texts. The first failed check shows a message and
 * returns, leaving the typed text in place. On success the room request is passed on, both inputs
 * and their labels are cleared, and the dialog closes.
 */
using UnityEngine;
using System;


public class ChatRoomMakeDlg : UIForm
{
	public enum Components
	{
		Back_Collider = 0,
		Label_Input_01 = 1,
		Label_Input_02 = 2,
		Label_Content_01_1 = 3,
		Label_Content_01_2 = 4,
		Input_Text_Box_01 = 5,
		Input_Text_Box_02 = 6,
		Button_Send = 7,
		Back_Collider_ForClosing = 8,
        Button_Close = 9,
	}
	
	/// <summary>
	/// Index of an input pair; ClearInputField adds it to the Components values, so those must keep
	/// their order.
	/// </summary>
	private enum InputField
	{
		TITLE = 0,
		DESCRIPTION = 1,
	}

    public override void BindUIControls()
    {
        base.BindUIControls();
		this.BindControl< Components >( );
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent< UIButton >( Components.Button_Send, Click_Send );
        this.BindEvent< UIButton >( Components.Back_Collider_ForClosing, Click_BackCollider );
        this.BindEvent< UIButton >( Components.Button_Close, Click_Close );
        this.BindEvent< UIButton >( Components.Back_Collider, OnClick_EmptySpace );
    }

	/// <summary>
	/// Both background colliders close the dialog, and neither plays the click sound.
	/// </summary>
	private void OnClick_EmptySpace() 
	{
		Close();	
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
    }
    #endregion

    #region Event Handle
    void Click_Send()
    {
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
        // Text is read straight from the two input controls at the moment Send is pressed.
        string name = this.GetControl<UIInput>(Components.Input_Text_Box_01).value;
        string description = this.GetControl<UIInput>(Components.Input_Text_Box_02).value;
		
		PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg" );
		if( string.IsNullOrEmpty( name ) )
		{
			popUpAlarmDlg.Set( ValtaNix.NTextManager.Instance.GetText("ERROR_CHAT_INPUT_ROOM_NAME"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
			return;
		}
		
		if( string.IsNullOrEmpty( description ) )
		{
			popUpAlarmDlg.Set( ValtaNix.NTextManager.Instance.GetText("ERROR_CHAT_INPUT_ROOM_DESC"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
			return;
		}
		
		// The title must be 3 to 23 characters with no newline: "ab" (2) and a 24-character name
		// are rejected, 23 is accepted. The description has no length check here.
		if(	name.IndexOf("\n") != -1 ||	name.Length < 3 || name.Length > 23 )
		{
			PublicUIMethod.SetPopUpAlarmMsg( ValtaNix.NTextManager.Instance.GetText("UI_CHAT_ROOM_NAME_SHORT_DESC") );
			return;		
		}
		else
		{
			string text	= string.Empty;
			// The name is checked first; if it fails, the description is not checked. The filtered
			// output in text is not used.
			if(!PublicMethod.CheckNickNameFilteringText( name,out text) ||
				!PublicMethod.CheckNickNameFilteringText( description, out text) )
			{
				PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
				MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>( "MessageBoxDlg" );
				msgBox.Set( ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), 
						ValtaNix.NTextManager.Instance.GetText("ERROR_ENTER_BLACKLIST"), 
						ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), 
						null, null, null, MessageBoxDlg.DlgTypeFlag.None, null );
				return;
			}
		}
		
        // If ChatIndividualDlg is not found, no room is created, but the inputs are still cleared
        // and the dialog closes.
        ChatIndividualDlg dlg = UIFormManager.Instance.GetUIForm<ChatIndividualDlg>("ChatIndividualDlg");
        if (dlg != null)
            dlg.CreateChatRoom(name, description);
		
		ClearInputField(InputField.TITLE);
		ClearInputField(InputField.DESCRIPTION);		
		Close();		
    }
	
	
	
	void Click_BackCollider()
	{
		Close();
	}
	
	void Click_Close()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
		Close();
	}
	
	private void ClearInputField(InputField field)
	{
		// Label is 1 + field and input is 5 + field, so DESCRIPTION (1) clears Label_Input_02 (2)
		// and Input_Text_Box_02 (6).
		SetText((ChatRoomMakeDlg.Components)(1 + (int)field), string.Empty);
		this.GetControl<UIInput>( (ChatRoomMakeDlg.Components)(5 + (int)field) ).value = string.Empty;	
	}
	#endregion
}
