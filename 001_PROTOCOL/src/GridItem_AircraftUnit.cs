/*
 * Shows one aircraft in a grid row: a level sprite, name, ship sprite and a three-line condition
 * label. Its two buttons flip the info's waitFieldCommand flag. SetGridData reads a
 * GridItem_AircraftInfo from slot 1 and fills the ship sprite and condition label only when those
 * controls exist. It ends by clearing the flag.
 */
using UnityEngine;

public class GridItem_AircraftUnit : InfinityGridItem
{
	public enum Components : int
	{
		[ComponentAttribute("Button_Select")]
		Button_Select = 0,
		[ComponentAttribute("Button_NoSelect")]
		Button_NoSelect,
		[ComponentAttribute("Label_Condition")]
		Label_Condition,
		[ComponentAttribute("Label_ConditionNum")]
		Label_ConditionNum,
		[ComponentAttribute("Sprite_Level")]
		Sprite_Level,
		[ComponentAttribute("Fx_Sprite_Glow")]
		Fx_Sprite_Glow,
		[ComponentAttribute("Sprite_Ship")]
		Sprite_Ship,
		[ComponentAttribute("Label_Name2")]
		Label_Name2,
	}
	
	public GridItem_AircraftUnit() : base()
	{
	}

	GridItem_AircraftInfo info = null;
	public GridItem_AircraftInfo Info { get { return info; } }

	public override void BindControls()
	{
		base.BindControls();
		
		//--------------------------------------------
		// Components
		//--------------------------------------------
		BindControl<Components>();
	}
	
	protected override void BindEvents()
	{
		base.BindEvents();

		// Button_Select calls NoSelect, which clears the flag, and Button_NoSelect calls Select,
		// which sets it.
		BindEvent<UIButton>(Components.Button_Select, this.NoSelect);
		BindEvent<UIButton>(Components.Button_NoSelect, this.Select);
	}
	
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		info = obj[1] as GridItem_AircraftInfo;

		// The kind is padded to two digits, so kind 7 gives the sprite name "07".
		GetControl<UISprite>(Components.Sprite_Level).spriteName = string.Format("{0:D2}", info.m_iAircraftKind);
		SetText(Components.Label_Name2, string.Format("{0}", info.strName));

		if (GetControl<UISprite>(Components.Sprite_Ship) != null)
		{
			// A three-digit pad, so kind 7 gives "Ship_007".
			string strSpriteO = "Ship_" + info.m_iAircraftKind.ToString("d3");
			SetSprite(Components.Sprite_Ship, string.Format(strSpriteO), false);
		}

		if (GetControl<UILabel>(Components.Label_ConditionNum) != null)
		{
			// The three lines are maxLodage, a fixed 0 and durability; for example 3, 0 and 120
			// give "3\n0\n120".
			GetControl<UILabel>(Components.Label_ConditionNum).text = string.Format("{0}\n{1}\n{2}", info.maxLodage, 0, info.durability);
		}

		// Every bind starts with waitFieldCommand false.
		NoSelect();
	}

	public GridItem_AircraftInfo GetInfo()
	{
		return info;
	}

	public void Select()
	{
		info.waitFieldCommand = true;
	}

	public void NoSelect()
	{
		Info.waitFieldCommand = false;
	}

	public void SetGlow(bool pState)
	{
		// The glow is shown or hidden through the sprite's enabled flag. Nothing happens when the
		// sprite is absent.
		if( GetControl<UISprite>(Components.Fx_Sprite_Glow) != null )
			GetControl<UISprite>(Components.Fx_Sprite_Glow).enabled = pState;
	}
}
