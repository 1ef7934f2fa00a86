/*
 * Shows a scrolling list of point entries for one lord, under a header that gives the lord, the
 * server and the point total. Callers fill it in order: ClearPointItemInfo, then AddPointItemInfo
 * for each entry, then Refresh_PointList to push the staged entries into the grid. SetLordInfo
 * fills the header on its own. Init relies on BindUIControls having already looked up the grid,
 * because it prepares that grid's row template.
 */
using System.Collections.Generic;
using ScrollGrid;
using UnityEngine;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;

public class TransferPointListDlg: UIForm 
{
	/// <summary>
	/// Collection given to the grid in Init. Nothing here adds to it; rows change only through the
	/// grid's RemoveRange and InsertRange in Refresh_PointList.
	/// </summary>
	private List<object> _listPoint = new List<object>();
	/// <summary>
	/// Entries staged by AddPointItemInfo. They reach the screen only when Refresh_PointList copies
	/// them into the grid.
	/// </summary>
	private List<GridItem_TransferPointListInfo> _listPointItemInfo = new List<GridItem_TransferPointListInfo>();

    private ScrollGrid.InfinityGrid _gridPointList = null;


    public enum Components
    {
        Grid_PointList,
		Label_Lord,
		Label_Server,
		Label_SumPoint,
		Sprite_GuildMemberImg,

		Button_X,
		Label_Title,
	}

    #region UIBehaviour Func...
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        _gridPointList = GetControl<InfinityGrid>(Components.Grid_PointList); 
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_X, OnClick_Close);
    }

    #endregion // UIBehaviour Func...

    #region UIForm Func...

    public override void Init()
    {
        base.Init();
        
        // The grid is null when binding found no Grid_PointList control; Init then skips setup and
        // Refresh_PointList returns early.
        if (null != _gridPointList)
        {
            // Turns the serialized template item into the row prototype: it is renamed, given the
            // GridItem_TransferPointList component and deactivated before the grid is initialized
            // with it.
            _gridPointList._serializeInfo.item.name = "GridItem_TransferPointListInfo";
            _gridPointList._serializeInfo.item.AddComponent<GridItem_TransferPointList>();
            _gridPointList._serializeInfo.item.SetActive(false);
            _gridPointList.Init(_listPoint, _gridPointList._serializeInfo.item);
		} 
	}

    public override void Open()
    {
        base.Open();
		
		SetText (Components.Label_Title, NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO"));
	}

    public override void Close()
    {
        base.Close();
    }

    #endregion // UIForm Func...
	
	#region OnClick 
	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

	#endregion // OnClick

	public void ClearPointItemInfo()
	{
		_listPointItemInfo.Clear();
	}

	public void AddPointItemInfo(GridItem_TransferPointListInfo info)
	{
		_listPointItemInfo.Add(info);
	}

	public void Refresh_PointList()
	{
		if (null == _gridPointList)
			return;

		// Removes every existing row first, counted by the data manager, so a refresh replaces the
		// list instead of appending to it.
		_gridPointList.RemoveRange(0, _gridPointList._dataManager._TotalDataCount);

		List<object> listTemp = new List<object>();
		for (int i = 0; i < _listPointItemInfo.Count; ++i)
		{
			if (null == _listPointItemInfo[i])
				continue;

			// _bShowBg follows the staging index, not the row position, so a skipped null shifts
			// the pattern. For entries at 0, 1, null, 3 the values are true, false, skipped,
			// false.
			_listPointItemInfo[i]._bShowBg = (i % 2 == 0 ? true : false);
			listTemp.Add(_listPointItemInfo[i]);
		}

		_gridPointList.InsertRange(0, listTemp);
	}

	public void SetLordInfo(short imageID, string lordName, int serverID, long paybackPoint)
	{
		SetText (Components.Label_Lord, lordName);
		SetSprite (Components.Sprite_GuildMemberImg, UserProfile.Common.GetBustImageName(imageID));
		// The server id is formatted into one text first, and that result is then formatted into
		// the server label text.
		string tempServerStr = string.Format(NTextManager.Instance.GetText("UI_WORLDMAP_EMPIRE"), serverID);
		SetText (Components.Label_Server, string.Format (NTextManager.Instance.GetText ("UI_OPTION_PAYBACKPOINT_SERVER"), tempServerStr));
		SetText (Components.Label_SumPoint, string.Format (NTextManager.Instance.GetText ("UI_OPTION_PAYBACKPOINT_ACCUMULATE"), PublicUIMethod.ThousandSeparateString(paybackPoint)));
	}
}
