/*
 * Shows one dye choice in a grid cell through two display slots, each pairing a color-tinted
 * sprite with a texture, and only one of the pair is enabled at a time. SetGridData reads the
 * row's SailGridItemInfo and routes it by Asset (ship or carrier) and TypeTab (normal or custom)
 * to a branch that fills a slot from the dye asset tables. ImageIndex is one-based into those
 * tables, and 0 means no dye.
 */
using UnityEngine;

public class GridItem_SailImage : InfinityGridItem
{
	#region Components
	public enum Components
	{
		Sprite_Color_01 = 0,
		Sprite_Color_02,
		Texture_01,
		Texture_02,
	}
	#endregion

	public SailGridItemInfo info;




	UISprite[] imageSprites = new UISprite[2];
	UITexture[] imageTextures = new UITexture[2];

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

		// The enum order gives the pairing: slot i takes sprite (Components)i and texture
		// (Components)(2 + i), so slot 1 gets Sprite_Color_02 and Texture_02.
		for( int i = 0; i < imageSprites.Length ; ++i )
		{
			imageSprites[i] = GetControl<UISprite>((Components)i );
			imageTextures[i] = GetControl<UITexture>((Components)(2 + i) );
		}
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}
		
	public override void SetGridData (object[] obj)
	{
		base.SetGridData (obj);

		info = obj[1] as SailGridItemInfo;

		SetInfo( info );
	}

	public int GetInfoIndex()
	{
		return info.ImageIndex;
	}

	void SetInfo( SailGridItemInfo info )
	{
		// Asset values other than 0 and 1 leave the controls as they were.
		switch( info.Asset )
		{
		case 0:
			SetInfo_Ship(info.TypeTab);
			break;
		case 1:
			SetInfo_Carrier(info.TypeTab);
			break;
		}
	}

	void SetInfo_Ship( uint tab )
	{
		switch( tab )
		{
		case 0:
			// ImageIndex 0 clears both slots. Otherwise the list index is ImageIndex - 1, so
			// ImageIndex 3 reads entry 2. Slot 0 sets a pattern texture, and any other Slot sets a
			// mask color that is shown in slot 1.
			if( info.ImageIndex == 0 )
			{
				SetTexture( 0, null);
				SetMaskColor( 1, Color.white );
			}
			else if( info.Slot == 0)
				SetTexture( 0, SAssetShipDye.Instance().NormalCamoInfo.ListPattern[info.ImageIndex-1].mainTex );
			else
				SetMaskColor( 1, SAssetShipDye.Instance().NormalCamoInfo.ListColor[info.ImageIndex-1] );
			break;
		
		case 1:
			if( info.ImageIndex == 0)
			{
				SetTexture( 0, null);
				SetMaskColor( 1, Color.white );
			}
			else if( info.Slot == 0)
				SetTexture( 0, SAssetShipDye.Instance().CustomCamoInfo.ListPattern[info.ImageIndex-1].mainTex );
			else
				SetMaskColor( 1, SAssetShipDye.Instance().CustomCamoInfo.ListColor[info.ImageIndex-1] );
			break;
		}
	}

	void SetInfo_Carrier( uint tab )
	{
		switch( tab )
		{
		case 0: // 일반
			// Here info.Slot is also the display slot, so it must be 0 or 1 to fit the two-element
			// arrays. Slot 0 shows the preset's pattern texture and slot 1 shows its mask texture.
			if( info.ImageIndex == 0 )
				SetTexture( info.Slot, null );
			else if( info.Slot == 0 )
				SetTexture( info.Slot, SAssetCarrierDye.Instance().GetNormalPreset( info.ImageIndex - 1 ).PatternTex.MainTex );
			else
				SetTexture( info.Slot, SAssetCarrierDye.Instance().GetNormalPreset( info.ImageIndex - 1 ).MaskTex.MainTex );
			break;
			
		case 1: // 커스텀
			if( info.ImageIndex == 0 )
				SetTexture( info.Slot, null );
			else if( info.Slot == 0 )
				SetTexture( info.Slot, SAssetCarrierDye.Instance().GetCustomPatternTexture( info.ImageIndex - 1 ).MainTex );
			else
				SetTexture( info.Slot, SAssetCarrierDye.Instance().GetCustomMaskTexture( info.ImageIndex - 1 ).MainTex );
			break;
		}
	}

	public void SetTexture( int slot, Texture texture )
	{
		if( imageTextures[slot] == null )
			return;

		// Shows the texture and hides the sprite of the same slot, so the other slot keeps its
		// state.
		imageTextures[slot].enabled = true;
		imageSprites[slot].enabled = false;

		imageTextures[slot].mainTexture = texture;
	}

	public void SetMaskColor( int slot, Color color )
	{
		if( imageSprites[slot] == null )
			return;

		imageTextures[slot].enabled = false;
		imageSprites[slot].enabled = true;

		imageSprites[slot].color = color;
	}

	internal SailGridItemInfo GetInfo ()
	{
		return this.info;
	}

}
