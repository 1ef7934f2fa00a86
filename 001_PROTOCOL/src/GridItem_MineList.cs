/*
 * Shows one unplaced guild mine in a scrolling list and starts placing it on the field when
 * tapped. The row reads its field object id from GridItem_MineInfo. It looks up the guild's
 * building info and the building table each time it is filled or clicked, so it shows current HP.
 * A tap sets the camera's selection, closes the guild dialogs and switches to the field stage.
 * Once the field updates, it opens the building work dialog at the current field position.
 */
using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data of the unplaced guild mines (GuildMineListDlg): the mine's place among them and its
/// field object.
/// </summary>
public class GridItem_MineInfo : InfinityGridItemInfo
{
	public int _index;
	public long _fieldobjectid;

	public GridItem_MineInfo(int index, long fieldobjectid)
	{
		_index = index;
		_fieldobjectid = fieldobjectid;
	}
}

/// <summary>
/// A row of the unplaced guild mines: the mine's name and number, its durability and the
/// relocation points placing it costs. A tap takes the player to the field to place this mine,
/// as the building list's mine placement does.
/// </summary>
public class GridItem_MineList : InfinityGridItem
{
	private const int KIND_MINE = 1601;

	public enum Components
	{
		Button_Placement,
		Label_Explanation_List,
		Label_Durability_List,
		Label_Placement,
	}

	private GridItem_MineInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Placement, Click_Location);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		// The row's info comes at index 1 of the grid data. A missing or wrong-typed entry, an
		// unknown building or a missing table row leaves the labels as they are.
		_info = obj[1] as GridItem_MineInfo;
		if (_info == null)
			return;

		PROTOCOL.COMMON.FIELD_GUILD_INFO build = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildInfoFromFieldObjectID(_info._fieldobjectid);
		if (build == null)
			return;

		Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(build.Kind, build.Level);
		if (data == null)
			return;

		// The number shown is one-based, so the mine at index 0 is labeled 1.
		SetText(Components.Label_Explanation_List, string.Format("{0} {1}", NTextManager.Instance.GetText(data.Name), _info._index + 1));
		// Example: HP 750 of a durability of 1000 shows 75.0%. HP above the table's durability is
		// capped at 100%, and a durability of 0 shows 0.0%.
		float durability = data.Durability > 0 ? Mathf.Clamp01((float)build.HP / data.Durability) : 0f;
		SetText(Components.Label_Durability_List, string.Format("{0:N1}%", durability * 100f));
		SetText(Components.Label_Placement, string.Format(NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT"), data.RelocationPoint));
	}

	private void Click_Location()
	{
		// The sound plays before any check, so a tap on a row whose mine is gone still clicks.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "build_common", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

		if (_info == null)
			return;

		PROTOCOL.COMMON.FIELD_GUILD_INFO build = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildInfoFromFieldObjectID(_info._fieldobjectid);
		if (build == null)
			return;

		Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(build.Kind, build.Level);
		if (data == null)
			return;

		GameCameraController.Instance.SELECT_FIELDOBJECTID = build.FieldObjectID;
		GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = build.Level;
		GameCameraController.Instance.SELECT_GUILDBUILDKIND = KIND_MINE;
		GameCameraController.Instance.SELECT_ASSET_INDEX = 0;

		UIFormManager.Instance.CloseUIForm<GuildMineListDlg>("GuildrampartListDlg");
		UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
		UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

		// When the user cannot move to the field, the dialogs are already closed and the camera
		// selection is already set, but the stage does not change.
		if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
		{
			GameMain.Instance.ChangeStage(typeof(FieldStage));
			FieldMapManager.SetLastTrackingCameraPos();

			// The work dialog is not opened at once but reserved for the field's eFieldOnUpdate
			// event. The tracking camera position saved above is reset once the dialog is open.
			NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((value) =>
			{
				N3DWorkInfo workInfo = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0);
				GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
				// The dialog is anchored at FieldPosition.current, with that position's y placed
				// on the world z axis at height 0.
				N3DWorkInfoDlg dlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fieldType).gameObject,
					new Vector3(FieldPosition.current.x, 0, FieldPosition.current.y), "UI Root");
				dlg.SetWorkInfo(workInfo);
				dlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.GUILD_BUILDING, KIND_MINE), data.Size.Key,
					PublicMethod.BuildingRegionHalfSize(KIND_MINE), PublicMethod.BuildingOnlyInRegion(KIND_MINE));
				FieldMapManager.ResetLastTrackingCameraPos();
			}, FieldEventType.eFieldOnUpdate);
		}
	}
}
