/*
 * Drives the headup icon over a ship object. SetControl finds the ship's SHIP_RESTORE work through
 * GetRepairCompleteTime. It sets GUILD_REQUEST when guild support is possible and, while the ship
 * is repairing, records the repair type, completion time and TIME. UpdateState picks one sprite
 * and one click handler by bit priority. Update, run each frame, refreshes the gauge and clears
 * TIME when the repair ends. ORGANIZE is switched on and off from outside through
 * OpenOrganizeButton and HideOrganizeButton, and NextState closes the dialog when no bits remain.
 */
using UnityEngine;
using System.Collections.Generic;

using DEFINE;
using PROTOCOL;

using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using System;


public class ShipHeadupDlg : HeadupDlg
{
	/// <summary>
	/// Passing ALL to NextState clears every bit and so closes the dialog.
	/// </summary>
	[Flags]
	public enum State
	{
		NONE				= 0,
		TIME				= (1 << 0),
		ORGANIZE			= (1 << 1),
		SHIP_REPAIR			= (1 << 2),
		SHIP_ACCELERATION	= (1 << 4),
		GUILD_REQUEST		= (1 << 8),
		ALL					= 0x7FFFFFFF,
	};

	private	State			_curState;

	private GameDefine.eCOMMAND_TYPE	_commandType;
	private Ship.eShipRepairType		_ShipRepairType;
	/// <summary>
	/// Cached from the work info so that Update does not look the work up again each frame.
	/// </summary>
	private long						_COMPLETETIME;

	private void OnClick_Organize(GameObject pGo)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		// The only effect of the click, besides the sound, is to make the parent controller the
		// current one.
		TerritoryObjectController.CurTerritoryObjectController = base.gameObject.GetComponentInParent<TerritoryObjectController>();
	}
	#region override

	public override void OpenOrganizeButton()
	{
		// ORGANIZE joins any bits already set, so an active timer or guild request keeps its
		// display priority.
		_curState |= State.ORGANIZE;


		UpdateState();
	}

	public override void HideOrganizeButton()
	{
		// Goes through ReleaseState to NextState, which closes the dialog if ORGANIZE was the last
		// bit.
		ReleaseState(State.ORGANIZE);
	}

	public override void HideShipRepairButton()
	{
	}

	public override void OpenShipRepairButton(int repairValue)
	{
	}

	public override void SetProgressBar(long _shipID)
	{
	}


	private void OnClick_ShipRepair(GameObject pGo)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		TerritoryObjectController.CurTerritoryObjectController = base.gameObject.GetComponentInParent<TerritoryObjectController>();

		long shipIdx = TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID;

		Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(shipIdx);
		if (shipInfo == null)
			return;

		// The repair dialog opens only for a ship whose repair type is not eTypeNone.
		if (shipInfo.GetRepairType() != Ship.eShipRepairType.eTypeNone)
		{
			RepairDlg dlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true);
			if (dlg != null)
				dlg.Show(BaseGridDlg.ShowState.ONE_SHIP, shipIdx);
		}
	}
	private void OnClick_ShipACC(GameObject pGo)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		TerritoryObjectController.CurTerritoryObjectController = base.gameObject.GetComponentInParent<TerritoryObjectController>();

		long shipIdx = TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID;

		
		Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(shipIdx);
		
		if (shipInfo == null)
			return;

		if (shipInfo.IsShipRepairing)
		{
			AccelerationDlg dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
			if(dlg != null)
			{
				// If the acceleration dialog cannot take the ship's restore work, a gold warning
				// is shown instead of opening it.
				long workID = NrTSingleton<Territory>.Instance.GetWorkIDFromObjectIDNCommandType(shipIdx, (int)GameDefine.eCOMMAND_TYPE.SHIP_RESTORE);

				if (dlg.SetUnit_ByWorkID(workID))
					dlg.Open();
				else
					PublicUIMethod.WarningEnoughGold();
			}
		}
	}

	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);

		Func<object> bodyDele = delegate()
		{
			// Only the first work entry is used; its IDX is read when SendBytes invokes the
			// delegate.
			return GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, _objectData.workInfo[0].IDX);
		};

		NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, bodyDele);

		// Marks support locally and drops GUILD_REQUEST at once; NextState closes the dialog if no
		// other bit is set.
		_objectData.workInfo[0].ISSUPPORT = 1;
		NextState(State.GUILD_REQUEST);
	}
	#endregion

	#region Event Handler
	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}
	#endregion

	#region Initialize

	public override void Init()
	{
		base.Init();

		SetActive(Components.Icon, true);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);
	}

	/// <summary>
	/// Fills a fresh dictionary with all work of the given command type and returns the first entry
	/// whose TARGET_IDX equals unitID, or null if there is none. If several entries match, the one
	/// returned depends on dictionary enumeration order.
	/// </summary>
	private PROTOCOL.COMMON.WORK_INFO GetRepairCompleteTime(long unitID, GameDefine.eCOMMAND_TYPE commandType)
	{
		Dictionary<long, PROTOCOL.COMMON.WORK_INFO> workDic = new Dictionary<long, PROTOCOL.COMMON.WORK_INFO>();
		NrTSingleton<Territory>.Instance.GetWorkDic(workDic, commandType);

		PROTOCOL.COMMON.WORK_INFO workinfo = null;

		if (workDic.Count > 0)
		{
			Dictionary<long, PROTOCOL.COMMON.WORK_INFO>.Enumerator e = workDic.GetEnumerator();

			while (e.MoveNext())
			{
				if (e.Current.Value.TARGET_IDX == unitID)
				{
					workinfo = e.Current.Value;
					break;
				}
			}
		}
		return workinfo;
	}

	public override void SetControl()
	{
		base.SetControl();

		if (territoryObjectController == null)
			return;

		// The state is rebuilt from scratch on each SetControl, so bits from an earlier call are
		// dropped.
		_curState = State.NONE;
		_ShipRepairType = Ship.eShipRepairType.eTypeNone;

		_objectData = territoryObjectController._ObjectData;

		// These early returns neither close the dialog nor redraw it.
		if (_objectData == null)
			return;

		#region 명령 수리
		// 명령확인체크
		Ship ship = NrTSingleton<User>.Instance.GetShipInfo(_objectData.shipID);
		if (ship == null)
			return;

		PROTOCOL.COMMON.WORK_INFO workinfo = GetRepairCompleteTime(_objectData.shipID, GameDefine.eCOMMAND_TYPE.SHIP_RESTORE);

		if (workinfo != null)	// 수리중
		{
			// 수리/개조 시 길드원에게 도움요청 아이콘
			if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(workinfo, 0) &&
				!IsFlag(State.GUILD_REQUEST))
			{
				SetFlag(State.GUILD_REQUEST);
			}

			if (ship.IsShipRepairing )
			{
				// At or below the destroy threshold the type is destruction, below maximum it is
				// disrepair, and at full durability it stays eTypeNone.
				if (ship.ShipDuability <= (int)Territory.ShipDurabilty.Destory)
				{
					_ShipRepairType = Ship.eShipRepairType.eTypeDestruction;
				}
				else if (ship.ShipDuability < ship.GetMaxDurability())
				{
					_ShipRepairType = Ship.eShipRepairType.eTypeDisrepair;
				}

				_COMPLETETIME = workinfo.COMPLETETIME;
				remainSec = PublicMethod.leftUTCDueDay(workinfo.COMPLETETIME);
				totalSec = workinfo.COMPLETETIME - workinfo.STARTTIME;

				// With one second or less left, no timer is shown and _commandType becomes
				// NONE_TYPE.
				if (remainSec > 1)
				{
					_commandType = GameDefine.eCOMMAND_TYPE.SHIP_RESTORE;
					SetFlag(State.TIME);
				}
				else
				{
					_commandType = GameDefine.eCOMMAND_TYPE.NONE_TYPE;

					if (IsFlag(State.TIME))
						NextState(State.TIME);
				}
			}
		}
		#endregion

		if (_curState == State.NONE)
		{
			Close();
			return;
		}

		UpdateState();
	}

	public override void Close()
	{
		base.Close();
	}



	#endregion

	public void UpdateState()
	{
		string iconSprite = string.Empty;

		SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		SetActive(Components.Icon, true);
		SetActive(Components.Button_Icon, true);


		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		SetActive(Components.Progress_Icon, false);

		// Priority is GUILD_REQUEST, then SHIP_REPAIR, then SHIP_ACCELERATION, then ORGANIZE; only
		// the first match binds its handler.
		if ((_curState & State.GUILD_REQUEST) != State.NONE)
		{
			iconSprite = "Pic_GuildSuport";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
		}
		else if ((_curState & State.SHIP_REPAIR) != State.NONE)		 // 전투함 수리
		{
			// Both repair types share the sprite. With eTypeNone the sprite stays empty and
			// Sprite_Icon is hidden below.
			if (_ShipRepairType == Ship.eShipRepairType.eTypeDisrepair)
			{
				iconSprite = "Pic_Repair";
			}
			else if (_ShipRepairType == Ship.eShipRepairType.eTypeDestruction)
			{
				iconSprite = "Pic_Repair";
			}
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_ShipRepair);
		}
		else if ((_curState & State.SHIP_ACCELERATION) != State.NONE)
		{
			if (_ShipRepairType == Ship.eShipRepairType.eTypeDisrepair)
			{
				iconSprite = "Pic_Repair";
			}
			else if (_ShipRepairType == Ship.eShipRepairType.eTypeDestruction)
			{
				iconSprite = "Pic_Repair";
			}
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_ShipACC);
		}
		else if ((_curState & State.ORGANIZE) != State.NONE)
		{
			SetActive(Components.Progress_Icon, true);
			iconSprite = "Pic_AutoOrganize";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_Organize);
		}




		if ((_curState & State.TIME) != State.NONE)
		{
			SetActive(Components.BottomProgress, false);
			SetActive(Components.Label_Icon, true);
			SetActive(Components.Progress_Icon, true);

			// Without a guild request, a running timer replaces the earlier choice, so the repair
			// sprite and the acceleration handler win over organize.
			if ((_curState & State.GUILD_REQUEST) == State.NONE)
			{
				if (_ShipRepairType == Ship.eShipRepairType.eTypeDisrepair)
				{
					iconSprite = "Pic_Repair";
				}
				else if (_ShipRepairType == Ship.eShipRepairType.eTypeDestruction)
				{
					iconSprite = "Pic_Repair";
				}

				this.BindEvent<UIButton>(Components.Button_Icon, OnClick_ShipACC);
			}
		}
		else
		{
			SetActive(Components.BottomProgress, false);
		}

		if (string.IsNullOrEmpty(iconSprite))
		{
			SetActive(Components.Sprite_Icon, false);
		}
		else
		{
			SetActive(Components.Sprite_Icon, true);
			SetSprite(Components.Sprite_Icon, iconSprite);
		}
	}


	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);

		NextState((State)pEnum);
	}

	private bool IsFlag(State _state)
	{
		return ((_curState & _state) != State.NONE) ? true : false;
	}

	private void SetFlag(State _state)
	{
		_curState |= _state;
	}

	/// <summary>
	/// Unlike the redraw-then-check order elsewhere, this closes first and redraws only when bits
	/// remain.
	/// </summary>
	private	void NextState(State removeState)
	{
		_curState &= ~removeState;

		if (_curState == State.NONE)
		{
			Close();
			return;
		}

		UpdateState();
	}

	/// <summary>
	/// Unity calls this every frame while the component is enabled.
	/// </summary>
	public void Update()
	{
		if ( null == _objectData || null == _objectData.workInfo )
		{
			SetActive(Components.BottomProgress, false);

			// Without work info the timer and guild request are dropped, and NextState closes the
			// dialog unless ORGANIZE is still set.
			NextState(State.TIME | State.GUILD_REQUEST);
			return;
		}

		remainSec = PublicMethod.leftUTCDueDay(_COMPLETETIME);

		if ( null == _gauge || remainSec <= 0 )
		{
			// Once TIME has been cleared, later frames return here and do nothing further.
			if (!IsFlag(State.TIME))
				return;

			SetActive(Components.Progress_Icon, false);
			SetActive(Components.Button_Icon, false);

			// Only restore work clears TIME. For any other command type the buttons are hidden but
			// the bit stays.
			if (_commandType == GameDefine.eCOMMAND_TYPE.SHIP_RESTORE)
			{
				NextState(State.TIME );
			}

			return;
		}

		_label_gauge.text = PublicMethod.TimeToString( remainSec );
		// Example: totalSec 600 and remainSec 150 give a fill of 0.75.
		_gauge.fillAmount = 1 - remainSec / ( float )totalSec;
	}
}
