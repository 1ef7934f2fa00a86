using System.Collections.Generic;
using DEFINE;
using FlatBuffers;
using PROTOCOL.COMMON;
using PROTOCOL.GAME.ID;
using ValtaNix;

/// <summary>
/// The air factory (prefab MainFactoryDlg_2): the fighters it builds, in the order the hangar
/// lists them (each kind's first level), one of them selected with its name, level, build time and
/// the squadrons of it the player has, and the factory's production work under way. The arrows
/// choose another fighter; Button_Produce asks the server to make a squadron of it (as Popup_Hangar
/// sends it). The work answers (Recv) and the production's end (ProduceComplete) update it while
/// it is open.
/// </summary>
public class MainAirFactoryDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		Label_AircraftName,
		Label_AircraftLevel,
		Label_AircraftCount,
		Label_BuildTime,
		Work,
		Label_WorkTime,
		Button_Left,
		Button_Right,
		Button_Produce,
	}

	private readonly List<Datas.AircraftInfoData> _aircrafts = new List<Datas.AircraftInfoData>();
	private int _selectIndex = 0;
	private WORK_INFO _workInfo = null;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
		BindEvent<UIButton>(Components.Button_Left, () => SetJumpOnTarget(_selectIndex - 1));
		BindEvent<UIButton>(Components.Button_Right, () => SetJumpOnTarget(_selectIndex + 1));
		BindEvent<UIButton>(Components.Button_Produce, OnClick_Produce);
	}

	public override void Close_End()
	{
		base.Close_End();
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}

	/// <summary>
	/// Lists the fighters again and selects the one at index; isInit also takes the factory's work
	/// under way afresh from the territory.
	/// </summary>
	public void SetAirFactoryAllInfo(int index, bool isInit)
	{
		_aircrafts.Clear();
		// The table's rows in its order (Length loads it first).
		for (int i = 0; i < Datas.AircraftInfo.Length; ++i)
		{
			Datas.AircraftInfoData data = Datas.AircraftInfo.Get(i);
			if (data == null || data.Level != 1)
				continue;
			if (data.AircraftType != (int)ENUM_SQUADRON_TYPE.ST_FIGHTER)
				continue;
			_aircrafts.Add(data);
		}

		if (isInit)
			_workInfo = NrTSingleton<Territory>.Instance.GetWorkInfoFromCommandType((int)GameDefine.eCOMMAND_TYPE.SQUADRON_TYPE);

		SetJumpOnTarget(index);
		UpdateWork();
	}

	/// <summary>
	/// Selects the fighter at that place of the list (the last one past its end).
	/// </summary>
	public void SetJumpOnTarget(int index)
	{
		_selectIndex = _aircrafts.Count == 0 ? 0 : System.Math.Max(0, System.Math.Min(index, _aircrafts.Count - 1));
		Update_SelectAirfactorySquadronInfo();
	}

	/// <summary>
	/// Shows the selected fighter and how many squadrons of it the player has.
	/// </summary>
	public void Update_SelectAirfactorySquadronInfo()
	{
		if (_selectIndex >= _aircrafts.Count)
			return;

		Datas.AircraftInfoData data = _aircrafts[_selectIndex];
		int count = 0;
		foreach (Squadron squadron in NrTSingleton<User>.Instance.m_DicSquadron.Values)
		{
			if (squadron.m_iAircraftKind == data.Kind)
				++count;
		}

		SetText(Components.Label_AircraftName, NTextManager.Instance.GetText(data.Name));
		SetText(Components.Label_AircraftLevel, PublicUIMethod.GetLevelString(data.Level));
		SetText(Components.Label_AircraftCount, count);
		SetText(Components.Label_BuildTime, PublicMethod.TimeToString(data.BuildTime));
	}

	/// <summary>
	/// The answer to a work of the factory: a production under way shows its time left.
	/// </summary>
	public void Recv(WORK_INFO info)
	{
		_workInfo = info;
		UpdateWork();
	}

	/// <summary>
	/// The production ended: the work shows no more and the new squadron counts.
	/// </summary>
	public void ProduceComplete()
	{
		_workInfo = null;
		UpdateWork();
		Update_SelectAirfactorySquadronInfo();
	}

	private void UpdateWork()
	{
		bool working = _workInfo != null && _workInfo.COMPLETETIME > PublicMethod.GetUTCDueDay(0L);
		SetActive(Components.Work, working);
		if (working)
			SetText(Components.Label_WorkTime, PublicMethod.leftUTCString(_workInfo.COMPLETETIME));
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
		if (_workInfo != null)
			UpdateWork();
	}

	/// <summary>
	/// Asks for a squadron of the selected fighter, the resources held sent along; the server
	/// answers with the production's work or the reason it refuses.
	/// </summary>
	private void OnClick_Produce()
	{
		TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.SQUADRON_PRODUCTION);
		if (controller == null || _selectIndex >= _aircrafts.Count)
			return;
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		if (!NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(controller.BuildingData.idx))
			return;

		Datas.AircraftInfoData data = _aircrafts[_selectIndex];
		User user = NrTSingleton<User>.Instance;
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_SQUADRON_TYPE_REQ>(ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_REQ, ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_ACK,
			() => PROTOCOL.FLATBUFFERS.GS_COMMAND_SQUADRON_TYPE_REQ.CreateGS_COMMAND_SQUADRON_TYPE_REQ(NFlatBufferBuilder.FBB, (sbyte)eCOMMAND_TYPE_ID.SQUADRON_PRODUCTION,
				data.Kind, (int)data.BuildItemCount, (short)controller.BuildingData.posIndex, 0, data.BuildItemKind,
				NrTSingleton<Inventory>.Instance.GetItemNum(data.BuildItemKind),
				PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, user.Food, user.Iron, user.Oil, user.Silver, user.Gold)), true);
	}

	private void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
