/*
 * Lists live invasion reports in two tabs, home and support, inside an InfinityGrid. Init prepares
 * the grid's row template, and Open or a tab click empties the grid and rebuilds it through
 * CreateGrid. CreateGrid sorts each live report into home or support by matching it against the
 * territory's field-work entries. It counts both groups for the tab badges, adds only the current
 * tab's rows, and switches tab when the current one is empty and the other is not. Closing opens
 * the form named InvasionDlg before this one closes.
 */
using ScrollGrid;
using System.Collections.Generic;
using UnityEngine;

public class InvasionReportDlg : UIForm
{
	public enum Components
	{
		Invasion_Number_1 = 0,
		Invasion_Number_2,
		Label_Number_1,
		Label_Number_2,
		Sprite_Tab_On_1,
		Sprite_Tab_Off_1,
		Label_Tabname_On_1,
		Label_Tabname_Off_1,
		Sprite_Tab_On_2,
		Sprite_Tab_Off_2,
		Label_Tabname_On_2,
		Label_Tabname_Off_2,
		Button_Return,
		Grid_SituationReport,
		ScrollView_Warstatus,
		Tab_name01,
		Tab_name02,
	}
    private InfinityGrid gridInvasion;

    public bool _isMyInvasion = true;

    private List<object> listInvasionGridItem = new List<object>();
    /// <summary>
    /// Selected tab: true for home, false for support. It is not reset in Open, so a reopened
    /// dialog keeps the last tab.
    /// </summary>
    private bool isHomeTab = true;

    public InvasionReportDlg()
    {
    }

    public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
        // Only tab 1's on and off labels get text here.
        SetText(Components.Label_Tabname_On_1, ValtaNix.NTextManager.Instance.GetText("UI_ALERT_TROOP"));
        SetText(Components.Label_Tabname_Off_1, ValtaNix.NTextManager.Instance.GetText("UI_ALERT_TROOP"));
    }

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_Return, delegate()
		{
			OnClick_Return();
		});
		this.BindEvent<UIButton>(Components.Tab_name01, delegate()
		{
            this.OnClick_Home();
		});
		this.BindEvent<UIButton>(Components.Tab_name02, delegate()
		{
			this.OnClick_Support();
		});
	}

    private void OnClick_Home()
    {
        this.isHomeTab = true;
        this.UpdateGridItem();
    }
    private void OnClick_Support()
    {
        // Without a guild (GUILDID 0) the support tab can't be selected, so the click is ignored.
        if (NrTSingleton<User>.Instance.GUILDID == 0)
            return;
        this.isHomeTab = false;
        this.UpdateGridItem();
    }

    private void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon();
        this.Close();
    }

    public override void Init()
	{
        base.Init();
        this.gridInvasion = this.GetControl<InfinityGrid>(Components.Grid_SituationReport);
        // The template row gets the row component and is hidden; the grid starts with no data.
        GameObject rowTemplate = this.gridInvasion._serializeInfo.item;
        rowTemplate.AddComponent<GridItem_InvasionReport>();
        rowTemplate.SetActive(false);
        List<object> datas = new List<object>();
        this.gridInvasion.Init(datas, rowTemplate, new System.Type[0]);
    }
    public override void Show()
	{
		base.Show();
	}

	public override void Open()
	{
        base.Open();
        this.listInvasionGridItem.Clear();
        // Removes every row the grid holds, so the rebuild does not stack on old rows.
        this.gridInvasion.RemoveRange(0, this.gridInvasion._dataManager._TotalDataCount);
        this.CreateGrid();
    }

    private void CreateGrid()
    {
        int homeCount = 0;
        int supportCount = 0;
        for (int i = 0; i < NrTSingleton<User>.Instance.battleReportInfoList.Count; i++)
        {
            BattleReportInfo battleReportInfo = NrTSingleton<User>.Instance.battleReportInfoList[i];
            // Reports with 0 or fewer due days left, and reports for which CheckAlliancesType is
            // true, are left out of both tabs and both counts.
            if (PublicMethod.leftUTCDueDay(battleReportInfo.completeTime) <= 0L)
                continue;
            if (battleReportInfo.CheckAlliancesType())
                continue;
            bool isSupport = false;
            var enumerator = NrTSingleton<Territory>.Instance.FieldWorkDic.GetEnumerator();
            while (enumerator.MoveNext())
            {
                FieldWorkInfo value = enumerator.Current.Value;
                // A report counts as support when a field work of move type 82 ends on the
                // report's end cell; the first match is enough.
                if (value.moveType == 82 && value.end_cell_X == battleReportInfo.endX && value.end_cell_Y == battleReportInfo.endY)
                {
                    supportCount++;
                    isSupport = true;
                    break;
                }
            }
            if (!isSupport)
            {
                homeCount++;
            }
            // Both counts include every live report, but only rows of the current tab are added:
            // the home tab skips support rows and the support tab skips home rows.
            if (this.isHomeTab == isSupport)
                continue;
            this.listInvasionGridItem.Add(new GridItem_InvasionReportInfo(battleReportInfo, this));
        }
        this.gridInvasion.InsertRange(0, this.listInvasionGridItem);
        SetText(Components.Label_Number_1, homeCount.ToString());
        SetText(Components.Label_Number_2, supportCount.ToString());
        // Each badge is hidden when its count is 0.
        if (homeCount == 0)
        {
            SetActive(Components.Invasion_Number_1, false);
        }
        else
        {
            SetActive(Components.Invasion_Number_1, true);
        }
        if (supportCount == 0)
        {
            SetActive(Components.Invasion_Number_2, false);
        }
        else
        {
            SetActive(Components.Invasion_Number_2, true);
        }
        // Example: on the home tab with 0 home and 2 support reports, OnClick_Support rebuilds the
        // grid on the support tab if the user has a guild. That rebuild does not switch back
        // because support is now non-empty.
        if (this.isHomeTab)
        {
            if (homeCount == 0 && supportCount > 0)
                this.OnClick_Support();
        }
        else if (!this.isHomeTab && homeCount > 0 && supportCount == 0)
            this.OnClick_Home();
    }

    public void UpdateGridItem()
    {
        this.listInvasionGridItem.Clear();
        this.gridInvasion.RemoveRange(0, this.gridInvasion._dataManager._TotalDataCount);
        this.CreateGrid();
        // Tab sprites are updated only here, not in Open.
        SetActive(Components.Sprite_Tab_On_1, this.isHomeTab);
        SetActive(Components.Sprite_Tab_Off_1, !this.isHomeTab);
        SetActive(Components.Sprite_Tab_On_2, !this.isHomeTab);
        SetActive(Components.Sprite_Tab_Off_2, this.isHomeTab);
    }

    public override void Close()
    {
        // The InvasionDlg form is opened before this dialog closes; the returned form is not used
        // further.
        AlramInfoDlg alramInfoDlg = UIFormManager.Instance.OpenUIForm<AlramInfoDlg>("InvasionDlg", "UI Root", true);
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }
}
