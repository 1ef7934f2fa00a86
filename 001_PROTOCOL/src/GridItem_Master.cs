using System.Collections.Generic;
using ValtaNix;

/// <summary>
/// Row data of MasterLvDlg: one master category (its Category id in the MasterLevel table).
/// </summary>
public class GridItem_MasterInfo : InfinityGridItemInfo
{
	public int _categoryKind;

	public GridItem_MasterInfo(int categoryKind)
	{
		_categoryKind = categoryKind;
	}
}

/// <summary>
/// A category row of MasterLvDlg: the category's name, and an arrow that opens the row's window
/// listing the masters of the category, one ExtWindowItem_Master each (icon, level and experience
/// of the shown lord's master of that kind).
/// </summary>
public class GridItem_Master : InfinityGridItem
{
	public enum Components
	{
		Label_Category,
		Button_Arrow,
		Sprite_Arrow_Off,
		Sprite_Arrow_On,
	}

	private GridItem_MasterInfo _info;
	private List<int> _kinds = new List<int>();

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Arrow, Click_Arrow);

		CallBack_CloseExtensionWindow = (pParams) => SetArrow(false);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MasterInfo;
		if (_info == null)
			return;

		Datas.MasterCategoryInfo category = Datas.MasterLevel.GetCategoryInfo(_info._categoryKind);
		SetText(Components.Label_Category, category != null ? NTextManager.Instance.GetText(category.Name) : string.Empty);

		// A recycled row shows the window as its new data left it, filled with this category.
		SetArrow(_info.IsExtension);
		if (_info.IsExtension)
			SetExtensionWindow(true, _info.ExtWndIndex);
	}

	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();

		if (_info == null)
			return;

		Datas.MasterLevel.GetMasterKindsFromGroup(_info._categoryKind, _kinds);

		List<object> list = new List<object>();
		for (int i = 0; i < _kinds.Count; ++i)
			list.Add(new ExtWindowItem_MasterInfo(_kinds[i]));

		InitExtensionWindow<ExtWindowItem_Master>(list.Count);
		SetExtesionWindowItemInfo(list);
	}

	private void Click_Arrow()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		if (_info == null)
			return;

		ToggleExtensionWindow();
		SetArrow(_info.IsExtension);
	}

	private void SetArrow(bool isOpen)
	{
		SetActive(Components.Sprite_Arrow_Off, !isOpen);
		SetActive(Components.Sprite_Arrow_On, isOpen);
	}
}
