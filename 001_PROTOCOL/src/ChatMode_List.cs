/*
 * Sets this mode to individual chats and shows and opens the dialog at once; incoming chats are
 * ignored in this mode.
 */
using UnityEngine;
using DEFINE;

public class ChatMode_List : IChatMode
{
	public ChatMode_List(ChatIndividualDlg dlg, long uniqueKey) : base(dlg, uniqueKey)
	{
		Mode = CHATMODE.LIST;
		Category = GameDefine.eCHAT_CATEGORY.Individual;

		dlg.gameObject.SetActive(true);
		dlg.Open();
	}

	public override void AddNewChat(DEFINE.GameDefine.eCHAT_CATEGORY category, long chatroomID, PROTOCOL.COMMON.CHAT_INFO chat)
	{

	}
}
