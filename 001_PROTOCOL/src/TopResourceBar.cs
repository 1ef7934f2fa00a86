/*
 * Drives the top bar that shows the player's resources. Init finds every label, slider, button and
 * panel under a parent by child name, hooks the buttons to purchase actions and attaches a
 * gold-box effect to the gold button. Once Init has run, each OnEnable subscribes
 * OnChangeResources to the User's resource-change list and OnDisable unsubscribes it. Each change
 * rewrites the label, pops it and plays a plus or minus animation. For non-gold resources, the
 * change also fills a capacity slider from castle-level depot data. OnCallbackBuildingLevelChange
 * shows or hides the oil and silver panels and packs the visible ones leftward from the cash
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Datas;
using PROTOCOL;
using Protocol = DEFINE.GameDefine;
using DG.Tweening;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Arrays are indexed by eRESOURCE_TYPE and sized eRESOURCE_MAX, except the slider array, which has
/// one slot fewer because gold has no gauge. Any entry may be null when its child name was not
/// found.
/// </summary>
public class TopResourceBar : MonoBehaviour
{	
	/// <summary>
	/// Capacity band of a resource against its protected amount and depot cap. It is computed in
	/// OnChangeResources to pick the slider colour.
	/// </summary>
	public enum RESOURCE_STATE
	{
		SAFE,
		SACK,
		MAX,
	}
	
	private GameObject[] _objectResource;
	private UILabel[] _labels;
	private GameObject[] _base;
	private UISlider[] _sliderResource;
	private GameObject _goldEffect;
	private UIButton[] _buttons;
	
	/// <summary>
	/// Static flag, so it applies to every bar. When true, spending gold skips the buy-gold sound
	/// but still animates.
	/// </summary>
	public static bool stopGoldBuySound = false;

	/// <summary>
	/// Set by Init. It keeps OnEnable from subscribing before the arrays exist. Because Init itself
	/// does not subscribe, the bar only listens after an enable that follows Init.
	/// </summary>
	private bool isInit;
	/// <summary>
	/// Effect placed on the gold button in InitControls and handed back to FXManager in OnDestroy.
	/// </summary>
	private GameObject _goldBoxEffect;

	public TopResourceBar() {}

	/// <summary>
	/// These accessors read _base by fixed index rather than by enum. They are used by the
	/// level-change layout.
	/// </summary>
	private GameObject Food
	{
		get 
		{
			return _base[1];
		}
	}

	private GameObject Iron
	{
		get 
		{
			return _base[2];
		}
	}

	private GameObject Oil
	{
		get 
		{
			return _base[3];
		}
	}

	private GameObject Silver
	{
		get 
		{
			return _base[4];
		}
	}

	private GameObject Cash
	{
		get 
		{
			return _base[5];
		}
	}

	/// <summary>
	/// Loop that checks every 1.2 seconds and acquires a gold-box effect under the gold resource
	/// object whenever _goldEffect is null.
	/// </summary>
	private IEnumerator GoldBoxEffect()
	{ 
		while(true)
		{
			if(null == _goldEffect)
			{
				_goldEffect = FXManager.Instance.AcquireInstance((Recycler.KIND_OBJ)Define.OBJ.OTHER_UI_GOLD_BOX_FX, _objectResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD]);
			}
			yield return YieldInstructionCache.WaitForSeconds(1.2f);
		}
	}

	public void OnEnable()
	{
		if(false == isInit)
			return;

		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeResources);
		ResetScale();
	}

	public void OnDisable()
	{
		// Resets scale before unsubscribing, so a label pop cut short by disabling does not leave
		// the label enlarged.
		ResetScale();
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeResources);
	}

	void OnDestroy()
	{
		if(null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)Define.OBJ.OTHER_UI_GOLD_BOX_FX, _goldBoxEffect);
			_goldBoxEffect = null;
		}
	}
	//=========================================================================================================
	// Public Interface

	public void UpdateResource()
	{
		// Refreshes castle data first. Only the five labels are rewritten here; no change
		// animation or slider update happens.
		TerritoryController.Instance.UpdateAllCastleInfo();
		
		RefreshResourceLabel(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD, NrTSingleton<User>.Instance.Food);
		RefreshResourceLabel(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL, NrTSingleton<User>.Instance.Oil);
		RefreshResourceLabel(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON, NrTSingleton<User>.Instance.Iron);
		RefreshResourceLabel(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER, NrTSingleton<User>.Instance.Silver);
		RefreshResourceLabel(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD, NrTSingleton<User>.Instance.Gold);
	}
	/// <summary>
	/// Handler for the User's resource-change event. The label and animation are always updated;
	/// the slider update stops early if the castle's depot or building data is missing for the
	/// current level.
	/// </summary>
	public void OnChangeResources(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		RefreshResourceLabel(resourceType, totalValue);
		ResourceChange(resourceType, changedValue);
		
		// Both lookups use the castle's current build level, so the cap and protected amount
		// follow castle upgrades.
		DepotInfoData baseData = DepotInfo.Find(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind((int)Protocol.eBUILDING_KIND.CASTLE));
		if( null == baseData)
			return;

		BuildingInfoData buildDatas = BuildingInfo.Find((int)Protocol.eBUILDING_KIND.CASTLE, NrTSingleton<Territory>.Instance.GetBuildLevelFromKind((int)Protocol.eBUILDING_KIND.CASTLE));
		if( null == buildDatas )
			return;

		// 사울 본부 부의 따라 증가함
		int buffKind = (int)Protocol.eBUFF_STAT_KIND.AMOUNT_DEPOT_CAPACITY;
		
		// Gold and any type not listed keep safety and maxValue at 0.
		long safety = 0;
		long maxValue = 0;
		switch(resourceType)
		{ 
		// The protected amount starts from the castle building's value: Value0 for food and iron,
		// Value1 for oil, Value2 for silver. It is totalled with the depot-capacity buff, passed
		// through REVISE_REWARD and truncated to int. The cap comes straight from the depot row.
		case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD:		
			safety = (int)PublicMethod.REVISE_REWARD(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(buffKind, buildDatas.Value0)); 
			maxValue = baseData.MaxFood;
			break; 
		case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON:		
			safety = (int)PublicMethod.REVISE_REWARD(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(buffKind, buildDatas.Value0));
			maxValue = baseData.MaxIron; 
			break;
		case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL:		
			safety = (int)PublicMethod.REVISE_REWARD(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(buffKind, buildDatas.Value1)); 
			maxValue = baseData.MaxOil;
			break;
		case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER:	
			safety = (int)PublicMethod.REVISE_REWARD(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(buffKind, buildDatas.Value2)); 
			maxValue = baseData.MaxSilver;
			break;
		}
		// Gold is excluded here, which also keeps the index inside the shorter slider array.
		if((int)resourceType < (int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD)
		{
			// SAFE means at or below the protected amount, SACK means above it but under the cap,
			// and MAX means at or above the cap. Only MAX has a colour of its own.
			RESOURCE_STATE currentStaus;
			if(totalValue <= safety)
				currentStaus = RESOURCE_STATE.SAFE;
			else if(totalValue < maxValue)
				currentStaus = RESOURCE_STATE.SACK;
			else
				currentStaus = RESOURCE_STATE.MAX;

			// Example: total 3000, safety 1000, cap 5000 gives SACK and a slider value of 0.6 with
			// the safe colour. A total of 5000 or more gives MAX and a value of 1 or above.
			float sliderValue = totalValue / (float)maxValue;
            UISlider sliderResource = _sliderResource[(int)resourceType];
            if (sliderResource != null)
            {
                sliderResource.value = sliderValue;
                sliderResource.foregroundWidget.color = currentStaus == RESOURCE_STATE.MAX ? PublicUIMethod.TOP_RESOURCE_MAX_COLOR : PublicUIMethod.TOP_RESOURCE_SAFE_COLOR;
            }
		}
	}
	
	/// <summary>
	/// Must be called before the component is enabled for change events to be received. It also
	/// needs a parent holding the named children.
	/// </summary>
	public void Init(GameObject parent)
	{
		isInit = true;
		
		InitControls(parent);
		InitEvents();
	}
	
	//=========================================================================================================
	// Control

	void InitControls(GameObject parent)
	{
		// Gold's effect object is "Resource_Gold", its label "Label_Cash" and its panel "Cash".
		// The code keys by enum, not by the child names.
		_objectResource = new GameObject[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_MAX];
		_base = new GameObject[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_MAX];
		
		_labels = new UILabel[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_MAX];
		_buttons = new UIButton[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_MAX];
		// 게이지는 게임머니는 해당사항 없음.. -1
		_sliderResource = new UISlider[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_MAX-1];
		
		_objectResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD] 		= GetGameObject(parent, "Resource_Food");
		_objectResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON] 		= GetGameObject(parent, "Resource_Iron");
		_objectResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL] 		= GetGameObject(parent, "Resource_Oil");
		_objectResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER] 	= GetGameObject(parent, "Resource_Silver");	
		_objectResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD] 		= GetGameObject(parent, "Resource_Gold");		
		
		_labels[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD] 	= GetControl<UILabel>(parent, "Label_Food");
		_labels[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON] 	= GetControl<UILabel>(parent, "Label_Iron");
		_labels[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL] 	= GetControl<UILabel>(parent, "Label_Oil");
		_labels[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER] = GetControl<UILabel>(parent, "Label_Silver");
		_labels[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD] 	= GetControl<UILabel>(parent, "Label_Cash");
						
		_base[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD] 	= GetGameObject(parent, "Food");
		_base[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON] 	= GetGameObject(parent, "Iron");
		_base[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL] 		= GetGameObject(parent, "Oil");
		_base[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER] 	= GetGameObject(parent, "Silver");
		_base[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD] 	= GetGameObject(parent, "Cash");
						
		_sliderResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD] 	= GetControl<UISlider>(parent, "Slider_Resource_01");
		_sliderResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON] 	= GetControl<UISlider>(parent, "Slider_Resource_02");
		_sliderResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL] 	= GetControl<UISlider>(parent, "Slider_Resource_03");
		_sliderResource[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER] = GetControl<UISlider>(parent, "Slider_Resource_04");
		
		_buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD] 		= GetControl<UIButton>(parent,"Button_ResourceFood");
		_buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON] 		= GetControl<UIButton>(parent,"Button_ResourceIron");
		_buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL] 		= GetControl<UIButton>(parent,"Button_ResourceOil");
		_buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER] 	= GetControl<UIButton>(parent,"Button_ResourceSilver");
		_buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD] 		= GetControl<UIButton>(parent,"Button_Gold");		
		
		// The effect is acquired once. The guard keeps a repeated Init from stacking a second
		// instance on the gold button.
		if(null == _goldBoxEffect && null != _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD] )
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance((Recycler.KIND_OBJ)Define.OBJ.OTHER_UI_GOLD_BOX_FX, _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD].gameObject ,false );
		}
	}

	/// <summary>
	/// Buttons not found are skipped, so a missing child just leaves that resource unclickable.
	/// </summary>
	void InitEvents()
	{		
		if( null != _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD] )
			EventDelegate.Add( _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD].onClick , OnClick_Food );
		
		if( null != _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL] )
			EventDelegate.Add( _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_OIL].onClick , OnClick_Oil );
		
		if( null != _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON] )
			EventDelegate.Add( _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_IRON].onClick , OnClick_Iron );
		
		if( null != _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER] )
			EventDelegate.Add( _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_SILVER].onClick , OnClick_Silver );
		
		if( null != _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD] )
			EventDelegate.Add( _buttons[(int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD].onClick , OnClick_Gold );
	}
	//=========================================================================================================
	// 
	public void RefreshResourceLabel(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long totalValue)
	{
		// Rejects NONE and anything past the label array, so unknown event types are ignored.
		if(resourceType <= DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_NONE)
			return;

		if((int)resourceType >= _labels.Length)
			return;
		

		if ( (int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_NONE < (int)resourceType && (int)resourceType < _labels.Length)
		{
			if ( _labels[( int )resourceType] != null )
			{
				// Gold shows the full number with thousands separators. The other resources show a
				// unitized value with its suffix wrapped in an NGUI colour tag.
				if (resourceType == DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD)
				{
					_labels[(int)resourceType].text = PublicUIMethod.ThousandSeparateString(totalValue);
				}
				else
				{
					string unitString = string.Empty;
					string suffixString = string.Empty;
					PublicUIMethod.GetUnitizedString(totalValue, out unitString, out suffixString);
					
					_labels[( int )resourceType].text = string.Format("{0}[4a9ea0]{1}[-]",unitString,suffixString);
				}
			}
		}
	}
	
	/// <summary>
	/// Plays the feedback for a change. A zero change does nothing, so a refresh with no delta
	/// stays silent.
	/// </summary>
	public void ResourceChange(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue)
	{
		if(resourceType <= DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_NONE)
			return;

		if((int)resourceType >= _labels.Length)
			return;

		if(_objectResource[(int)resourceType] == null)
			return;

		if(_labels[(int)resourceType] == null)
			return;


		GameObject resourceObj = _objectResource[(int)resourceType];
		GameObject unitObj = ( _labels[( int )resourceType].gameObject );

		if (changedValue != 0)
		{
			// Pops the label to 1.25 times its size and back over about 0.21 seconds.
			ItweenScaleOutIn( unitObj , 1.25f , 0.1f );

			if ( resourceObj)
			{
				Animator ani = resourceObj.GetComponent<Animator>();

				// Toggling the object off and on re-enables it before the animator is rebound and
				// the clip replayed. This lets rapid changes restart the animation from the
				// beginning.
				resourceObj.SetActive(false);
				resourceObj.SetActive(true);
				UILabel unitDamage = resourceObj.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();

				if (changedValue > 0)
				{
					if(null != ani)
					{
						ani.Rebind();
						ani.Play("MainTopResources_Plus");
					}
					// Positive deltas get an explicit plus sign and green text.
					unitDamage.text = string.Format("+{0}", PublicUIMethod.GetUnitizedString(changedValue));
					unitDamage.color = Color.green;
				}
				else if (changedValue < 0)
				{
					// Only gold plays a sound, and only on spending.
					switch(resourceType)
					{
                        case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD:
                            {
                                if(!stopGoldBuySound)
                                    PublicSoundMethod.PlayBuyGold();
                            }
                            break;
					}
					if(null != ani)
					{
						ani.Rebind();
						ani.Play("MainTopResources_Minus");
					}

					// The negative value is formatted as given, shown in red.
					unitDamage.text = string.Format("{0}", PublicUIMethod.GetUnitizedString(changedValue));
					unitDamage.color = Color.red;
				}
			}
		}
	}

	void ResetScale()
	{
		// Walks every enum value from food through gold. It relies on those values being
		// contiguous indices into _labels.
		for ( DEFINE.GameDefine.eRESOURCE_TYPE resource = DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD; resource <= DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD; resource++ )
		{
			UILabel unitObj = _labels[ ( int ) resource ];
            if (unitObj != null)
            {
                ResetScale(unitObj.gameObject);
            }
		}		
	}

	void ResetScale( GameObject obj )
	{
		obj.transform.localScale = Vector3.one;
	}
	//=========================================================================================================
	// 
	[ContextMenu( "TestBread" )] void TestFood()
	{
		float delay = 0f;
		for ( int clickCount = 0; clickCount < 10 ; clickCount++ )
		{
			// Copies the loop counter so each delayed callback keeps its own value.
			int changedValue = clickCount;
            DOVirtual.DelayedCall(delay, delegate { ResourceChange(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_FOOD, changedValue); }, true);
			delay += 0.15f;
		}
	}
	
	/// <summary>
	/// Three DOTween scale tweens: snap to 1 in 0.01 seconds, grow to scale over time starting at
	/// 0.01, then shrink to 1 over time starting at time plus 0.01.
	/// </summary>
	void ItweenScaleOutIn( GameObject gameObj, float scale, float time )
	{
		gameObj.transform.DOScale(Vector3.one, 0.01f);
		gameObj.transform.DOScale(scale, time).SetDelay(0.01f);
		gameObj.transform.DOScale(Vector3.one, time).SetDelay( time + 0.01f );
	}
	//=========================================================================================================
	// get UISlider or UIButton .. etc
	T GetControl<T>( GameObject parent , string name ) where T : Component
	{
		T t = null;
		if ( null != parent )
		{
			Transform trans = parent.transform.FindChildRecursive( name );
			if ( null != trans )
				t = trans.GetComponent<T>();
		}
		return t;
	}

	GameObject GetGameObject( GameObject parent , string name )
	{
		GameObject _obj = null;
		if ( null != parent )
		{
			Transform trans = parent.transform.FindChildRecursive( name );
			if ( null != trans )
				_obj = trans.gameObject;
		}
		return _obj;
	}

	void OnClick_Food()
	{
		PurchaseResourceDlg.OpenFood();
	}
	void OnClick_Oil()
	{
		PurchaseResourceDlg.OpenOil();
	}
	void OnClick_Iron()
	{
		PurchaseResourceDlg.OpenIron();
	}
	void OnClick_Silver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	/// <summary>
	/// Gold opens no local dialog. It requests the gold shop list from the server, tagged with the
	/// gold-button entry route.
	/// </summary>
	void OnClick_Gold()
	{
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

    /// <summary>
    /// Visibility is decided only by comparing the level with the two unlock constants.
    /// </summary>
    public void OnCallbackBuildingLevelChange(int curLevel)
    {
        if (curLevel >= ConstInfo.ResourceUnlockLevelOil)
        {
            Oil.SetActive(true);
        }
        else
        {
            Oil.SetActive(false);
        }

        if (curLevel >= ConstInfo.ResourceUnlockLevelSilver)
        {
            Silver.SetActive(true);
        }
        else
        {
            Silver.SetActive(false);
        }
        // Layout runs right to left, starting half of Cash's collider width from its centre. Each
        // active panel adds half its own width, is centred there and then adds the other half, so
        // visible panels sit edge to edge with no gap for hidden ones. Example: Cash 100 wide and
        // Silver 80 wide give Silver x equal to Cash x minus 90; an 80-wide Oil then lands at Cash
        // x minus 170.
        float _totalLength = (Cash.GetComponent<BoxCollider>().size.x / 2);
        for (int i = (int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_GOLD - 1; i > 0; i--)
        {
            GameObject tempObj = _base[i];
            if (tempObj.activeSelf)
            {
                BoxCollider _collider = tempObj.GetComponent<BoxCollider>();
                Vector3 _vec = _collider.size;
                float _tempValue = _vec.x / 2;
                _totalLength += _tempValue;
                // Y and z are set to zero, not kept from the panel's previous position.
                Vector3 _tempVec = Vector3.zero;
                _tempVec.x = Cash.transform.localPosition.x - _totalLength;
                _totalLength += _tempValue;
                tempObj.transform.localPosition = _tempVec;
            }
        }
    }
}
