/*
 * Holds carrier dye textures. Normal presets pair a pattern texture and its blend weight with a
 * mask texture and its offset and tiling; the custom arrays hold patterns and masks separately.
 * The index getters map out-of-range indices to 0.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[SerializeField]
public class TextureOffset 
{
    public Texture MainTex;
    public Vector2 Offset;
    /// <summary>
    /// A default tiling of one leaves the mask unscaled.
    /// </summary>
    public Vector2 Tiling = Vector2.one;
}


[System.Serializable]
[SerializeField]
public class TextureBlendPair
{
    public Texture MainTex;
    /// <summary>
    /// New entries start at an even 0.5 blend.
    /// </summary>
    public float blend = 0.5f;
}

// 함정 출격로그 군단화면에서 보여줄 diffuse & 마스크 텍스처 2개를 쌍으로 갖는다.
[System.Serializable]
[SerializeField]
public class SAssetCarrierNormalPreset
{
	public TextureBlendPair PatternTex;
    public TextureOffset MaskTex;
}

[System.Serializable]
[SerializeField]
public class SAssetCarrierCustomItem
{
    public TextureBlendPair[] PatternTex;
    public TextureOffset[] MaskTex;
}

// 에셋번들에 텍스처를 올려놓고 배열을 담은 SAssetCarrierDye 에셋을 만든다. 코드는 에셋을 참조해 사용한다.
public class SAssetCarrierDye : ScriptableObject
{
    static SAssetCarrierDye instance = null;

    [SerializeField]
    public TextureBlendPair nullTexture;

    [SerializeField]
    public TextureOffset nullMask;

	// 일반염색재료는 함정만 제공한다.
	[SerializeField]
	private List<SAssetCarrierNormalPreset> normalCamos = new List<SAssetCarrierNormalPreset>();

    [SerializeField]
    private SAssetCarrierCustomItem customCamos;


    /// <summary>
    /// Loads on the first call and caches the asset in a static field.
    /// </summary>
    public static SAssetCarrierDye Instance()
    {
        if (instance == null)
            instance = Assets.Bundles.Load<SAssetCarrierDye>("Assets/Bundles/Main/ScriptableObject/SAssetCarrierDye.asset");
        return instance;
    }

	public int NormalPresetCount
	{
		get { return normalCamos.Count; }
	}

	public SAssetCarrierNormalPreset GetNormalPreset(int index)
	{
		// With 5 presets, index 7 or -1 becomes 0. An empty list still throws
		// ArgumentOutOfRangeException at index 0.
		if (index < 0 || normalCamos.Count <= index)
			index = 0;
		return normalCamos[index];
	}

 
    #region Custom Camo Texture
    public int CustomPatternCount
    {
        get
        {
            // Reads the serialized array directly, so the counts follow whatever the asset holds.
            return customCamos.PatternTex.Length;
        }
    }

    public int CustomMaskCount
    {
        get
        {
            return customCamos.MaskTex.Length;
        }
    }

    public TextureOffset GetCustomMaskTexture(int index)
    {
        // Masks and patterns are clamped separately, so the two arrays may differ in length.
        if (index < 0 || customCamos.MaskTex.Length <= index)
            index = 0;
        return customCamos.MaskTex[index];
    }

    public TextureBlendPair GetCustomPatternTexture(int index)
    {
        if (index < 0 || customCamos.PatternTex.Length <= index)
            index = 0;
        return customCamos.PatternTex[index];
    }

    #endregion
}
