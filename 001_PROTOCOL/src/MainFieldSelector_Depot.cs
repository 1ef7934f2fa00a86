/*
 * Builds the action menu shown when the player picks a depot field object, and handles the buttons
 * that menu binds. Open stores the picked object, and SetButtonEvents fills the label slots and
 * binds handlers based on guild ownership and level. Each click handler then reads its coordinates
 * from FieldObject.CurFieldObject. The retrieve and store handlers pass the same two gates, fleet
 * creation and guild-zone range, before opening a guild resource dialog. The detail handler
 * instead sends an info request packet and closes the selector.
 */
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using UnityEngine;
using GameField = GameLogic.Field;

public class MainFieldSelector_Depot : MainFieldSelectDlg.MainFieldSelector
{
	/// <summary>
	/// Object picked when the menu opened. SetButtonEvents reads its ownership and level, while the
	/// click handlers use FieldObject.CurFieldObject instead.
	/// </summary>
	private FieldObject _selectFieldObj;

	public MainFieldSelector_Depot(MainFieldSelectDlg i_dlg) : base(i_dlg)
	{
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Open()
	{
		base.Open();
		// This must run before SetButtonEvents, which dereferences the field. GetComponent returns
		// null if the picked object has no FieldObject.
		_selectFieldObj = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
		this.SetButtonEvents(_selectFieldObj);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
	}

	private void SetButtonEvents(FieldObject pFieldObject)
	{
		string[] menuLabels = null;
		// Resource actions appear only for a depot owned by the player's guild whose level is not
		// 0. Any other depot, including an own depot at level 0, gets only the detail button.
		if (_selectFieldObj.foBuild.uid == NrTSingleton<User>.Instance.GUILDID && _selectFieldObj.foBuild.level != 0)
		{
			// Label index i goes to Button_Menu(i+1): index 1 is Menu2 (retrieve), 2 is Menu3
			// (store) and 4 is Menu5 (detail). Empty entries fill the slots that get no handler
			// here.
			menuLabels = new string[]
			{
				string.Empty,
				NTextManager.Instance.GetText("UI_FIELD_MENU_GUILD_RETRIEVE_RESOURCE"),
				NTextManager.Instance.GetText("UI_FIELD_MENU_GUILD_STORE_RESOURCE"),
				string.Empty,
				NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
			};
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, new UIEventListener.VoidDelegate(this.OnClickResourceGet));
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, new UIEventListener.VoidDelegate(this.OnClickResourceSet));
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(this.OnClickButtonDetailinfo));
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Withdraw");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_SaveResource");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
		}
		else
		{
			menuLabels = new string[]
			{
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
			};
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(this.OnClickButtonDetailinfo));
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
		}
		// Called with false and -1 before the labels are applied. menuLabels is assigned on both
		// branches, so the null check below always passes.
		_dlg.SetButtonActive(false, -1, new string[0]);
		if (menuLabels != null)
		{
			_dlg.SetButtonActive(true, menuLabels.Length, menuLabels);
		}
	}

	public void OnClickResourceGet(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (!MessageBoxDlg.Check_CreateFleet())
		{
			return;
		}
		// Stops with a building-destroyed alarm unless the depot cell lies in the guild's complete
		// zone on the nation map, checked with a range argument of 2.
		if (!FieldMapManager.Get(GameField.FieldType.NATION).fManager.InRegionMyGuildCompleteZone(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y, 2))
		{
			PopUpAlarmDlg buildingDestroyedAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			buildingDestroyedAlarm.Set(NTextManager.Instance.GetText("ERROR_BUILDING_DESTROY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}
		// Reads the current user's depot balance. The withdraw dialog opens if any of food, oil,
		// iron or silver is nonzero: with only silver at 5 it still opens, while all four at 0
		// shows the no-resource alarm.
		PROTOCOL.COMMON.ASSET depotAsset = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID);
		if (depotAsset.i64Food != 0L || depotAsset.i64Oil != 0L || depotAsset.i64Iron != 0L || depotAsset.i64Silver != 0L)
		{
			GuildWithdrawDlg withdrawDlg = UIFormManager.Instance.GetUIForm<GuildWithdrawDlg>("GuildWithdrawDlg", "UI Root");
			withdrawDlg.SetDepotCell(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
			withdrawDlg.Open();
			// The selector closes only after the withdraw dialog has opened; on the alarm path it
			// stays open.
			this.Close();
		}
		else
		{
			PopUpAlarmDlg noResourceAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			noResourceAlarm.Set(NTextManager.Instance.GetText("ERROR_GUILD_DEPOT_NO_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
	}

	public void OnClickResourceSet(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (!MessageBoxDlg.Check_CreateFleet())
		{
			return;
		}
		if (!FieldMapManager.Get(GameField.FieldType.NATION).fManager.InRegionMyGuildCompleteZone(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y, 2))
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_BUILDING_DESTROY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}
		// Storing skips the balance check that retrieval makes, so it opens after only the fleet
		// and zone gates.
		GuildStorageDlg storageDlg = UIFormManager.Instance.GetUIForm<GuildStorageDlg>("GuildStorageDlg", "UI Root");
		storageDlg.SetDepotCell(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
		storageDlg.Open();
		this.Close();
	}

	public void OnClickButtonDetailinfo(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// The lambda reads CurFieldObject's coordinates when SendBytes invokes it, not when it is
		// created. SendBytes is given the REQ id together with its paired ACK id.
		Func<object> createPacket = () => GS_GUILD_BUILD_DEPOT_INFO_REQ.CreateGS_GUILD_BUILD_DEPOT_INFO_REQ(NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
		NFlatBufferBuilder.SendBytes<GS_GUILD_BUILD_DEPOT_INFO_REQ>(ePACKET_ID.GS_GUILD_BUILD_DEPOT_INFO_REQ, ePACKET_ID.GS_GUILD_BUILD_DEPOT_INFO_ACK, createPacket, false);
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}
}
