/*
 * Grid cell for a carrier that can be produced. The caller builds a GridItem_CarrierCreateItemInfo
 * and passes it in slot 1 of the grid data, and SetGridData shows its grade text and color, a lock
 * overlay and a sprite named from the group.
 */
using UnityEngine;
using Datas;

public class GridItem_CarrierCreateItemInfo
{
	public int			carrierKind;
	public int			grade;
	public int			productionBulidingLevel;
	public int			index;
	public int			group;
}

public class GridItem_CarrierCreateItem : InfinityGridItem
{
    public enum Components
	{
		Label_GridTier,
		Lock,
		Sprite_Item,
	}

    private UILabel labelGride;
	public GridItem_CarrierCreateItemInfo info;

    public override void BindControls()
	{
		base.BindControls();

        this.BindControl<Components>();
        this.labelGride = this.GetControl<UILabel>(Components.Label_GridTier);
    }

    protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		info = obj[1] as GridItem_CarrierCreateItemInfo;

        if (info == null)
			return;

		labelGride.text = PublicUIMethod.GetSquadronGradeStringKey(info.grade);
		labelGride.color = PublicUIMethod.GetColorAircraftGrade((short)info.grade);

        // The lock is shown only when the required production building level is above the
        // territory's current level for building kind 64. An equal level leaves it hidden.
        SetActive(Components.Lock, (info.productionBulidingLevel > NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(64)));

        // The group is padded to three digits, as in Carrier_012.
        SetSprite(Components.Sprite_Item, "Carrier_" + info.group.ToString("d3"), false);
    }
}
