/*
 * Drives one bottom-of-screen chat line, made of name, level, message and icon widgets plus an
 * ordered list of ChatLineUnit entries. Each entry names the chat categories it covers and the
 * text key to show when it has nothing to display. OnChangeCategory marks which units match the
 * selected category, and Set then fills the widgets from the first active unit and the given chat,
 * hiding the whole line when no unit is active. OnNewChat redraws only when the unit for the
 * chat's category is active, and MoveToNextCategory and MoveToPrevCategory step to a neighbouring
 * unit by asking the chat manager to switch to that unit's first category.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class BottomChatLine
{
	private GameObject _go = null;
	private UILabel _username = null;
	private UILabel _castlelevel = null;
	private EmojiLabel _message = null;
	private UISprite _systemicon = null;
	private UISprite _levelicon = null;

	/// <summary>
	/// Order matters here: MoveToNextCategory and MoveToPrevCategory step through these indexes,
	/// and every lookup returns the first matching or active entry.
	/// </summary>
	private List<ChatLineUnit> _lines = new List<ChatLineUnit>();

	public BottomChatLine(GameObject lineObject, UILabel name, UILabel level, EmojiLabel message, UISprite systemicon, UISprite levelicon)
	{
		_go = lineObject;
		_username = name;
		_castlelevel = level;
		_message = message;
		_systemicon = systemicon;
		_levelicon = levelicon;
	}


	public GameObject GO { get { return _go; } }

	public void SetActive(bool active)
	{
		_go.SetActive(active);
	}

	/// <summary>
	/// Appends a unit, so call order decides its position; a category may appear in several units,
	/// but lookups by category only find the first.
	/// </summary>
	public void AddCategory(string emptymessage, params DEFINE.GameDefine.eCHAT_CATEGORY[] categories)
	{
		_lines.Add(new ChatLineUnit(emptymessage, categories));
	}

	/// <summary>
	/// Every unit that covers the category becomes active and the rest inactive, so several units
	/// can be active at once; Set then draws from the first of them.
	/// </summary>
	public void OnChangeCategory(DEFINE.GameDefine.eCHAT_CATEGORY category, PROTOCOL.COMMON.CHAT_INFO chat, bool show = true)
	{
		for (int i = 0; i < _lines.Count; i++)
		{
			if (_lines[i].Valid(category))
			{
				_lines[i].SetActive(true);
			}
			else
			{
				_lines[i].SetActive(false);
			}
		}

		Set(category, chat, show);
	}

	/// <summary>
	/// Example: with units [GLOBAL] and [Group, Individual] and the first one active, this asks the
	/// chat manager to switch to Group; when the active unit is the last one, nothing is requested.
	/// </summary>
	public void MoveToNextCategory()
	{
		for (int i = 0; i < _lines.Count; i++)
		{
			if( _lines[i].IsActive == true )
			{
				if( i + 1 < _lines.Count )
				{
					_lines[i + 1].ChangeCategory();
					break;
				}
			}
		}
	}

	public void MoveToPrevCategory()
	{
		for (int i = 0; i < _lines.Count; i++)
		{
			if( _lines[i].IsActive == true )
			{
				if( i > 0 )
				{
					_lines[i - 1].ChangeCategory();
					break;
				}
			}
		}
	}

	public void UpdateEmptyText(DEFINE.GameDefine.eCHAT_CATEGORY category, string emptyMessage)
	{
		ChatLineUnit unit = GetChatUnit(category);

		if (unit != null)
		{
			unit.UpdateEmptyText(emptyMessage);
		}
	}

	/// <summary>
	/// The unit is found by category, but Set draws from the first active unit, which is the same
	/// one only when no earlier unit is also active.
	/// </summary>
	public void OnNewChat(DEFINE.GameDefine.eCHAT_CATEGORY category, PROTOCOL.COMMON.CHAT_INFO chat, bool show = true)
	{
		ChatLineUnit unit = GetChatUnit(category);

		if (unit == null)
		{
			return;
		}

		if (unit.IsActive)
		{
			Set(category, chat, show);
		}
	}

	public void Set(DEFINE.GameDefine.eCHAT_CATEGORY category, PROTOCOL.COMMON.CHAT_INFO chat, bool show = true)
	{
		ChatLineUnit shownUnit = GetCurrentUnit();

		if (shownUnit == null)
		{
			SetActive(false);
			return;
		}

		SetActive(true);

		// A null chat, or a chat of a category the shown unit does not cover, blanks the line
		// instead of showing that chat; show=false also suppresses the empty-state text.
		if (chat == null || shownUnit.Valid(category) == false)
		{
			if (show)
			{
				// EmptyMessage is a text key, resolved through the text manager each time it is
				// shown.
				SetMessage(ValtaNix.NTextManager.Instance.GetText(shownUnit.EmptyMessage));
			}
			else
			{
				SetMessage(string.Empty);
			}

			SetUserName(string.Empty);
			SetLevel(0);

			if (_systemicon != null)
			{
				_systemicon.SetActive(false);
			}

			if (_levelicon != null)
			{
				_levelicon.SetActive(false);
			}

			if (_username != null)
			{
				_username.UpdateAnchors();
			}

			if (_message != null)
			{
				_message.UpdateAnchors();
			}
		}
		else
		{
			int length = Math.Min(5, chat.LordNameSender.Length);
			string bossName = chat.LordNameSender.Substring(0, length);
			SetMessage(chat.GetMessage());

			// City occupation chats get a fixed localized title in place of the sender, system
			// chats show no name, and all others combine the guild name with the parsed lord name.
			if( chat.IsCityOccupationChat() == true )
			{
				SetUserName(string.Format("[{0}]{1}", ValtaNix.NTextManager.Instance.GetText("CITY_WAR_TITLE"), ValtaNix.NTextManager.Instance.GetText("SYSTEM_MAIL_FROM_MARIGOLD")));
			}
			else if (chat.IsSystemMessageChat())
			{
				SetUserName(string.Empty);
			}
			else
			{
				SetUserName(PublicUIMethod.MergeGuildAndLordName(chat.GuildNameSender, string.Format("{0}", Datas.AiNameInfo.Parse(chat.LordNameSender))));
			}

			SetLevel(chat.LordLevel);

			if (_systemicon != null)
			{
				_systemicon.SetActive(chat.IsSystemMessageChat());
			}

			if (_levelicon != null)
			{
				// The system icon and the level icon are mutually exclusive, keyed on whether the
				// chat is a system message.
				_levelicon.SetActive(chat.IsSystemMessageChat() == false);
			}


			if (_username != null)
			{
				_username.UpdateAnchors();
			}

			if( _message != null )
			{
				_message.UpdateAnchors();
			}

			SetMessage(chat.GetMessage());
		}
	}

	private void SetMessage(string message)
	{
		if (_message != null)
		{
			_message.Value = message;
		}
	}

	private void SetUserName(string name)
	{
		if ( _username != null)
		{
			_username.text = name;
		}
	}

	private void SetLevel( short level )
	{
		if( _castlelevel != null )
		{
			// A level of 0 shows as blank, which is how the empty state hides the level.
			_castlelevel.text = ( 0 == level ) ? string.Empty : level.ToString();
		}
	}

	private ChatLineUnit GetCurrentUnit()
	{
		for (int i = 0; i < _lines.Count; i++)
		{
			if (_lines[i].IsActive)
			{
				return _lines[i];
			}
		}

		return null;
	}

	private ChatLineUnit GetChatUnit(DEFINE.GameDefine.eCHAT_CATEGORY category)
	{
		for (int i = 0; i < _lines.Count; i++)
		{
			if (_lines[i].Valid(category))
			{
				return _lines[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Afterwards the line holds no units, so the next Set hides it until AddCategory is called
	/// again.
	/// </summary>
	public void Clear()
	{
		for (int i = 0; i < _lines.Count; i++)
		{
			_lines[i].Clear();
		}

		_lines.Clear();
	}
}

public class ChatLineUnit
{
	private bool _isActive = false;
	public string EmptyMessage = string.Empty;
	private List<DEFINE.GameDefine.eCHAT_CATEGORY> _categories = new List<DEFINE.GameDefine.eCHAT_CATEGORY>();

	public ChatLineUnit(string emptymessage, params DEFINE.GameDefine.eCHAT_CATEGORY[] categories)
	{
		EmptyMessage = emptymessage;

		// A null or empty category list leaves the unit matching no category, and GetCategory then
		// falls back to GLOBAL.
		if (categories != null && categories.Length > 0)
		{
			_categories.InsertRange(0, categories);
		}
	}

	public bool IsActive { get { return _isActive; } }

	public bool Valid(DEFINE.GameDefine.eCHAT_CATEGORY category)
	{
		for (int i = 0; i < _categories.Count; i++)
		{
			if (_categories[i] == category)
			{
				return true;
			}
		}

		return false;
	}

	public void SetActive(bool enable)
	{
		_isActive = enable;
	}

	public void Clear()
	{
		_categories.Clear();
	}

	public void ChangeCategory()
	{
		NrTSingleton<CHAT.ChatManager>.Instance.ChangeCategory(this.GetCategory(), 0);
	}

	public DEFINE.GameDefine.eCHAT_CATEGORY GetCategory()
	{
		if (_categories.Count > 0)
		{
			return _categories[0];
		}

		return DEFINE.GameDefine.eCHAT_CATEGORY.GLOBAL;
	}

	public void UpdateEmptyText(string emptyMessage)
	{
		EmptyMessage = emptyMessage;
	}
}
