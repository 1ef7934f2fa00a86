/*
 * Holds ship dye data. Normal and custom camo lists store texture sets and colours; each property
 * exposes only the first entry, or null when its list is empty. InitByResource resets each list to
 * one blank entry, and IsEmpty tests a list chosen by a type code.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[SerializeField]
public class TextureSet
{
	/// <summary>
	/// One pattern set carries a main texture, its mask and a colour mask.
	/// </summary>
	public Texture mainTex;
	public Texture mainMaskTex;
	public Texture colorMaskTex;
}

// 플레이어함선 출격로그 군단화면에서 보여줄 diffuse & 마스크 텍스처 2개를 쌍으로 갖는다.
[System.Serializable]
[SerializeField]
public class SAssetShipCamoItem
{
	// 텍스처패턴, 컬러패턴은 한 셋트이다. TextureSet은 순번이 바뀌지 않음을 보장하고 리스트들의 리스트인 텍스처패턴만 사용한다.
	public TextureSet[] ListPattern;
	public Color[] ListColor;
}

[System.Serializable]
[SerializeField]
public class SAssetShipCustomItem
{
	public TextureSet[] ListPattern;
	public Color[] ListColor;
}

// 에셋번들에 텍스처를 올려놓고 배열을 담은 SAssetShipDye 에셋을 만든다. 코드는 에셋을 참조해 사용한다.
public class SAssetShipDye : ScriptableObject
{
	static SAssetShipDye instance = null;

	[SerializeField]
	public Texture nullTexture;

	[SerializeField]
	public Texture nullMask;

	// 기본01, 기본02, 기본03, ...
	[SerializeField]
	private List<SAssetShipCamoItem> normalCamoInfos = new List<SAssetShipCamoItem>();

	// 주문생산01, 주문생산02, ...
	[SerializeField]
	private List<SAssetShipCustomItem> customCamoInfos = new List<SAssetShipCustomItem>();

	public static SAssetShipDye Instance()
	{
		if (instance == null)
			instance = Assets.Bundles.Load<SAssetShipDye>("Assets/Bundles/Main/ScriptableObject/SAssetShipDye.asset");
		return instance;
	}

	/// <summary>
	/// Only element 0 is exposed; an empty list yields null.
	/// </summary>
	public SAssetShipCamoItem NormalCamoInfo
	{
		get
		{
			if (normalCamoInfos.Count <= 0)
				return null;
			return normalCamoInfos[0];
		}
	}

	public SAssetShipCustomItem CustomCamoInfo
	{
		get
		{
			if (customCamoInfos.Count <= 0)
				return null;
			return customCamoInfos[0];
		}
	}
    
	/// <summary>
	/// Replaces any serialized entries with one new item per list, whose arrays start out null.
	/// </summary>
	public void InitByResource()
	{
		normalCamoInfos.Clear();
		normalCamoInfos.Add(new SAssetShipCamoItem());

		customCamoInfos.Clear();
		customCamoInfos.Add(new SAssetShipCustomItem());
	}

	/// <summary>
	/// Type 0 checks the normal list and 1 the custom list. Any other code counts as empty.
	/// </summary>
	public bool IsEmpty(int type)
	{
		switch(type)
		{
		case 0:
			return normalCamoInfos.Count == 0 ? true : false;
		case 1:
			return customCamoInfos.Count == 0 ? true : false;
		}
		return true;
	}

	/// <summary>
	/// Fills each slot of an existing array with a bundle texture named by fileName plus a
	/// two-digit, 1-based index. For fileName "Camo", slot 0 loads ".../Pattern/Camo01.tga". A
	/// failed load leaves that slot unchanged.
	/// </summary>
	void SetTexture(int shipIndex, ref Texture[] textures, string fileName)
	{
		for (int i = 0; i < textures.Length; ++i) {
			var index = i + 1;
			string path = string.Format( "Assets/Bundles/Char/Ship/Pattern/{0}{1}.tga", fileName, index.ToString("D2") );
			var bundle = Assets.Bundles.Load<Texture>( path );

			if (bundle == null)
				continue;

			textures [i] = bundle;
		}
	}

	/// <summary>
	/// Sets every slot of the given array to white.
	/// </summary>
	void SetColor(int shipIndex, ref Color[] colors)
	{
		for (int i = 0; i < colors.Length; ++i) {
			Color oneColor = Color.white;
			colors [i] = oneColor;
		}
	}
    
}
