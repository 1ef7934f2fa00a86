using System.Collections.Generic;
using UnityEngine;
using ScrollGrid;

/// <summary>
/// Help popup: a list of help entries (icon, title, explanation), one GridItem_Info row each,
/// either from the help table of a form's widget or made by the caller.
/// </summary>
public class HelpPopupDlg : UIForm
{
    public enum Components
    {
        Button_Close,
        Grid_Help,
    }

    private InfinityGrid _grid;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _grid = GetControl<InfinityGrid>(Components.Grid_Help);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
    }

    /// <summary>
    /// The row template gets its row component and the list starts empty.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (_grid == null)
            return;

        GameObject prefab = _grid._serializeInfo.item;
        if (prefab.GetComponent<GridItem_Info>() == null)
            prefab.AddComponent<GridItem_Info>();
        prefab.SetActive(false);

        _grid.Init(new List<object>(), prefab);
    }

    /// <summary>
    /// Entries of the help table; their title and description are text keys.
    /// </summary>
    public void SetHelpPopup(List<Datas.HelpTooltipInfoData> infos)
    {
        List<GridItem_HelpInfo> helpInfos = new List<GridItem_HelpInfo>();
        if (infos != null)
        {
            foreach (Datas.HelpTooltipInfoData data in infos)
            {
                GridItem_HelpInfo info = new GridItem_HelpInfo();
                info._title = ValtaNix.NTextManager.Instance.GetText(data.Title);
                info._explanation = ValtaNix.NTextManager.Instance.GetText(data.Desc);
                info._iconname = data.Icon;
                info._atlasName = data.IconAtlas;
                helpInfos.Add(info);
            }
        }

        SetHelpPopup(helpInfos);
    }

    /// <summary>
    /// Entries with their texts already made.
    /// </summary>
    public void SetHelpPopup(List<GridItem_HelpInfo> infos)
    {
        if (_grid == null || _grid._dataManager == null)
            return;

        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        if (infos != null && infos.Count > 0)
            _grid.InsertRange(0, new List<object>(infos));
        _grid.JumpOnTarget(0, false, false);
    }

    private void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }
}
