/*
 * Shows the challenge gate dialog. For one legend emperor "period" at a time it shows that
 * period's legend entries in a scroll grid, a row of page beads marking the period, and the free
 * and remaining challenge counts. Grid and beads are built once when controls are bound. Open
 * picks a starting period and refreshes the counts every second. UpdatePeroid is the single
 * refresh path used by Open, AckLegendArmy and both scroll buttons. When the period's army data is
 * not loaded, UpdatePeroid sends a server request instead of drawing. Close empties the grid and
 * destroys the cloned beads.
 */
using ValtaNix;
using PROTOCOL.GAME;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using Datas;
using Vector3 = UnityEngine.Vector3;
public class ChallengeDoorDlg : UIForm
{
	/// <summary>
	/// Each member names a control that BindControl&lt;Components&gt; binds and that GetGameObject,
	/// GetControl, SetText and BindEvent look up by this value.
	/// </summary>
	public enum Components
	{
		Button_Return = 0,
		Button_LeftScroll = 1,
		Button_RightScroll = 2,
		Button_FreeAdd = 3,
		Label_DetailInfo_01 = 4,
		Label_DetailInfo = 5,
		Label_Freecount = 6,
		Label_Battingcount = 7,
		Grid_Info = 8,
		Sprite_On = 9,
		Sprite_Black = 10,
	}

	/// <summary>
	/// Pairs a highlight object with a background object for one period. The background stays
	/// visible and the highlight is shown only while its period is the current one.
	/// </summary>
	public class PageBead
	{
		private GameObject _bead;
		private GameObject _back;
		/// <summary>
		/// One-based period number. InitPage assigns i + 1, so each bead gets a distinct period
		/// from 1 to MaxPeriod.
		/// </summary>
		private int _period;

		public PageBead(GameObject bead, GameObject back, int period)
		{
			_bead = bead;
			_period = period;
			_back = back;
		}

		/// <summary>
		/// Because periods are unique, at most one bead is lit when this is called for every bead
		/// with the same period.
		/// </summary>
		public void Update(int period)
		{
			SetActive(_period == period);
		}

		public void SetActive(bool active)
		{
			if (_bead != null)
			{
				_bead.SetActive(active);
			}
		}

		/// <summary>
		/// Both objects get the same position, so the highlight sits exactly over its background.
		/// </summary>
		public void UpdatePosition(Vector3 pos)
		{
			if (_bead != null)
			{
				_bead.transform.localPosition = pos;
			}
			if (_back != null)
			{
				_back.transform.localPosition = pos;
			}
		}

		/// <summary>
		/// DestroyImmediate removes the objects at once rather than at the end of the frame. The
		/// fields still hold the destroyed references, so the bead must not be reused afterwards;
		/// ClearPage drops it from the list.
		/// </summary>
		public void Clear()
		{
			if (_bead != null)
			{
				GameObject.DestroyImmediate(_bead);
			}
			if (_back != null)
			{
				GameObject.DestroyImmediate(_back);
			}
		}
	}

	/// <summary>
	/// Filled with one row per legend of the current period by UpdateGrid.
	/// </summary>
	private ScrollGrid.InfinityGrid _grid;

	/// <summary>
	/// The kind and count of the battle item found by Click_FreeAdd are kept in fields so
	/// OnFinished_ItemClick can click the same kind once the item dialog finishes.
	/// </summary>
	private int haveAutoBattleItemKind;

	private int haveAutoBattleItemCount;

	/// <summary>
	/// The one-based period on display. InitCurrentPeriod clamps it and the scroll buttons wrap it,
	/// so it stays within 1..MaxPeriod.
	/// </summary>
	private int _currentPeriod = 1;

	private List<PageBead> _beads = new List<PageBead>();

	/// <summary>
	/// InitGrid and InitPage need the controls that BindControl&lt;Components&gt; has just bound,
	/// so they must come after it.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		InitGrid();
		InitPage();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Return);
		BindEvent<UIButton>(Components.Button_FreeAdd, Click_FreeAdd);
		BindEvent<UIButton>(Components.Button_LeftScroll, Click_LeftScroll);
		BindEvent<UIButton>(Components.Button_RightScroll, Click_RightScroll);
	}

	public override void Init()
	{
		base.Init();
	}

	/// <summary>
	/// The period must be chosen before UpdatePeroid reads it. InvokeRepeating calls
	/// UpdateFreeChargeTime at once (delay 0) and then every second, finding it by its name string.
	/// </summary>
	public override void Open()
	{
		base.Open();
		InitCurrentPeriod();
		UpdatePeroid();
		InvokeRepeating("UpdateFreeChargeTime", 0f, 1f);
	}

	public override void Close()
	{
		base.Close();
		ClearGrid();
		ClearPage();
	}

	public void AckLegendArmy()
	{
		UpdatePeroid();
	}

	public void AckChallengeGateUpdate()
	{
		UpdateFreeChargeTime();
	}

	/// <summary>
	/// While summon time remains, the emperor in the territory's field work is used, reading its
	/// value1 as a monster kind. Otherwise the period comes from the emperor kind after the last
	/// one killed (KillEmperorKind + 1). If summon time remains but there is no field work, the
	/// previous value is kept. With MaxPeriod 5, a result of 7 clamps to 5 and a result of 0 clamps
	/// to 1.
	/// </summary>
	private void InitCurrentPeriod()
	{
		if (NrTSingleton<Territory>.Instance.GetRemainSummonTime() > 0)
		{
			FieldWorkInfo emperorFieldWork = NrTSingleton<Territory>.Instance.GetEmperorFieldWork();
			if (emperorFieldWork != null)
			{
				_currentPeriod = LegendEmperorInfo.GetPeriod(LegendEmperorInfo.MonsterKindToEmperorKind((int)emperorFieldWork.value1));
			}
		}
		else
		{
			_currentPeriod = LegendEmperorInfo.GetPeriod(LegendEmperorInfo.MonsterKindToEmperorKind(NrTSingleton<User>.Instance.KillEmperorKind + 1));
		}
		_currentPeriod = Math.Min(LegendEmperorInfo.MaxPeriod(), _currentPeriod);
		_currentPeriod = Math.Max(1, _currentPeriod);
	}

	/// <summary>
	/// When the period's army is not loaded, this sends the request, shows the spinner and returns
	/// without touching the UI. Otherwise both detail labels get the text for the Time key of the
	/// first entry the dictionary enumerates. An empty or null set of legends leaves the labels,
	/// grid and beads as they were.
	/// </summary>
	private void UpdatePeroid()
	{
		if (!LegendEmperorInfo.HasArmyOfPeriod(_currentPeriod))
		{
			SEND_SERVER_LEGEND_EMPEROR_ARMY_GET();
			PublicUIMethod.ShowLoadingSpin(true);
			return;
		}
		Dictionary<int, LegendEmperorInfoData> legendsFromPeriod = LegendEmperorInfo.GetLegendsFromPeriod(_currentPeriod);
		if (legendsFromPeriod != null && legendsFromPeriod.Count != 0)
		{
			Dictionary<int, LegendEmperorInfoData>.Enumerator enumerator = legendsFromPeriod.GetEnumerator();
			enumerator.MoveNext();
			SetText(Components.Label_DetailInfo_01, NTextManager.Instance.GetText(enumerator.Current.Value.Time));
			SetText(Components.Label_DetailInfo, NTextManager.Instance.GetText(enumerator.Current.Value.Time));
			UpdateGrid();
			UpdatePageBead();
		}
	}

	private void UpdateFreeChargeTime()
	{
		UpdatePlayCount();
		UpdateRemainingCount();
	}

	/// <summary>
	/// With free chances left, this shows "label : count". At zero it fills the cooldown text
	/// template with the time left until the next free charge.
	/// </summary>
	private void UpdatePlayCount()
	{
		if (NrTSingleton<User>.Instance.ChallengeGateInfo.AvailableCount > 0)
		{
			SetText(Components.Label_Freecount, string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_CHALLENGE_DEFAULT_CHANCE"), NrTSingleton<User>.Instance.ChallengeGateInfo.AvailableCount));
		}
		else
		{
			SetText(Components.Label_Freecount, string.Format(NTextManager.Instance.GetText("UI_CHALLENGE_COOLTIME"), PublicMethod.TimeToString(NrTSingleton<User>.Instance.ChallengeGateInfo.RemainTimeToFreeCharge())));
		}
	}

	private void UpdateRemainingCount()
	{
		SetText(Components.Label_Battingcount, string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_CHALLENGE_LIMIT_CHANCE"), NrTSingleton<User>.Instance.ChallengeGateInfo.RemainCount()));
	}

	/// <summary>
	/// Clones one highlight and one background per period, from 1 to MaxPeriod. Clones inherit the
	/// templates' active state, so highlights start hidden and backgrounds visible. If either
	/// template is missing, no beads are made and UpdatePageBead does nothing.
	/// </summary>
	private void InitPage()
	{
		GameObject beadTemplate = GetGameObject(Components.Sprite_On);
		if (beadTemplate == null)
		{
			return;
		}
		GameObject backTemplate = GetGameObject(Components.Sprite_Black);
		if (backTemplate == null)
		{
			return;
		}
		beadTemplate.SetActive(false);
		backTemplate.SetActive(true);
		for (int i = 0; i < LegendEmperorInfo.MaxPeriod(); i++)
		{
			GameObject bead = UnityEngine.Object.Instantiate(beadTemplate);
			// Assigning transform.parent keeps the world transform, so the local scale is reset to
			// one after reparenting.
			bead.transform.parent = beadTemplate.transform.parent;
			bead.transform.localScale = Vector3.one;
			GameObject back = UnityEngine.Object.Instantiate(backTemplate);
			back.transform.parent = beadTemplate.transform.parent;
			back.transform.localScale = Vector3.one;
			_beads.Add(new PageBead(bead, back, i + 1));
		}
		// The beads are spaced 30 units apart and centred on the highlight template's position.
		UpdateBeadPosition(beadTemplate.transform.localPosition, 30f);
	}

	private void UpdateBeadPosition(Vector3 original, float padding)
	{
		if (_beads.Count != 0)
		{
			// Centres the row on the template. With 5 beads and padding 30, centerIndex is 2 and the
			// offsets are -60, -30, 0, 30, 60; with 4 beads they are -45, -15, 15, 45.
			float centerIndex = (_beads.Count - 1) / 2f;
			for (int i = 0; i < _beads.Count; i++)
			{
				float x = original.x + (i - centerIndex) * padding;
				_beads[i].UpdatePosition(new Vector3(x, original.y, original.z));
			}
		}
	}

	private void UpdatePageBead()
	{
		for (int i = 0; i < _beads.Count; i++)
		{
			_beads[i].Update(_currentPeriod);
		}
	}

	private void ClearPage()
	{
		for (int i = 0; i < _beads.Count; i++)
		{
			_beads[i].Clear();
		}
		_beads.Clear();
	}

	/// <summary>
	/// Prepares the grid's row prototype with GridItem_ChallengeDoor and hides it, so only the
	/// grid's clones are seen. The grid starts with no rows.
	/// </summary>
	private void InitGrid()
	{
		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Info);
		if (_grid == null)
		{
			return;
		}
		_grid._serializeInfo.item.name = "GridItem_ChallengeDoor";
		_grid._serializeInfo.item.AddComponent<GridItem_ChallengeDoor>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(new List<object>(), _grid._serializeInfo.item);
	}

	/// <summary>
	/// Rebuilds the rows from scratch, one per legend, each carrying the period and the legend
	/// kind, then scrolls to the first row. With no legends, the grid is left empty.
	/// </summary>
	private void UpdateGrid()
	{
		ClearGrid();
		Dictionary<int, LegendEmperorInfoData> legendsFromPeriod = LegendEmperorInfo.GetLegendsFromPeriod(_currentPeriod);
		if (legendsFromPeriod != null && legendsFromPeriod.Count != 0)
		{
			List<object> rowList = new List<object>();
			Dictionary<int, LegendEmperorInfoData>.Enumerator enumerator = legendsFromPeriod.GetEnumerator();
			while (enumerator.MoveNext())
			{
				rowList.Add(new GridItem_ChallengeDoorInfo(_currentPeriod, enumerator.Current.Value.Kind));
			}
			_grid.InsertRange(0, rowList);
			_grid.JumpOnTarget(0, true);
		}
	}

	private void ClearGrid()
	{
		_grid.Clear();
	}

	private void Click_Return()
	{
		Close();
	}

	/// <summary>
	/// Looks for the first battle item whose info has Value1 equal to 20 and records its kind and
	/// count. With a count below 1 an alarm opens. Otherwise the item dialog opens and is asked to
	/// scroll to that kind, with OnFinished_ItemClick run when it finishes. If the item dialog
	/// reports false, the same alarm is shown.
	/// </summary>
	private void Click_FreeAdd()
	{
		List<Item> items = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.BATTLE);
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] == null)
			{
				continue;
			}
			ItemInfoData itemInfoData = ItemInfo.Find(items[i].kind);
			if (itemInfoData == null || itemInfoData.Value1 != 20)
			{
				continue;
			}
			haveAutoBattleItemKind = items[i].kind;
			haveAutoBattleItemCount = items[i].num;
			break;
		}
		if (haveAutoBattleItemCount < 1)
		{
			PopUpAlarmDlg noAutoBattleItemAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			noAutoBattleItemAlarm.Set(NTextManager.Instance.GetText("ERROR_CHALLENGE_CHANCE_ITEM"));
		}
		else
		{
			MainItemDlg mainItemDlg = UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg");
			if (!mainItemDlg.SpringToPanel(haveAutoBattleItemKind, OnFinished_ItemClick))
			{
				PopUpAlarmDlg itemNotShownAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
				itemNotShownAlarm.Set(NTextManager.Instance.GetText("ERROR_CHALLENGE_CHANCE_ITEM"));
			}
		}
	}

	/// <summary>
	/// Wraps backward: with MaxPeriod 5, period 1 becomes 5.
	/// </summary>
	private void Click_LeftScroll()
	{
		if (_currentPeriod <= 1)
		{
			_currentPeriod = LegendEmperorInfo.MaxPeriod();
		}
		else
		{
			_currentPeriod--;
		}
		UpdatePeroid();
	}

	/// <summary>
	/// Wraps forward: with MaxPeriod 5, period 5 becomes 1.
	/// </summary>
	private void Click_RightScroll()
	{
		if (_currentPeriod >= LegendEmperorInfo.MaxPeriod())
		{
			_currentPeriod = 1;
		}
		else
		{
			_currentPeriod++;
		}
		UpdatePeroid();
	}

	/// <summary>
	/// Runs after the item dialog's scroll. It clicks the recorded kind and shows a no-item alarm
	/// if that click fails. If the item dialog is no longer found, nothing happens.
	/// </summary>
	private void OnFinished_ItemClick()
	{
		MainItemDlg mainItemDlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");
		if (mainItemDlg != null && !mainItemDlg.ItemClickByKind(haveAutoBattleItemKind))
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NO_ITEM_4012"));
		}
	}

	private void SEND_SERVER_LEGEND_EMPEROR_ARMY_GET()
	{
		// The lambda captures _currentPeriod as a variable, so its value is read when the buffer
		// is built at send time, not when the delegate is created.
		Func<object> buffer = () => PROTOCOL.FLATBUFFERS.GS_LEGEND_EMPEROR_ARMY_INFO_GET_REQ.CreateGS_LEGEND_EMPEROR_ARMY_INFO_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _currentPeriod);
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_LEGEND_EMPEROR_ARMY_INFO_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_LEGEND_EMPEROR_ARMY_INFO_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK, buffer);
	}
}
