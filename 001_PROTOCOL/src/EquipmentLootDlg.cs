/*
 * Lists plundered equipment entries in a scrolling grid, earliest completion first, and shows the
 * player's gold with feedback when it changes. Callers fill the list through InitList and AddItem,
 * then Open or UpdateMainUI rebuilds the grid rows from it. Open subscribes to user resource
 * changes and Close unsubscribes, so gold changes while the dialog is open drive the label and box
 * animations in ResourceChange. RemoveItem drops one entry by equipment id, rebuilds the grid and
 * closes the dialog once nothing is left. The gold box effect is acquired on the first update and
 * returned to the FX pool in Close_End.
 */
using ValtaNix;
using PROTOCOL;
using ScrollGrid;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentLootDlg : UIForm
{
	/// <summary>
	/// Data source given to the grid in InitGrid; SetGridList refills it with one
	/// GridItem_PlunderEquipInfo per entry of _infoList.
	/// </summary>
	private List<object> listGridItem = new List<object>();

	/// <summary>
	/// Raw entries from InitList and AddItem. Close clears them, so they must be added again before
	/// the next Open.
	/// </summary>
	private List<PROTOCOL.COMMON.PLUNDER_EQUIP_INFO> _infoList = new List<PROTOCOL.COMMON.PLUNDER_EQUIP_INFO>();

	private InfinityGrid _grid;

	private GameObject _goldBoxEffect;

	public enum Components
	{
		Button_Return,
		Label_Cash,
		Resource_Gold,
		Sprite_Goldbox,
		Button_Gold,
		Grid_ItemList,
		GridItem_ItemList
	}

	public EquipmentLootDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_grid = GetControl<InfinityGrid>(Components.Grid_ItemList);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Return);
		BindEvent<UIButton>(Components.Button_Gold, Click_Gold);
	}

	public override void Init()
	{
		base.Init();
		InitGrid();
	}

	public override void Open()
	{
		base.Open();
		// The handler is added before the first draw, and Close removes the same handler.
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
		UpdateMainUI();
		// Scrolls back to the first row after the grid has been rebuilt.
		_grid.JumpOnTarget(0, false, true);
	}

	public override void Close()
	{
		base.Close();
		_infoList.Clear();
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
		PublicUIMethod.CheckShowMainUI(this);
	}

	public override void Close_End()
	{
		base.Close_End();
		ClearGridItem();
		_infoList.Clear();
		// The pooled effect is released here, so the next UpdateMainUI acquires a new one.
		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_FX_BOX_IDLE, _goldBoxEffect);
			_goldBoxEffect = null;
		}
	}

	public void InitList()
	{
		_infoList.Clear();
	}

	public void AddItem(PROTOCOL.COMMON.PLUNDER_EQUIP_INFO item)
	{
		_infoList.Add(item);
	}

	public void UpdateMainUI()
	{
		SetText(Components.Label_Cash, $"{PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.Gold)}");
		// The grid is emptied before SetGridList rebuilds it from _infoList.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		SetGridList();
		SetText(Components.Label_Cash, $"{PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.Gold)}");
		// The idle effect on the gold box is acquired only while none is held, so repeated updates
		// do not stack effects.
		if (null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_FX_BOX_IDLE, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject, false, -1);
		}
	}

	private void Click_Gold()
	{
		// Requests the gold shop list, tagged with the gold button as the entry route.
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void InitGrid()
	{
		if (_grid == null)
		{
			return;
		}
		// Prepares the serialized template row: it is renamed, given the GridItem_ItemList
		// component and hidden, then handed to Init together with listGridItem.
		_grid._serializeInfo.item.name = "GridItem_ItemList";
		_grid._serializeInfo.item.AddComponent<GridItem_ItemList>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(listGridItem, _grid._serializeInfo.item);
	}

	public void RemoveItem(long equipId)
	{
		for (int i = 0; i < _infoList.Count; i++)
		{
			PROTOCOL.COMMON.PLUNDER_EQUIP_INFO info = _infoList[i];
			// Null entries are skipped. Only the first entry whose equipment id matches is
			// removed, and the loop stops there because the list has changed.
			if (info == null)
			{
				continue;
			}
			if (info._EquipItem._id == equipId)
			{
				_infoList.Remove(info);
				break;
			}
		}
		// The grid is rebuilt even when nothing matched. Removing the only entry of a one-item
		// list leaves Count at 0, so the dialog closes.
		UpdateMainUI();
		if (_infoList.Count == 0)
		{
			Close();
		}
	}

	private void ClearGridItem()
	{
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	private void SetGridList()
	{
		listGridItem.Clear();
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		GridItem_PlunderEquipInfo data = null;
		// Sorts by COMPLETETIME in ascending order, so an entry completing at 100 comes before one
		// at 250.
		_infoList.Sort(delegate(PROTOCOL.COMMON.PLUNDER_EQUIP_INFO e1, PROTOCOL.COMMON.PLUNDER_EQUIP_INFO e2)
		{
			long completeTime = e1.COMPLETETIME;
			return completeTime.CompareTo(e2.COMPLETETIME);
		});
		foreach (PROTOCOL.COMMON.PLUNDER_EQUIP_INFO item in _infoList)
		{
			// Guild nick and user name pass through TKString.NEWString before being stored in the
			// row data.
			data = new GridItem_PlunderEquipInfo(TKString.NEWString(item.AttackerGuildNick), TKString.NEWString(item.AttackerUserName), item.WorkID, item.VALUE1, item.UserID, item.CellX, item.CellY, item.STARTTIME, item.COMPLETETIME, item._EquipItem, true, 0);
			listGridItem.Add(data);
		}
		_grid.InsertRange(0, listGridItem);
	}

	private void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{
		// Scales to the given factor over the given time, then plays the same tween backwards to
		// return to the start size.
		TweenScale twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
		twscale.SetOnFinished(delegate
		{
			twscale.PlayReverse();
		});
	}

	public void ResourceChange(long goldChanged)
	{
		GameObject resource_gold = null;
		GameObject goldBox = null;
		long goldDelta = 0L;
		resource_gold = GetGameObject(Components.Resource_Gold);
		goldBox = GetGameObject(Components.Sprite_Goldbox);
		goldDelta = goldChanged;
		// Only a gain plays the plus-gold effect, anchored on the gold button.
		if (goldDelta > 0)
		{
			FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_FX_PLUS_GOLD, GetGameObject(Components.Button_Gold).gameObject, default(Vector3), null, null, 0, true, 0f, -1, true);
		}
		if (goldDelta != 0)
		{
			// Any nonzero change pulses the gold box to 1.5 times its size over 0.2 seconds and
			// back.
			ItweenScaleOutIn(goldBox, 1.5f, 0.2f);
			if ((bool)resource_gold)
			{
				Animator anim = resource_gold.GetComponent<Animator>();
				// The object is switched off and on and its animator rebound, so the plus or minus
				// clip starts from the beginning.
				resource_gold.SetActive(value: false);
				resource_gold.SetActive(value: true);
				UILabel label = resource_gold.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();
				if (goldDelta > 0)
				{
					if (anim != null)
					{
						anim.Rebind();
						anim.Play("MainTopResources_Plus", 0);
					}
					// Gains get a leading plus sign in green; losses show the unitized value as
					// returned, in red.
					label.text = $"+{PublicUIMethod.GetUnitizedString(goldDelta)}";
					label.color = Color.green;
				}
				else
				{
					if (anim != null)
					{
						anim.Rebind();
						anim.Play("MainTopResources_Minus", 0);
					}
					label.text = $"{PublicUIMethod.GetUnitizedString(goldDelta)}";
					label.color = Color.red;
				}
			}
		}
	}

	private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		// Only gold changes react, and they use the change amount rather than the new total.
		if (resourceType != DEFINE.GameDefine.eRESOURCE_TYPE.GOLD)
		{
			return;
		}
		ResourceChange(changedValue);
	}

	/// <summary>
	/// Only the rows currently made for the grid are checked, and only the first match is disabled.
	/// </summary>
	public void InvalidObtainButton(long equipId)
	{
		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
		{
			GridItem_ItemList gridItem_ItemList = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ItemList>();
			if (gridItem_ItemList == null || gridItem_ItemList._info == null)
			{
				continue;
			}
			if (gridItem_ItemList._info._equipitem._id == equipId)
			{
				gridItem_ItemList.InvalidObtainButton();
				break;
			}
		}
	}
}
