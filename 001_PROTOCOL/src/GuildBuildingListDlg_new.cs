using System.Collections.Generic;
using UnityEngine;
using ScrollGrid;
using ValtaNix;
using PROTOCOL.COMMON;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// The guild's building list: one GridItem_GuildBuildList row per guild building kind, whose
/// extension lists the kind's places (built from the guild's building list, an unbuilt place
/// with no field object), under a header with the player's build cool time and the number of
/// buildings the player can support. FieldFortressLocation takes the player to the field to
/// place the guild fortress.
/// </summary>
public class GuildBuildingListDlg_new : UIForm
{
	public enum Components
	{
		Button_Return,
		Grid_BuildingList,
		Label_CoolTime,
		Label_SupportCount,
	}

	// The kinds that GridItem_GuildBuildList lists places for (its MaxBuildCount), in list order.
	private static readonly int[] BUILD_KINDS = { 1411, 1421, 1431, 1441, 1601, 1701 };
	private const int FORTRESS_KIND = DEFINE.GameDefine.KIND_BUILD_GUILD_FORTRESS;
	private const int SLOT_COUNT = 100;

	private InfinityGrid _grid;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_grid = GetControl<InfinityGrid>(Components.Grid_BuildingList);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Return);
	}

	public override void Init()
	{
		base.Init();

		if (_grid == null)
			return;

		_grid._serializeInfo.item.name = "GridItem_GuildBuildList";
		if (_grid._serializeInfo.item.GetComponent<GridItem_GuildBuildList>() == null)
			_grid._serializeInfo.item.AddComponent<GridItem_GuildBuildList>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(new List<object>(), _grid._serializeInfo.item);
	}

	public override void Open()
	{
		base.Open();
		Refresh();
	}

	public override void Refresh()
	{
		base.Refresh();
		UpdateMainUI();
		UpdateGridItem();
	}

	/// <summary>
	/// The header: the player's remaining build cool time and how many buildings the player can
	/// support now.
	/// </summary>
	public void UpdateMainUI()
	{
		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
		if (guild == null)
			return;

		GuildMember me = guild.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
		long coolTime = me == null ? 0 : me.GetBuildCoolTime_RemainSec();
		SetText(Components.Label_CoolTime, PublicMethod.TimeToString(coolTime > 0 ? coolTime : 0));
		SetText(Components.Label_SupportCount, guild.GetCountSupportableBuilding().ToString());
	}

	/// <summary>
	/// Rebuilds the rows from the guild's building list.
	/// </summary>
	public void UpdateGridItem()
	{
		if (_grid == null || _grid._dataManager == null)
			return;

		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();

		List<object> rows = new List<object>();
		for (int i = 0; i < BUILD_KINDS.Length; ++i)
		{
			int kind = BUILD_KINDS[i];

			GUILD_BUILD_INFO[] places = new GUILD_BUILD_INFO[SLOT_COUNT];
			for (int slot = 0; slot < SLOT_COUNT; ++slot)
			{
				FIELD_GUILD_INFO built = guild == null ? null : guild.GetBuildInfoFromIndex(kind, slot);
				places[slot] = new GUILD_BUILD_INFO();
				places[slot].Kind = kind;
				if (built == null)
					continue;

				places[slot].FieldObjectID = built.FieldObjectID;
				places[slot].Level = built.Level;
				places[slot].Durability = built.HP;
				places[slot].Cell_X = built.Cell_X;
				places[slot].Cell_Y = built.Cell_Y;
				places[slot].Status = built.Status;
			}

			Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(kind, 1);
			string name = data == null ? string.Empty : NTextManager.Instance.GetText(data.Name);
			rows.Add(new GridItem_GuildBuildInfo(i, name, kind, places));
		}

		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		_grid.InsertRange(0, rows);
	}

	/// <summary>
	/// Takes the player to the field with the guild fortress selected for placing, as a building
	/// row's first placement does. Needs the guild master or sub-master.
	/// </summary>
	public void FieldFortressLocation()
	{
		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
		if (guild == null)
			return;

		DEFINE.GuildDefine.eGUILD_MEMBER_RANK rank = guild.GetMemberRank(NrTSingleton<User>.Instance.UID);
		if (rank != DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SUB_MASTER
			&& rank != DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER)
		{
			PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			alarm.Set(NTextManager.Instance.GetText("ERROR_GUILD_TERRITORY_AUTHORITY_R4"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}

		FIELD_GUILD_INFO fortress = guild.GetBuildInfoFromIndex(FORTRESS_KIND, 0);
		Datas.GuildBuildingInfoData data = Datas.GuildBuildingInfo.Find(FORTRESS_KIND, 1);
		if (data == null)
			return;

		if (NrTSingleton<User>.Instance.CheckCanMoveToField(false) == false)
			return;

		GameCameraController.Instance.SELECT_FIELDOBJECTID = fortress == null ? 0 : fortress.FieldObjectID;
		GameCameraController.Instance.SELECT_GUILDBUILDKIND = FORTRESS_KIND;
		GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = 1;
		GameCameraController.Instance.SELECT_ASSET_INDEX = 0;

		UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
		UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

		if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
		{
			GameMain.Instance.ChangeStage(typeof(FieldStage));
			FieldMapManager.SetLastTrackingCameraPos();

			NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((value) =>
			{
				N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0);
				GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
				N3DWorkInfoDlg dlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fieldType).gameObject,
					new Vector3(FieldPosition.current.x, 0, FieldPosition.current.y), "UI Root");
				dlg.SetWorkInfo(info);
				dlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.GUILD_BUILDING, FORTRESS_KIND), data.Size.Key,
					PublicMethod.BuildingRegionHalfSize(FORTRESS_KIND), PublicMethod.BuildingOnlyInRegion(FORTRESS_KIND));
				FieldMapManager.ResetLastTrackingCameraPos();
			}, FieldEventType.eFieldOnUpdate);
		}
	}

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
