/*
 * Popup listing rows in an InfinityGrid, used in two modes. OpenWith shows the eight level rows of
 * a treasure set's skill, and Open_For_DailyEventExplain shows numbered lines of free text. Init
 * prepares the grid template once. Each mode inserts its rows at the top and jumps to the first,
 * and Close_End clears the grid so the next opening starts empty.
 */
using System.Collections.Generic;
using ScrollGrid;
using UnityEngine;

public class IntelligenceSkillInfoPopupDlg : global::UIForm
{
	public enum Components
	{
		Button_X = 0,
		Label_Title = 1,
		Grid_Detail_List = 2,
		Back_Collider = 3,
		Label_Lv = 4,
		Label_Skilleffect = 5
	}

	private InfinityGrid _gridSkillDetail;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent(Components.Button_X, Click_X);
		BindEvent(Components.Back_Collider, Click_EmptySpace);
	}

	public override void Init()
	{
		base.Init();
		InitDetailGrid();
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		ClearGrid();
	}

	/// <summary>
	/// Nothing opens when the skill kind has no collection entry.
	/// </summary>
	public void OpenWith(int skillkind)
	{
		Datas.TreasureCollectionInfoData fromSkillKind = Datas.TreasureCollectionInfo.GetFromSkillKind(skillkind);
		if (fromSkillKind != null)
		{
			Open();
			SetTitle(fromSkillKind);
			UpdateGrid(fromSkillKind);
		}
	}

	/// <summary>
	/// The text is split on newline characters only; both branches of the length check open the
	/// same popup with the same lines.
	/// </summary>
	public static void Open_For_DailyEventExplain(string text)
	{
		string[] lines = text.Split(new char[1] { '\n' });
		if (Datas.ConstInfo.DailyEventExplainLangth < lines.Length)
		{
			IntelligenceSkillInfoPopupDlg popupDlg = UIFormManager.Instance.GetUIForm<IntelligenceSkillInfoPopupDlg>("IntelligenceSkillInfoPopupDlg");
			if (null != popupDlg)
			{
				popupDlg.Open();
				popupDlg.SetText_For_DailyEventExplain(lines);
			}
		}
		else
		{
			IntelligenceSkillInfoPopupDlg popupDlg = UIFormManager.Instance.GetUIForm<IntelligenceSkillInfoPopupDlg>("IntelligenceSkillInfoPopupDlg");
			if (null != popupDlg)
			{
				popupDlg.Open();
				popupDlg.SetText_For_DailyEventExplain(lines);
			}
		}
	}

	/// <summary>
	/// Blank lines end a group: numbering restarts at 1 and the row before gets _drawLine. For
	/// "a\nb\n\nc" the rows are 1 a, 2 b (with line) and 1 c. The level and effect labels are
	/// hidden in this mode.
	/// </summary>
	public void SetText_For_DailyEventExplain(string[] texts)
	{
		SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText("UI_DAILY_EVENT_EXPLAIN"));
		SetActive(Components.Label_Lv, false);
		SetActive(Components.Label_Skilleffect, false);
		List<object> rowList = new List<object>();
		int lineNumber = 1;
		for (int i = 0; i < texts.Length; i++)
		{
			if (string.IsNullOrEmpty(texts[i]))
			{
				lineNumber = 1;
				if (0 < rowList.Count)
				{
					GridItem_SkillDetailInfo gridItem_SkillDetailInfo = rowList[rowList.Count - 1] as GridItem_SkillDetailInfo;
					if (gridItem_SkillDetailInfo != null)
					{
						gridItem_SkillDetailInfo._drawLine = true;
					}
				}
				continue;
			}
			List<string> lineTexts = new List<string>();
			lineTexts.Add(texts[i]);
			rowList.Add(new GridItem_SkillDetailInfo(lineNumber, lineTexts, null, 0, GridItem_SkillDetailInfo.DetailType.DailyEventDetail));
			lineNumber++;
		}
		_gridSkillDetail.InsertRange(0, rowList);
		_gridSkillDetail.JumpOnTarget(0);
	}

	private void InitDetailGrid()
	{
		_gridSkillDetail = GetControl<InfinityGrid>(Components.Grid_Detail_List);
		// Without the grid control, the template setup is skipped and _gridSkillDetail stays null.
		if (!(_gridSkillDetail == null))
		{
			_gridSkillDetail._serializeInfo.item.name = "GridItem_SkillDetail";
			_gridSkillDetail._serializeInfo.item.AddComponent<GridItem_SkillDetail>();
			_gridSkillDetail._serializeInfo.item.SetActive(value: false);
			_gridSkillDetail.Init(new List<object>(), _gridSkillDetail._serializeInfo.item);
		}
	}

	private void UpdateGrid(Datas.TreasureCollectionInfoData info)
	{
		ActiveSkill activeSkill = NrTSingleton<ActiveSkillManager>.Instance.Get(info.SkillKind);
		// Every row for levels 1 to 8 carries the player's current skill level, which is 0 when
		// the manager has no such skill.
		short skillLevel = ((activeSkill == null) ? ((short)0) : activeSkill.Level);
		List<object> rowList = new List<object>();
		for (int i = 1; i <= 8; i++)
		{
			rowList.Add(new GridItem_SkillDetailInfo(i, TreasureCollectionInfoExtention.SkillComment(info, i), TreasureCollectionInfoExtention.SkillValueWithMeasure(info, i), skillLevel, GridItem_SkillDetailInfo.DetailType.SkillDetail));
		}
		_gridSkillDetail.InsertRange(0, rowList);
		_gridSkillDetail.JumpOnTarget(0);
	}

	private void ClearGrid()
	{
		// Called from Close_End, so the rows inserted by either mode do not pile up across
		// openings.
		_gridSkillDetail.Clear();
	}

	private void SetTitle(Datas.TreasureCollectionInfoData info)
	{
		SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText(info.SkillName));
	}

	private void Click_X()
	{
		Close();
		PublicSoundMethod.PlayClickCommon();
	}

	private void Click_EmptySpace()
	{
		Close();
		PublicSoundMethod.PlayClickCommon();
	}
}
