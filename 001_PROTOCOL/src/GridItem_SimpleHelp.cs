/// <summary>
/// Row data of GridItem_SimpleHelp: one explanation line of a help popup.
/// </summary>
public class GridItem_SimpleHelpInfo : InfinityGridItemInfo
{
	public string _explanation;
}

/// <summary>
/// A line of the simple help popup: the explanation, and the row as tall as its text.
/// </summary>
public class GridItem_SimpleHelp : InfinityGridItem
{
	public enum Components
	{
		Label_Info_Explanation,
	}

	private GridItem_SimpleHelpInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_SimpleHelpInfo;
		if (_info == null)
			return;

		UILabel label = this.GetControl<UILabel>(Components.Label_Info_Explanation);
		if (label == null)
			return;

		label.text = _info._explanation;
		_cellHeight = (int)label.localSize.y + 10;
	}
}
