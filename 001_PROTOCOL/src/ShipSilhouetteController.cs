using UnityEngine;
using System.Collections.Generic;
using System;

// 실루엣 : 업그레이드중인 대상에 대해서 실루엣을 낸다.
//			부품중에 하나가 업그레이드중이면, 실루엣을 못내는 부품들에 대해서 실루엣 쉐이더를 넣고, 업그레이드중인 부품은 원래 쉐이더로 구성한다.
public class ShipSilhouetteController : MonoBehaviour {

	public int					upgradePart;			// 0=모두다, 1~4=포문~최종포문
	public List<ObjData>		objData;
	
	public Color	innerColor	= new Vector4(0.00f, 1.00f, 0.54f, 1.00f);// 초록색
	public Color	rimColor	= new Vector4(0.03f, 0.48f, 1.00f, 1.00f);// 파란색
	public int		layerIndex	= 21; // Hangar 19, 한시적 19, 21 사용가능
	
	Shader					silShader;
	Shader[]				orgShaders;				// 원래 쉐이더
	int[]					orgLayers;				// 원래 레이어
	Material				mat;

	int						oldIndex = 0;
	
	[Serializable]
	public struct ObjData
	{
		public GameObject	obj;					// 부유체에 대한 오브젝트
		public bool			isChangeLayer;			// ObjData obj는 실루엣 쉐이더를 사용하는 오브젝트인데 한시적으로 layerIndex를 변경가능한가? 
	}

	/// <summary>
	/// Caches each part's original layer and material shader so UpgradePart can restore them. A
	/// null part disables this component. The shader must be in the build, or Shader.Find returns
	/// null.
	/// </summary>
	void Awake()
	{
		silShader = Shader.Find("COF/FX/NMFX_Add_Rim");

		orgShaders = new Shader[objData.Count];
		orgLayers = new int[objData.Count];
        

        for (int i=0; i < objData.Count; i++)
		{
			if (objData[i].obj == null)
			{
				this.enabled = false;
			}
			else
			{
				orgLayers[i] = objData[i].obj.layer;

				mat = objData[i].obj.GetComponent<Renderer>().material;
				orgShaders[i] = mat.shader;		// mat.shader == renderer.sharedMaterial
			}
		}

	}

	// 캔버스 상단 부대정보를 통해서 실루엣 기능이 활성화 되고 이 컴포넌트를 작동시킴.
	public void UpgradePart(int partIndex)	// 0=모두다, 1~4=포문~최종포문
	{
		// 0 restores every part's original shader and layer.
		if (partIndex == 0)
		{
			for (int i=0; i < objData.Count; i++)
			{
				mat = objData[i].obj.GetComponent<Renderer>().material;
				mat.shader = orgShaders[i];		// mat.shader == renderer.sharedMaterial

				objData[i].obj.layer = orgLayers[i];
			}

			return;
		}
		
		// partIndex is compared with the list position, so for any nonzero partIndex the entry at
		// position 0 is silhouetted. The matching part keeps its own shader and may move to
		// layerIndex. All other parts get the rim shader and their original layer.
		for (int i=0; i < objData.Count; i++)
		{
			mat = objData[i].obj.GetComponent<Renderer>().material;

			if (i == partIndex)
			{
				mat.shader = orgShaders[i];		// mat.shader == renderer.sharedMaterial
				if (objData[i].isChangeLayer == true)
				{
					objData[i].obj.layer = layerIndex;
				}
			}
			else
			{
				mat.shader = silShader;

				mat.SetColor("_InnerColor", innerColor);
				mat.SetColor("_RimColor", rimColor);
				
				// ObjData.obj.layer가 변하지 않았기 때문에 바로 복귀시켜놓는다.
				objData[i].obj.layer = orgLayers[i];
			}
		}

		// 파츠 업그레이드로 부터 실루엣을 넣울려면 계속 활성화가 되어잇어야 하기때문
	}
}
