/*
 * Draws one cell of a forge item grid from a ForgeGridItemInfo passed in obj[1] of SetGridData.
 * The info copies an item record's resource costs, build time and level, while Tier, Type and
 * CanMake must be set afterwards. The cell chooses its part sprite by type and tier, tints it by
 * CanMake, and shows the tier and the translated name.
 */
using System;

public class ForgeGridItemInfo : InfinityGridItemInfo
{
	public int itemKind;
	public string itemName = string.Empty;
	public string itemNameKor = string.Empty;
	public string itemInstruction = string.Empty;
	public int itemType;
	public int itemUseType;
	public int Food;
	public int Oil;
	public int Iron;
	public int Silver;
	public int CreateTime;
	public int level;
	public int Tier;
	public int skillkind;
	public int skilllevel;
	public MainForgeDlg.ForgeType Type;
	public bool CanMake;

	/// <summary>
	/// Value1 to Value6 map in order to Food, Iron, Oil, Silver, CreateTime and level. Iron comes
	/// from Value2 and Oil from Value3, not in field declaration order.
	/// </summary>
	public ForgeGridItemInfo(Datas.ItemInfoData info)
	{
		this.itemKind = info.Kind;
		this.itemName = info.Name;
		this.itemType = info.Type;
		this.itemUseType = info.UseType;
		this.Food = info.Value1;
		this.Iron = info.Value2;
		this.Oil = info.Value3;
		this.Silver = info.Value4;
		this.CreateTime = info.Value5;
		this.level = info.Value6;
		this.skillkind = info.ResearchCondition.Key;
		this.skilllevel = info.ResearchCondition.Value;
		this.itemInstruction = info.Instruction;
	}
}

public class ForgeGridItem : InfinityGridItem
{
	private ForgeGridItemInfo info;

	public enum Components
	{
		Sprite_Level,
		Sprite_Item_part,
		Fx_Sprite_Glow,
		Label_Name2,
	}

	public ForgeGridItem()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<ForgeGridItem.Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		this.info = (obj[1] as ForgeGridItemInfo);
		if (this.info == null)
		{
			return;
		}
		switch (this.info.Type)
		{
		case MainForgeDlg.ForgeType.Weapon:
			// Both types look the sprite up by name only. Tier 12 gives forge_Simple_012 or
			// forge_Canon_012.
			this.SetSprite(ForgeGridItem.Components.Sprite_Item_part, string.Format("forge_Simple_{0:D3}", this.info.Tier), false);
			break;
		case MainForgeDlg.ForgeType.Cannon:
			this.SetSprite(ForgeGridItem.Components.Sprite_Item_part, string.Format("forge_Canon_{0:D3}", this.info.Tier), false);
			break;
		}
		// Whether the item can be made is shown by tinting the part sprite's color: full white
		// keeps it as drawn, and (60,60,60) darkens it.
		if (this.info.CanMake)
		{
			this.GetControl<UISprite>(ForgeGridItem.Components.Sprite_Item_part).color = new UnityEngine.Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			this.GetControl<UILabel>(ForgeGridItem.Components.Label_Name2).color = new UnityEngine.Color32(byte.MaxValue, 209, 22, byte.MaxValue);
		}
		else
		{
			this.GetControl<UISprite>(ForgeGridItem.Components.Sprite_Item_part).color = new UnityEngine.Color32(60, 60, 60, byte.MaxValue);
			this.GetControl<UILabel>(ForgeGridItem.Components.Label_Name2).color = UnityEngine.Color.grey;
		}
		// The level sprite name is the tier padded to two digits, for example 07.
		this.SetSprite(ForgeGridItem.Components.Sprite_Level, string.Format("{0:D2}", this.info.Tier), false);
		this.SetText(ForgeGridItem.Components.Label_Name2, ValtaNix.NTextManager.Instance.GetText(this.info.itemName));
	}

	public ForgeGridItemInfo GetInfo()
	{
		return this.info;
	}

	public void SetGlow(bool pState)
	{
		this.GetControl<UISprite>(ForgeGridItem.Components.Fx_Sprite_Glow).enabled = pState;
	}

	public int GetTier()
	{
		if (this.info == null)
		{
			return 0;
		}
		return this.info.Tier;
	}
}
