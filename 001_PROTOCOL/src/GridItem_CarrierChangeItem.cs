/*
 * Grid cell that shows the Carrier passed in slot 1 of the grid data. It looks up the carrier's
 * static data by kind and fills in the grade text and color, a group-numbered sprite and a
 * formatted level label. If slot 1 holds no Carrier, or the kind has no data, the labels keep
 * their previous contents.
 */
using UnityEngine;
using DEFINE;
using Datas;
using ValtaNix;

public class GridItem_CarrierChangeItem : InfinityGridItem
{
	public enum Components
	{
		Label_GridTier,
		Label_Level,
		Sprite_Item,
	}

	public Carrier				info;

	UILabel						labelGrade;

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

		labelGrade = this.GetControl<UILabel>(Components.Label_GridTier);
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		info = obj[1] as Carrier;
		if(info == null)
			return;

		CarrierInfoData data = CarrierInfo.Find(info.m_iCarrierKind);

		if(data != null)
		{
			labelGrade.text = PublicUIMethod.GetSquadronGradeStringKey(data.Grade);
			labelGrade.color = PublicUIMethod.GetColorAircraftGrade((short)data.Grade);

			// The group is zero-padded to three digits, so group 7 gives the sprite name
			// Carrier_007.
			SetSprite(Components.Sprite_Item, "Carrier_" + data.Group.ToString("d3"), false);
			SetText(Components.Label_Level, string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), data.Level));
        }
    }
}
