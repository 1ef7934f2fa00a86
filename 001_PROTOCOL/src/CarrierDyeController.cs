/*
 * Applies a sail paint scheme to the renderers in sailObjs, and switches the aircraft display
 * objects on the carrier. SetOriginMaterial snapshots each sail material once into
 * m_originMaterialList. InitMaterial puts fresh copies of those snapshots back on the sails.
 * SetPattern stores type, pattern and mask in mData, then SetTexture turns them into textures from
 * the SAssetCarrierDye singleton and writes them to each sail material. ShowCarrierOnAircraft
 * works apart from the dye path and only toggles GameObjects.
 */
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarrierDyeController : MonoBehaviour
{
	public GameObject[] sailObjs;

	/// <summary>
	/// Created on the first SetPattern call and reused after that through SetData.
	/// </summary>
	private CarrierDyeData mData;

	private bool m_bSetOriginMaterial;

	/// <summary>
	/// Holds one entry per sailObjs slot, with null where the slot or its renderer is missing, so
	/// index i always matches sailObjs[i].
	/// </summary>
	private List<Material> m_originMaterialList = new List<Material>();

	public GameObject[] m_FieldAircraftObjects;

	public List<GameObject> m_FieldAircraftObjectsType0 = new List<GameObject>();

	public List<GameObject> m_FieldAircraftObjectsType1 = new List<GameObject>();

	public List<GameObject> m_FieldAircraftObjectsType2 = new List<GameObject>();

	public List<GameObject> m_FieldAircraftObjectsType3 = new List<GameObject>();

	/// <summary>
	/// Built once by InitObjectType; the array index is the aircraft level (0 to 3) that
	/// ShowCarrierOnAircraft computes.
	/// </summary>
	private List<GameObject>[] m_FieldAircraftObjectTypes;

	private bool m_InitObjectType;

	private void Awake()
	{
	}

	internal void InitShipDye()
	{
		// Restoring fresh material copies first means the zero pattern below is written onto
		// unpainted materials, not onto the previous scheme.
		InitMaterial();
		SetPattern(0u, 0u, 0);
	}

	public void SetPattern(ref PROTOCOL.COMMON.CARRIER_SAIL_PAINTING data)
	{
		if (data == null)
		{
			return;
		}
		// A null argument is ignored, so the current scheme stays on the sails.
		SetPattern(data.carrierType, data.carrierPattern, data.carrierMask);
	}

	public void SetPattern(ref CARRIER_SAIL_PAINTING_INFO data)
	{
		if (data == null)
		{
			return;
		}
		SetPattern(data.CType, data.CPattern, data.CMask);
	}

	private void SetPattern(uint carrierType, uint carrierPattern, ushort carrierMask)
	{
		// The snapshot must be taken before any texture is written, or the painted state would be
		// saved as the original.
		if (!m_bSetOriginMaterial)
		{
			SetOriginMaterial();
		}
		if (mData == null)
		{
			mData = new CarrierDyeData(carrierType, carrierPattern, carrierMask);
		}
		else
		{
			mData.SetData(carrierType, carrierPattern, carrierMask);
		}
		SetTexture();
	}

	private void SetTexture()
	{
		SAssetCarrierDye sAssetCarrierDye = SAssetCarrierDye.Instance();
		// These defaults are used when the type is neither 0 nor 1, or when no pattern index is
		// set.
		TextureBlendPair textureBlendPair = sAssetCarrierDye.nullTexture;
		TextureOffset textureOffset = sAssetCarrierDye.nullMask;
		switch (mData.Type)
		{
		case 0:
			// Pattern indices are 1-based and 0 means none. For example, PatternIndex 3 reads
			// preset 2, which supplies both pattern and mask.
			if (mData.PatternIndex != 0)
			{
				textureBlendPair = sAssetCarrierDye.GetNormalPreset((int)(mData.PatternIndex - 1)).PatternTex;
				textureOffset = sAssetCarrierDye.GetNormalPreset((int)(mData.PatternIndex - 1)).MaskTex;
			}
			break;
		case 1:
			if (mData.PatternIndex != 0)
			{
				textureBlendPair = sAssetCarrierDye.GetCustomPatternTexture((int)(mData.PatternIndex - 1));
			}
			// A custom mask is applied only when a custom pattern is also chosen. A mask with
			// pattern 0 keeps nullMask.
			if (mData.MaskIndex != 0 && mData.PatternIndex != 0)
			{
				textureOffset = sAssetCarrierDye.GetCustomMaskTexture(mData.MaskIndex - 1);
			}
			break;
		}
		for (int i = 0; i < sailObjs.Length; i++)
		{
			if (!(sailObjs[i] != null))
			{
				continue;
			}
			Renderer sailRenderer = sailObjs[i].GetComponent<Renderer>();
			if (sailRenderer == null)
			{
				continue;
			}
			// Reading Renderer.material gives this renderer its own material instance, so these
			// writes do not touch other objects that share the asset.
			Material material = sailRenderer.material;
			if (material == null)
			{
				continue;
			}
			// A null pair or offset leaves that shader property as it was.
			if (textureBlendPair != null)
			{
				material.SetTexture("_PatternTex", textureBlendPair.MainTex);
				material.SetFloat("_PBlend", textureBlendPair.blend);
			}
			if (textureOffset != null)
			{
				material.SetTexture("_MaskTex1", textureOffset.MainTex);
				material.SetTextureScale("_MaskTex1", textureOffset.Tiling);
				material.SetTextureOffset("_MaskTex1", textureOffset.Offset);
			}
		}
	}

	public void InitMaterial()
	{
		if (!m_bSetOriginMaterial)
		{
			SetOriginMaterial();
		}
		for (int i = 0; i < sailObjs.Length; i++)
		{
			if (!(sailObjs[i] != null))
			{
				continue;
			}
			Renderer sailRenderer = sailObjs[i].GetComponent<Renderer>();
			if (sailRenderer == null)
			{
				continue;
			}
			// The count check covers sails added to the array after the snapshot was taken.
			if (m_originMaterialList.Count > i && m_originMaterialList[i] != null)
			{
				// A new copy is assigned so later texture writes never alter the stored snapshot.
				sailRenderer.material = new Material(m_originMaterialList[i]);
			}
		}
	}

	public void SetOriginMaterial()
	{
		// The snapshot is taken only once. Materials changed later are not captured again.
		if (m_bSetOriginMaterial)
		{
			return;
		}
		m_originMaterialList.Clear();
		for (int i = 0; i < sailObjs.Length; i++)
		{
			if (!(sailObjs[i] != null))
			{
				m_originMaterialList.Add(null);
				continue;
			}
			Renderer sailRenderer = sailObjs[i].GetComponent<Renderer>();
			if (!(sailRenderer == null))
			{
				// A copy is stored instead of a reference, so later edits to the live material
				// leave the original intact.
				Material originCopy = new Material(sailRenderer.material);
				m_originMaterialList.Add(originCopy);
			}
			else
			{
				m_originMaterialList.Add(null);
			}
		}
		m_bSetOriginMaterial = true;
	}

	public void SetDestroyMaterial()
	{
		if (!m_bSetOriginMaterial)
		{
			SetOriginMaterial();
		}
		string materialPath = "Assets/Bundles/Char/Carrier/Materials/Carrier_00_U_LOD0.mat";
		// When the load returns null, the sails keep their current materials.
		Material mat = Assets.Bundles.Load<Material>(materialPath);
		for (int i = 0; i < sailObjs.Length; i++)
		{
			if (!(sailObjs[i] != null))
			{
				continue;
			}
			Renderer sailRenderer = sailObjs[i].GetComponent<Renderer>();
			if (!(sailRenderer == null))
			{
				if (mat != null)
				{
					sailRenderer.material = mat;
				}
				continue;
			}
		}
	}

	private void InitObjectType()
	{
		if (m_InitObjectType)
		{
			return;
		}
		// The list order defines the level mapping: level 0 uses Type0, and so on up to level 3
		// with Type3.
		m_FieldAircraftObjectTypes = new List<GameObject>[4]
		{
			m_FieldAircraftObjectsType0,
			m_FieldAircraftObjectsType1,
			m_FieldAircraftObjectsType2,
			m_FieldAircraftObjectsType3
		};
		m_InitObjectType = true;
	}

	public void ShowCarrierOnAircraft(long lCarrierID)
	{
		InitObjectType();
		// Only the user's own carrier shows a fill level. Any other carrier id turns on every
		// aircraft object.
		if (lCarrierID == NrTSingleton<User>.Instance.CARRIERID)
		{
			int carrierOnAircraftCount = NrTSingleton<User>.Instance.GetCarrierOnAircraftCount(NrTSingleton<User>.Instance.CARRIERID);
			int aircraftLevel = 0;
			if (carrierOnAircraftCount > 0)
			{
				Datas.CarrierInfoData carrierInfoData = Datas.CarrierInfo.Find(NrTSingleton<User>.Instance.GetCarrierInfoMySelf().m_iCarrierKind);
				// Worked example: a SpecSquadronCapacity of 10 gives a capacity of 40. Then 15
				// aircraft gives 0.375 and level 1, 30 gives 0.75 and level 2, and 36 gives 0.9
				// and level 3. Zero aircraft stays at level 0.
				int aircraftCapacity = carrierInfoData.SpecSquadronCapacity * 4;
				float loadRatio = carrierOnAircraftCount / (float)aircraftCapacity;
				if (loadRatio < 0.4f)
				{
					aircraftLevel = 1;
				}
				else if ((double)loadRatio < 0.9)
				{
					aircraftLevel = 2;
				}
				else
				{
					aircraftLevel = 3;
				}
			}
			// Everything is hidden first, so only the chosen level's list is visible afterwards.
			for (int i = 0; i < m_FieldAircraftObjects.Length; i++)
			{
				if (m_FieldAircraftObjects[i] != null)
				{
					m_FieldAircraftObjects[i].SetActive(false);
				}
			}
			if (aircraftLevel >= m_FieldAircraftObjectTypes.Length)
			{
				return;
			}
			List<GameObject> levelObjects = m_FieldAircraftObjectTypes[aircraftLevel];
			for (int j = 0; j < levelObjects.Count; j++)
			{
				levelObjects[j].SetActive(true);
			}
		}
		else
		{
			for (int k = 0; k < m_FieldAircraftObjects.Length; k++)
			{
				if (m_FieldAircraftObjects[k] != null)
				{
					m_FieldAircraftObjects[k].SetActive(true);
				}
			}
		}
	}
}
