/*
 * A grid row that shows a lord portrait picked by image index, with a glow sprite used as a
 * highlight. BindControls caches both sprites and starts with the glow hidden. SetGridData keeps
 * the info from slot 1 and sets the portrait sprite name from its index.
 */
using ValtaNix;
using UnityEngine;

public class GridItem_LordImageInfo
{
	public int _imageIndex = 0;
}

public class GridItem_LordImage : InfinityGridItem
{
    public enum Components
	{
		Fx_Sprite_Glow = 0,
		Sprite_Portrait,    // 로드 아이콘
	}

    UISprite _spGlow;
    UISprite _spImage;

    GridItem_LordImageInfo _info = null;

	public GridItem_LordImage()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

        _spGlow = GetControl<UISprite>(Components.Fx_Sprite_Glow);
        _spImage = GetControl<UISprite>(Components.Sprite_Portrait);

        SetGlow(false);
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

        GridItem_LordImageInfo info = obj[1] as GridItem_LordImageInfo;
        // A null or wrong-typed entry keeps the previous info and portrait.
        if (info == null) return;

        // 값 저장
        _info = info;

        // Set Lord Image
        _spImage.spriteName = UserProfile.Common.GetSmallImageName2(_info._imageIndex);
    }

    /// <summary>
    /// Reads the most recently accepted info, so call it only after SetGridData has bound one.
    /// </summary>
    public int GetImageIndex()
    {
        return _info._imageIndex;
    }

    public void SetGlow(bool i_active)
    {
        // Guards calls made before BindControls has cached the sprite.
        if (null == _spGlow) return;
        _spGlow.gameObject.SetActive(i_active);
    }
}
