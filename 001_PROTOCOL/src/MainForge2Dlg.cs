/*
 * Runs a forge dialog in which the player picks an item tier from a scrolling grid, chooses a
 * quantity, and starts production either on a timer or at once for gold. Setting_ForItem fills the
 * tier grid through AddItem and jumps to a tier. When a tier is centered, OnCenterCallback resets
 * the maximum count, costs it through Calc_NeedResource and rebuilds the requirement grid through
 * SetGrid_Need_Item. The slider and text input both write CurPurchaseCount and then recompute
 * costs; Calc_NeedResource also enables or grays the two production buttons. Requests go out as
 * FlatBuffers packets, Recv and RecvMissileType start a one-second Update_TimeLeft countdown, and
 * ProduceComplete clears the producing state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DEFINE;
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using ScrollGrid;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// BindUIControls caches customGrid, _GridNeed, the slider, the input and the label colors, and
/// Init and the later handlers use those fields, so BindUIControls has to run before Init.
/// </summary>
public class MainForge2Dlg : UIForm
{
	/// <summary>
	/// Grid of requirement rows, each a GridItem_NeedResourceInfo; SetGrid_Need_Item either
	/// rebuilds it or updates its rows in place.
	/// </summary>
	private InfinityGrid _GridNeed;
	/// <summary>
	/// Although public, Init overwrites this with the need grid's serialized item template.
	/// </summary>
	public GameObject _NeedGridItemPrefab;

	/// <summary>
	/// Grid of tiers whose data are the Forge2GridItemInfo entries built by AddItem; a tier's grid
	/// index is its position in listGridItem.
	/// </summary>
	private InfinityGrid customGrid;
	private UISlider sliderHire;
	private UIInput inputRecurit;

	/// <summary>
	/// Backing list handed to customGrid.Init; AddItem clears and refills it, and CenterOnTarget
	/// indexes it by tier minus one.
	/// </summary>
	private List<object> listGridItem = new List<object>();
	/// <summary>
	/// Handed to _GridNeed.Init only; SetGrid_Need_Item inserts freshly built lists instead of
	/// filling this one.
	/// </summary>
	private List<object> listNeedResourceGridItem = new List<object>();

	public enum ForgeType
	{
		Weapon,
		Cannon
	}

	/// <summary>
	/// Chooses the item kind base, the building kind (22 or 24), the packet type and the sprite
	/// names used throughout the dialog.
	/// </summary>
	public ForgeType eForge{ get; set;}

	/// <summary>
	/// Set only by OnCenterCallback from the centered grid item; cost, grid and owned-count code
	/// reads the tier, kind and unit costs from it.
	/// </summary>
	private Forge2GridItemInfo selectedInfo = null;
	private Forge2GridItem forgeItem = null;
	private BuildingInfoData _NrBuildingDataInfo;
	private TopResourceBar _topResourceBar;

	/// <summary>
	/// Starts at 99 until Update_MaxPurchaseCount replaces it with the building's Value1 after
	/// buffs.
	/// </summary>
	private int MaxPurchaseCount = 99;
	/// <summary>
	/// Set by SetSelectItemKind; while true, AddItem leaves SelectItemKind alone and
	/// Setting_ForItem calls FocusToMakableItem, which clears it again.
	/// </summary>
	private bool IsFocus = false;

	/// <summary>
	/// Paired with OnDisable, so resource and inventory changes reach this dialog only while its
	/// GameObject is enabled.
	/// </summary>
	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add( OnChangeUserResource );
		NrTSingleton<Inventory>.Instance.onUpateItem += Inventory_onUpateItem;
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove( OnChangeUserResource );
		NrTSingleton<Inventory>.Instance.onUpateItem -= Inventory_onUpateItem;
	}

	/// <summary>
	/// Each control is fetched, bound or written through one of these values via GetControl,
	/// BindEvent and SetText.
	/// </summary>
	public enum Components
	{
		Button_Return=0,
		Button_ResourceFood,
		Label_Food,
		Button_ResourceIron,
		Label_Iron,
		Button_ResourceOil,
		Label_Oil,
		Button_ResourceSilver,
		Label_Silver,
		Button_Gold,
		Label_Cash,
		Label_Name,
		Label_Have,
		Label_Description,
		ScrollView,
		Grid_Tier,
		Slider_Hire,
		Input_Recruit,
		Button_ImmProduction,
		Label_ImmProduction,
		Label_GoldNumber,
		Sprite_Gold,
		FX_UI_Button_SpeededUp,
		Button_Production,
		Label_Production,
		Label_Time,
		Sprite_Clock,
		Label_Alarm,
		Button_Sprite_Minus,
		Button_Sprite_Plus,
		Sprite_Item,
		Fx_Sprite_Glow,
		Grid_NeedCondiotion,
		Slider_Timeleft,
		Label_TimeLeft,
		Button_DetailInfo,
	}

	//----< func >----
	public override void BindUIControls()
	{
		base.BindUIControls();

		// Every GetControl below depends on this binding having been done first.
		BindControl<Components>();

		customGrid = GetControl<InfinityGrid>(Components.Grid_Tier);
		_GridNeed = GetControl<InfinityGrid>(Components.Grid_NeedCondiotion);

		sliderHire = GetControl<UISlider>(Components.Slider_Hire);

		inputRecurit = GetControl<UIInput>(Components.Input_Recruit);

		// The original colors are captured here so SetGray_ImmeProduction and SetGray_Production
		// can restore them after graying.
		_goldColor = GetControl<UILabel>(Components.Label_GoldNumber).color;
		_timeColor = GetControl<UILabel>(Components.Label_Time).color;
		_generalColor = GetControl<UILabel>(Components.Label_ImmProduction).color;

		// Reuses a TopResourceBar already on the object and adds one only when none exists, then
		// initializes it with this form's object.
		_topResourceBar = gameObject.GetComponent<TopResourceBar>();
		if(_topResourceBar == null)
		{
			_topResourceBar = gameObject.AddComponent<TopResourceBar>();
		}

		_topResourceBar.Init( gameObject );

		_lblTime = GetControl<UILabel>( Components.Label_Time );
		
		_sliderTimeleft = GetControl<UISlider>( Components.Slider_Timeleft );
		_lblTimeLeft = GetControl<UILabel>( Components.Label_TimeLeft );


		// The input shows 1 as its placeholder text while empty.
		if( null != inputRecurit )
			inputRecurit.defaultText = '1'.ToString();
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
		BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
		BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
		BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
		BindEvent<UIButton>(Components.Button_Gold, OnClick_Gold);
		BindEvent<UIButton>(Components.Button_ImmProduction,OnClick_ImmProduction);
		BindEvent<UIButton>(Components.Button_Production,OnClick_Production);

		BindEvent<UISlider>(Components.Slider_Hire, OnSliderChange);
		if( null != inputRecurit)
		{
			// Pressing Return submits the input, which routes to OnSubmitRecruit.
			inputRecurit.onReturnKey = UIInput.OnReturnKey.Submit;
			EventDelegate.Add( inputRecurit.onSubmit, OnSubmitRecruit );
		}
		
		BindEvent<UIButton>(Components.Button_Sprite_Minus, OnClickMinus);
		BindEvent<UIButton>(Components.Button_Sprite_Plus, OnClickPlus);

		BindEvent<UIButton>(Components.Button_DetailInfo, OnClick_Button_DetailInfo);
	}
	
	public override void Init()
	{
		base.Init();

		// The template is named, given a Forge2GridItem and deactivated before the grid gets it,
		// so the grid's item objects carry the component that OnCenterCallback and
		// SetGlow_AllGridItem look up.
		customGrid._serializeInfo.item.name = "Forge2GridItem";
		customGrid._serializeInfo.item.AddComponent<Forge2GridItem>();
		customGrid._serializeInfo.item.SetActive(false);
		// The center callback is registered before Init so the first centering already reaches
		// OnCenterCallback.
		customGrid.AddOnCenterCallback(OnCenterCallback);
		customGrid.Init(listGridItem, customGrid._serializeInfo.item);

		_NeedGridItemPrefab = _GridNeed._serializeInfo.item;
		_NeedGridItemPrefab.AddComponent<GridItem_NeedResource>();
		_NeedGridItemPrefab.SetActive(false);
		_GridNeed.Init(listNeedResourceGridItem, _NeedGridItemPrefab);
	
        SetText(Components.Label_Name, string.Empty);
        SetText(Components.Label_Description, string.Empty);

	    UpdateSpriteAnchor( Components.Button_DetailInfo );

		SetText(Components.Label_Have, string.Format( NTextManager.Instance.GetText("UI_BARRACK_CURRENT_COUNT_TROOP_FORMAT"), 0));

		// Starting a drag clears every glow; OnCenterCallback turns the glow back on for whichever
		// item ends up centered.
		GetControl<UIScrollViewEx>(Components.ScrollView).onDragStarted = () => 
		{
			SetGlow_AllGridItem(false);
		};

		_topResourceBar.UpdateResource();
	}

	public override void Open()
	{
		base.Open();
		
		// Resource labels are filled once on open; later changes reach the top bar through
		// OnChangeUserResource.
		SetText(Components.Label_Food, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food)));
		SetText(Components.Label_Iron, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron)));
		SetText(Components.Label_Oil, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil)));
		SetText(Components.Label_Silver, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver)));

		SetActive(Components.Label_Alarm, false);

		// The button effect is taken from the FX pool here and given back in Close_End;
		// SetGray_ImmeProduction shows or hides it.
		_buttonEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_BUTTON_Work, GetGameObject(Components.Button_ImmProduction), false);
		
		GetControl<UISprite>( Components.Sprite_Gold ).UpdateAnchors();
	}

	/// <summary>
	/// Item kind the grid should center on; 0 means none chosen. Close_End resets it to 0.
	/// </summary>
	private int SelectItemKind = 0;

	/// <summary>
	/// Looks up the building data for the current building's kind and level and returns before
	/// filling the grid if there is none. It then builds the tiers, picks a tier to jump to, checks
	/// whether the matching factory already has work running, and finally recomputes costs.
	/// </summary>
	public void Setting_ForItem(ForgeType pForge)
	{
		eForge = pForge;

		_NrBuildingDataInfo = BuildingInfo.Find(TerritoryBuildingController.CurBuildingController.BuildingData.kind, TerritoryBuildingController.CurBuildingController.BuildingData.Level);
		if (_NrBuildingDataInfo == null)
		{
			return;
		}

		AddItem();

		// Without an explicit focus, AddItem has left SelectItemKind at the last makable tier it
		// met. Example: tiers 1 to 3 makable and tier 4 not, so the grid jumps to index 2.
		if (IsFocus == false)
		{
			if (dictItemIndex.ContainsKey(SelectItemKind) == true)
			{
				customGrid.JumpOnTarget(dictItemIndex[SelectItemKind], true, true);	
			}
		}
		else
		{
			FocusToMakableItem();	
		}

		// If no tier set SelectItemKind, the grid falls back to its first entry.
		if (SelectItemKind == 0)
		{
			customGrid.JumpOnTarget(0, true, true);
		}

		// 공장 obj를 찾아옴
		TerritoryBuildingController controller = null;
		
		switch( eForge )
		{
			case ForgeType.Weapon:		controller = TerritoryController.Instance.GetBuildingController_ByKind( 22 );	break;
			case ForgeType.Cannon:		controller = TerritoryController.Instance.GetBuildingController_ByKind( 24 );	break;
		}
		
		if( null != controller )
		{
			// The factory's object idx maps to a work key; a positive key with a stored work info
			// means production is already running, so the countdown view replaces the quantity
			// slider.
			long key = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(controller.BuildingData.idx);
			_workinfo = NrTSingleton<Territory>.Instance.GetWorkInfo(key);

			if( 0 < key && null != _workinfo )
			{
				// 리스트에 등록한 WorkInfo 가 있다면 슬라이더 바 감소
				if( null != _sliderTimeleft )
				{
					sliderHire.gameObject.SetActive( false );
					_sliderTimeleft.gameObject.SetActive( true );
				}
				
				// Whole work duration, used by Update_TimeLeft as the denominator of the progress
				// fraction.
				_totalTime = _workinfo.COMPLETETIME - _workinfo.STARTTIME;
				_bIsProducing = true;

				// Cancelling first keeps repeated calls from stacking several one-second timers.
				CancelInvoke("Update_TimeLeft");
				InvokeRepeating("Update_TimeLeft", 0f, 1f);
			}
		}
		
		Calc_NeedResource();
	}

	/// <summary>
	/// Call this before Setting_ForItem so that the grid jumps to the given item kind instead of
	/// the last makable tier.
	/// </summary>
	public void SetSelectItemKind(int selectItemKind)
	{
		SelectItemKind = selectItemKind;
		IsFocus = true;
	}
	
	public override void Close()
	{
		base.Close();
	}
	
	public delegate void CloseCallback();
	public CloseCallback callback = null;
	
	/// <summary>
	/// Runs the close callback once and clears it, returns the button effect to the pool, empties
	/// the requirement grid, forgets the chosen kind and stops the countdown.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();
		
		if (callback != null)
		{
			callback();
			callback = null;
		}
		
		if( _buttonEffect )
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_BUTTON_Work, _buttonEffect);
			_buttonEffect = null;
		}

		_GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);

		SelectItemKind = 0;

		CancelInvoke("Update_TimeLeft");
	}	
	
	public override void CloseProcess()
	{
		base.CloseProcess();
	}

	private GameObject _centerObject = null;
	
	/// <summary>
	/// The order of steps matters: Update_MaxPurchaseCount sets CurPurchaseCount before
	/// Calc_NeedResource multiplies by it, and Calc_NeedResource fills m_requiredResource before
	/// SetGrid_Need_Item reads it. Null objects, objects without a Forge2GridItem and items without
	/// info are ignored.
	/// </summary>
	void OnCenterCallback(GameObject centeredObject)
	{
		if (centeredObject == null)
		{
			return;
		}
			
		forgeItem = centeredObject.GetComponent<Forge2GridItem>();
		if(forgeItem == null)
		{
			return;
		}

		selectedInfo = forgeItem.GetInfo();
		if(selectedInfo == null)
		{
			return;
		}

		Update_MaxPurchaseCount();
		
		Calc_NeedResource(true);

		SetGrid_Need_Item();

		Update_OwnCount(selectedInfo.itemName, NrTSingleton<Inventory>.Instance.GetItemKindNum(selectedInfo.itemKind), selectedInfo.itemInstruction);

		// Only the alarm text is set here; Open hides Label_Alarm and nothing shown makes it
		// visible again.
		if (TerritoryBuildingController.CurBuildingController.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING)
		{
			SetText(Components.Label_Alarm, NTextManager.Instance.GetText("ERROR_NOW_BUILDING"));
		}

		SetGlow_AllGridItem(false);

		centeredObject.GetComponent<Forge2GridItem>().SetGlow(true);

		_centerObject = centeredObject;

		if (null != forgeItem)
		{
			forgeItem.SetGlow(true);
		}

		// Every visible item is first reset to scale one, and then only the centered item is
		// tweened.
		SetInitScaling();
		OnDragFinished();

		if (null != forgeItem)
		{
			SetItemSprite(forgeItem.GetTier());
		}
	}

	/// <summary>
	/// Plays the click sound and starts the centered object's TweenScale with its own configured
	/// duration and target scale; _centerObject must be set before this is called.
	/// </summary>
	void OnDragFinished()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		
		TweenScale tweenScale = _centerObject.GetComponent<TweenScale>();
		TweenScale.Begin(_centerObject, tweenScale.duration, tweenScale.to);
	}

	/// <summary>
	/// Writes the localized name, the owned count with thousands separators and the description,
	/// then re-anchors the detail button to the new text.
	/// </summary>
	void Update_OwnCount(string pItemName, int count, string pItemDesc)
	{
		SetText( Components.Label_Name, NTextManager.Instance.GetText( pItemName ) );
		SetText( Components.Label_Have, string.Format( NTextManager.Instance.GetText( "UI_BARRACK_CURRENT_COUNT_TROOP_FORMAT" ), PublicUIMethod.ThousandSeparateString(count) ) );
		SetText(Components.Label_Description, NTextManager.Instance.GetText(pItemDesc));
		UpdateSpriteAnchor(Components.Button_DetailInfo);
	}
	
	/// <summary>
	/// Moves the slider down by one unit within 1 to MaxPurchaseCount through the shared slider
	/// helper.
	/// </summary>
	void OnClickMinus()
	{
		PublicUIMethod.SliderButtonMinus1( sliderHire, MaxPurchaseCount, CurPurchaseCount );
	}

	void OnClickPlus()
	{
		PublicUIMethod.SliderButtonPlus1( sliderHire, MaxPurchaseCount, CurPurchaseCount );
	}

	/// <summary>
	/// Opens the detail dialog for the centered tier, matching this dialog's forge type; nothing
	/// happens before any tier has been centered.
	/// </summary>
	void OnClick_Button_DetailInfo()
	{
		if (forgeItem == null)
		{
			return;
		}

		if (eForge == ForgeType.Weapon)
		{
			ForgeDetailDlg.OpenForgeDetailDlg(ForgeDetailDlg.ForgeType.Weapon, forgeItem.GetTier());
		}
		else if (eForge == ForgeType.Cannon)
		{
			ForgeDetailDlg.OpenForgeDetailDlg(ForgeDetailDlg.ForgeType.Cannon, forgeItem.GetTier());
		}
	}

	/// <summary>
	/// Quantity to produce. Calc_NeedResource multiplies the unit costs by it, and it is sent in
	/// the request packets.
	/// </summary>
	int CurPurchaseCount = 0;

	/// <summary>
	/// Converts the clamped slider value to a count starting from 1. Costs are recomputed only when
	/// the count actually changes, so repeated events at the same count do nothing.
	/// </summary>
	void OnSliderChange()
	{
		if( null == selectedInfo )
			return;

		sliderHire.value = Mathf.Clamp( sliderHire.value, 0f, 1f );
		int curCount = PublicUIMethod.SliderCountFrom1( sliderHire.value, MaxPurchaseCount );
		
		if( curCount != CurPurchaseCount )
		{	
			PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
			
			CurPurchaseCount = curCount;
			
			Calc_NeedResource();

			// Passing true updates the existing requirement rows in place instead of rebuilding
			// the grid on every slider step.
			SetGrid_Need_Item(true);

			// If the slider converts to more than the maximum, the count is pinned to the maximum
			// and the slider is moved to match.
			if( curCount > MaxPurchaseCount )
			{
				CurPurchaseCount = MaxPurchaseCount;
				sliderHire.value = PublicUIMethod.SliderValueFrom1( CurPurchaseCount, MaxPurchaseCount );
			}

			inputRecurit.value = string.Format( "{0}", CurPurchaseCount );

			GetControl<UISprite>( Components.Sprite_Gold ).UpdateAnchors();
		}
	}

	/// <summary>
	/// Text that does not parse becomes 0. A value that differs from the current count is clamped
	/// into 1..MaxPurchaseCount. Example: with a maximum of 20, typing 50 gives a count of 20,
	/// moves the slider to its end and rewrites the input to 20.
	/// </summary>
	void OnSubmitRecruit()
	{
		int curCount = 0;
		if( int.TryParse( inputRecurit.value, out curCount ) == false )
			curCount = 0;
		
		if( curCount != CurPurchaseCount )
		{
			CurPurchaseCount = Mathf.Clamp( curCount, 1, MaxPurchaseCount );

			inputRecurit.value = string.Format( "{0}", CurPurchaseCount );

			// 상호간의 상태변경
			sliderHire.value = PublicUIMethod.SliderValueFrom1( CurPurchaseCount, MaxPurchaseCount );

			Calc_NeedResource();

			// Unlike the slider path, a typed value rebuilds the requirement grid completely.
			SetGrid_Need_Item();

			if( curCount > MaxPurchaseCount )
			{
				CurPurchaseCount = MaxPurchaseCount;
				sliderHire.value = PublicUIMethod.SliderValueFrom1( CurPurchaseCount, MaxPurchaseCount );
			}

			inputRecurit.value = string.Format( "{0}", CurPurchaseCount );
		}
	}

	/// <summary>
	/// Builds one entry per tier found in ItemInfo for the forge type. Missing tiers are skipped
	/// without using up a position, so Tier is the entry's 1-based grid position. CanMake needs
	/// Tier at most the building's Value0 and the research level met. A positive research key with
	/// no skill node fails, and a key of 0 or less means no research is needed. CanPrevMake applies
	/// the same test to the previous tier.
	/// </summary>
	void AddItem()
	{
		listGridItem.Clear();
		dictItemIndex.Clear();

		// Clears the grid's existing rows before the rebuilt list is inserted.
		customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);

		int startItemKind=0;
		int maxTierNum=0;

		switch(eForge)
		{
			case ForgeType.Weapon:
				startItemKind=31000;
				maxTierNum = 10;
				break;
			
			case ForgeType.Cannon:
				startItemKind=32000;
				maxTierNum = 12;
				break;
		}
		
		Forge2GridItemInfo tierGridInfo = null;
		int DataCount = 1;
		for(int i=1;i<=maxTierNum;++i)
		{
			ItemInfoData tierItemInfo = ItemInfo.Find(startItemKind,i);
			if(tierItemInfo == null)
			{
				continue;
			}
			
			tierGridInfo = new Forge2GridItemInfo(tierItemInfo);
			tierGridInfo.Tier = DataCount;
			tierGridInfo.Type = eForge;

			Skill.Tree.INode node = NrTSingleton<User>.Instance._rsSkillTree.GetNode(tierItemInfo.ResearchCondition.Key);
			if(node == null)
			{
				if (0 < tierItemInfo.ResearchCondition.Key)
				{
					tierGridInfo.CanMake = false;
				}
				else
				{
					// No research is needed here, so only the building limit decides. Example:
					// Value0 = 3 makes tiers 1 to 3 makable.
					tierGridInfo.CanMake = tierGridInfo.Tier <= _NrBuildingDataInfo.Value0;

					if(tierGridInfo.CanMake && IsFocus == false)
					{
						SelectItemKind = tierItemInfo.Kind;
					}	
				}
			}
			else
			{	
				// Example: research needing level 2 against a node at level 1 makes the tier
				// unmakable, whatever Value0 allows.
				tierGridInfo.CanMake = (tierGridInfo.Tier <= _NrBuildingDataInfo.Value0)&&!(node.STOCK._level<tierItemInfo.ResearchCondition.Value);

				if(tierGridInfo.CanMake && IsFocus == false)
				{
					SelectItemKind = tierItemInfo.Kind;
				}
			}
			
			// Tier 1 has no previous tier, so it is compared with itself.
			int prevTier = tierGridInfo.Tier - 1;
			
			if(prevTier < 1)
			{
				prevTier = 1;
			}
			
			ItemInfoData prevItemInfo = ItemInfo.Find(startItemKind, prevTier);
			
			// A tier whose previous item is not found is left out of the grid and the index map,
			// and DataCount does not advance.
			if (prevItemInfo == null)
			{
				continue;
			}
			
			Skill.Tree.INode prevNode = NrTSingleton<User>.Instance._rsSkillTree.GetNode(prevItemInfo.ResearchCondition.Key);
			if(prevNode == null)
			{
				if (0 < prevItemInfo.ResearchCondition.Key)
				{
					tierGridInfo.CanPrevMake = false;
				}
				else
				{
					tierGridInfo.CanPrevMake = prevTier <= _NrBuildingDataInfo.Value0;	
				}
			}
			else
			{
				tierGridInfo.CanPrevMake = (prevTier <= _NrBuildingDataInfo.Value0)&&!(prevNode.STOCK._level<prevItemInfo.ResearchCondition.Value);
			}
			
			listGridItem.Add(tierGridInfo);
			// Maps item kind to grid index for the jumps in Setting_ForItem and
			// FocusToMakableItem; Dictionary.Add throws if two tiers share an item kind.
			dictItemIndex.Add(tierItemInfo.Kind, DataCount - 1);
			DataCount ++;
		}
		
		customGrid.InsertRange(0, listGridItem);
	}

	/// <summary>
	/// Only the grid's live rolling objects are touched; null slots and objects without a
	/// Forge2GridItem are skipped.
	/// </summary>
	private void SetGlow_AllGridItem(bool pState)
	{
		if (customGrid._rollingObjManager.RollingObjList.Count == 0)
		{
			return;
		}

		Forge2GridItem ff = null; 
		
		for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; ++i)
		{
			if (customGrid._rollingObjManager.RollingObjList[i] == null)
			{
				continue;
			}

			ff = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<Forge2GridItem>();
			
			if (ff == null)
			{
				continue;
			}

			ff.SetGlow(pState);
		}
	}

	/// <summary>
	/// Disables each visible item's TweenScale and snaps it back to scale one, so an earlier
	/// scale-up does not persist.
	/// </summary>
	void SetInitScaling()
	{
		if (customGrid._rollingObjManager.RollingObjList.Count == 0)
		{
			return;
		}

		for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; ++i)
		{
			if (customGrid._rollingObjManager.RollingObjList[i] == null)
			{
				continue;
			}

			TweenScale tweenScale = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
			tweenScale.enabled = false;
			customGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// The base maximum is the building's Value1 (0 without building data), and the buff assistant
	/// then raises it for the item's use type. The current count is then set to the maximum, and
	/// the slider and input are synced. Example: Value1 = 50 raised to 60 by a buff puts the slider
	/// at its end with the input showing 60.
	/// </summary>
	void Update_MaxPurchaseCount()
	{
		MaxPurchaseCount = 0;

		if( null != _NrBuildingDataInfo )
		{
			MaxPurchaseCount = ( int )_NrBuildingDataInfo.Value1;
		}
		
		// 버프 적용 (적용된 버프에 따른 생산가능 수량 증대)
		if( null != selectedInfo )
		{
			DEFINE.GameDefine.eITEM_USE_TYPE useType = (DEFINE.GameDefine.eITEM_USE_TYPE)selectedInfo.unitElem.UseType;

			MaxPurchaseCount = ( int )NrTSingleton<BuffAssistant>.Instance.CalcToProduceWeaponCapacity( useType, MaxPurchaseCount );
		}

		// 여기까지 다 정해지면 초기화
		CurPurchaseCount = MaxPurchaseCount;
		sliderHire.value = PublicUIMethod.SliderValueFrom1( CurPurchaseCount, MaxPurchaseCount );
		inputRecurit.value = string.Format( "{0}", CurPurchaseCount );
	}
	
	/// <summary>
	/// One instance is reused; every Calc_NeedResource call overwrites it through Set, and
	/// SetGrid_Need_Item reads it afterward.
	/// </summary>
	BuffAssistant.RequireToProduce m_requiredResource = new BuffAssistant.RequireToProduce();

	/// <summary>
	/// Multiplies each of the five per-unit values by CurPurchaseCount, lets buffs adjust the
	/// totals, then checks Food, Oil, Iron and Silver in that order, keeping the first shortage.
	/// Example: a unit value of 100 with a count of 5 gives 500 before buffs.
	/// </summary>
	void Calc_NeedResource(bool setAvail=false)
	{
		DEFINE.GameDefine.eITEM_USE_TYPE useType = (DEFINE.GameDefine.eITEM_USE_TYPE)selectedInfo.unitElem.UseType;

		// 필요한 자원을 계산
		m_requiredResource.Set(
			selectedInfo.unitElem.Value1 * CurPurchaseCount,
			selectedInfo.unitElem.Value2 * CurPurchaseCount,
			selectedInfo.unitElem.Value3 * CurPurchaseCount,
			selectedInfo.unitElem.Value4 * CurPurchaseCount,
			selectedInfo.unitElem.Value5 * CurPurchaseCount
			);

		NrTSingleton<BuffAssistant>.Instance.CalcToProduceWeapons( useType, ref m_requiredResource );
		
		eRESULT resultType = eRESULT.SUCCESS; // 없는 건 없다

		if( NrTSingleton<User>.Instance.IsEnoughFood( m_requiredResource.Food ) == false )
			resultType = eRESULT.NOT_ENOUGH_FOOD;
		else if( NrTSingleton<User>.Instance.IsEnoughOil( m_requiredResource.Oil ) == false )
			resultType = eRESULT.NOT_ENOUGH_OIL;
		else if( NrTSingleton<User>.Instance.IsEnoughIron( m_requiredResource.Iron ) == false )
			resultType = eRESULT.NOT_ENOUGH_IRON;
		else if( NrTSingleton<User>.Instance.IsEnoughSilver( m_requiredResource.Silver ) == false )
			resultType = eRESULT.NOT_ENOUGH_SILVER;

		// Gold price to produce immediately, computed from the buffed resource totals and time
		// against the user's own assets.
		needImmGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(
			m_requiredResource.Food,
			m_requiredResource.Iron,
			m_requiredResource.Oil,
			m_requiredResource.Silver,
			m_requiredResource.TimeSec );
		
		SetText(Components.Label_Time, string.Format("{0}", System.TimeSpan.FromSeconds(m_requiredResource.timeSec)));
		SetText(Components.Label_GoldNumber, string.Format("{0}", needImmGold));
		
		// While producing, the production button stays enabled and is relabeled, because
		// OnClick_Production then opens acceleration instead of sending a new request.
		if ( _bIsProducing )
		{
			SetGray_Production(false);
			UILabel pLabelSpeedUp = GetControl<UILabel>(Components.Label_Production);
			if(null != pLabelSpeedUp)
			{
				pLabelSpeedUp.text = NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP");
			}
		}
		else
		{
			var pLabel = GetControl<UILabel>(Components.Label_Production);

			if(null != pLabel)
			{
				pLabel.text = NTextManager.Instance.GetText("UI_FORGE_BUTTON_PRODUCE");
			}

			// Otherwise the button is enabled only when every resource is sufficient and the tier
			// is makable.
			if(resultType == eRESULT.SUCCESS && selectedInfo.CanMake)
				SetGray_Production(false);
			else
				SetGray_Production(true);
		}
		
		// The immediate button is grayed while producing, and otherwise needs enough gold and a
		// makable tier.
		if ( _bIsProducing )
		{
			SetGray_ImmeProduction(true);
		}
		else
		{
			if( needImmGold <= NrTSingleton<User>.Instance.Gold && selectedInfo.CanMake)
				SetGray_ImmeProduction(false);
			else
				SetGray_ImmeProduction(true);
		}
	}

	/// <summary>
	/// Waits one frame, converts the 1-based tier to a list index (tier 1 becomes index 0, anything
	/// below is clamped to 0), refreshes the labels from that entry and centers the grid on it.
	/// </summary>
	IEnumerator CenterOnTarget(int pTier)
	{
		yield return null;

		pTier --;

		if(pTier < 0)
		{
			pTier = 0;
		}

		Forge2GridItemInfo info = listGridItem[pTier] as Forge2GridItemInfo;

		if(info != null)
		{
			Update_OwnCount(info.itemName, NrTSingleton<Inventory>.Instance.GetItemKindNum(info.itemKind), info.itemInstruction);
		}

		customGrid.CenterOnTarget(pTier);
	}

	void CloseUIForm()
	{
		UIFormManager.Instance.CloseUIForm<MainForge2Dlg>("MainForge2Dlg");
	}

	Color _goldColor;
	Color _timeColor;
	Color _generalColor;

	GameObject _buttonEffect = null;

	/// <summary>
	/// Set by Calc_NeedResource and compared with the user's gold in OnClick_ImmProduction.
	/// </summary>
	long needImmGold = 0;

	/// <summary>
	/// true disables the button's collider so clicks no longer reach it, grays the sprites and
	/// labels and hides the effect; false restores the colors captured in BindUIControls.
	/// </summary>
	void SetGray_ImmeProduction(bool enable)
	{
		if( _buttonEffect )
			_buttonEffect.SetActive( !enable);
		
		GetControl<BoxCollider>( Components.Button_ImmProduction ).enabled = !enable;
		GetControl<UISprite>( Components.Button_ImmProduction).gray = enable;
		GetControl<UISprite>( Components.Sprite_Gold).gray = enable;
		GetControl<UILabel>( Components.Label_ImmProduction ).color = enable ? Color.gray : _generalColor;
		GetControl<UILabel>( Components.Label_GoldNumber ).color = enable ? Color.gray : _goldColor;
	}

	/// <summary>
	/// Same graying for the timed production button, together with its time label and clock icon.
	/// </summary>
	void SetGray_Production(bool enable)
	{
		GetControl<BoxCollider>( Components.Button_Production ).enabled = !enable;
		GetControl<UISprite>( Components.Button_Production).gray = enable;
		GetControl<UILabel>( Components.Label_Production ).color = enable ? Color.gray : _generalColor;
		GetControl<UILabel>( Components.Label_Time ).color = enable ? Color.gray : _timeColor;
		GetControl<UISprite>( Components.Sprite_Clock ).gray = enable;
	}
		
	void OnClick_Exit()
	{	
		PublicSoundMethod.Play_SelectIcon( AudioManager.ePlayType.FORCE );

		CloseUIForm();
	}

	void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood();
	}

	void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil();
	}

	void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron();
	}

	void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	/// <summary>
	/// Requests the gold shop list from the server, tagged with the gold-button entry route.
	/// </summary>
	private void OnClick_Gold()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ( PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON );
	}

	/// <summary>
	/// Picks the factory controller for this forge type (kind 24 for cannon, otherwise 22) and
	/// ignores the click while producing. Without enough gold it shows a warning; otherwise it
	/// continues only if the territory check for the factory returns true. _bIsProducing is set
	/// before sending, so a second click before the answer returns early. The dialog stays open to
	/// receive the answer.
	/// </summary>
	void OnClick_ImmProduction()
	{
		TerritoryBuildingController factoryController = null;

		if(eForge == ForgeType.Cannon)
		{
			factoryController = TerritoryController.Instance.GetBuildingController_ByKind( 24 );
		}
		else
		{
			factoryController = TerritoryController.Instance.GetBuildingController_ByKind( 22 );
		}

		if ( _bIsProducing )
		{
			return;
		}
		
		if (needImmGold <= NrTSingleton<User>.Instance.Gold)
        {
			if( NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage( factoryController.BuildingData.idx )== false)
			{
				return;
			}

			// 무기
			if( eForge == ForgeType.Weapon)
			{
				_bIsProducing = true;

				// The builder lambda writes the user's current resource and gold totals (not the
				// cost), the item kind, the count, the factory's position and a true flag, which
				// the timed path sends as false.
				NFlatBufferBuilder.SendBytes<GS_COMMAND_SQUADRON_TYPE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_ACK, () =>
				{
					Offset<PROTOCOL.FLATBUFFERS.ASSET> offsetNeed = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(
						NFlatBufferBuilder.FBB,
						NrTSingleton<User>.Instance.Food ,
						NrTSingleton<User>.Instance.Iron ,
						NrTSingleton<User>.Instance.Oil ,
						NrTSingleton<User>.Instance.Silver ,
						NrTSingleton<User>.Instance.Gold );

					Offset<GS_COMMAND_SQUADRON_TYPE_REQ> offsetReq = GS_COMMAND_SQUADRON_TYPE_REQ.CreateGS_COMMAND_SQUADRON_TYPE_REQ(
						NFlatBufferBuilder.FBB,
						( sbyte )GameDefine.eCOMMAND_TYPE.SQUADRONTYPE,
						selectedInfo.itemKind,
						CurPurchaseCount,
						( short )factoryController.BuildingData.posIndex,
						System.Convert.ToSByte( true ),
						selectedInfo.itemKind,
						NrTSingleton<Inventory>.Instance.GetItemNum( selectedInfo.itemKind ),
						offsetNeed );
					
					return offsetReq;
				}, true);
			}
			else if( eForge == ForgeType.Cannon)
			{
				_bIsProducing = true;
					
				NFlatBufferBuilder.SendBytes<GS_COMMAND_MISSILE_TYPE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_MISSILE_TYPE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_MISSILE_TYPE_ACK, () =>
				{
					Offset<PROTOCOL.FLATBUFFERS.ASSET> offsetNeed = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(
						NFlatBufferBuilder.FBB,
						NrTSingleton<User>.Instance.Food ,
						NrTSingleton<User>.Instance.Iron ,
						NrTSingleton<User>.Instance.Oil ,
						NrTSingleton<User>.Instance.Silver ,
						NrTSingleton<User>.Instance.Gold );

					Offset<GS_COMMAND_MISSILE_TYPE_REQ> offsetReq = GS_COMMAND_MISSILE_TYPE_REQ.CreateGS_COMMAND_MISSILE_TYPE_REQ(
						NFlatBufferBuilder.FBB,
						( sbyte )GameDefine.eCOMMAND_TYPE.MISSILETYPE,
						selectedInfo.itemKind,
						CurPurchaseCount,
						( short )factoryController.BuildingData.posIndex,
						System.Convert.ToSByte( true ),
						offsetNeed );
					
					return offsetReq;
				}, true);
			}
        }
        else
        {
			PublicUIMethod.WarningEnoughGold();
			return;
        }
	}
	
	/// <summary>
	/// While producing, a click opens acceleration when work info is known and does nothing else.
	/// Otherwise it sends the timed request for the factory of this forge type and marks
	/// production. The dialog closes whenever a tier is selected, even if the territory check fails
	/// and nothing is sent.
	/// </summary>
	void OnClick_Production()
	{
		if ( _bIsProducing )
		{
			if (_workinfo != null)
			{
				OnClick_Accel();	
			}
			return;
		}

		if(selectedInfo == null)
		{
			return;
		}
		
		TerritoryBuildingController factoryController = null;
		
		if(eForge == ForgeType.Cannon)
		{
			factoryController = TerritoryController.Instance.GetBuildingController_ByKind( 24 );
		}
		else
		{
			factoryController = TerritoryController.Instance.GetBuildingController_ByKind( 22 );
		}
		
		if(NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(factoryController.BuildingData.idx) == true)
		{
			if( eForge == ForgeType.Weapon)
		    {
				NFlatBufferBuilder.SendBytes<GS_COMMAND_SQUADRON_TYPE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_ACK, () =>
				{
                    // This sound plays while the packet is being built, before any answer arrives.
                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_forgeProduce", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

					Offset<PROTOCOL.FLATBUFFERS.ASSET> offsetNeed = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(
						NFlatBufferBuilder.FBB,
						NrTSingleton<User>.Instance.Food ,
						NrTSingleton<User>.Instance.Iron ,
						NrTSingleton<User>.Instance.Oil ,
						NrTSingleton<User>.Instance.Silver ,
						NrTSingleton<User>.Instance.Gold );

					Offset<GS_COMMAND_SQUADRON_TYPE_REQ> offsetReq = GS_COMMAND_SQUADRON_TYPE_REQ.CreateGS_COMMAND_SQUADRON_TYPE_REQ(
						NFlatBufferBuilder.FBB,
						( sbyte )GameDefine.eCOMMAND_TYPE.SQUADRONTYPE,
						selectedInfo.itemKind,
						CurPurchaseCount,
						( short )factoryController.BuildingData.posIndex,
						System.Convert.ToSByte( false ),
						selectedInfo.itemKind,
						NrTSingleton<Inventory>.Instance.GetItemNum( selectedInfo.itemKind ),
						offsetNeed );
					
					return offsetReq;
				}, true);
				
				// 여기서는 패킷 기다릴 필요 없이 딱 닫아준다
				_bIsProducing = true;
			}	
			else if( eForge == ForgeType.Cannon)
			{
				NFlatBufferBuilder.SendBytes<GS_COMMAND_MISSILE_TYPE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_MISSILE_TYPE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_MISSILE_TYPE_ACK, () =>
				{
                    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_forgeProduce", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

					Offset<PROTOCOL.FLATBUFFERS.ASSET> offsetNeed = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(
						NFlatBufferBuilder.FBB,
						NrTSingleton<User>.Instance.Food ,
						NrTSingleton<User>.Instance.Iron ,
						NrTSingleton<User>.Instance.Oil ,
						NrTSingleton<User>.Instance.Silver ,
						NrTSingleton<User>.Instance.Gold );

					Offset<GS_COMMAND_MISSILE_TYPE_REQ> offsetReq = GS_COMMAND_MISSILE_TYPE_REQ.CreateGS_COMMAND_MISSILE_TYPE_REQ(
						NFlatBufferBuilder.FBB,
						( sbyte )GameDefine.eCOMMAND_TYPE.MISSILETYPE,
						selectedInfo.itemKind,
						CurPurchaseCount,
						( short )factoryController.BuildingData.posIndex,
						System.Convert.ToSByte( false ),
						offsetNeed );
					
					return offsetReq;
				}, true);
					
				// 여기서는 패킷 기다릴 필요 없이 딱 닫아준다
				_bIsProducing = true;;
			}
		}
		Close();
	}

	/// <summary>
	/// Resolves the factory's current work and stops on a negative key, missing work info or a work
	/// that cannot be accelerated. The acceleration dialog is opened only if it accepts the
	/// factory's position index, and closed otherwise.
	/// </summary>
	void OnClick_Accel()
	{
		TerritoryBuildingController factoryController = null;
		
		if(eForge == ForgeType.Cannon)
		{
			factoryController = TerritoryController.Instance.GetBuildingController_ByKind( 24 );
		}
		else
		{
			factoryController = TerritoryController.Instance.GetBuildingController_ByKind( 22 );
		}
		
		long key = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(factoryController.BuildingData.idx);

		if (key < 0)
		{
			return;
		}

		WORK_INFO workinfo = NrTSingleton<Territory>.Instance.GetWorkInfo(key);

		if(workinfo == null)
		{
			return;
		}

		_workinfo = workinfo;

		if(PublicUIMethod.canAccelerate(_workinfo.IDX) == false)
		{
			return;
		}
			
		AccelerationDlg acc = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");

		if (null == acc)
		{
			return;
		}

		if (acc.SetBuilding_PosIndex(factoryController.BuildingData.posIndex) == true)
		{
			UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root", true);
		}
		else
		{
			UIFormManager.Instance.CloseUIForm<AccelerationDlg>("AccelerationDlg");
		}	
	}

	/// <summary>
	/// Ignores failed results and commands meant for the other forge type. Work with equal start
	/// and complete times is also ignored, so this path starts a countdown only for timed work.
	/// Otherwise it swaps in the countdown slider and restarts the one-second timer.
	/// </summary>
	public void Recv(GS_COMMAND_ACK pAck, WORK_INFO workinfo)
	{
		if (pAck.Result != 0)
		{
			return;
		}
		
		switch((GameDefine.eCOMMAND_TYPE)workinfo.COMMANDTYPE)
		{
		
			case GameDefine.eCOMMAND_TYPE.SQUADRONTYPE:
				if (eForge != (int)ForgeType.Weapon)
				{
					return ;
				}
				break;
			
			case GameDefine.eCOMMAND_TYPE.MISSILETYPE :
				if (eForge != ForgeType.Cannon)
				{
					return;
				}
				break;
		}

		_workinfo = workinfo;

		if ( null == _workinfo )
		{
			return;
		}

		if ( _workinfo.COMPLETETIME == _workinfo.STARTTIME )
		{
			return ;
		}

		// 슬라이더 바 
		if( null != _sliderTimeleft )
		{
			sliderHire.gameObject.SetActive( false );
			_sliderTimeleft.gameObject.SetActive( true );
		}
		
		_totalTime = _workinfo.COMPLETETIME - _workinfo.STARTTIME;

		CancelInvoke("Update_TimeLeft");
		InvokeRepeating("Update_TimeLeft", 0f, 1f);
	}

	/// <summary>
	/// Cannon-only handler; unlike Recv, it does not check a result code before taking the work
	/// info.
	/// </summary>
	public void RecvMissileType(GS_COMMAND_MISSILE_TYPE_ACK pAck, WORK_INFO workinfo)
	{
		if (eForge != ForgeType.Cannon)
		{
			return;
		}
		
		_workinfo = workinfo;

		if ( null == _workinfo )
		{
			return;
		}

		// Forged at once: the work is over with its answer.
		if ( _workinfo.COMPLETETIME == _workinfo.STARTTIME )
		{
			ProduceComplete(eForge);
			return ;
		}

		// 슬라이더 바 
		if( null != _sliderTimeleft )
		{
			sliderHire.gameObject.SetActive( false );
			_sliderTimeleft.gameObject.SetActive( true );
		}
		
		_totalTime = _workinfo.COMPLETETIME - _workinfo.STARTTIME;

		CancelInvoke("Update_TimeLeft");
		InvokeRepeating("Update_TimeLeft", 0f, 1f);
	}
	
	/// <summary>
	/// Brings back the quantity slider and stops the countdown; _bIsProducing is left unchanged.
	/// </summary>
	public void Hide_AccelerationUI()
	{
		if( null != _sliderTimeleft )
		{
			_sliderTimeleft.gameObject.SetActive( false );
		}

		sliderHire.gameObject.SetActive( true );

		CancelInvoke("Update_TimeLeft");
	}

	/// <summary>
	/// Only a completion for this dialog's forge type is handled. It clears the work state, then
	/// refreshes the maximum, costs, requirement rows and owned count for the selected tier in the
	/// same order as OnCenterCallback.
	/// </summary>
	public void ProduceComplete(ForgeType etype)
	{
		if(etype != eForge)
		{
			return;
		}

		_workinfo = null;
		_bIsProducing = false;
		
		Update_MaxPurchaseCount();
		Calc_NeedResource(true);
		SetGrid_Need_Item();
		Update_OwnCount(selectedInfo.itemName, NrTSingleton<Inventory>.Instance.GetItemKindNum(selectedInfo.itemKind), selectedInfo.itemInstruction);
	}

	/// <summary>
	/// The remaining seconds are floored at 0 and the total at 1, so the division never divides by
	/// zero. Example: a total of 600 with 150 left fills the slider to 0.75. Both time labels show
	/// the same string.
	/// </summary>
	void Update_TimeLeft()
	{
		long leftTime = PublicMethod.leftUTCDueDay( _workinfo.COMPLETETIME );
		
		if( leftTime < 0 )
			leftTime = 0;
		
		if( _totalTime < 1 ) // zero 방지
			_totalTime = 1;
		
		// 슬라이더 값 
		if( null != _sliderTimeleft )
			_sliderTimeleft.value = 1f - leftTime / ( float )_totalTime;
		
		string time = PublicMethod.TimeToString( leftTime );
		
		// 출력되는 숫자 
		if( null != _lblTimeLeft )
			_lblTimeLeft.text = time;
		
		if ( null !=  _lblTime)
			_lblTime.text = time;
	}

	/// <summary>
	/// Set in BindUIControls; the countdown writes the remaining time into this label as well as
	/// into _lblTimeLeft.
	/// </summary>
	UILabel _lblTime;
	
	UISlider _sliderTimeleft;
	UILabel _lblTimeLeft;

	/// <summary>
	/// Work being shown; set from the factory lookup, acceleration or a server answer, and cleared
	/// by ProduceComplete.
	/// </summary>
	WORK_INFO _workinfo;
	long _totalTime = 0;
	bool _bIsProducing = false;

	/// <summary>
	/// Integer quotient of what is owned over what is needed; a need of 0 returns long.MaxValue as
	/// an unlimited count. Example: 1000 owned and 300 needed gives 3.
	/// </summary>
	long CalcCurCount(long needResource, long haveResource)
	{
		if (needResource == 0)
		{
			return long.MaxValue;
		}

		return ( haveResource / needResource );
	}

	/// <summary>
	/// Sprite names pad the tier to three digits, so tier 7 gives forge_007 or forge_Canon_007. The
	/// sprite is grayed when the grid entry at tier minus one cannot be made; an index past the
	/// list leaves the gray state as it was.
	/// </summary>
	void SetItemSprite(int tier)
	{
		switch(eForge)
		{
			case ForgeType.Weapon:
				string atlasName = PublicUIMethod.GetForgeAtalsName(ForgeType.Weapon, tier);
				SetSprite(Components.Sprite_Item,atlasName, string.Format("forge_{0:D3}",tier));
				break;

			case ForgeType.Cannon:
				string cannonAtlasName = PublicUIMethod.GetForgeAtalsName(ForgeType.Cannon, tier);
				SetSprite(Components.Sprite_Item,cannonAtlasName, string.Format("forge_Canon_{0:D3}",tier));
				break;
		}

		int index = tier - 1;
		if (customGrid._dataManager._TotalDataList.Count <= index)
		{
			return;
		}

		Forge2GridItemInfo info = customGrid._dataManager._TotalDataList[index] as Forge2GridItemInfo;

		if (info == null)
		{
			return;
		}

		if(info.CanMake)
		{
			SetSpriteGray(Components.Sprite_Item, false);
		}
		else
		{
			SetSpriteGray(Components.Sprite_Item, true);
		}
	}

	// 자원 변경될 때
	void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		// Forwards the change to the top bar, then recomputes costs and fully rebuilds the
		// requirement rows against the new totals.
		_topResourceBar.OnChangeResources( resourceType, changedValue, totalValue );

		Calc_NeedResource();
		SetGrid_Need_Item();
	}

	void Inventory_onUpateItem(int itemKind, int itemCount)
	{
		// The owned count is refreshed only when the changed item is the selected tier's item.
		if(selectedInfo.itemKind == itemKind)
		{
			Update_OwnCount(selectedInfo.itemName, NrTSingleton<Inventory>.Instance.GetItemKindNum(selectedInfo.itemKind), selectedInfo.itemInstruction);
		}
	}

	Dictionary<int, int> dictItemIndex = new Dictionary<int, int>();

	/// <summary>
	/// Jumps to the requested kind when AddItem indexed it. IsFocus is cleared either way, so the
	/// next Setting_ForItem picks the last makable tier again.
	/// </summary>
	void FocusToMakableItem()
	{
		if (dictItemIndex.ContainsKey(SelectItemKind) == true)
		{
			customGrid.JumpOnTarget( dictItemIndex[SelectItemKind], true, true);
			IsFocus = false;
		}
		else
		{
			IsFocus = false;
		}
	}

	/// <summary>
	/// With false, the grid is rebuilt: a building row if the factory's level is below the level
	/// the tier needs, a research row if the research is not met, then four resource rows. With
	/// true, only the existing resource rows are updated from m_requiredResource.
	/// </summary>
	void SetGrid_Need_Item(bool bSliderChange = false)
	{
		_GridNeed.gameObject.SetActive(true);

		// 24 when the selected item's use type is 1003, otherwise 22; passed to the building and
		// research rows.
		int itemType = 22;
		if (selectedInfo.itemUseType == 1003)
		{
			itemType = 24;
		}

		if (TerritoryBuildingController.CurBuildingController == null)
		{
			return;
		}

		if(TerritoryBuildingController.CurBuildingController.BuildingData == null)
		{
			return;
		}

		if (bSliderChange == false)
		{
			_GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);
			
			List<object> listItem = new List<object>();

			int needFactoryLevel = BuildingInfo.GetLevelForTier(TerritoryBuildingController.CurBuildingController.BuildingData.kind, selectedInfo.Tier);
			bool bIsTier = false;

			// Example: a tier needing level 5 in a factory at level 4 adds the building row.
			if (_NrBuildingDataInfo.Level >= needFactoryLevel)
			{
				bIsTier = true;
			}
			else
			{
				bIsTier = false;
			}

			bool bIsResearch = true;

			// Same research rule as AddItem: a missing node with a positive skill kind fails, and
			// a skill kind of 0 or less passes.
			Skill.Tree.INode node = NrTSingleton<User>.Instance._rsSkillTree.GetNode(selectedInfo.skillkind);
			if (node == null)
			{
				if (0 < selectedInfo.skillkind)
				{
					bIsResearch = false;
				}
			}
			else
			{
				if (node.STOCK._level < selectedInfo.skilllevel)
				{
					bIsResearch = false;
				}
				else
				{
					bIsResearch = true;
				}
			}

			if (bIsTier == false)
			{
				string strText = string.Empty;
				strText = string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), needFactoryLevel, NTextManager.Instance.GetText(_NrBuildingDataInfo.Name));

				string iconName = string.Empty;
				iconName = "icon_building";

				listItem.Add(new GridItem_NeedResourceInfo(iconName, strText, bIsTier, itemType, 0, false, GameDefine.eNEED_RESOURCE_TYPE.TIER, this));
			}

			if (bIsResearch == false)
			{
				Datas.RoyalsocietyUiInfoData needInfo = RoyalsocietyUiInfo.Find(selectedInfo.skillkind);
				listItem.Add(new GridItem_NeedResourceInfo("icon_Reserch", NTextManager.Instance.GetText(needInfo.Name), bIsResearch, itemType, needInfo.Kind, false, GameDefine.eNEED_RESOURCE_TYPE.RESERCH, this));
			}

			// Each resource row shows owned against needed, is checked when owned is at least
			// needed, and carries all four need amounts.
			listItem.Add(new GridItem_NeedResourceInfo("icon_resource_bread", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Food, m_requiredResource.Food), NrTSingleton<User>.Instance.Food >= m_requiredResource.Food, GameDefine.eRESOURCE_TYPE.FOOD, m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver));
			listItem.Add(new GridItem_NeedResourceInfo("icon_resource_iron", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Iron, m_requiredResource.Iron), NrTSingleton<User>.Instance.Iron >= m_requiredResource.Iron, GameDefine.eRESOURCE_TYPE.IRON, m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver));
			listItem.Add(new GridItem_NeedResourceInfo("icon_resource_wood", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Oil, m_requiredResource.Oil), NrTSingleton<User>.Instance.Oil >= m_requiredResource.Oil, GameDefine.eRESOURCE_TYPE.OIL, m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver));
			listItem.Add(new GridItem_NeedResourceInfo("icon_resource_silver", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Silver, m_requiredResource.Silver), NrTSingleton<User>.Instance.Silver >= m_requiredResource.Silver, GameDefine.eRESOURCE_TYPE.SILVER, m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver));
			_GridNeed.InsertRange(0, listItem);
		}
		else
		{
			Update_Need_Item(m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver);
		}
	}

	/// <summary>
	/// Walks the rows already in the grid and rewrites text and check for each row whose _itemKind
	/// equals a resource type value, then lets the row redraw.
	/// </summary>
	void Update_Need_Item(long iFood, long iIron, long iOil, long iSilver)
	{
		for (int i = 0; i < _GridNeed._dataManager._TotalDataCount; ++i )
		{
			GridItem_NeedResourceInfo info = _GridNeed._dataManager._TotalDataList[i] as GridItem_NeedResourceInfo;
			
			if (info == null)
			{
				continue;
			}
			
			if (info._itemKind == (int)GameDefine.eRESOURCE_TYPE.FOOD)
			{
				info._needText = PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Food, iFood);
				info._check = NrTSingleton<User>.Instance.Food >= iFood;
			}
			else if (info._itemKind == (int)GameDefine.eRESOURCE_TYPE.IRON)
			{
				info._needText = PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Iron, iIron);
				info._check = NrTSingleton<User>.Instance.Iron >= iIron;
			}
			else if (info._itemKind == (int)GameDefine.eRESOURCE_TYPE.OIL)
			{
				info._needText = PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Oil, iOil);
				info._check = NrTSingleton<User>.Instance.Oil >= iOil;
			}
			else if (info._itemKind == (int)GameDefine.eRESOURCE_TYPE.SILVER)
			{
				info._needText = PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Silver, iSilver);
				info._check = NrTSingleton<User>.Instance.Silver >= iSilver;
			}

			info.Update();
		}
	}
}
