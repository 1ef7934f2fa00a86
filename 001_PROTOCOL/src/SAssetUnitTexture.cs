using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TexturePair
{
	public Texture mainTexture;
	public Texture alphaTexture;
}

/*
 * 에셋번들 textureBundle_security:security을 SAsset.SAssetUnitTexture.asset안에 배열에 참조시킨다.
 * 코드는 SAssetUnitTexture.asset을 참조해 에셋번들 텍스처 배열을 사용한다.
 * 에셋번들에 텍스처를 추가하려면 Assets/Bundles/Unit/UnitTextures/ 밑에 텍스처를 추가하고
 * SAsset.SAssetUnitTexture.asset의 텍스처 배열에 추가하면 된다.
 */
public class SAssetUnitTexture : ScriptableObject
{
	private static SAssetUnitTexture instance;

    //------------------------------
    public List<Texture> carrierTextures;
    public List<Material> carrierMaterials;

    [System.Serializable]
    public class Ship
    {
        public Texture Background;
        public List<TexturePair> Texture;
    }
    public Ship ShipData;


    public Texture squadronBG;
    public List<TexturePair> squadronTextures;

    public Texture ArmyBG;
    public List<TexturePair> ArmyTextures;
    //------------------------------
    public static SAssetUnitTexture Load()
	{
		if (instance == null)
		{
		    instance = Assets.Bundles.Load<SAssetUnitTexture>("Assets/Bundles/Main/ScriptableObject/SAssetUnitTexture.asset");
		}
		return instance;
	}
}
