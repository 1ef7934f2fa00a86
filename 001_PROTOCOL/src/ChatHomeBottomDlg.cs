using System;
using System.Collections.Generic;
using CHAT;
using DEFINE;
using PROTOCOL.COMMON;
using UnityEngine;

/// <summary>
/// The chat bar at the bottom while a full-screen dialog hides the main bottom bar: the last two
/// chats of the current category on two BottomChatLine clones of the "1line" template (the
/// second 22 units above the first), as the main bottom bar shows them, opening the chat window
/// on a tap. A dialog opened from a chat link
/// shows the direct button (ChatDirectUIShow), which goes back to the chat window.
/// </summary>
public class ChatHomeBottomDlg : UIForm
{
	public enum Components
	{
		Sprite_chatback,
		Button_chatback,
		Button_ChatDirect,
	}

	private List<BottomChatLine> lstChat;
	private GameDefine.eCHAT_CATEGORY _curCategory;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_chatback, OnClick_Chat);
		BindEvent<UIButton>(Components.Button_ChatDirect, OnClick_ChatDirect);
	}

	public override void Open()
	{
		base.Open();

		InitBottomChatLine();
		NrTSingleton<ChatManager>.Instance.OnCategoryChanged -= OnChangeChatCategory;
		NrTSingleton<ChatManager>.Instance.OnCategoryChanged += OnChangeChatCategory;
		NrTSingleton<ChatManager>.Instance.NewChatAdded -= OnNewChatAdded;
		NrTSingleton<ChatManager>.Instance.NewChatAdded += OnNewChatAdded;
		ChatDirectUIClose();
	}

	/// <summary>
	/// The lines are dropped, so the next Open makes them again from the current chats.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();

		NrTSingleton<ChatManager>.Instance.OnCategoryChanged -= OnChangeChatCategory;
		NrTSingleton<ChatManager>.Instance.NewChatAdded -= OnNewChatAdded;
		if (lstChat != null)
		{
			for (int i = 0; i < lstChat.Count; i++)
			{
				lstChat[i].Clear();
				UnityEngine.Object.Destroy(lstChat[i].GO);
			}
			lstChat = null;
		}
	}

	public void ChatDirectUIShow()
	{
		SetActive(Components.Button_ChatDirect, true);
	}

	public void ChatDirectUIClose()
	{
		SetActive(Components.Button_ChatDirect, false);
	}

	private void InitBottomChatLine()
	{
		if (lstChat != null)
			return;

		GameObject back = GetGameObject(Components.Sprite_chatback);
		GameObject child = back != null ? NkUtil.GetChild(back, "1line") : null;
		if (child == null)
			return;

		child.SetActive(false);
		lstChat = new List<BottomChatLine>();
		foreach (float posY in new float[] { 0f, 22f })
		{
			GameObject lineObject = NGUITools.AddChild(back, child);
			lineObject.SetActive(true);
			lineObject.transform.localPosition = lineObject.transform.localPosition + new Vector3(0f, posY, 0f);
			BottomChatLine item = new BottomChatLine(lineObject, NkUtil.GetChild<UILabel>(lineObject, "Label_User"), NkUtil.GetChild<UILabel>(lineObject, "Label_UserLevel1"), NkUtil.GetChild<EmojiLabel>(lineObject, "Label_Content_01_Emoji"), NkUtil.GetChild<UISprite>(lineObject, "Sprite_ChatMarigold"), NkUtil.GetChild<UISprite>(lineObject, "Sprite_LevelBack1"));
			item.AddCategory("UI_CHAT_NOTEXT_ALL", GameDefine.eCHAT_CATEGORY.GLOBAL, GameDefine.eCHAT_CATEGORY.GUILD, GameDefine.eCHAT_CATEGORY.PERSONAL);
			lstChat.Add(item);
		}

		OnChangeChatCategory(null, new CategoryChangeEventArg(NrTSingleton<ChatManager>.Instance.CurrentCategory.Category, NrTSingleton<ChatManager>.Instance.CurrentCategory.UniqueKey));
	}

	private void OnChangeChatCategory(object sender, CategoryChangeEventArg e)
	{
		_curCategory = e.category;
		ShowChats(e.category, e.uniqueKey, (line, chat, show) => line.OnChangeCategory(e.category, chat, show));
	}

	/// <summary>
	/// A chat of another category leaves the lines as they are.
	/// </summary>
	private void OnNewChatAdded(object sender, NewChatAddedEventArgs e)
	{
		if (_curCategory != e.category)
			return;

		ShowChats(e.category, e.uniqueKey, (line, chat, show) => line.OnNewChat(e.category, chat, show));
	}

	/// <summary>
	/// The newest chat goes on the first line and the one before it on the second; below two
	/// chats the first line is hidden and the second shows the only chat, or the empty text.
	/// </summary>
	private void ShowChats(GameDefine.eCHAT_CATEGORY category, long uniqueKey, Action<BottomChatLine, CHAT_INFO, bool> show)
	{
		if (lstChat == null)
			return;

		List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(category, uniqueKey);
		int last = chats.Count - 1;
		show(lstChat[0], chats.Count >= 2 ? chats[last] : null, chats.Count >= 2);
		show(lstChat[1], chats.Count >= 2 ? chats[last - 1] : (chats.Count == 1 ? chats[0] : null), true);
	}

	private void OnClick_Chat()
	{
		UIFormManager.Instance.OpenUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root", true);
		AudioManager.Instance.PlayUI(base.gameObject, "ui_common_click");
	}

	private void OnClick_ChatDirect()
	{
		ChatDirectUIClose();
		OnClick_Chat();
	}
}
