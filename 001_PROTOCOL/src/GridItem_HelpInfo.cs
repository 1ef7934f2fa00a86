/// <summary>
/// Holds the title, explanation and icon of one help entry, and sizes the help row to its text.
/// Once data is set, the box and the grid cell grow with the explanation label's height.
/// </summary>
public class GridItem_HelpInfo : InfinityGridItemInfo
{
    public string _explanation;
    public string _title;
    public string _iconname;
    public string _atlasName;
}

	public class GridItem_Info : InfinityGridItem  
	{
		public enum Components
		{
			Sprite_Info_Box,
			Sprit_Info_icon,
			Label_Info_Tittle,
			Label_Info_Explanation,
		}

		private GridItem_HelpInfo _info = null;
		public override void BindControls()
		{
			base.BindControls();
			this.BindControl<Components>();
		}
		protected override void BindEvents()
		{
			base.BindEvents();
		}

		public override void SetGridData(object[] obj)
		{
			base.SetGridData(obj);

			_info = obj[1] as GridItem_HelpInfo;

			if( _info == null)
			{
				return;
			}


			this.GetControl<UILabel>(Components.Label_Info_Tittle).text = _info._title;
			this.GetControl<UILabel>(Components.Label_Info_Explanation).text = _info._explanation;
			// The box is 100 taller than the rendered explanation. For example, a 60-high label
			// gives a 160 box.
			this.GetControl<UISprite>(Components.Sprite_Info_Box).height = (int)this.GetControl<UILabel>(Components.Label_Info_Explanation).localSize.y + 100;
			
            if (!string.IsNullOrEmpty(_info._atlasName))
            {
                // An atlas name picks the overload that loads the icon from that atlas. Otherwise
                // the icon name alone is passed.
                SetSprite(Components.Sprit_Info_icon, _info._atlasName, _info._iconname);
            }
            else
            {
                SetSprite(Components.Sprit_Info_icon, _info._iconname, false);
            }
			// The cell is 10 taller than the box (170 in the example above), so rows of different
			// lengths are spaced by their own height.
			_cellHeight = GetControl<UISprite>(Components.Sprite_Info_Box).height + 10;
		}

	}
