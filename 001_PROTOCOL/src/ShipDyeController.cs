/*
 * Paints a ship's sails by writing pattern textures, colors, a pattern amount and a tile scale
 * into the material of each object in sailObjs. Every input form is reduced to a type, a 1-based
 * pattern index, a 1-based color index and a percent scale: protocol structs, another controller
 * or a random choice. These are applied in the order texture, color, scale. The type picks between
 * the NORMAL and FIGURE sets held by SAssetShipDye, and index 0 means no pattern or no tint. The
 * applied values are kept in mType, mPattern, mColor and mScale so another controller can copy
 * them.
 */
using System;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;


public class ShipDyeController : MonoBehaviour 
{    
    /// <summary>
    /// Each entry with a Renderer gets its own material instance through Renderer.material; null
    /// entries and entries without a Renderer are skipped by every setter.
    /// </summary>
    public GameObject[]                     sailObjs;
        
    /// <summary>
    /// Last applied dye type; set by SetShipPattern and SetRandom, not by the public SetTexture or
    /// SetColor.
    /// </summary>
    [SerializeField]  uint                             mType;
    [SerializeField]  uint                             mPattern;
    [SerializeField]  ushort                           mColor;
    /// <summary>
    /// Scale in percent, 100 meaning a tile value of 1.0.
    /// </summary>
    [SerializeField]  uint                             mScale;


    /// <summary>
    /// Reassigned for every renderer visited, so after a loop it holds the last sail's material.
    /// </summary>
    [HideInInspector] Material mat = null;

	// 여러매쉬에 필요한 내용들
    public uint  ShipType
    {
        get
        {
            return mType;
        }
    }
    public uint ShipPattern
    {
        get
        {
            return mPattern;
        }
    }    
    public ushort ShipColor
    {
        get
        {
            return mColor;
        }
    }
    public uint ShipScale
    {
        get
        {
            return mScale;
        }
    }
    /// <summary>
    /// Becomes true on the first SetShipPattern call so the default applied from Awake does not
    /// overwrite a pattern set earlier.
    /// </summary>
    bool isSetPattern = false;

    void Awake()
    {
        InitShipDye();	//index가 사용되지 않는다.
    }

    public void InitShipDye(int shipIndex = 0)
    {
        if (!isSetPattern)
        {
            // Default: type 0, no pattern, no color, scale 100 percent.
            SetShipPattern(0, 0, 0, 100);
        }
    }
    
    public void SetShipPattern(ref SHIP_SAIL_PAINTING_INFO info)
    {
        SetShipPattern(info.SType, info.SPatternIndex, info.SColorIndex, info.SScale);
    }
    public void SetShipPattern(ref SHIP_SAIL_PAINTING copyShip)
    {
        SetShipPattern(copyShip.mShipType, copyShip.mShipPattern, copyShip.mShipColor, copyShip.mShipScale);
    }
    public void SetShipPattern(ref ShipDyeController copyShip)
    {
        SetShipPattern(copyShip.ShipType, copyShip.ShipPattern, copyShip.ShipColor, copyShip.ShipScale);
    }
    internal void SetShipPattern(ref CARRIER_SAIL_PAINTING data)
    {
        // Carrier data has no scale, so 100 percent is used, and its mask value is passed as the
        // color index.
        SetShipPattern(data.carrierType, data.carrierPattern, data.carrierMask, 100);
    }
    internal void SetShipPattern(ref CombatShipSailPainting data)
    {
        SetShipPattern(data.ShipType, data.ShipPattern, data.ShipColor, data.ShipScale);
    }

    void SetShipPattern( uint type, uint pattern, ushort sideColor, uint scale)
    {
        // Set before applying so an InitShipDye that runs afterwards keeps this pattern.
        isSetPattern = true;

        mType = type;
        SetTexture(type, pattern);
        SetColor(type, sideColor);
        SetScaleInt(type, scale);
    }

    public void SetTexture(uint type, uint patternIndex)
    {
        // Types other than NORMAL and FIGURE fall through, leaving textures and mPattern
        // unchanged.
        switch((ShipDyeEditUI.PatternType)type)
        {
            case ShipDyeEditUI.PatternType.NORMAL:
                SetNormalTexture(patternIndex);//패턴
                break;
            case ShipDyeEditUI.PatternType.FIGURE:
                SetCustomTexture(patternIndex);//피규어
                break;
        }
    }

    private void SetNormalTexture(uint pIndex)
    {
        if (SAssetShipDye.Instance() == null)
            return;

		Texture mainTex = null;
        Texture mask1Tex = SAssetShipDye.Instance().nullMask;
        Texture cmTex = SAssetShipDye.Instance().nullMask;
        // Pattern indices are 1-based: index 3 reads ListPattern[2], and an index above
        // ListPattern.Length throws. Index 0 keeps a null pattern texture and nullMask for both
        // masks.
        if (pIndex != 0)
        {
            mainTex = SAssetShipDye.Instance().NormalCamoInfo.ListPattern[pIndex - 1].mainTex;
            mask1Tex = SAssetShipDye.Instance().NormalCamoInfo.ListPattern[pIndex - 1].mainMaskTex;
            cmTex = SAssetShipDye.Instance().NormalCamoInfo.ListPattern[pIndex - 1].colorMaskTex;
            SetAmount("_patternAmount", 0.5f);
        }
		else
		{
			// 패턴을 깔지 않음을 위해 증가율을 0으로 한다.
			SetAmount("_patternAmount", 0);
		}

        // Applied in this order for both branches; each call also records pIndex in mPattern.
        SetTextureToModel(pIndex, "_PatternTex",    mainTex);
        SetTextureToModel(pIndex, "_MaskTex1",      mask1Tex);
        SetTextureToModel(pIndex, "_CMTex",         cmTex);
    }


    void SetCustomTexture(uint pIndex)
    {
        if (SAssetShipDye.Instance() == null)
            return;
        
		Texture mainTex = null;
        Texture mask1Tex =  SAssetShipDye.Instance().nullMask;
        Texture cmTex =     SAssetShipDye.Instance().nullMask;
        if (pIndex != 0)
        {
            mainTex = SAssetShipDye.Instance().CustomCamoInfo.ListPattern[pIndex - 1].mainTex;
            mask1Tex = SAssetShipDye.Instance().CustomCamoInfo.ListPattern[pIndex - 1].mainMaskTex;
            cmTex = SAssetShipDye.Instance().CustomCamoInfo.ListPattern[pIndex - 1].colorMaskTex;
			SetAmount("_patternAmount", 0.5f);
        }
        else
		{
			// 패턴을 깔지 않음을 위해 증가율을 0으로 한다.
			SetAmount("_patternAmount", 0);
		}

        SetTextureToModel(pIndex, "_PatternTex",    mainTex);
        SetTextureToModel(pIndex, "_MaskTex1",      mask1Tex);
        SetTextureToModel(pIndex, "_CMTex",         cmTex);
    }



    //pIndex, shaderTextureName와 같은 shader속성 지명만 다를 뿐 결국 Material의 속성 변경하는 것임.
    void SetTextureToModel(uint pIndex, string shaderTextureName, Texture texture)
    {
        // Every texture setter goes through here, so all sails get the same texture for the
        // property.
        for( int i = 0; i < sailObjs.Length; i++ )
        {
            if (sailObjs[i]==null)
                continue;
            Renderer renderer = sailObjs[i].GetComponent<Renderer>();
            if( renderer == null)
                continue;
            mat = renderer.material;
            if (mat == null)
                continue;
            mat.SetTexture(shaderTextureName, texture);
        }
        
        // Recorded even when no sail had a usable renderer.
        mPattern = pIndex;
    }


    public void SetColor(uint type, ushort colorIndex)
    {
        // Same dispatch as SetTexture; other types leave colors and mColor unchanged.
        switch ((ShipDyeEditUI.PatternType)type)
        {
            case ShipDyeEditUI.PatternType.NORMAL:
                SetNormalColor(colorIndex);//패턴
                break;
            case ShipDyeEditUI.PatternType.FIGURE:
                SetCustomColor(colorIndex);//피규어
                break;
        }
    }

    public void SetNormalColor(ushort colorIndex)
    {
        if (SAssetShipDye.Instance() == null)
            return;
			
        // With an empty color list nothing changes, not even mColor.
        if (SAssetShipDye.Instance().NormalCamoInfo.ListColor.Length > 0)
        {
            string shaderTextureName = "_BottomColor";
            string shaderTextureName2 = "_PatternColor";
            Color[] listColor = SAssetShipDye.Instance().NormalCamoInfo.ListColor;
            // Both colors are reset to white first; a nonzero index then tints only _BottomColor,
            // e.g. index 2 uses ListColor[1], and _PatternColor stays white.
            SetColorToModel(colorIndex, shaderTextureName,  Color.white);
            SetColorToModel(colorIndex, shaderTextureName2, Color.white); 
            if (colorIndex != 0)
            {
                SetColorToModel(colorIndex, shaderTextureName, SAssetShipDye.Instance().NormalCamoInfo.ListColor[colorIndex-1]);
            }
        }
    }
    
    public void SetCustomColor(ushort colorIndex)
    {
        if (SAssetShipDye.Instance() == null)
            return;

        if (SAssetShipDye.Instance().CustomCamoInfo.ListColor.Length > 0)
        {
            string shaderTextureName = "_CMColor";
            string shaderTextureName2 = "_BottomColor";
            Color[] listColor = SAssetShipDye.Instance().CustomCamoInfo.ListColor;

            // Unlike the normal set, a nonzero index here tints both _CMColor and _BottomColor
            // with the same list entry.
            SetColorToModel(colorIndex, shaderTextureName, Color.white);
            SetColorToModel(colorIndex, shaderTextureName2, Color.white);
            if (colorIndex != 0)
            {
                SetColorToModel(colorIndex, shaderTextureName,  SAssetShipDye.Instance().CustomCamoInfo.ListColor[colorIndex-1]);
				SetColorToModel(colorIndex, shaderTextureName2,  SAssetShipDye.Instance().CustomCamoInfo.ListColor[colorIndex-1]);
            }
        }
    }


    void SetColorToModel(ushort colorIndex, string shaderTextureName, Color color)
    {
        for (int i = 0; i < sailObjs.Length; i++)
        {
            if (sailObjs[i] == null)
                continue;
            Renderer renderer = sailObjs[i].GetComponent<Renderer>();
            if (renderer == null)
                continue;
            mat = renderer.material;
            if (mat == null)
                continue;
            mat.SetColor(shaderTextureName, color);
        }

        mColor = colorIndex;
    }





    void SetScaleInt(uint type, uint scale)
    {
        // Scale arrives as a percent; 0 is treated as 100, and 150 becomes a tile value of 1.5.
        if (scale == 0u)
            scale = 100u;
        SetScale(type, scale / 100f);
    }
    public void SetScale(uint type, float scale)
    {    
        // Values are clamped to 1 through 2: 2.5 becomes 2 and mScale 200, while 0.5 becomes 1 and
        // mScale 100.
        if (scale < 1f || scale > 2f) 
            scale = Mathf.Clamp(scale, 1f, 2f);
        
        for (int i = 0; i < sailObjs.Length; i++)
        {
            if (sailObjs[i] == null)
                continue;
            Renderer renderer = sailObjs[i].GetComponent<Renderer>();
            if (renderer == null)
                continue;
            mat = renderer.material;
            if (mat == null)
                continue;
            mat.SetFloat("_PTile", scale);
        }

        mScale = (uint)(scale * 100f);
        

    }

    /// <summary>
    /// Writes one float property on every sail material; used for _patternAmount, 0.5 with a
    /// pattern and 0 without.
    /// </summary>
    void SetAmount(string _property, float _amount)
    {
        for (int i = 0; i < sailObjs.Length; i++)
        {
            if (sailObjs[i] == null)
                continue;
            Renderer renderer = sailObjs[i].GetComponent<Renderer>();
            if (renderer == null)
                continue;
            mat = renderer.material;
            if (mat == null)
                continue;
            mat.SetFloat(_property, _amount);
        }
    }

	// 언제나 새로운 상태로 설정해야한다.
	internal void SetRandom(ref SHIP_SAIL_PAINTING type)
	{
        // Without the dye asset instance nothing is randomized and the struct is left as it was.
        if (SAssetShipDye.Instance() == null)
			return;

		var p_pattern	= 0u;
		var p_color		= (ushort)0;

		switch (type.mShipType)
		{
			// Random.Range with int arguments excludes the upper bound, so NORMAL picks a pattern
			// from 1 to ListPattern.Length and keeps color 0. FIGURE also picks a color from 0 to
			// ListColor.Length, where 0 means untinted.
			case (uint)ShipDyeEditUI.PatternType.NORMAL:				p_pattern = (uint)UnityEngine.Random.Range(1, SAssetShipDye.Instance().NormalCamoInfo.ListPattern.Length + 1); break;
			case (uint)ShipDyeEditUI.PatternType.FIGURE:	p_pattern = (uint)UnityEngine.Random.Range(1, SAssetShipDye.Instance().CustomCamoInfo.ListPattern.Length + 1); p_color = (ushort)UnityEngine.Random.Range(0, SAssetShipDye.Instance().CustomCamoInfo.ListColor.Length	+ 1); break;
		// Any other type returns before touching the struct or the sails.
		default:
			return;
		}

		// Written back through ref, so the caller's struct holds the chosen values.
		type.mShipPattern	= p_pattern;
		type.mShipColor		= p_color;
		type.mShipScale		= 100;

		mType = type.mShipType;
		SetTexture(type.mShipType, type.mShipPattern);
		SetColor(type.mShipType, type.mShipColor);
		// Scale comes from the struct's ShipScaleToShader after mShipScale was set to 100.
		SetScale(type.mShipType, type.ShipScaleToShader); 
	}
}
