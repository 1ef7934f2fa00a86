/*
 * Runs the building-construction picker. On Open it fills an infinite scroll grid with every
 * level-1 building the territory can build, marks the ones whose build conditions are unmet, and
 * jumps to a quest-recommended building or to the first item. Each time the grid centers an item,
 * OnCenterCallback shows a preview model at the clicked empty slot, enables or disables the build
 * button, and updates the name, detail text, glow and scale. Click_Build requests the centered
 * kind at the slot parsed from TerritoryEmptyDummy.CurClickObject and then closes. Close_End
 * undoes the preview, effect, camera and grid contents, and restores the back UI unless
 * SetIgnoreParentDlg was called.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using DEFINE;
using ScrollGrid;
using Recycler;
using ValtaNix;

#region Custom Component Event
public class MainBuildDlg : UIForm
{
	[SerializeField]
	ScrollGrid.InfinityGrid 	_customGrid;
	/// <summary>
	/// Created on the first Open and released in Close_End, so at most one gold-box effect instance
	/// is held at a time.
	/// </summary>
	private GameObject		_goldBoxEffect = null;

	TopResourceBar _topResourceBar = null;
	
	// Selected
	MeshRenderer _beforeRenderer = null;
	/// <summary>
	/// Holds the preview model currently placed for the centered grid item;
	/// Release_TempBuildingObject hands it back to TerritoryController and clears it.
	/// </summary>
	SelectedTempBuilding _selectedTempBuilding = new SelectedTempBuilding();
	public class SelectedTempBuilding
	{
		public GameObject	_buildingObject = null;
		public int 			_kind = 0;
	}

	/// <summary>
	/// Set by SetIgnoreParentDlg and reset on every Open; when true, Close_End skips ShowBackUI.
	/// </summary>
	bool _ignoreParentDlg = false;
	/// <summary>
	/// Taken from the current preview model; it is Reset before the next preview is set up and when
	/// the dialog closes.
	/// </summary>
	CamController_Object _camController = null;

    /// <summary>
    /// Subscribes only while the dialog is enabled, so resource changes reach the top bar only
    /// while it is visible.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }


    // Component ID
    public enum Components
    {   	
		Button_Build,
		Sprite_Background,
		Label_BuildingName,
		Grid_buildingKind,
		Label_Detail,

		Label_Food,
		Label_Iron,
		Label_Oil,
		Label_Silver,

		Button_Return,
		Button_Gold,
		Sprite_Goldbox,
	}

	/// <summary>
	/// Configures the grid's item template before Init, so every recycled cell is a hidden
	/// GridItem_Building; the grid starts empty and is filled in Open.
	/// </summary>
	public override void Init() 
	{
		base.Init();
		_customGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_buildingKind);
		_customGrid._serializeInfo.item.name = "GridItem_Building";
		_customGrid._serializeInfo.item.AddComponent<GridItem_Building>();
		_customGrid._serializeInfo.item.SetActive(false);
		
		_customGrid.AddOnCenterCallback(OnCenterCallback);

		List<object> listdummy = new List<object>();
		
		_customGrid.Init( listdummy, _customGrid._serializeInfo.item, new System.Type[]{} );

		SetText(Components.Label_BuildingName, string.Empty);

		// Runs while the grid is still empty, so it only plays the click sound and returns.
		SetGlow_AllGridItem(false);

		// Reuses an existing TopResourceBar on this object, or adds one, so repeated Init calls
		// never stack components.
		_topResourceBar = gameObject.GetComponent<TopResourceBar>();
		if(_topResourceBar == null)
		{
			_topResourceBar = gameObject.AddComponent<TopResourceBar>();
		}
		_topResourceBar.Init(gameObject);
	}
	
	public override void BindUIControls() 
	{
		BindControl<Components>();
	}
	
	public override void BindUIEvents() 
	{
		BindEvent<UIButton>(Components.Button_Return, Click_Exit);
		BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox); 
		BindEvent<UIButton>(Components.Button_Build, Click_Build);
	}

	void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	void Click_Build(GameObject sender)
	{
		// Drops the preview first so the real building is not shown on top of a leftover preview
		// model.
		Release_TempBuildingObject();
		// With nothing centered there is no kind to build, so only the tutorial guide is reset.
		if(_customGrid.CenterOnChild.centeredObject == null) 
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}

		GridItem_Building curGridItemBuilding = _customGrid.CenterOnChild.centeredObject.GetComponent<GridItem_Building>();
		Process_CreateBuilding(curGridItemBuilding.Info._kind);//건물 타입


		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);
	}

	void OnClick_GoldBox()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	public override void Open()
	{
		base.Open();
		
		// HideBackUI here is paired with ShowBackUI in Close_End.
		PublicUIMethod.HideBackUI();
		_ignoreParentDlg = false;

		// 만약 건설 UI가 열려있다면 닫는다. 
		MainBuildSelectDlg secondDlg = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>("MainBuildSelectDlg", "UI Root");
		// The selection dialog is closed so the two build dialogs are never shown together.
		if(secondDlg.Visible)
			secondDlg.Close();

		GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
		GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
		GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
		GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);


		// Filters the building table: only level-1 rows whose kind the territory can build are
		// listed; isBuild becomes false when the building conditions fail, so the item stays
		// listed but cannot be built.
		List<object> listdummy = new List<object>();
		
		for (int i = 0; i < Datas.BuildingInfo.Length; ++i) 
		{
            Datas.BuildingInfoData info = Datas.BuildingInfo.Get(i);

			if(info.Level != 1)
				continue;
			
			bool isBuild = true;

			// 건설할 수 없으면...continue
			if(NrTSingleton<Territory>.Instance.CanBuild(info.Kind) == false)
				continue;

			// 요구사항을 갖추지 못했다면. isBuild = false
			if (TerritoryController.IsBuildingConditionCheck(info) == false)
				isBuild = false;
			
            if(info.Kind != 1000)
            {
                // 고급화 캐릭터 훈련소는 건설목록에서 제외
                listdummy.Add(new GridItem_BuildingInfo(info.Kind, info.Name, isBuild));
            }  
		}

		// Close_End removes every item, so each Open rebuilds the list from current territory
		// state.
		_customGrid.InsertRange(0, listdummy);

		// 권장건물 위치로 이동
		Quest rQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if(rQuest != null)
		{
			// For either of the two condition kinds checked here, the grid jumps to the building
			// whose kind equals the quest's ConditionValue; if no listed item matches,
			// SetTargetByBuildingKind leaves the position unchanged.
			if(rQuest.ConditionKind == 171 || rQuest.ConditionKind == 350) // 350 건설 조건으로 배치하기
			{
				SetTargetByBuildingKind(rQuest.Info.ConditionValue);
			}
			else
			{
				_customGrid.JumpOnTarget(0);
			}
		}
		else
		{
			_customGrid.JumpOnTarget(0);
		}

		SetInitScaling();

		if(null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(KIND_OBJ.FX_GOLDBOX, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
		}

		PublicUIMethod.CloseAllHeadUI();

		_topResourceBar.UpdateResource();
	}

	public override void Close() 
	{
		base.Close();
	}
	
	public override void Close_End() 
	{
		// Clears the gray flag left on the last lit preview mesh.
		if(_beforeRenderer != null)
			_beforeRenderer.material.SetInt("_IsGray", 0);

		if(null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(KIND_OBJ.FX_GOLDBOX, _goldBoxEffect);
			_goldBoxEffect = null;
		}

		base.Close_End();
		Release_TempBuildingObject();

		PublicUIMethod.OpenAllHeadUI();

		// Removes every data item; the next Open inserts fresh ones at index 0.
		_customGrid.RemoveRange(0, _customGrid._dataManager._TotalDataCount);

		if(_camController)
		{
			_camController.Reset();
			_camController = null;
		}

		if(_ignoreParentDlg) return;

		PublicUIMethod.ShowBackUI();
	}

	public void SetIgnoreParentDlg()
	{
		_ignoreParentDlg = true;
	}

	#region Create Building
	/// <summary>
	/// Builds the slot index from the clicked empty slot's name by dropping its first six
	/// characters, so a name whose seventh character onward reads 12 gives posIndex 12. int.Parse
	/// throws if that remainder is not an integer, and a null CurClickObject throws before anything
	/// is sent.
	/// </summary>
	void Process_CreateBuilding(int kind) // 건물 타입
	{
		TerritoryBuilding newBuilding = new TerritoryBuilding();
		
		newBuilding.kind = kind; // 건물 타입
		string strPos = TerritoryEmptyDummy.CurClickObject.name;
		strPos = strPos.Remove(0,6); // SLOT_X
		newBuilding.posIndex = int.Parse(strPos); // 포지션 인덱스 요청
		newBuilding.Level = 1;

		// The build request is sent only when this check passes; ReqBuildPosIndex is stored and
		// the dialog closes either way.
		if(NrTSingleton<Territory>.Instance.CheckWorkslotForUpgrade(newBuilding.kind, 1))
		{
			NrTSingleton<Territory>.Instance.Send_GS_COMMAND_BUILD_REQ(newBuilding.kind, newBuilding.posIndex, 0);
		}

		TerritoryController.Instance.ReqBuildPosIndex = newBuilding.posIndex;

		Close();

		// Cleared after Close so the same empty slot is not reused by a later open.
		TerritoryEmptyDummy.CurClickObject = null;
	}
	#endregion

	#region CenterOnChild.onCenter Callback
	// CenterOnChild.onCenter Callback

	public void OnCenterCallback(GameObject centeredObject)
	{ 
		// Runs on every centering change; it returns early for a null object or one without
		// GridItem_Building, so any earlier preview stays in place.
		if(centeredObject == null)
			return;

		if(null != _camController)
		{
			_camController.Reset();
		}

		GridItem_Building curGridItemBuilding = centeredObject.GetComponent<GridItem_Building>();
		if(curGridItemBuilding == null)
			return;

		// 건물의 건설여부에 따라 Build버튼 활성화 / 비활성화
		if(curGridItemBuilding.Info._isBuild == false)
		{
			// Disabling the collider blocks clicks on the build button, and the background is
			// grayed to match.
			GetControl<BoxCollider>(Components.Button_Build).enabled = false;
			GetControl<UISprite>(Components.Sprite_Background).gray = true;
 		}
		else
		{
			GetControl<BoxCollider>(Components.Button_Build).enabled = true;
			GetControl<UISprite>(Components.Sprite_Background).gray = false;
		}


		// Selected Temp Building 셋팅
		Release_TempBuildingObject();
		GameObject tempBuildingObj = null;
		// The preview is placed at the clicked empty slot, so CurClickObject must be set before
		// the grid centers an item.
		if(TerritoryController.Instance != null)
			tempBuildingObj = TerritoryController.Instance.ShowBuilding_ForBuildUI(curGridItemBuilding.Info._kind, TerritoryEmptyDummy.CurClickObject.PosIndex);

		if( tempBuildingObj != null)
		{
			_selectedTempBuilding._buildingObject = tempBuildingObj;
			_selectedTempBuilding._kind = curGridItemBuilding.Info._kind;

			// set building name
			UILabel lb_BuildingName = GetControl<UILabel>(Components.Label_BuildingName);
			lb_BuildingName.text = NTextManager.Instance.GetText(curGridItemBuilding.Info._buildingNameKey);


			//건설 모델링
			_camController = tempBuildingObj.GetComponentInChildren<CamController_Object>();

			if(_camController == null)
			{
				NDream.WDebug.FLogError("MainBuildDlg OnCenterCallback() - CamController_Object is null.");
			}
			else
			{
				_camController.Set();
			}

			string lightObjName = string.Empty;

			// Only these four kinds have a named light mesh; for the others the name stays empty
			// and the lookup below normally finds no child.
			switch(curGridItemBuilding.Info._kind)
			{
				case (int)DEFINE.Building_Kind.FARM:
					lightObjName = "T_Farm_01_off";
					break;
				case (int)DEFINE.Building_Kind.SAW_MILL:
					lightObjName = "T_Sawmill_01_off";
					break;
				case (int)DEFINE.Building_Kind.IRON_MINE:
					lightObjName = "T_Ironmine_01_Off";
					break;
				case (int)DEFINE.Building_Kind.SILVER_MINE:
					lightObjName = "T_Silvermine_01_off";
					break;
			}

			Transform child = tempBuildingObj.transform.FindChildRecursive(lightObjName);

			if(child != null)
			{
				MeshRenderer childRenderer = child.GetComponent<MeshRenderer>();
				if(childRenderer != null)
				{
					// Un-grays the previous light mesh so only the current preview can show the
					// gray state.
					if(_beforeRenderer != null)
					{
						_beforeRenderer.material.SetInt("_IsGray", 0);
					}

					// Grayed (1) when the building cannot be built and normal (0) when it can.
					childRenderer.material.SetInt("_IsGray", curGridItemBuilding.Info._isBuild ? 0 : 1);

					_beforeRenderer = childRenderer;
				}
			}
		}

		// Clears the glow on every visible cell before lighting only the centered one.
		SetGlow_AllGridItem(false);
		centeredObject.GetComponent<GridItem_Building>().SetGlow(true);

		SetText(Components.Label_BuildingName, NTextManager.Instance.GetText(curGridItemBuilding.Info._buildingNameKey));

		// Resets all cells to unit scale with their tweens disabled, then replays the centered
		// cell's own tween to its target scale.
		SetInitScaling();

		// TweenScale
		TweenScale curTweenScale = centeredObject.GetComponent<TweenScale>();
		if(null != curTweenScale)
		{
			TweenScale.Begin(centeredObject, curTweenScale.duration, curTweenScale.to);
		}

		// 지을 건물 기본 표시는 기본 상태를 보여주도록 한다.
		BuildingStateDeco stateDeco = tempBuildingObj != null ? tempBuildingObj.gameObject.GetComponentInChildren<BuildingStateDeco>() : null;
		if( stateDeco != null )
		{
			stateDeco.SetNormalStateDeco();
		}
			

		// Building Detail
		List<Datas.BuildingDetailInfoData> detailInfo = Datas.BuildingDetailInfo.Find( curGridItemBuilding.Info._kind );
		// Only the first detail row for the kind is shown; with no rows, the previous detail text
		// stays.
		if(null != detailInfo && 0 < detailInfo.Count )
		{
			SetBuildingDetail(detailInfo[0]);
		}
	}

	/// <summary>
	/// Walks the grid's data list in order, counting every entry including non-building ones, so
	/// the index matches the grid position; it jumps to the first match only.
	/// </summary>
	public void SetTargetByBuildingKind(int buildingKind)
	{
		var enumerator = _customGrid._dataManager._TotalDataList.GetEnumerator();
		int index = -1;

		while(enumerator.MoveNext())
		{
			index++;

			GridItem_BuildingInfo curGridItemBuilding = enumerator.Current as GridItem_BuildingInfo;
			if(curGridItemBuilding == null)
				continue;
			
			if(curGridItemBuilding._kind == buildingKind)
			{
				_customGrid.JumpOnTarget(index);
				break;
			}
		}
	}

	/// <summary>
	/// Safe to call repeatedly; after the first call the held object is null and nothing happens.
	/// </summary>
	void Release_TempBuildingObject()
	{
		if(_selectedTempBuilding._buildingObject != null)
		{
			TerritoryController.Instance.HideBuilding_ForBuildUI(_selectedTempBuilding._kind, _selectedTempBuilding._buildingObject);
			_selectedTempBuilding._buildingObject = null;
		}
	}

	/// <summary>
	/// Works only on the rolling cell objects currently created, not on every data item.
	/// </summary>
	void SetInitScaling()
	{
		if(_customGrid._rollingObjManager.RollingObjList.Count == 0)
			return;
		
		for (int i = 0; i < _customGrid._rollingObjManager.RollingObjList.Count; i++)
		{
			if(_customGrid._rollingObjManager.RollingObjList[i] == null)
				continue;

			TweenScale curTween = _customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();

			if(null != curTween)
			{
				curTween.enabled = false;						
			}

			_customGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
		}
	}

	IEnumerator CenterOnTargetFrame(int index)
	{
		// Waits 0.4 seconds before handing the index to CenterOnTarget.
		yield return YieldInstructionCache.WaitForSeconds(0.4f);

		CenterOnTarget(index);
	}

	IEnumerator CenterOnTarget(int pIndex)
	{
		// Yields one frame before centering the grid on the index.
		yield return null;

		_customGrid.CenterOnTarget( pIndex );
	}
	


	/// <summary>
	/// Also plays the common click sound on every call, even when no cells exist.
	/// </summary>
	void SetGlow_AllGridItem(bool pState)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if(_customGrid._rollingObjManager.RollingObjList.Count == 0)
			return;
		
		GridItem_Building curGridItem = null;

		for (int i = 0; i < _customGrid._rollingObjManager.RollingObjList.Count; i++)
		{
			if(_customGrid._rollingObjManager.RollingObjList[i] == null)
				continue;

			curGridItem = _customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Building>();
			// Returns at the first cell without GridItem_Building, so cells after it keep their
			// glow state.
			if(curGridItem == null)
				return;
			
			curGridItem.SetGlow(pState);
		}
	}
	#endregion

	#region Building Detail

	/// <summary>
	/// A null row leaves the current detail text unchanged.
	/// </summary>
	void SetBuildingDetail(Datas.BuildingDetailInfoData info)
	{
		if(null != info )
		{
			SetText( Components.Label_Detail, NTextManager.Instance.GetText(info.Desc));
		}
	}
	#endregion
}
#endregion
