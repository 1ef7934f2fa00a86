/*
 * Defines the data and the row view for picking a ship in the cave storage list.
 * GridItem_CaveInsertShipInfo copies build costs and specs from a ship table entry, while
 * GridItem_CaveInsertShip looks up the user's own Ship by shipUID to show its name, class,
 * remaining loadage and durability. The parent CaveStorageListDlg keeps the selected ship in
 * _selectShipID along with the choice effect registered under the CHOICE_EFF address. Select
 * resets the other rows and registers the effect; NoSelect releases it. Rebinding a row whose ship
 * is not the selected one also resets it to the unselected look.
 */
using UnityEngine;
using Datas;
using ValtaNix;

public class GridItem_CaveInsertShipInfo : InfinityGridItemInfo
{
	public GridItem_CaveInsertShipInfo(ShipInfoData shipDataInfo)
	{
		shipKind = shipDataInfo.Kind;

		strName					= shipDataInfo.Name;
		foodCost				= shipDataInfo.BuildFood;
		oilCost					= shipDataInfo.BuildOil;
		ironCost				= shipDataInfo.BuildIron;
		silverCost				= shipDataInfo.BuildSilver;
		makeTime				= shipDataInfo.BuildTime;
		maxLodage				= shipDataInfo.SpecMaxloadge;
		specGunPowerToAircraft	= shipDataInfo.SpecGunpowerToAircraft;
		specGunPowerToShip		= shipDataInfo.SpecGunpowerToShip;
		specGunPowerToTroop		= shipDataInfo.SpecGunpowerToTroop;
		specFireSpeed			= shipDataInfo.SpecFireSpeed;
		specArmor				= shipDataInfo.SpecArmor;
		durability				= shipDataInfo.SpecDurability;
		specSpeed				= shipDataInfo.SpecSpeed;
		specTurn				= shipDataInfo.SpecTurn;
		specGunpowder			= shipDataInfo.SpecGunpowder;
		specPirates				= shipDataInfo.SpecAmry;
		explain					= shipDataInfo.Instruction;
	}

	public int shipIndex;
	public long shipUID;
	public int shipKind;

	public string shipCode = string.Empty;

	public long foodCost;
	public long oilCost;
	public long ironCost;
	public long silverCost;
	public long makeTime;

	public int maxLodage;
	public int specGunPowerToAircraft;
	public int specGunPowerToShip;
	public int specGunPowerToTroop;
	public int specFireSpeed;
	public int specArmor;
	public int durability;
	public int specSpeed;
	public int specTurn;
	public int specGunpowder;
	public int specPirates;

	public string strName = string.Empty;
	public string explain = string.Empty;

	/// <summary>
	/// Durability passed in from outside; when above 0, SetGridData shows it instead of the ship's
	/// calculated value.
	/// </summary>
	public int		curDurability = 0;

	/// <summary>
	/// True while this row is the selected one; AlreadySelected reports it.
	/// </summary>
	public bool 	waitFieldCommand = false;

    /// <summary>
    /// Refreshes durability from the user's ship with this UID; if the user has no such ship, the
    /// old value stays.
    /// </summary>
    public void UpdateShipFreight()
    {
        Ship ship = NrTSingleton<User>.Instance.GetShipInfo(this.shipUID);
        if( ship == null )	return;

        durability = ship.ShipDuability;
    }
};

public class GridItem_CaveInsertShip : InfinityGridItem
{
	public enum Components
	{
		Button_Select, Button_NoSelect, Label_ShipName, Label_Condition, Label_ConditionNum, Sprite_Ship, Sprite_Tier , Fx_Sprite_Glow, Sprite_KindShip,
		Button_Lack
    }

    CaveStorageListDlg parentDlg;
	UISprite _spShip;

	GridItem_CaveInsertShipInfo info;
	
	/// <summary>
	/// Name color for unselected rows; the selected row uses white.
	/// </summary>
	UnityEngine.Color32		_grayColor	= new Color32 (190, 190, 190, 255);

    public GridItem_CaveInsertShipInfo Info { get { return info; } }

    #region Event
    public override void BindControls()
    {
		base.BindControls();
		this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        if (parentDlg == null)
        {
			parentDlg = UIFormManager.Instance.GetUIForm<CaveStorageListDlg>("CaveStorageListDlg", "UI Root");
        }

		// The button shown in the selected state deselects, and the one shown otherwise selects.
		this.BindEvent<UIButton>(Components.Button_Select, new EventDelegate.Callback(NoSelect));
		this.BindEvent<UIButton>(Components.Button_NoSelect, new EventDelegate.Callback(Select));
    }
    #endregion

    #region Interface
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
        info = obj[1] as GridItem_CaveInsertShipInfo;
        if (info == null)
            return;

		int durability = 0;
		if(info.curDurability > 0)
		{
			// 내구도 값은 넘겨 받았고
			durability = info.curDurability;
		}

		Ship ship = NrTSingleton<User>.Instance.GetShipInfo (info.shipUID);
		// Without a matching user ship the row stays partly filled.
		if( ship == null )	return;

		// Durability is recalculated before it is read below.
		ship.InitCalcDuability();

		if(durability == 0)
		{
			durability = ship.ShipDuability;
		}

		if( parentDlg._selectShipID != info.shipUID )
		{
			Info.waitFieldCommand = false;
			this.GetControl<UIButton>( Components.Button_NoSelect ).gameObject.SetActive( true );
			this.GetControl<UIButton>(Components.Button_Select).gameObject.SetActive( false );
			this.GetControl<UILabel>( Components.Label_ShipName ).color = _grayColor;
			
			// FX어드레스 설정해 풀어 준다!!!!!!
			int shipFxAddress = Recycler.KindId.GetKindValue (Recycler.RecycleType.UI, (int)Recycler.KIND_OBJ.CHOICE_EFF);
			UIFormManager.Instance.GetUIForm<CaveStorageListDlg> ("CaveStorageListDlg", "UI Root").ReleaseEffect (shipFxAddress);
		}

		UISprite spriteKindShip = this.GetControl<UISprite>(Components.Sprite_KindShip);
		if (null != spriteKindShip)
		{
			DEFINE.GameDefine.eSHIP_CLASS_TYPE eShiptype = ship.GetClass();
			
			spriteKindShip.spriteName = PublicUIMethod.GetShipTypeString(eShiptype);
		}

		info.durability = durability;
		
		UILabel labelShipName = this.GetControl<UILabel> ( Components.Label_ShipName);
		labelShipName.text = ship.GetShipName(true);
		labelShipName.color = _grayColor;

		UILabel labelConditionNum = this.GetControl<UILabel> ( Components.Label_ConditionNum );
		// The first line is the remaining loadage and the second is durability over maximum, in
		// NGUI color tags: at 20 or below the whole ratio is colored, below the maximum only the
		// current value is, otherwise it uses ffffff.
		if( 20 >= durability )
		{
			labelConditionNum.text = string.Format ("{0}\n[ff3838]{1}/{2}[-]", ship.GetRemainLoadage(), durability, ship.m_maxDurability);
		}
		else if( durability < ship.m_maxDurability )
		{
			labelConditionNum.text = string.Format ("{0}\n[ff3838]{1}[-]/{2}", ship.GetRemainLoadage(), durability, ship.m_maxDurability);
		}
		else
		{
			labelConditionNum.text = string.Format ("{0}\n[ffffff]{1}/{2}[-]", ship.GetRemainLoadage(), durability, ship.m_maxDurability);
		}

		_spShip			= this.GetControl<UISprite>(Components.Sprite_Ship);

		SetSprite(Components.Fx_Sprite_Glow, string.Format("Ship_Alpha_0{0:D2}", ship.ShipKind), false);
		SetSprite(Components.Sprite_Ship, string.Format("Ship_0{0:D2}", ship.ShipKind), false);
		SetSprite(Components.Sprite_Tier, string.Format("{0:D2}", ship.ShipKind), false);
    }
    #endregion

    public void Select()
    {
        if (null == parentDlg)
            return;

		// The selected ID is cleared before SetAllNoSelect resets the other rows, and it is set to
		// this ship only at the end.
		parentDlg._selectShipID = -1;

        parentDlg.SetAllNoSelect();
		info.waitFieldCommand = true;
		
		this.GetControl<UIButton>( Components.Button_NoSelect ).gameObject.SetActive( false );
		this.GetControl<UIButton>( Components.Button_Select ).gameObject.SetActive( true );
		this.GetControl<UILabel>( Components.Label_ShipName ).color = UnityEngine.Color.white;

		int shipFxAddress = Recycler.KindId.GetKindValue (Recycler.RecycleType.UI, (int)Recycler.KIND_OBJ.CHOICE_EFF);
		// The choice effect is attached to the ship sprite cached by SetGridData and handed to the
		// dialog, so NoSelect or a rebind can release it.
		GameObject objFX = FXManager.Instance.AcquireInstance (Recycler.KIND_OBJ.CHOICE_EFF, _spShip.gameObject);
		UIFormManager.Instance.GetUIForm<CaveStorageListDlg> ("CaveStorageListDlg", "UI Root").AddEffect (shipFxAddress, objFX); 

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild", AudioManager.ePlayType.FORCE);
		parentDlg._selectShipID = info.shipUID;
    }

    public void NoSelect()
    {
		if (this.info == null)
		{
			return;
		}
        
		parentDlg._selectShipID = -1;
		info.waitFieldCommand = false;

		this.GetControl<UIButton>( Components.Button_NoSelect ).gameObject.SetActive( true );
		this.GetControl<UIButton>(Components.Button_Select).gameObject.SetActive( false );
		this.GetControl<UILabel>( Components.Label_ShipName ).color = _grayColor;
		
		// FX어드레스 설정해 풀어 준다!!!!!!
		int shipFxAddress = Recycler.KindId.GetKindValue (Recycler.RecycleType.UI, (int)Recycler.KIND_OBJ.CHOICE_EFF);
		UIFormManager.Instance.GetUIForm<CaveStorageListDlg> ("CaveStorageListDlg", "UI Root").ReleaseEffect (shipFxAddress); 
	}

	/// <summary>
	/// Restores the selected look only; the selection state and the effect are left untouched.
	/// </summary>
	public void ReActiveItem()
	{
		SetActive (Components.Button_NoSelect, false);
		SetActive (Components.Button_Select, true);
		SetTextColor (Components.Label_ShipName, Color.white);
	}

	public bool AlreadySelected()
	{
		return (info.waitFieldCommand);
	}

	public GameObject GetItem()
	{
		return GetGameObject(Components.Button_NoSelect);
	}
}
