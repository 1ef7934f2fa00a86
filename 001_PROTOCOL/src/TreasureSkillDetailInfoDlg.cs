/*
 * Lists a treasure skill's effect text for each of eight levels in a scrolling grid, and also has
 * a daily event explanation mode. Init prepares the grid template once. OpenWith looks up the
 * skill data, opens the dialog only if that data exists, then sets the title and inserts the eight
 * rows. Close_End empties the grid so the next opening starts with no rows. The static
 * Open_For_DailyEventExplain splits a text into lines and passes them to an
 * IntelligenceSkillInfoPopupDlg, while this class's own SetText_For_DailyEventExplain turns lines
 * into numbered rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureSkillDetailInfoDlg : UIForm
{
	public enum Components
	{
		Button_X,
		Label_Tittle,
        Grid_Detail_List,
		Back_Collider,
		Label_Lv,
		Label_Skilleffect,
    }

    /// <summary>
    /// Both display modes share this grid; rows are inserted at index 0 and are only removed in
    /// Close_End.
    /// </summary>
    ScrollGrid.InfinityGrid _gridSkillDetail;
    




	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
    }

	public override void BindUIEvents()
	{
		base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback(Click_X));
		BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(Click_EmptySpace));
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

        // Without this, the next OpenWith would insert its rows ahead of the old ones.
        ClearGrid();
    }



    public void OpenWith(int skillkind)
    {
        Datas.TreasureCollectionInfoData basic = Datas.TreasureCollectionInfo.GetFromSkillKind(skillkind);

        // Returning before Open leaves the dialog closed when the kind has no collection data.
        if (basic == null)
            return;

        Open();

        SetTitle(basic);

        UpdateGrid(basic);
	}

    //             장이름 \n 장이름2 \n 설명1/n 설명2 ~ 슨이런 구조입니다...
    public static void Open_For_DailyEventExplain( string text)
	{
		// Each line break starts a new entry, and consecutive breaks leave empty entries in the
		// array.
		string[] strSplit = text.Split('\n');

		if( Datas.ConstInfo.DailyEventExplainLangth < strSplit.Length )
		{
            // 데일리 이벤트 용 호칭!
            IntelligenceSkillInfoPopupDlg dailyeventDlg = UIFormManager.Instance.GetUIForm<IntelligenceSkillInfoPopupDlg>("IntelligenceSkillInfoPopupDlg", "UI Root");
            if (null != dailyeventDlg)
            {
                dailyeventDlg.Open();
                dailyeventDlg.SetText_For_DailyEventExplain(strSplit);
            }
		}
		else
		{
            IntelligenceSkillInfoPopupDlg dailyeventDlg = UIFormManager.Instance.GetUIForm<IntelligenceSkillInfoPopupDlg>("IntelligenceSkillInfoPopupDlg", "UI Root");
            if (null != dailyeventDlg)
            {
                dailyeventDlg.Open();
                dailyeventDlg.SetText_For_DailyEventExplain(strSplit);
            }
        }
	}

	//               장이름 \n 장이름2 \n 설명1/n 설명2 ~ 슨이런 구조입니다...
	public  void SetText_For_DailyEventExplain(string[]  texts)
	{
        SetText(Components.Label_Tittle, ValtaNix.NTextManager.Instance.GetText("UI_DAILY_EVENT_EXPLAIN") );

        SetActive(Components.Label_Lv, false);
        SetActive(Components.Label_Skilleffect, false);

        List<object> gridDetailList = new List<object>();

        // showline numbers the rows within a section and restarts at 1 after each blank line.
        // Example: lines A, B, empty, C give rows A 1 and B 2 with _drawLine set, then C 1.
        int showline = 1;
        for (int i = 0; i < texts.Length; ++i)
        {
            if (string.IsNullOrEmpty(texts[i]))
            {
                showline = 1;
                 // A blank line before any row has no row to mark, so it only resets the number.
                 if (0< gridDetailList.Count)
                 {
                     GridItem_SkillDetailInfo grid = (gridDetailList[gridDetailList.Count - 1]) as GridItem_SkillDetailInfo;
                     if (null != grid)
                     {
                         grid._drawLine = true;
                     }
                 }
            }else
			{
				List<string>	stringlist = new List<string>();
				stringlist.Add(texts[i]);
				// Event rows carry only their one text line, no value strings and level 0.
				gridDetailList.Add(new GridItem_SkillDetailInfo(showline, stringlist, null, 0, GridItem_SkillDetailInfo.DetailType.DailyEventDetail));

				showline += 1;
			}
        }

        // Rows go in at the top, and the view jumps to the first one.
        _gridSkillDetail.InsertRange(0, gridDetailList);
        _gridSkillDetail.JumpOnTarget(0, true, true);
    }



    void InitDetailGrid()
    {
        _gridSkillDetail = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Detail_List);

        // Without the grid control the template setup is skipped and _gridSkillDetail stays null.
        if (_gridSkillDetail == null)
        {
            return;
        }


        // The serialized item is the template grid rows are built from: it gets the row component
        // and is hidden itself, and the grid then starts with an empty list.
        _gridSkillDetail._serializeInfo.item.name = "GridItem_SkillDetail";
        _gridSkillDetail._serializeInfo.item.AddComponent<GridItem_SkillDetail>();
        _gridSkillDetail._serializeInfo.item.SetActive(false);

        _gridSkillDetail.Init(new List<object>(), _gridSkillDetail._serializeInfo.item);
    }

    void UpdateGrid(Datas.TreasureCollectionInfoData info)
    {
        ActiveSkill skillinfo = NrTSingleton<ActiveSkillManager>.Instance.Get(info.SkillKind);
        // The player's current level, or 0 when the skill is not held, is passed to every row
        // alongside that row's own level.
        short skilllevel = (skillinfo == null) ? (short)0 : skillinfo.Level;

        List<object> dataList = new List<object>();

		// Levels 1 through 8 each get one row with that level's comment and value text.
		for( int i = 1; i <= 8; ++i )
		{
			dataList.Add(new GridItem_SkillDetailInfo( i, info.SkillComment(i), info.SkillValueWithMeasure(i), skilllevel, GridItem_SkillDetailInfo.DetailType.SkillDetail));
		}

        _gridSkillDetail.InsertRange(0, dataList);
        _gridSkillDetail.JumpOnTarget(0, true, true);
    }

    void ClearGrid()
    {
        _gridSkillDetail.Clear();
    }

    void SetTitle(Datas.TreasureCollectionInfoData info)
    {
        SetText(Components.Label_Tittle, ValtaNix.NTextManager.Instance.GetText(info.SkillName));
    }



    void Click_X()
    {
        Close();
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }

    void Click_EmptySpace()
    {
        Close();
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }
}
