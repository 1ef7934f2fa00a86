/*
 * Shows one rampart in the guild's rampart list and sends the player to place it on the field map.
 * SetGridData stores the row's GridItem_RampartInfo and calls UpdateUI. UpdateUI finds the guild's
 * live building record by field object ID and the static building data by kind and level, then
 * fills the name, state, durability and relocation cost labels. Click_Location repeats the same
 * lookups and then either shows an error popup or records the selection on GameCameraController,
 * switches to FieldStage and closes the guild dialogs. Both methods need info to be set by
 * SetGridData first.
 */
using UnityEngine;

public class GridItem_RampartList : InfinityGridItem
{
	public enum Components
	{
		Button_Placement,
		Label_Explanation_List,
		Label_Condition_List,
		Label_Durability_List,
		Label_Placement
	}

	/// <summary>
	/// Set only by SetGridData. Click_Location and UpdateUI dereference it without a null check, so
	/// the row must receive data before either one runs.
	/// </summary>
	private GridItem_RampartInfo info;

	public GridItem_RampartInfo Info
	{
		get
		{
			return info;
		}
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<GridItem_RampartList.Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(GridItem_RampartList.Components.Button_Placement, Click_Location);
	}

	/// <summary>
	/// Bound to Button_Placement. It stops silently when the guild has no building for this field
	/// object ID, or when there is no static data for its kind and level. The sound plays before
	/// these checks, so it plays even when nothing else happens.
	/// </summary>
	public void Click_Location()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "alarm_newnote", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		PROTOCOL.COMMON.FIELD_GUILD_INFO buildInfoFromFieldObjectID = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildInfoFromFieldObjectID(info._fieldobjectid);
		if (buildInfoFromFieldObjectID == null)
		{
			return;
		}
		Datas.GuildBuildingInfoData guildBuildingInfoData = Datas.GuildBuildingInfo.Find(buildInfoFromFieldObjectID.Kind, buildInfoFromFieldObjectID.Level);
		if (guildBuildingInfoData == null)
		{
			return;
		}
		// UpdateUI shows level 0 as under construction. If GetFense_BuildingCnt is above zero, the
		// player gets the ERROR_GUILDBUILDING_CONSTRUCT_RAMPART popup instead of the placement
		// flow.
		if (buildInfoFromFieldObjectID.Level == 0 && NrTSingleton<GuildManager>.Instance.GetGuild().GetFense_BuildingCnt() > 0)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_GUILDBUILDING_CONSTRUCT_RAMPART"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else
		{
			// The selection is recorded on GameCameraController whether or not CheckCanMoveToField
			// allows the move below. The asset index is reset to 0.
			GameCameraController.Instance.SELECT_FIELDOBJECTID = buildInfoFromFieldObjectID.FieldObjectID;
			GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = buildInfoFromFieldObjectID.Level;
			GameCameraController.Instance.SELECT_GUILDBUILDKIND = 1441;
			GameCameraController.Instance.SELECT_ASSET_INDEX = 0;
			// Only runs when the move is allowed. The stage switches, the camera position is
			// saved, and a callback is queued for the field's update event. That callback opens
			// N3DWorkInfoDlg at FieldPosition.current on the current field map and passes the
			// recycle kind, the footprint from guildBuildingInfoData.Size.Key and the region
			// limits. It then restores the saved camera position. The closure captures
			// guildBuildingInfoData, so the callback uses the data looked up at click time.
			if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
			{
				GameMain.Instance.ChangeStage(typeof(FieldStage));
				FieldMapManager.SetLastTrackingCameraPos();
				NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent(delegate
				{
					N3DWorkInfo nfo = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0L);
					GameLogic.Field.FieldType field_Type = NrTSingleton<User>.Instance.Field_Type;
					N3DWorkInfoDlg n3DWorkInfoDlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(field_Type).gameObject, new Vector3(FieldPosition.current.x, 0f, FieldPosition.current.y), "UI Root");
					n3DWorkInfoDlg.SetWorkInfo(nfo);
					int regionHalfSize = PublicMethod.BuildingRegionHalfSize(1441);
					bool onlyInRegion = PublicMethod.BuildingOnlyInRegion(1441);
					n3DWorkInfoDlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.RECYCLE_OBJECT_BUILDING, 1441), guildBuildingInfoData.Size.Key, regionHalfSize, onlyInRegion);
					FieldMapManager.ResetLastTrackingCameraPos();
				}, FieldEventType.eFieldOnUpdate);
			}
			// The three guild dialogs are closed even when the move was refused. Each form is
			// looked up first, so only forms that are open get closed.
			if ((bool)UIFormManager.Instance.FindUIForm<GuildBuildingListDlg2>("GuildBuildingListDlg2"))
			{
				UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg2>("GuildBuildingListDlg2");
			}
			if ((bool)UIFormManager.Instance.FindUIForm<GuildrampartListDlg>("GuildrampartListDlg"))
			{
				UIFormManager.Instance.CloseUIForm<GuildrampartListDlg>("GuildrampartListDlg");
			}
			if ((bool)UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
			{
				UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
			}
		}
	}

	/// <summary>
	/// The row's info comes from the second argument. The as cast leaves info null if that element
	/// has a different type.
	/// </summary>
	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);
		info = (obj[1] as GridItem_RampartInfo);
		UpdateUI();
	}

	public void UpdateUI()
	{
		// The name label is set before any lookup, so it is filled even when a later step returns
		// early. _index is zero-based, so index 0 is displayed as 1 after the text.
		SetText(GridItem_RampartList.Components.Label_Explanation_List, string.Format("{0}{1}", ValtaNix.NTextManager.Instance.GetText("UI_GUILD_FIELD_RAMPART"), info._index + 1));
		PROTOCOL.COMMON.FIELD_GUILD_INFO buildInfoFromFieldObjectID = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildInfoFromFieldObjectID(info._fieldobjectid);
		// With no guild record for this object ID, the placement, condition and durability labels
		// are left untouched and keep whatever this item last showed.
		if (buildInfoFromFieldObjectID == null)
		{
			return;
		}
		// Level 0 shows construction progress as HP divided by durability, clamped to 0..1. For
		// example, HP 450 with durability 1000 gives 0.45, shown as 45.0%. If the static data is
		// missing, progress and placement cost both stay 0.
		if (buildInfoFromFieldObjectID.Level == 0)
		{
			Datas.GuildBuildingInfoData guildBuildingInfoData = Datas.GuildBuildingInfo.Find(buildInfoFromFieldObjectID.Kind, buildInfoFromFieldObjectID.Level);
			float buildProgress = 0f;
			int placementCost = 0;
			if (guildBuildingInfoData != null)
			{
				buildProgress = buildInfoFromFieldObjectID.HP / (float)guildBuildingInfoData.Durability;
				placementCost = guildBuildingInfoData.RelocationPoint;
			}
			if (buildProgress < 0f)
			{
				buildProgress = 0f;
			}
			else if (1f < buildProgress)
			{
				buildProgress = 1f;
			}
			SetText(GridItem_RampartList.Components.Label_Placement, string.Format(ValtaNix.NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT"), placementCost));
			SetText(GridItem_RampartList.Components.Label_Condition_List, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_WORK_CONDITION_NOW_CONSTRUCT")));
			SetText(GridItem_RampartList.Components.Label_Durability_List, string.Format("{0:N1}%", buildProgress * 100f));
		}
		else
		{
			// For built ramparts, missing static data stops the method after the name label. HP
			// equal to durability counts as complete and shows 100%. Any other HP shows the
			// UI_GUILDBUILDING_DESTROY text with an unclamped ratio: HP 300 of 1200 shows 25.0%.
			Datas.GuildBuildingInfoData builtBuildingData = Datas.GuildBuildingInfo.Find(buildInfoFromFieldObjectID.Kind, buildInfoFromFieldObjectID.Level);
			if (builtBuildingData == null)
			{
				return;
			}
			int relocationPoint = builtBuildingData.RelocationPoint;
			SetText(GridItem_RampartList.Components.Label_Placement, string.Format(ValtaNix.NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT"), relocationPoint));
			if (buildInfoFromFieldObjectID.HP == builtBuildingData.Durability)
			{
				SetText(GridItem_RampartList.Components.Label_Condition_List, ValtaNix.NTextManager.Instance.GetText("BUILDING_COMPLETE_CONSTRUCT"));
				SetText(GridItem_RampartList.Components.Label_Durability_List, "100%");
			}
			else
			{
				SetText(GridItem_RampartList.Components.Label_Condition_List, ValtaNix.NTextManager.Instance.GetText("UI_GUILDBUILDING_DESTROY"));
				SetText(GridItem_RampartList.Components.Label_Durability_List, string.Format("{0:N1}%", buildInfoFromFieldObjectID.HP / (float)builtBuildingData.Durability * 100f));
			}
		}
	}
}
