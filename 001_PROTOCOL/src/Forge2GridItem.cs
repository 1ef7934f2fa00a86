/*
 * Builds one cell of a forge item grid. Forge2GridItemInfo copies an item's data record, and
 * Forge2GridItem draws that info when SetGridData receives it in obj[1]. The cell picks its part
 * sprite by forge type and tier, grays or lights its sprites and name by CanMake, and shows a lock
 * with the item's Value6 when the item cannot be made. The constructor does not set Tier, Type,
 * CanMake or CanPrevMake, so they must be assigned before SetGridData for the cell to draw
 * correctly.
 */
using System;
using UnityEngine;

public class Forge2GridItemInfo : InfinityGridItemInfo
{
	public int itemKind;
	public string itemName = string.Empty;
	public string itemNameKor = string.Empty;
	public Datas.ItemInfoData unitElem;
	public string itemInstruction = string.Empty;
	public int itemType;
	public int itemUseType;
	public int Tier;
	public int skillkind;
	public int skilllevel;
	public MainForge2Dlg.ForgeType Type;
	public bool CanMake;
	public bool CanPrevMake;

	/// <summary>
	/// Tier, Type, CanMake and CanPrevMake keep their default values here. The research condition
	/// pair is split into skillkind, taken from its key, and skilllevel, taken from its value.
	/// </summary>
	public Forge2GridItemInfo(Datas.ItemInfoData info)
	{
		this.itemKind = info.Kind;
		this.itemName = info.Name;
		this.unitElem = info;
		this.itemType = info.Type;
		this.itemUseType = info.UseType;
		this.skillkind = info.ResearchCondition.Key;
		this.skilllevel = info.ResearchCondition.Value;
		this.itemInstruction = info.Instruction;
	}
}

public class Forge2GridItem : InfinityGridItem
{
	private Forge2GridItemInfo info;

	public enum Components
	{
		Sprite_Level,
		Sprite_Item_part,
		Fx_Sprite_Glow,
		Label_Name2,
		Lock,
		Label_Lock_lv_num,
	}

	public Forge2GridItem()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Forge2GridItem.Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		this.info = (obj[1] as Forge2GridItemInfo);
		if (this.info == null)
		{
			return;
		}
		switch (this.info.Type)
		{
			case MainForge2Dlg.ForgeType.Weapon:
			{
				// The tier is zero-padded to three digits, so tier 5 gives forge_Simple_005. Types
				// other than Weapon and Cannon leave the part sprite unchanged.
				this.SetSprite(Forge2GridItem.Components.Sprite_Item_part, string.Format("forge_Simple_{0:D3}", this.info.Tier), false);
				break;
			}
			case MainForge2Dlg.ForgeType.Cannon:
			{
				string forgeAtalsName = PublicUIMethod.GetForgeAtalsName(MainForge2Dlg.ForgeType.Cannon, this.info.Tier);
				// If the atlas lookup returns null, the part sprite is left as it was.
				UIAtlas x = AtlasManager.Instance.Get(forgeAtalsName);
				if (x != null)
				{
					this.SetSprite(Forge2GridItem.Components.Sprite_Item_part, x, string.Format("forge_Canon_{0:D3}", this.info.Tier), false);
				}
				break;
			}
		}
		if (this.info.CanMake)
		{
			this.GetControl<UISprite>(Forge2GridItem.Components.Sprite_Item_part).gray = false;
			this.GetControl<UILabel>(Forge2GridItem.Components.Label_Name2).color = new Color32(byte.MaxValue, 209, 22, byte.MaxValue);
			this.GetControl<UISprite>(Forge2GridItem.Components.Sprite_Level).gray = false;
			// The root sprite on this object is optional, so it is grayed or lit only when it is
			// present.
			UISprite litRootSprite = base.GetComponent<UISprite>();
			if (litRootSprite != null)
			{
				litRootSprite.gray = false;
			}
		}
		else
		{
			this.GetControl<UISprite>(Forge2GridItem.Components.Sprite_Item_part).gray = true;
			this.GetControl<UILabel>(Forge2GridItem.Components.Label_Name2).color = UnityEngine.Color.grey;
			this.GetControl<UISprite>(Forge2GridItem.Components.Sprite_Level).gray = true;
			UISprite grayRootSprite = base.GetComponent<UISprite>();
			if (grayRootSprite != null)
			{
				grayRootSprite.gray = true;
			}
		}
		// The level sprite name is the tier padded to two digits, so tier 3 selects 03.
		this.SetSprite(Forge2GridItem.Components.Sprite_Level, string.Format("{0:D2}", this.info.Tier), false);
		this.SetText(Forge2GridItem.Components.Label_Name2, ValtaNix.NTextManager.Instance.GetText(this.info.itemName));
		Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(this.info.itemKind);
		// When the kind is not found, the Lock object keeps whatever state it had before.
		if (itemInfoData == null)
		{
			return;
		}
		// The lock shows only when the item can't be made and either CanPrevMake is set or Tier is
		// 1 or lower. For example, tier 1 that can't be made is locked whatever CanPrevMake is,
		// while tier 3 with both flags false stays unlocked and is only grayed.
		if ((this.info.CanPrevMake && !this.info.CanMake) || (this.info.Tier - 1 < 1 && !this.info.CanMake))
		{
			this.SetText(Forge2GridItem.Components.Label_Lock_lv_num, itemInfoData.Value6.ToString());
			this.SetActive(Forge2GridItem.Components.Lock, true);
			return;
        }        
        this.SetActive(Forge2GridItem.Components.Lock, false);
    }

	public Forge2GridItemInfo GetInfo()
	{
		return this.info;
	}

	public void SetGlow(bool pState)
	{
		UISprite control = this.GetControl<UISprite>(Forge2GridItem.Components.Fx_Sprite_Glow);
		if (null != control)
		{
			control.enabled = pState;
		}
	}

	public int GetTier()
	{
		// Returns 0 until any info has been assigned.
		if (this.info == null)
		{
			return 0;
		}
		return this.info.Tier;
	}
}
