/*
 * Turns one server guild-list record into a row of the guild search grid. GuildListInfo copies
 * fields out of the flatbuffer GUILD_LIST through Set, turning byte names into strings.
 * GridItem_GuildList formats those fields into labels and flag sprites, and a click on the row
 * sends a guild detail request for the row's guild ID.
 */
using System;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

using UnityEngine;

public class GuildListInfo
{
	public long		_id;
	public short	_rank;
	public string	_name = string.Empty;
	public string	_nickname = string.Empty;
	public int		_point;
	public short	_memberNum;
	public short	_memberMax;
	public string	_masterName = string.Empty;
	public int		_powerNum;
	public int		_levelCondition;
	public int		_PointCondition;
	public short	_languageID;
	public short	_flagID;
	public short	_symbolID;
	public bool		_immediateJoin;
	public long		_battlePower;

	public GuildListInfo(){}

	/// <summary>
	/// Fields not assigned here, such as _powerNum, stay at their defaults.
	/// </summary>
	public void Set(GUILD_LIST i_info)
	{
		_id					= i_info.GuildID;
		_rank				= i_info.Rank;
		_name				= TKString.BytesStringDiscard0(i_info.GetGuildNameBytes());
		// An empty nickname becomes the literal "Non", which the row then shows in brackets as
		// "[Non]".
		if(i_info.GuildNickNameLength > 0)
			_nickname			= TKString.BytesStringDiscard0(i_info.GetGuildNickNameBytes());
		else
			_nickname			= "Non";

		_point				= i_info.Point;
		_memberNum			= i_info.CurGuildNum;
		_memberMax			= i_info.MaxGuildNum;
		_masterName			= TKString.BytesStringDiscard0(i_info.GetMasterNameBytes());
		_levelCondition		= i_info.JoinConditionLevel;
		_PointCondition		= i_info.JoinConditionPoint;
		_languageID			= i_info.LanguageID;
		_flagID				= i_info.FlagInfo.FlagID;
		_symbolID			= i_info.FlagInfo.SymbolID;
		// Any nonzero ImmediateJoin value becomes true.
		_immediateJoin		= Convert.ToBoolean(i_info.ImmediateJoin);
		_battlePower		= i_info.BattlePower;
	}
}

public class GridItem_GuildList : InfinityGridItem
{
	public enum Components
	{
		Label_GuildName					= 0	,
		Label_GuildMaster					,
		Label_Sprite_GuildMemberNum			,
		Label_Sprite_GuildPowerNum			,
		Label_Language						,
		Sprite_GuildMark					,
		Sprite_GuildFlag					,
		Sprite_Fog_01						,
		Sprite_Guild_Symbol					,
		Sprite_GuildMemberIcon				,
	}

	private long			_GuildID;

	private UILabel			_lblGuildName;
	private UILabel			_lblGuildMasterName;
	private UILabel			_lblGuildMemberNum;
	private UILabel			_lblGuildPowerNum;
	private UILabel			_lblGuildLanguage;


#region System Methods

	public GridItem_GuildList()
	{
	}

	public override void BindControls () 
	{
		base.BindControls ();
		BindControl<Components>();

		_lblGuildName			= GetControl<UILabel>(Components.Label_GuildName);
		_lblGuildMasterName		= GetControl<UILabel>(Components.Label_GuildMaster);
		_lblGuildMemberNum		= GetControl<UILabel>(Components.Label_Sprite_GuildMemberNum);
		_lblGuildPowerNum		= GetControl<UILabel>(Components.Label_Sprite_GuildPowerNum);
		_lblGuildLanguage		= GetControl<UILabel>(Components.Label_Language);
	}
	
	protected override void BindEvents () 
	{
		base.BindEvents ();

		// Listens on the UIButton of the row's own GameObject rather than on a bound component.
		BindEvent( GetComponent<UIButton>() , Click_Contents);
	}
	
#endregion
	
	public override void SetGridData( object[] i_objs ) 
	{
		base.SetGridData(i_objs);

		GuildListInfo info = i_objs[1] as GuildListInfo;
		if( info == null ) return;

		_GuildID						= info._id;
		// For example, nickname "AB" and name "Hall" give "[AB]Hall".
		_lblGuildName.text				= string.Format("[{0}]{1}", info._nickname, info._name);
		_lblGuildMasterName.text		= info._masterName;

		// A full guild shows plain "count/max"; otherwise the count is wrapped in an NGUI color
		// tag, so 12 of 30 gives "[5ce55c]12[-]/30".
		if(info._memberNum >= info._memberMax)
			_lblGuildMemberNum.text		= string.Format("{0}/{1}", info._memberNum, info._memberMax);
		else
			_lblGuildMemberNum.text		= string.Format("[5ce55c]{0}[-]/{1}", info._memberNum, info._memberMax);

		_lblGuildPowerNum.text			= string.Format("{0}", PublicUIMethod.ThousandSeparateString(info._battlePower));
		_lblGuildLanguage.text			= ((DEFINE.GameDefine.eLanguage_TYPE)info._languageID).GetName();


		{
			Datas.GuildFlagData flag = Datas.GuildFlag.Find(info._flagID);
			// An unknown flag ID falls back to the "Flag_Guild" sprite; an unknown symbol ID
			// leaves the symbol sprite unchanged.
			if(flag != null) SetSprite(Components.Sprite_GuildFlag, flag.SprName);
			else SetSprite(Components.Sprite_GuildFlag, "Flag_Guild");

			Datas.GuildFlagSymbolData Symbol = Datas.GuildFlagSymbol.Find(info._symbolID);
			if(Symbol != null) SetSprite(Components.Sprite_Guild_Symbol, Symbol.SprName);
		}
	}

	
	public void Click_Contents()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		Func<object> func = delegate()
		{
			var sendFbb = NFlatBufferBuilder.FBB;
			// The lookup is by ID, so the search-name vector is sent empty.
			var vectorOffset = GS_GUILD_DETAILINFO_REQ.CreateSearchGuildNameVector(sendFbb, TKString.StringBytes(string.Empty));
			var offset			= GS_GUILD_DETAILINFO_REQ.CreateGS_GUILD_DETAILINFO_REQ(
				sendFbb, (sbyte)GuildDetailConditionType.eGUILD_DETAIL_BY_ID, _GuildID, vectorOffset);
			
			return offset;
		};

		// Passed as the last argument of SendBytes; it is false here, while the invite row passes
		// true.
		bool blockUIInput = false;

		NFlatBufferBuilder.SendBytes< GS_GUILD_DETAILINFO_REQ >(
			ePACKET_ID.GS_GUILD_DETAILINFO_REQ, 
			ePACKET_ID.GS_GUILD_DETAILINFO_ACK, func, blockUIInput);
	}
}
