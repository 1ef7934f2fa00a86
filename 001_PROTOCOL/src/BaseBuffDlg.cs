/*
 * Lists every city buff row from the buff table in an infinity grid and pairs each row with the
 * start and completion time of a matching active work from Territory. Init prepares the grid's
 * template item once. Open hides the main UI and rebuilds the rows, and Close_End shows the main
 * UI again. UIUpdate ticks each pooled row that has data every frame, and setCityBuffLeftTime lets
 * outside code push a new completion time into the matching rows.
 */
using DEFINE;
using PROTOCOL;
using PROTOCOL.COMMON;
using UnityEngine;
using System.Collections.Generic;
using System.Net.Mime;
using ValtaNix;
using ScrollGrid;

// UI Form 으로 작동 하기 때문에 스크립트와 component를 연결 시켜주어야 합니다.
// 매직스트링 기반으로 작동 함으로 카멜케이스를 사용 하지 않았습니다.
public class BaseBuffDlg : UIForm
{
	public enum Components
	{
		Button_Return = 0,

		ScrollView_Bufflist,
		Grid_Bufflist,
	}

	/// <summary>
	/// UIUpdate and setCityBuffLeftTime walk the objects in this grid's rolling object list rather
	/// than its data rows.
	/// </summary>
	ScrollGrid.InfinityGrid Grid_Bufflist;

	UIPanel _panel;
	UIScrollView _scrollView;

	public BaseBuffDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();

		Grid_Bufflist = this.GetControl<InfinityGrid>(Components.Grid_Bufflist);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_Return, this.OnClick_Button_Return);
	}

	// 창을 처음 만들 때
	public override void Init()
	{
		base.Init();

		// The panel and the scroll view both come from the same ScrollView_Bufflist control.
		_panel = this.GetControl<UIPanel>(Components.ScrollView_Bufflist);
		_scrollView = this.GetControl<UIScrollView>(Components.ScrollView_Bufflist);
		
		InitGrid();
	}

	public override void Open()
	{
		base.Open();

		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		UpdateGrid();
		// Updates the panel right after the rows are inserted.
		_panel.Update();
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

		for (int i = 0; i < Grid_Bufflist._rollingObjManager.RollingObjList.Count; i++)
		{
			GridItem_Bufflist _GridItem_Bufflist = Grid_Bufflist._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Bufflist>();

			if (_GridItem_Bufflist == null)
				continue;
			
			if (_GridItem_Bufflist.getInfo() == null)
				continue;

			_GridItem_Bufflist.Update();
		}
	}
	public override void Close_End()
	{
		base.Close_End();

		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}

	private void InitGrid()
	{
		// The template is renamed, given the row component and deactivated before the grid is
		// initialized with an empty list; UpdateGrid adds the rows later.
		Grid_Bufflist._serializeInfo.item.name = "GridItem_Bufflist";
		Grid_Bufflist._serializeInfo.item.AddComponent<GridItem_Bufflist>();

		Grid_Bufflist._serializeInfo.item.SetActive(false);

		List<object> objlist = new List<object>();
		Grid_Bufflist.Init(objlist, Grid_Bufflist._serializeInfo.item);
	}

	private void ClearGrid()
	{
		if (Grid_Bufflist == null)
			return;

		// Removes every data row, from index 0 up to the grid's total data count.
		Grid_Bufflist.RemoveRange(0, Grid_Bufflist._dataManager._TotalDataCount);
	}

	public void RefreshData()
	{
		UpdateGrid();
	}

	private void UpdateGrid()
	{
		if (Grid_Bufflist == null)
			return;

		ClearGrid();

		List<object> objlist = new List<object>();

		for (int i = 0; i < Datas.CityBuffInfo.Length; i++)
		{
			Datas.CityBuffInfoData _citybuffInfo = Datas.CityBuffInfo.Get(i);

			List<WORK_INFO> _work = null;
			long _completeTime = 0;
			long _startTime = 0;
			int kind = 0;

			// Kind 100 is the character-buff row, and its candidate works combine the
			// BUFF_CAHRACTER and ITEM_PIECECHARACTER command lists; every other row looks only at
			// CITY_BUFF works.
			if (_citybuffInfo.Kind == 100)
            {
				//캐릭터 버프
				_work = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.BUFF_CAHRACTER);
				List<WORK_INFO> worklist = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.ITEM_PIECECHARACTER);
				if (worklist.Count > 0)
					_work.AddRange(worklist);
			}
            else
            {
				//도시 버프
				_work = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.CITY_BUFF);
			}
			// Each work that matches this row's positions, has KIND 0 or has command type 25
			// overwrites the times, so the last match in the list wins; a row with no match keeps
			// 0 for both times and for kind.
			if (_work.Count > 0)
			{
				for (int j = 0; j < _work.Count; j++)
				{
					if (Datas.CityBuffInfo.GetHasCityBuffPosition(_citybuffInfo.Kind, _work[j].KIND))
					{
						_completeTime = _work[j].COMPLETETIME;
						_startTime = _work[j].STARTTIME;
						kind = _work[j].KIND;
					}
					else if (_work[j].KIND == 0) //통합 영웅 버프
					{
						_completeTime = _work[j].COMPLETETIME;
						_startTime = _work[j].STARTTIME;
						kind = _work[j].KIND;
					}
					else if (_work[j].COMMANDTYPE == 25) // buff character
					{
						_completeTime = _work[j].COMPLETETIME;
						_startTime = _work[j].STARTTIME;
						kind = _work[j].KIND;
					}
				}
			}

			// Each table row yields one grid item, whether or not a buff is active.
			objlist.Add(new BufflistGridItemInfo(_citybuffInfo.Kind, _completeTime, _startTime, _citybuffInfo.PositionLength, _citybuffInfo.GetPosition, kind));
		}

		Grid_Bufflist.InsertRange(0, objlist);
	}

	private void OnClick_Button_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		UIFormManager.Instance.CloseUIForm<BaseBuffDlg>();
	}

	public void setCityBuffLeftTime(int ItemKind, long completeTime)
	{
		for (int i = 0; i < Grid_Bufflist._rollingObjManager.RollingObjList.Count; i++)
		{
			GridItem_Bufflist _GridItem_Bufflist = Grid_Bufflist._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Bufflist>();

			if (_GridItem_Bufflist == null)
				continue;

			BufflistGridItemInfo _info = _GridItem_Bufflist.getInfo();

			if (_info == null)
				continue;

			// An ItemKind of 0 changes nothing; otherwise each row whose ItemKind list contains it
			// takes the new completion time and redraws at once.
			if (ItemKind != 0)
			{
				for (int j = 0; j < _info.ItemKind.Count; j++)
				{
					if (_info.ItemKind[j] == ItemKind)
					{
						_info.CompleteTime = completeTime;
						_GridItem_Bufflist.Update();
						break;
					}
				}
			}
		}
	}
}
