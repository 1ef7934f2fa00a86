/*
 * Shows a guild cannon tower's stats from the values passed to SetCell (gunpowder against ships
 * and against troops, and reload time), with its title taken from the building table for its
 * level. Only a friendly owner gets an active withdraw button, and confirming the box that follows
 * sends a build drop request for the tower's cell. Refresh simply reruns Open.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using DEFINE;
using System;
using ScrollGrid;
using ValtaNix;
using NDream;
using FlatBuffers;
using PROTOCOL.GAME.ID;

public class GuildCannonDlg : UIForm
{
	private GameDefine.eGUILDTYPE					_ownertype;
	private int										_level;
	private short									_cellx;
	private short									_celly;
	private int										_gunpowership;
	private int										_gunpowertroop;
	private long									_reloadtime;

	public enum Components
	{
		// [UI]
		Back_Collider				= 0,
		Button_X,
		Label_Title,
		Label_Explanation,
		Label_Item1,
		Label_Item1Num,
		Label_Item2,
		Label_Item2Num,
		Label_Item3,
		Label_Item3Num,
		Button_Remove,
		Label_Remove,
	}
	public GuildCannonDlg()
	{
	}
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_X, Click_x);
		BindEvent<UIButton>(Components.Button_Remove, Click_Remove);
		BindEvent<UIButton>(Components.Back_Collider, Click_Back);
	}
	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();

		// When no table row exists for the level, no text or button state changes, so the labels
		// and the button keep whatever an earlier open set.
		Datas.GuildBuildingInfoData cannonTowerInfo = Datas.GuildBuildingInfo.Find(1421,_level);
		if (null != cannonTowerInfo)
		{
			SetText(Components.Label_Title, string.Format("{0}", NTextManager.Instance.GetText(cannonTowerInfo.Name)));
			SetText(Components.Label_Explanation, NTextManager.Instance.GetText("UI_GUILD_CANNON_TOWER_DESC"));

			//GunPowerForShip
			SetText(Components.Label_Item1, NTextManager.Instance.GetText("UI_SHIP_GUNPOWER_TO_SHIP"));
			SetText(Components.Label_Item1Num, PublicUIMethod.GetUnitizedString(_gunpowership));
			// GunPowerForTroop
			SetText(Components.Label_Item2, NTextManager.Instance.GetText("UI_SHIP_GUNPOWER_TO_TROOP"));
			SetText(Components.Label_Item2Num, PublicUIMethod.GetUnitizedString(_gunpowertroop));

			SetText(Components.Label_Item3, NTextManager.Instance.GetText("STAT_GUILD_CANNON_TOWER_RELOAD_TIME"));
			SetText(Components.Label_Item3Num, PublicMethod.ConvertTimeDigitString(_reloadtime));

			SetText(Components.Label_Remove,string.Format(NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW")));

			// Both the grey flag and the active state are set in each branch, so nothing from an
			// earlier open carries over.
			if (_ownertype != GameDefine.eGUILDTYPE.Friendly)
			{
				GetControl<UISprite>(Components.Button_Remove).gray = true;
				SetActive(Components.Button_Remove, false);
			}
			else
			{
				GetControl<UISprite>(Components.Button_Remove).gray = false;
				SetActive(Components.Button_Remove, true);
			}
		}
	}
	public override void Close()
	{
		base.Close();
	}
	public override void Refresh()
	{
		Open();
	}

	/// <summary>
	/// Stores the values only; nothing is drawn until Open, so this must be called before opening.
	/// </summary>
	public void SetCell(GameDefine.eGUILDTYPE ownertype, int level
		, int gunpowership, int gunpowertroop, long reloadtime
		, short cellx, short celly)
	{
		_ownertype = ownertype;
		_level = level;
		_gunpowership = gunpowership;
		_gunpowertroop = gunpowertroop;
		_reloadtime = reloadtime;
		_cellx = cellx;
		_celly = celly;
	}

	void Click_x()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}
	void Click_Back()
	{
		Close();
	}

	void Click_Remove()
	{
		// Open greys the button for non-friendly owners, and that flag alone blocks removal here.
		if (GetControl<UISprite>(Components.Button_Remove).gray)
			return;

		// The tower's field object id is looked up by cell; a missing entry is logged and no box
		// opens.
		PROTOCOL.COMMON.FIELD_GUILD_INFO fieldGuild = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_cellx, _celly);
		if (fieldGuild == null)
		{
			WDebug.FLogError("Cannon Click_Remove null == guildbuild");
			return;
		}

		// The dialog closes right after the confirmation box opens; only the confirm callback
		// sends the drop request with the building id and the cell, while cancel does nothing.
		MessageBoxDlg pUIDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(ENUM_UI_FORM.MessageBoxDlg.ToString());
		pUIDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_GUILD_BUILDING_CONFIRM_DELETE_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
		{
			Func<object> func = delegate()
			{
				return GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, fieldGuild.FieldObjectID, 1421, _cellx, _celly, 0, 0, (sbyte)DEFINE.eGUILD_BUILD_UPDATE.BUILD_DROP, 0, 0, 0, 0, 0);
			};

			NFlatBufferBuilder.SendBytes<GS_GUILD_BUILD_UPDATE_REQ>(ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, ePACKET_ID.GS_GUILD_BUILD_UPDATE_ACK, func, false);
		}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
		{
			// 삭제 취소
		});

		// 철거 종료
		Close();
	}

}
