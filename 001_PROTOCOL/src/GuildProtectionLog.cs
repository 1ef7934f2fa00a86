/*
 * ProtectionLog turns one flatbuffer protection log into display data. The constructor copies the
 * numeric fields, decodes the two byte strings and casts the type, then calls SetMoveValue and
 * SetLogText, which both branch on eLogType. The constructor does not call SetIconImage, so
 * IconAtlas, IconImage and BackImage stay null until it runs. GridItem_Protectionlog_Info wraps a
 * log for the infinity grid. GridItem_Protectionlog shows the log's time, text, background and
 * icon, and on click moves the field view to the logged position for position-type logs.
 */
using System;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using DEFINE;
using Datas;
using ValtaNix;
using PROTOCOL;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 길드방어력 로그 데이터 할당.
/// </summary>
public class ProtectionLog
{
	public long		logID;
	/// <summary>
	/// posX and posY are filled from param1 and param2 only for position types; other logs keep 0.
	/// </summary>
	public int		posX;
	public int		posY;
	public int		menuKind;
	/// <summary>
	/// The meaning of param1 to param3 depends on eLogType. Position logs carry coordinates and a
	/// level; vitalization logs carry an item id or a count that is divided by 60.
	/// </summary>
	public int		param1;
	public int		param2;
	public int		param3;
	public long		time;
	public string	charParam1;
	public string	charParam2;
	public string	logText;
	public string	IconImage;
	public string	BackImage;
	public string	IconAtlas;
	
	public GameDefine.ePROTECTION_LOG_TYPE	eLogType;
	
	public ProtectionLog(PROTOCOL.FLATBUFFERS.PROTECTION_LOG log)
	{
		logID = log.LogID;
		param1 = log.Param1;
		param2 = log.Param2;
		param3 = log.Param3;
		// For the EMPIRE and NAME position logs, charParam1 fills the last slot of the text.
		charParam1 = TKString.BytesStringDiscard0(log.GetCharParam1Bytes());
		charParam2 = TKString.BytesStringDiscard0(log.GetCharParam2Bytes());
		eLogType = (GameDefine.ePROTECTION_LOG_TYPE)log.ProtectionLogType;
		time = log.ServerTime;
		
		// SetMoveValue and SetLogText read the fields assigned above, so they must stay after
		// those assignments.
		SetMoveValue();
		SetLogText();
	}
	
	/// <summary>
	/// True for the six single attack and single scout position types. These logs carry coordinates
	/// in param1 and param2, and they are the only logs the row's click handler moves to.
	/// </summary>
	public bool IsMoveType()
	{
		switch(eLogType)
		{
		//기지위치
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA: // 단일공격(방)
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_EMPIRE: // 단일공격(국가)
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_NAME: // 단일공격(PC)
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE: // 단일정찰(방)
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE_EMPIRE: // 단일정찰(국가)
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE_NAME: // 단일정찰(PC)
			return true;
		}
		
		return false;
	}
	
	public bool IsMoveMenuType()
	{
		// Returns false for every type, so SetMoveValue never reaches the menuKind branch.
		return false;
	}

	void SetMoveValue()
	{
		if (IsMoveType())
		{
			posX = param1;
			posY = param2;			
		}
		else
		if (IsMoveMenuType())
		{
			menuKind = param1;
		}
	}

	public void SetIconImage()
	{
		//타입에 따른 BACK IMAGE
		IconAtlas = "Atlas_Common";
		switch(eLogType)
		{
		case GameDefine.ePROTECTION_LOG_TYPE.TIME_VITALIZATION: // 기지방어력 발동
		case GameDefine.ePROTECTION_LOG_TYPE.TIEM_VITALIZATION_SYSTEM: // 시스템방어력 발동
		case GameDefine.ePROTECTION_LOG_TYPE.PROTECTION_GUILD_SKILL:
		case GameDefine.ePROTECTION_LOG_TYPE.TIEM_VITALIZATION_SYSTEM_NEW:
		case GameDefine.ePROTECTION_LOG_TYPE.ITEM_VITALIZATION:
			BackImage = "Tittle_Bar_02";
			IconAtlas = "Atlas_Item_new";
			IconImage = "item_peace_00";
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA: // 단일공격
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_EMPIRE: // 단일공격(국가)
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_NAME: // 단일공격(PC)
			IconImage = "icon_Attcak";
			BackImage = "Tittle_Bar_03";
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.RALLY_MONITORIA_DEFENCE: // 집중정찰
		case GameDefine.ePROTECTION_LOG_TYPE.RALLY_MONITORIA:
			IconImage = "icon_DeclareWar";
			BackImage = "Tittle_Bar_03";
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE: // 단일정찰
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE_EMPIRE: // 단일정찰(국가)
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE_NAME: // 단일정찰(PC)
			IconImage = "icon_Scout";
			BackImage = "Tittle_Bar_03";
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.WAR_END: // 연장가능회수 끝
		case GameDefine.ePROTECTION_LOG_TYPE.SYSTEM_IGNORE:
			IconImage = "icon_BarrierLimitOver";
			BackImage = "Tittle_Bar_03";
			break;
		}
	}
	
	/// <summary>
	/// Types without a case leave logText unchanged, which is null for a new log.
	/// </summary>
	public void SetLogText ()
	{
		int nTime = 0;
		string strItemName = string.Empty;
		switch(eLogType)
		{
		case GameDefine.ePROTECTION_LOG_TYPE.ITEM_VITALIZATION:
			{
				// param1 is an item id. Its Name is passed on as a text key for localization.
				ItemInfoData item = ItemInfo.Find(param1);
				if (item != null)
				{
					strItemName = item.Name;
				}

				logText = string.Format(
					NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_VITALIZATION_ITEM"),
					NTextManager.Instance.GetText(strItemName)
					);
			}
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.TIME_VITALIZATION:	// 기지방어력 발동
			// param1 is divided by 60 with integer division, e.g. 150 gives 2. Zero or a negative
			// value leaves nTime at 0.
			if (param1 > 0)
			{
				nTime = param1 / 60;
			}
			
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_VITALIZATION_MANAGE"),
				nTime);			
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.PROTECTION_GUILD_SKILL:	// 기지방어력 발동
			if (param1 > 0)
			{
				nTime = param1 / 60;
			}
			
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_VITALIZATION_GUILD_SKILL"),
				nTime);			
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.TIEM_VITALIZATION_SYSTEM: // 시스템방어력 발동
			nTime = 0;
			if (param1 > 0)
			{
				nTime = param1 / 60;
			}
			
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_VITALIZATION_SYSTEM"),
				nTime);
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA: // 단일공격
			// The coordinate becomes a rich-text link: param1 12 and param2 34 give
			// "[url=12:34][u][A5E945]12:34[-][/u][/url]", underlined and colored.
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_ATTACK_2"),
				string.Format("[url={0}:{1}][u][A5E945]{0}:{1}[-][/u][/url]", param1, param2),
				GetEmpireName (param3));
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_EMPIRE: // 단일공격
			// The EMPIRE variant fills the last slot with charParam1 instead of a name derived
			// from param3.
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_ATTACK_3"),
				string.Format("[url={0}:{1}][u][A5E945]{0}:{1}[-][/u][/url]", param1, param2),
				charParam1);
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_NAME: // 단일공격
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_ATTACK_1"),
				string.Format("[url={0}:{1}][u][A5E945]{0}:{1}[-][/u][/url]", param1, param2),
				charParam1);
			break;
		// Rally logs carry no parameters in their text.
		case GameDefine.ePROTECTION_LOG_TYPE.RALLY_MONITORIA_DEFENCE:
			logText = NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_RALLY_1");
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.RALLY_MONITORIA:
			logText = NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_RALLY_2");
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE: // 단일정찰
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_SCOUTING_2"),
				string.Format("[url={0}:{1}][u][A5E945]{0}:{1}[-][/u][/url]", param1, param2),
				GetEmpireName (param3));
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE_EMPIRE: // 단일정찰
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_SCOUTING_3"),
				string.Format("[url={0}:{1}][u][A5E945]{0}:{1}[-][/u][/url]", param1, param2),
				charParam1);
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.POSITION_MONITORIA_DEFENCE_NAME: // 단일정찰
			logText = string.Format(
				NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_SCOUTING_1"),
				string.Format("[url={0}:{1}][u][A5E945]{0}:{1}[-][/u][/url]", param1, param2),
				charParam1);
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.WAR_END:
			logText = NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_RUNOUT");
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.SYSTEM_IGNORE:
			logText = NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_DESTROY_SYSTEM_NEW");
			break;
		case GameDefine.ePROTECTION_LOG_TYPE.TIEM_VITALIZATION_SYSTEM_NEW:
			logText = NTextManager.Instance.GetText("REPORT_MESSAGE_SHIELD_VITALIZATION_SYSTEM_NEW");
			break;
		}
	}

	public string GetEmpireName(int level)
	{
		// Every path returns the localized NPC_FLEETS_FIRSTNAME text, whatever the level.
		var DEFINE_Level = 20;
		
		if(level <= DEFINE_Level)
		{
			var	levelGap = level;
			var levelGapRate = (levelGap / 3f);
			var tempLevel = Mathf.CeilToInt(levelGapRate);
			
			if(tempLevel >= 10)
			{ 
				tempLevel = 10; 
			}

			var rank = NTextManager.Instance.GetText(string.Format("NPC_FLEETS_RANK{0}", tempLevel));
			return string.Format("{0}", NTextManager.Instance.GetText("NPC_FLEETS_FIRSTNAME"));
		}
		
		return string.Format("{0}", NTextManager.Instance.GetText("NPC_FLEETS_FIRSTNAME"));
	}
}

/// <summary>
/// 길드방어력 로그 Item Data
/// </summary>
public class GridItem_Protectionlog_Info : InfinityGridItemInfo
{
	/// <summary>
	/// Set only by the constructor.
	/// </summary>
	public ProtectionLog protectionLog { get; private set; }

	public GridItem_Protectionlog_Info(ProtectionLog protectionLog)
	{
		this.protectionLog = protectionLog;
	}
}

/// <summary>
/// 길드방어력 로그 Item
/// </summary>
public class GridItem_Protectionlog : InfinityGridItem
{
	/// <summary>
	/// Each member is bound to one control by BindControl.
	/// </summary>
	private enum Components
	{
		Label_LogTime = 0,
		Label_ProtectionLog,
		Button_ProtectionLogBox,
		Sprite_LogImage,
	}
	
	GridItem_Protectionlog_Info _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_ProtectionLogBox, OnClick_Move);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj); //무조건 호출

		_info = obj[1] as GridItem_Protectionlog_Info;
		if (_info == null) 
		{
			return;
		}
		// A wrapper without a log leaves the row as it was.
		if (_info.protectionLog == null)
		{
			return;
		}
		
		SetExtensionWindow(false, 0);

		// The server time is converted by GetDueDate and shown as a zero-padded year-month-day
		// hour:minute string, e.g. month 3 and minute 5 print as 03 and 05.
		DateTime time = PublicMethod.GetDueDate(_info.protectionLog.time);
		SetText(Components.Label_LogTime, string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}", time.Year, time.Month, time.Day, time.Hour, time.Minute));
		SetText(Components.Label_ProtectionLog, _info.protectionLog.logText);

		// All four button states get the same background, so hovering or pressing does not change
		// the sprite. The sprite itself is set right after.
		GetControl<UIButton>(Components.Button_ProtectionLogBox).hoverSprite = _info.protectionLog.BackImage;
		GetControl<UIButton>(Components.Button_ProtectionLogBox).normalSprite = _info.protectionLog.BackImage;
		GetControl<UIButton>(Components.Button_ProtectionLogBox).pressedSprite = _info.protectionLog.BackImage;
		GetControl<UIButton>(Components.Button_ProtectionLogBox).disabledSprite = _info.protectionLog.BackImage;
		
		SetSprite(Components.Button_ProtectionLogBox, _info.protectionLog.BackImage);

		//아이콘 이미지
		SetSprite(Components.Sprite_LogImage, AtlasManager.Instance.Get(_info.protectionLog.IconAtlas), _info.protectionLog.IconImage, false);
	}

	void OnClick_Move()
	{
		// Ignores a click that arrives before any data has been set.
		if (_info == null || _info.protectionLog == null)
		{
			return;
		}
		
		// Only position types move; other logs ignore the click.
		if (_info.protectionLog.IsMoveType() == true)
		{
			NDream.WDebug.FLogWarning("GridItem_GuildLog.OnClick_Move() - IsMoveType() : " + _info.protectionLog.eLogType);
	
			// Both dialogs are closed before the forced move. The log's x and y become the
			// vector's x and z, with y fixed at 0.
			UIFormManager.Instance.CloseUIForm<WarProtectionDlg>("WarProtectionDlg");
			UIFormManager.Instance.CloseUIForm<OptionMainDlg>("OptionMainDlg");
			NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(_info.protectionLog.posX, 0, _info.protectionLog.posY));
		}
	}
}
