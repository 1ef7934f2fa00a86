/*
 * Lists stored ships in an InfinityGrid. Init adds GridItem_ShipCaveOrganization to the grid's
 * item template and starts the grid with an empty data list. Open clears the current territory
 * object, Show scrolls to the first item, and CloseProcess removes every row. Effect instances
 * registered through AddEffect are released one kind at a time by ReleaseEffect, or all at once
 * through FXManager in Close_End. Ship-name and freight changes are forwarded to the grid's rows.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using Datas;
using ScrollGrid;
using ValtaNix;


public class CaveStorageDlg : UIForm
{
	public enum Components 
	{
		Label_Title,
		Grid_Ship,
		Button_Return,
	}

	private InfinityGrid _GridShip;
	List<RecycleManager.Stock> _listEffects = new List<RecycleManager.Stock>();

	public override void Init()
	{
		base.Init();
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_CAVE_STORAGE_SHIP_LIST"));
		_GridShip = this.GetControl<InfinityGrid>(Components.Grid_Ship);
		
		var prefab = _GridShip._serializeInfo.item;
		// The component goes on the template, so rows built from it carry it; the template itself
		// is kept inactive.
		prefab.AddComponent<GridItem_ShipCaveOrganization>();
		prefab.SetActive(false);
		
		var _itemDataList = new List<object>();
		_GridShip.Init(_itemDataList, prefab);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
	}

	public override void Open()
	{
		base.Open();		
		User.Instance.onChangeShipName += OnChangeShipName;
		if(TerritoryObjectController.CurTerritoryObjectController != null)
		{
			TerritoryObjectController.CurTerritoryObjectController = null;
		}
	}
	
	public override void Show()
	{
		base.Show();	
		// Every Show scrolls back to the first item.
		_GridShip.CenterOnTarget(0);
	}

	public void CloseUI()
	{
		UIFormManager.Instance.CloseUIForm<CaveStorageDlg>("CaveStorageDlg");
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		User.Instance.onChangeShipName -= OnChangeShipName;

		for(int i = 0; i < _listEffects.Count; ++i)
		{
			RecycleManager.Stock stock = _listEffects[i];
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)Recycler.KindId.GetSubKind(Recycler.RecycleType.FX, stock._kind),  stock._go);
		}
		_listEffects.Clear();
	}

	public override void CloseProcess()
	{
		base.CloseProcess();		
		_GridShip.RemoveRange(0, _GridShip._dataManager._TotalDataCount);
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}

	public void AddEffect(int i_kind, GameObject i_go)
	{
		var stock = new RecycleManager.Stock(); 
		stock._kind = i_kind;
		stock._go = i_go;
		_listEffects.Add(stock);
	}

	public void ReleaseEffect(int i_kind)
	{
		// Releases and removes only the first entry of the given kind, then breaks so iteration
		// stops on the changed list. Two entries of kind 5 need two calls.
		for(int i = 0; i < _listEffects.Count; ++i)
		{
			RecycleManager.Stock stock = _listEffects[i];
			if(stock._kind == i_kind)
			{
				FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)stock._kind, stock._go);
				_listEffects.Remove(stock);
				break;
			}
		}
	}

	/////////////////////////////////////////////////////////////////////////////////////////////////////////

	public void UpdateData()
	{
		if(gameObject.activeInHierarchy == false || Visible == false)	// 부모창이 활성화되어 있는 상태에서만 데이터를 갱신한다.
			return;

		UpdateShipFreight();
	}
	
	public void UpdateShipFreight()
	{
		GridItem_ShipCaveOrganizationInfo gridInfo = null;
		// Updates the data entry of every row first, then each live row object, skipping null
		// slots and objects without the component.
		for(int i = 0; i < _GridShip._dataManager._TotalDataList.Count; ++i) {
			gridInfo = _GridShip._dataManager._TotalDataList[i] as GridItem_ShipCaveOrganizationInfo;
			gridInfo.UpdateShipFreight();
		}
		
		GridItem_ShipCaveOrganization gridItem = null;
		for(int i = 0; i < _GridShip._rollingObjManager.RollingObjList.Count; ++i) {
			if(_GridShip._rollingObjManager.RollingObjList[i] == null)
				continue;
			gridItem = _GridShip._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ShipCaveOrganization>();
			if(gridItem == null)
				continue;
			gridItem.UpdateShipFreight();
		}
	}

	/////////////////////////////////////////////////////////////////////////////////////////////////////////

	void HidePrevCaveShipUI()
	{
		UIFormManager.Instance.CloseUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg");

		UIFormManager.Instance.CloseUIForm<ShipColorDlg>("ShipColor_Dlg");

		UIFormManager.Instance.CloseUIForm<CaveDetailShipDlg>("CaveDetailShipDlg");
	}

	public void SetShipCaveInfo()
	{
	}
	
	public void OpenCrewOrganizationDlg(long shipUID)
	{
		TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(shipUID);
		// Only records the ship's controller as current; the next Open clears it again.
		TerritoryObjectController.CurTerritoryObjectController = shipController;
	}

	GridItem_ShipCaveOrganization FindGridItem(long shipUID)
	{
		return null;
	}

	void ClearGrid()
	{
		_GridShip.RemoveRange(0, _GridShip._dataManager._TotalDataCount);
	}

	public void OnClick_Return()
	{
		Close();
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}

	public void AllItemHideExtension(int iSrcIndex)
	{
		if (_GridShip._rollingObjManager.RollingObjList.Count == 0)
			return;

		// Hides the extension window on every live row except the one whose shipIndex equals
		// iSrcIndex.
		foreach (ScrollGrid.RollingObject item in _GridShip._rollingObjManager.RollingObjList)
		{
			if (item == null)
				continue;

			GridItem_ShipCaveOrganization gridItem = item._obj.GetComponent<GridItem_ShipCaveOrganization>();
			if (gridItem != null && gridItem.Info != null)
				if (gridItem.Info.shipIndex != iSrcIndex)
					gridItem.HideExtensionWindow();
		}
	}

	public void UpdateGridItemInfo(long lShipID)
	{
	}

	void OnChangeShipName(long shipid, string shipname)
	{
		// Only live row objects are searched, and it stops at the first one whose UID matches.
		foreach(var item in _GridShip._rollingObjManager.RollingObjList)
		{
			if(item == null)
				continue;

			var shipItemExtension = item._obj.GetComponent<GridItem_ShipCaveOrganization>();
			if(shipItemExtension != null && shipItemExtension.Info != null && shipItemExtension.Info.shipUID == shipid)
			{
				shipItemExtension.UpdateShipName(shipname);
				break;
			}
		}
	}
}
