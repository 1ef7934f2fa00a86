/*
 * A pop-up that lists reward items in an InfinityGrid of GridItem_Package rows, with a point
 * label. Items must be added with AddItems before Open turns them into rows. Close_End empties
 * both the pending items and the grid, so the next opening starts empty.
 */
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;
using PROTOCOL.COMMON;

/// <summary>
/// The rewards of a grade of the hell event: the items added before Open (one GridItem_Package
/// row each, in the order added) and the points the grade needs. Closing empties the list.
/// </summary>
public class HellEventItemListDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_x,
		Label_Point,
		Grid_Item,
	}

	private InfinityGrid _grid;
	private List<ITEM_INFO> _items = new List<ITEM_INFO>();

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_grid = GetControl<InfinityGrid>(Components.Grid_Item);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_x, Click_X);
		BindEvent<UIButton>(Components.Back_Collider, Click_X);
	}

	public override void Init()
	{
		base.Init();

		if (_grid == null)
			return;

		// The grid's template gets a GridItem_Package component if it lacks one and is then
		// hidden, so only the clones made from it show.
		_grid._serializeInfo.item.name = "GridItem_Package";
		if (_grid._serializeInfo.item.GetComponent<GridItem_Package>() == null)
			_grid._serializeInfo.item.AddComponent<GridItem_Package>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(new List<object>(), _grid._serializeInfo.item);
	}

	public void AddItems(List<ITEM_INFO> items)
	{
		// Null is ignored. Each call appends, so items from several calls all show.
		if (items != null)
			_items.AddRange(items);
	}

	public void SetPoint(int point)
	{
		SetText(Components.Label_Point, string.Format("{0} {1}", NTextManager.Instance.GetText("UI_EVENTCENTER_POINT"), point));
	}

	public override void Open()
	{
		base.Open();

		if (_grid == null)
			return;

		List<object> datas = new List<object>();
		foreach (ITEM_INFO item in _items)
			datas.Add(new GridItem_PackageInfo(item.ItemKind, item.ItemNum));
		// Rows go in at the top in the order added, and the view jumps to the first row.
		_grid.InsertRange(0, datas);
		_grid.JumpOnTarget(0, false, true);
	}

	public override void Close_End()
	{
		base.Close_End();

		_items.Clear();
		// Every row the grid holds is removed.
		if (_grid != null && _grid._dataManager != null)
			_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	private void Click_X()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
