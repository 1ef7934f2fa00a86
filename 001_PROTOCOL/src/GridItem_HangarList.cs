/*
 * Draws one row of the hangar grid, which holds up to OneLineItemCount squadron slots. Each slot
 * is shown as one of several panels, chosen by its type: locked, empty, owned, not yet built, or
 * in production or launch. SetGridData takes a GridItem_HangarInfo row, hides every panel of each
 * slot through InitGridItem, then shows and fills the one panel that matches the slot's type, and
 * FixedUpdate keeps the countdown texts of timed slots current. Button handlers turn the sender's
 * object name back into a slot index and store the selected row and slot on the parent Hangar_Dlg.
 * They then open the squadron or air factory dialog and close the hangar. Each slot's controls are
 * found by adding the slot index to the first member of a Components group.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using PROTOCOL;
using PROTOCOL.COMMON;
using ValtaNix;
using System.Threading;

//
// 격납고의 항공기 리스트 
//
public class GridItem_HangarList : InfinityGridItem
{
    /// <summary>
    /// Each member names a child control bound by BindControl&lt;Components&gt;. Most groups list
    /// slots 00, 01 and 02 in order, and the code reaches a slot's control by adding the slot index
    /// to the group's _00 member, so inserting or reordering members inside a group breaks every
    /// lookup. Each Having_Aircraft_Formation_NN member is followed by its four
    /// Formation_Aircraft_NN_00 to _03 markers, which SetGridItemHaveAircraft walks in the same
    /// way.
    /// </summary>
    public enum Components
    {
		Having_Aircraft_00 = 0,
		Having_Aircraft_01,
		Having_Aircraft_02,
		
		Empty_Aircraft_00,
		Empty_Aircraft_01,
		Empty_Aircraft_02,
		
		Lock_Aircraft_Btn_Idle_00,
		Lock_Aircraft_Btn_Idle_01,
		Lock_Aircraft_Btn_Idle_02,
		
		Lock_Aircraft_00,
		Lock_Aircraft_01,
		Lock_Aircraft_02,
		
		Label_UnLockLv_00,
		Label_UnLockLv_01,
		Label_UnLockLv_02,
		
		Having_Aircraft_Btn_Selected_00,
		Having_Aircraft_Btn_Selected_01,
		Having_Aircraft_Btn_Selected_02,
		
		Having_Aircraft_Btn_Idle_00,
		Having_Aircraft_Btn_Idle_01,
		Having_Aircraft_Btn_Idle_02,
		
		Empty_Aircraft_Btn_Idle_00,
		Empty_Aircraft_Btn_Idle_01,
		Empty_Aircraft_Btn_Idle_02,

		Having_Aircraft_Available_AirCraft_00,
		Having_Aircraft_Available_AirCraft_01,
		Having_Aircraft_Available_AirCraft_02,

		Having_Aircraft_InUse_AirCraft_00,
		Having_Aircraft_InUse_AirCraft_01,
		Having_Aircraft_InUse_AirCraft_02,

		Having_Aircraft_Label_AirCraftName_00,
		Having_Aircraft_Label_AirCraftName_01,		
		Having_Aircraft_Label_AirCraftName_02,

		Having_Aircraft_Available_Sprite_AirCraft_00,
		Having_Aircraft_Available_Sprite_AirCraft_01,
		Having_Aircraft_Available_Sprite_AirCraft_02,

		Having_Aircraft_Label_Inuse_00,
		Having_Aircraft_Label_Inuse_01,
		Having_Aircraft_Label_Inuse_02,

		Having_Aircraft_InUse_Sprite_AirCraft_00,
		Having_Aircraft_InUse_Sprite_AirCraft_01,
		Having_Aircraft_InUse_Sprite_AirCraft_02,

		Having_Aircraft_Label_Tier_00,
		Having_Aircraft_Label_Tier_01,
		Having_Aircraft_Label_Tier_02,

		Having_Aircraft_Sprite_Rank_00,
		Having_Aircraft_Sprite_Rank_01,
		Having_Aircraft_Sprite_Rank_02,

		Having_Aircraft_ProgressBar_HP_00,
		Having_Aircraft_ProgressBar_HP_01,
		Having_Aircraft_ProgressBar_HP_02,
        Sprite_HPProgressfull_ani_00,
        Sprite_HPProgressfull_ani_01,
        Sprite_HPProgressfull_ani_02,

		Having_Aircraft_HP_Label_Contetns_00,
		Having_Aircraft_HP_Label_Contetns_01,
		Having_Aircraft_HP_Label_Contetns_02,
		
		Having_Aircraft_Sprite_UpgradeItem_00,
		Having_Aircraft_Sprite_UpgradeItem_01,
		Having_Aircraft_Sprite_UpgradeItem_02,

		Having_Aircraft_Sprite_HP_00,
		Having_Aircraft_Sprite_HP_01,
		Having_Aircraft_Sprite_HP_02,

		Having_Aircraft_Formation_00,
		Formation_Aircraft_00_00,
		Formation_Aircraft_00_01,
		Formation_Aircraft_00_02,
		Formation_Aircraft_00_03,

		Having_Aircraft_Formation_01,
		Formation_Aircraft_01_00,
		Formation_Aircraft_01_01,
		Formation_Aircraft_01_02,
		Formation_Aircraft_01_03,

		Having_Aircraft_Formation_02,
		Formation_Aircraft_02_00,
		Formation_Aircraft_02_01,
		Formation_Aircraft_02_02,
		Formation_Aircraft_02_03,

		NoHaving_Aircraft_00,
		NoHaving_Aircraft_01,
		NoHaving_Aircraft_02,

		NoHaving_Aircraft_Btn_Selected_00,
		NoHaving_Aircraft_Btn_Selected_01,
		NoHaving_Aircraft_Btn_Selected_02,

		NoHaving_Aircraft_Btn_Idle_00,		
		NoHaving_Aircraft_Btn_Idle_01,		
		NoHaving_Aircraft_Btn_Idle_02,		

		NoHaving_Aircraft_Available_AirCraft_00,
		NoHaving_Aircraft_Available_AirCraft_01,
		NoHaving_Aircraft_Available_AirCraft_02,

		NoHaving_Aircraft_InUse_AirCraft_00,
		NoHaving_Aircraft_InUse_AirCraft_01,
		NoHaving_Aircraft_InUse_AirCraft_02,

		NoHaving_Aircraft_Label_AirCraftName_00,
		NoHaving_Aircraft_Label_AirCraftName_01,
		NoHaving_Aircraft_Label_AirCraftName_02,

		NoHaving_Aircraft_Label_Rank_00,
		NoHaving_Aircraft_Label_Rank_01,
		NoHaving_Aircraft_Label_Rank_02,

		NoHaving_Available_Sprite_AirCraft_00,
		NoHaving_Available_Sprite_AirCraft_01,
		NoHaving_Available_Sprite_AirCraft_02,

		NoHaving_Label_Producing_00,
		NoHaving_Label_Producing_01,
		NoHaving_Label_Producing_02,

		NoHaving_Label_ProducingComplete_00,
		NoHaving_Label_ProducingComplete_01,
		NoHaving_Label_ProducingComplete_02,
		
		NoHaving_Aircraft_Sprite_UpgradeItem_00,
		NoHaving_Aircraft_Sprite_UpgradeItem_01,
		NoHaving_Aircraft_Sprite_UpgradeItem_02,
		
		NoHaving_Aircraft_ProgressBar_UpgradeItem_00,
		NoHaving_Aircraft_ProgressBar_UpgradeItem_01,
		NoHaving_Aircraft_ProgressBar_UpgradeItem_02,
        NoHaving_Sprite_UpgradeItemProgressfull_ani_00,
        NoHaving_Sprite_UpgradeItemProgressfull_ani_01,
        NoHaving_Sprite_UpgradeItemProgressfull_ani_02,

		NoHaving_Aircraft_UpgradeItem_Label_Contetns_00,
		NoHaving_Aircraft_UpgradeItem_Label_Contetns_01,
		NoHaving_Aircraft_UpgradeItem_Label_Contetns_02,

		ExtensionWindow0,
    }

    /// <summary>
    /// Hangar dialog that owns this row. It is looked up once in BindEvents, and this class reads
    /// its shared work info, launching squadron, repair times and selection indices.
    /// </summary>
    private Hangar_Dlg parentDlg = null;
	/// <summary>
	/// Row data assigned by SetGridData; it stays null until the grid first supplies it, and every
	/// drawing method reads it through Info.
	/// </summary>
	private GridItem_HangarInfo info = null;
	/// <summary>
	/// Set by UpdateSquadronUpgradeButton when the territory's current work matches a slot's
	/// squadron id.
	/// </summary>
	private WORK_INFO _workInfo = null;
    /// <summary>
    /// Pooled button effect acquired in CoAttacthBtnEffect and returned in ReleaseButtonEffect; a
    /// non-null value means an effect is attached to this item.
    /// </summary>
    protected GameObject _effect;

    private UnityEngine.Color32 _grayColor = new UnityEngine.Color32(190, 190, 190, 255);
    private StringBuilder _alarm = new StringBuilder();
	
	#region - property -
	public GridItem_HangarInfo Info
	{
		get{ return info; }
	}
	#endregion

	#region - method -
	public override void BindControls()
	{
		// Base bindings run first, then every Components member is bound to its child control so
		// that SetActive, SetText and GetControl can address it.
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

        // The parent dialog is fetched only on the first bind and reused after that.
        if (parentDlg == null)
		{
			parentDlg = UIFormManager.Instance.GetUIForm< Hangar_Dlg >("Hangar_Dlg");
        }

        // Lock and Empty slots respond only to their Idle buttons, while Having and NoHaving slots
        // bind both Idle and Selected buttons to one handler each; each handler recovers the slot
        // from the button's object name.
        BindEvent< UIButton >(Components.Lock_Aircraft_Btn_Idle_00, ClickLockAircraft);
        BindEvent< UIButton >(Components.Lock_Aircraft_Btn_Idle_01, ClickLockAircraft);
        BindEvent< UIButton >(Components.Lock_Aircraft_Btn_Idle_02, ClickLockAircraft);
        BindEvent< UIButton >(Components.Empty_Aircraft_Btn_Idle_00, ClickEmptyAircraft);
        BindEvent< UIButton >(Components.Empty_Aircraft_Btn_Idle_01, ClickEmptyAircraft);
        BindEvent< UIButton >(Components.Empty_Aircraft_Btn_Idle_02, ClickEmptyAircraft);
        
        BindEvent< UIButton >(Components.Having_Aircraft_Btn_Idle_00, ClickHavingAircraft);
        BindEvent< UIButton >(Components.Having_Aircraft_Btn_Idle_01, ClickHavingAircraft);
        BindEvent< UIButton >(Components.Having_Aircraft_Btn_Idle_02, ClickHavingAircraft);
        BindEvent< UIButton >(Components.Having_Aircraft_Btn_Selected_00, ClickHavingAircraft);
        BindEvent< UIButton >(Components.Having_Aircraft_Btn_Selected_01, ClickHavingAircraft);
        BindEvent< UIButton >(Components.Having_Aircraft_Btn_Selected_02, ClickHavingAircraft);
        BindEvent< UIButton >(Components.NoHaving_Aircraft_Btn_Idle_00, ClickNoHavingAircraft);
        BindEvent< UIButton >(Components.NoHaving_Aircraft_Btn_Idle_01, ClickNoHavingAircraft);
        BindEvent< UIButton >(Components.NoHaving_Aircraft_Btn_Idle_02, ClickNoHavingAircraft);
        BindEvent< UIButton >(Components.NoHaving_Aircraft_Btn_Selected_00, ClickNoHavingAircraft);
        BindEvent< UIButton >(Components.NoHaving_Aircraft_Btn_Selected_01, ClickNoHavingAircraft);
        BindEvent< UIButton >(Components.NoHaving_Aircraft_Btn_Selected_02, ClickNoHavingAircraft);
    }

    /// <summary>
    /// Runs on every fixed physics step to keep countdown labels current: production timers for
    /// making slots and repair timers for owned squadrons. Launching types and the other slot types
    /// are drawn only by SetGridData.
    /// </summary>
    public void FixedUpdate()
    {
        for (int i = 0; i < Info.OneLineItemCount; ++i)
        {
            if (Info.type[i] == GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveMakingAircraft)
            {
                SetGridItemNoHaveMakingAircraft(i);
            }
            else if (Info.type[i] == GridItem_HangarInfo.GridItem_ListType.eTypeHaveMakingAircraft)
            {
                SetGridItemHaveMakingAircraft(i);
            }
            else if (Info.type[i] == GridItem_HangarInfo.GridItem_ListType.eTypeHaveAircraft)
            {
				SetGridItemRepairTimeUpdate( i );
            }
        }
    }

	/// <summary>
	/// Only obj[1] is read here, after the whole array has gone to the base class. If that element
	/// is missing or is not a GridItem_HangarInfo, the item keeps what it last showed.
	/// </summary>
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		info = obj[1] as GridItem_HangarInfo;

		if (info == null)
			return;

		SetGridData();
	}

	/// <summary>
	/// GridInfo를 참조해서 그리드아이템에 출력하기.
	/// </summary>
	public void SetGridData()
	{
        // A leftover pooled effect is released before redrawing, so no effect stays attached when
        // this item is filled with new data.
        if (_effect != null)
        {
            ReleaseButtonEffect();
        }

        SetActive(Components.ExtensionWindow0, false);

		for (int i = 0; i < Info.OneLineItemCount; ++i)
		{
			// Each slot is first fully hidden, so only the panel picked by the switch below is
			// visible; a type that no case handles, such as eTypeMax, leaves the slot blank.
			InitGridItem(i);

			switch (Info.type[i])
			{
				case GridItem_HangarInfo.GridItem_ListType.eTypeLockAircraft:
					SetGridItemLock(i);
					break;
				case GridItem_HangarInfo.GridItem_ListType.eTypeEmptyAircraft:
					SetGridItemEmpty(i);
					break;
				case GridItem_HangarInfo.GridItem_ListType.eTypeHaveAircraft:
					SetGridItemHaveAircraft(i);
					break;
				case GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveAircraft:
					SetGridItemNoHaveAircraft(i);
					break;
				case GridItem_HangarInfo.GridItem_ListType.eTypeHaveMakingAircraft:
					SetGridItemHaveMakingAircraft(i);
                    // Making and launching types share one renderer, which picks its text from the
                    // parent's work info or launching squadron. The work check runs only while
                    // this row is active in the hierarchy.
                    if (gameObject.activeInHierarchy)
                    {
						UpdateSquadronUpgradeButton( i );
                    }
					break;
				case GridItem_HangarInfo.GridItem_ListType.eTypeHaveLaunchingAircraft:
					SetGridItemHaveMakingAircraft(i);
                    if (gameObject.activeInHierarchy)
                    {
						UpdateSquadronUpgradeButton( i );
                    }
					break;
				case GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveMakingAircraft:
					SetGridItemNoHaveMakingAircraft(i);
					break;
				case GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveLaunchingAircraft:
					SetGridItemNoHaveMakingAircraft(i);
					break;
			}

		}
	}
	#endregion

	/// <summary>
	/// GridItem 초기화.
	/// </summary>
	private void InitGridItem(int iIndex)
	{
		// Every branch hides the NoHaving, Having, Empty and Lock panels of the slot.
		if (Info.type[iIndex] == GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveAircraft)
		{	// 돗보기쪽
			// iIndex is the slot within the row; adding it to a group's _00 member picks that
			// slot's control, so iIndex 2 with NoHaving_Aircraft_00 gives NoHaving_Aircraft_02.
			SetActive((Components)((int)Components.NoHaving_Aircraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Having_Aircraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Empty_Aircraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Lock_Aircraft_00 + iIndex), false);
		}
		else if (Info.type[iIndex] == GridItem_HangarInfo.GridItem_ListType.eTypeMax)
		{
			SetActive((Components)((int)Components.NoHaving_Aircraft_00 + iIndex), false);

			SetActive((Components)((int)Components.Having_Aircraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Empty_Aircraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Lock_Aircraft_00 + iIndex), false);
			
		}
		else
		{
			SetActive((Components)((int)Components.NoHaving_Aircraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Having_Aircraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Empty_Aircraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Lock_Aircraft_00 + iIndex), false);
		}
	}

    /// <summary>
    /// Lock 슬롯 초기화.
    /// </summary>
    private void SetGridItemLock(int iIndex)
    {
		SetActive((Components)((int)Components.Lock_Aircraft_00 + iIndex), true);

		// The unlock text comes from this slot's UnlockLevel entry; a level of 10 gives "Unlock at
		// Lv.10".
		string strUnlockLv = string.Format("Unlock at Lv.{0}", Info.UnlockLevel[iIndex]);
		SetText((Components)((int)Components.Label_UnLockLv_00 + iIndex), strUnlockLv);
    }

    /// <summary>
    /// Empty 슬롯 초기화.
    /// </summary>
    private void SetGridItemEmpty(int iIndex)
    {
		// Only the empty panel is shown; a click on it plays the click sound and does nothing
		// more.
		SetActive((Components)((int)Components.Empty_Aircraft_00 + iIndex), true);
    }

	/// <summary>
	/// Called from FixedUpdate for owned squadrons. Only a squadron that is in no ship group, on no
	/// carrier and is repairing gets a countdown: the in-use panel is switched on and its label is
	/// overwritten with the remaining time. When the parent gives no positive completion time, the
	/// slot stays as SetGridItemHaveAircraft drew it.
	/// </summary>
	private void SetGridItemRepairTimeUpdate( int iIndex )
	{
		if( Info.m_Squadron[iIndex].m_lShipGroupID <= 0 && Info.m_Squadron[iIndex].m_lCarrierID <= 0 && Info.m_Squadron[iIndex].IsSquadronRepairing() )
		{
			long lTime = parentDlg.GetRepairCompleteTime( Info.m_Squadron[iIndex] );
			
			if( 0 < lTime )
			{
				SetActive( (Components)((int)Components.Having_Aircraft_InUse_AirCraft_00 + iIndex), true );
				
				long lLeftDay = PublicMethod.leftUTCDueDay(lTime);
				
				// A completion time that has already passed gives a negative remainder, which is
				// shown as zero instead of a negative duration.
				if(lLeftDay < 0)
				{
					lLeftDay = 0;
				}
				
				SetText( (Components)((int)Components.Having_Aircraft_Label_Inuse_00+iIndex ), PublicMethod.TimeToString(  lLeftDay ) );
			}
		}
	}
	
    /// <summary>
    /// 저장된 정보.
    /// </summary>
    private void SetGridItemHaveAircraft(int iIndex)
    {
		// With no aircraft data for the slot the method returns before showing the Having panel,
		// so the slot stays hidden by InitGridItem.
		Datas.AircraftInfoData kAircraftData = Info.m_AircraftInfoData[iIndex];
        if (kAircraftData == null)
            return;

		SetActive((Components)((int)Components.Having_Aircraft_00 + iIndex), true);
		SetActive((Components)((int)Components.Having_Aircraft_Sprite_UpgradeItem_00 + iIndex), true);
		SetActive((Components)((int)Components.Having_Aircraft_Sprite_HP_00 + iIndex), true);
		SetActive((Components)((int)Components.Having_Aircraft_ProgressBar_HP_00 + iIndex), true);

		SetText((Components)((int)Components.Having_Aircraft_Label_AirCraftName_00 + iIndex), NTextManager.Instance.GetText(kAircraftData.Code));

		// A squadron assigned to a ship group or a carrier shows the in-use panel; when both ids
		// are set, the ship group label wins.
		if( Info.m_Squadron[iIndex].m_lShipGroupID > 0 || Info.m_Squadron[iIndex].m_lCarrierID > 0 )
		{
			SetActive((Components)((int)Components.Having_Aircraft_Available_AirCraft_00 + iIndex), false);
			SetActive((Components)((int)Components.Having_Aircraft_InUse_AirCraft_00 + iIndex), true);
			 
			SetSprite((Components)((int)Components.Having_Aircraft_InUse_Sprite_AirCraft_00 + iIndex), kAircraftData.Icon);
			if( Info.m_Squadron[iIndex].m_lShipGroupID > 0 )
			{
				SetText( (Components)((int)Components.Having_Aircraft_Label_Inuse_00 + iIndex ), NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_INFIGHT") );
			}
			else if ( Info.m_Squadron[iIndex].m_lCarrierID > 0 )
			{
				SetText( (Components)((int)Components.Having_Aircraft_Label_Inuse_00 + iIndex ), NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER") );
			}
		}
		else
		{		
			// A free squadron shows the available panel instead, with the same aircraft icon.
			SetSprite((Components)((int)Components.Having_Aircraft_Available_Sprite_AirCraft_00 + iIndex), kAircraftData.Icon);
			
			SetActive((Components)((int)Components.Having_Aircraft_Available_AirCraft_00 + iIndex), true);
			SetActive((Components)((int)Components.Having_Aircraft_InUse_AirCraft_00 + iIndex), false);
		}

		// 만랩체크
		if(Info.m_bMaxLevel[iIndex])
		{
			// Both branches print the same level text; only the colour differs, gold for a
			// squadron at max level and white otherwise.
			SetText ((Components)((int)Components.Having_Aircraft_Label_Tier_00 + iIndex), string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), Info.m_Squadron[iIndex].m_sSquadronLevel )  );
			SetTextColor( (Components)((int)Components.Having_Aircraft_Label_Tier_00+ iIndex ), new UnityEngine.Color( 1.0f, 0.84f, 0.0f, 1.0f ) );
		}
		else
		{
			SetText( (Components)((int)Components.Having_Aircraft_Label_Tier_00+ iIndex ), string.Format( NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), Info.m_Squadron[iIndex].m_sSquadronLevel) );
			SetTextColor( (Components)((int)Components.Having_Aircraft_Label_Tier_00+ iIndex ), new UnityEngine.Color( 1.0f, 1.0f, 1.0f, 1.0f ) );
		}

		// The rank sprite is kept and tinted with the aircraft's grade colour.
		SetSpriteColor((Components)((int)Components.Having_Aircraft_Sprite_Rank_00 + iIndex), PublicUIMethod.GetColor(kAircraftData.GradeColor));

        // HP Value
		float pct = 0.0f;

		// The squadron's HP rate is divided by the constant max rate, so a rate of half the max
		// gives 0.5; the full-bar animation shows only at 1.0 or more.
		pct = Info.m_Squadron[iIndex].m_iHPRate / ( float )Datas.ConstInfo.SquadronHpMaxRate;

		if(pct >= 1.0f)
		{
			SetActive( (Components)((int)Components.Sprite_HPProgressfull_ani_00 + iIndex), true );
		}
		else
		{
			SetActive( (Components)((int)Components.Sprite_HPProgressfull_ani_00 + iIndex), false );
		}                                                                                   

		// The bar gets the ratio exactly as computed; only the animation toggle above treats
		// values of 1.0 or more as full.
		this.GetControl<UIProgressBar>((Components)((int)Components.Having_Aircraft_ProgressBar_HP_00 + iIndex)).value = pct;

		// Below the max rate, the current durability is shown inside an NGUI colour tag over the
		// max. At or above the max rate, the max value is printed on both sides, e.g. "1200 /
		// 1200", whatever the current value is.
		if(Info.m_Squadron[iIndex].m_iHPRate < Datas.ConstInfo.SquadronHpMaxRate)
		{
			SetText( (Components)((int)Components.Having_Aircraft_HP_Label_Contetns_00+ iIndex ), string.Format( "[FF6A4C]{0}[-] / {1}", Info.m_Squadron[iIndex].GetCurDurablilty(), Info.m_Squadron[iIndex].GetMaxDurability() ) );
		}
		else
		{
			SetText( (Components)((int)Components.Having_Aircraft_HP_Label_Contetns_00+ iIndex ), string.Format( "{0} / {1}", Info.m_Squadron[iIndex].GetMaxDurability(), Info.m_Squadron[iIndex].GetMaxDurability() ) );
		}
		
		// 편대장 포메이션
		Components eFormationTrans = 0;
		// Picks the first of this slot's four formation markers; an index outside 0 to 2 falls
		// back to the markers of slot 0.
		switch( iIndex )
		{
			case 0: eFormationTrans = Components.Formation_Aircraft_00_00;	break;
			case 1: eFormationTrans = Components.Formation_Aircraft_01_00;	break;
			case 2: eFormationTrans = Components.Formation_Aircraft_02_00;	break;
			default: eFormationTrans = Components.Formation_Aircraft_00_00; break;
		}

		// A marker shows its active sprite when its position is below the squadron's aircraft
		// count, otherwise its inactive one; a count of 2 lights markers 0 and 1 and dims 2 and 3.
		// The Sprite_Active and Sprite_Inactive children are used without a null check.
		for( int i=0; i<4; ++i )
		{
			UISprite Snom = NkUtil.GetChild<UISprite>( GetGameObject( (Components)((int)eFormationTrans + i ) ), "Sprite_Active" );
			UISprite Sem = NkUtil.GetChild<UISprite>( GetGameObject( (Components)((int)eFormationTrans + i ) ), "Sprite_Inactive" );
			if( i >= Info.m_Squadron[iIndex].m_sAircraftCount )
			{
				Snom.SetActive(false);
				Sem.SetActive(true);
			}
			else
			{
				Snom.SetActive(true);
				Sem.SetActive(false);
			}
		}
    }


    /// <summary>
    /// 만들 편대 초기화.
    /// </summary>
    private void SetGridItemNoHaveAircraft(int iIndex)
    {
		// Draws a squadron the player does not own yet: name, icon, grade text and colour, and how
		// many build items the inventory holds against the required count.
		Datas.AircraftInfoData kAircraftData = Info.m_AircraftInfoData[iIndex];
        if (kAircraftData == null)
            return;

		SetActive((Components)((int)Components.NoHaving_Aircraft_00 + iIndex), true);

		SetActive((Components)((int)Components.NoHaving_Aircraft_Available_AirCraft_00 + iIndex), true);
		SetActive((Components)((int)Components.NoHaving_Aircraft_InUse_AirCraft_00 + iIndex), false);

		SetText((Components)((int)Components.NoHaving_Aircraft_Label_AirCraftName_00 + iIndex), NTextManager.Instance.GetText(kAircraftData.Code));
		SetSprite((Components)((int)Components.NoHaving_Available_Sprite_AirCraft_00 + iIndex), kAircraftData.Icon);
		
		SetText( (Components)((int)Components.NoHaving_Aircraft_Label_Rank_00 + iIndex ), PublicUIMethod.GetSquadronGradeStringKey(kAircraftData.Grade) );
		SetTextColor( (Components)((int)Components.NoHaving_Aircraft_Label_Rank_00 + iIndex ), PublicUIMethod.GetColor(kAircraftData.GradeColor) );
        
        // Upgrade Value
		float pct = 0.0f;
		// The ratio is capped at 1.0. With 7 items held of 5 required it is 1.0 and the full
		// animation shows, while the label still prints "7 / 5"; 3 of 5 gives 0.6, and holding no
		// items gives 0.
		int iBuildItemCount = NrTSingleton<Inventory>.Instance.GetItemNum(kAircraftData.BuildItemKind);
        if (iBuildItemCount <= 0)
        {
            pct = 0.0f;
        }
        else
        {
			pct = iBuildItemCount / (float)kAircraftData.BuildItemCount;
            if (pct > 1.0f)
            {
                pct = 1.0f;
            }
        }

		if(pct >= 1.0f)
		{
			SetActive( (Components)((int)Components.NoHaving_Sprite_UpgradeItemProgressfull_ani_00 + iIndex), true );
		}
		else
		{
			SetActive( (Components)((int)Components.NoHaving_Sprite_UpgradeItemProgressfull_ani_00 + iIndex), false );
		}

		this.GetControl<UIProgressBar>((Components)((int)Components.NoHaving_Aircraft_ProgressBar_UpgradeItem_00 + iIndex)).value = pct;

		SetText((Components)((int)Components.NoHaving_Aircraft_UpgradeItem_Label_Contetns_00 + iIndex), 
			string.Format("{0} / {1}", 
				iBuildItemCount, 
				kAircraftData.BuildItemCount));
			
    }

    /// <summary>
    /// 새로 만드는 편대.
    /// </summary>
    private void SetGridItemHaveMakingAircraft(int iIndex)
    {
		// Shows the Having panel in its in-use form for a squadron being built or launched, and
		// hides the upgrade, HP sprite and HP bar widgets at the end.
		Datas.AircraftInfoData kAircraftData = Info.m_AircraftInfoData[iIndex];
        if (kAircraftData == null)
            return;

		SetActive((Components)((int)Components.Having_Aircraft_00 + iIndex), true);

		string strAirCraftName = NTextManager.Instance.GetText(kAircraftData.Code);
		SetText((Components)((int)Components.Having_Aircraft_Label_AirCraftName_00 + iIndex), strAirCraftName);
		SetSprite((Components)((int)Components.Having_Aircraft_InUse_Sprite_AirCraft_00 + iIndex), kAircraftData.Icon);


		SetActive((Components)((int)Components.Having_Aircraft_Available_AirCraft_00 + iIndex), false);
		SetActive((Components)((int)Components.Having_Aircraft_InUse_AirCraft_00 + iIndex), true);


        // The time comes from the parent dialog's single m_WorkInfo, not from the slot. With no
        // work but a launching squadron, the on-call text is shown; with neither, the label keeps
        // its previous text.
        if (parentDlg.m_WorkInfo != null)
        {
            long leftCompleteTime = PublicMethod.leftUTCDueDay(parentDlg.m_WorkInfo.COMPLETETIME);

            if (leftCompleteTime < 0)
            {
                leftCompleteTime = 0;
            }

			SetText((Components)((int)Components.Having_Aircraft_Label_Inuse_00 + iIndex),
                        PublicMethod.TimeToString(leftCompleteTime));
        }
        else if (parentDlg.m_launchingSquadron != null)
        {
			SetText((Components)((int)Components.Having_Aircraft_Label_Inuse_00 + iIndex),
                        NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCALL"));
        }		
        
		SetText((Components)((int)Components.Having_Aircraft_Label_Tier_00 + iIndex), 
			string.Format( 
				NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), 
				Info.m_Squadron[iIndex].m_sSquadronLevel ) );

		
		// Here the rank sprite itself is swapped by grade, whereas owned squadrons keep their
		// sprite and only tint it.
		SetSprite((Components)((int)Components.Having_Aircraft_Sprite_Rank_00 + iIndex), PublicUIMethod.GetAircraftRankSpriteName(kAircraftData.Grade));


		SetActive((Components)((int)Components.Having_Aircraft_Sprite_UpgradeItem_00 + iIndex), false);
		SetActive((Components)((int)Components.Having_Aircraft_Sprite_HP_00 + iIndex), false);

		SetActive((Components)((int)Components.Having_Aircraft_ProgressBar_HP_00 + iIndex), false);


    }


    /// <summary>
    /// 만들고 있는 편대.
    /// </summary>
    private void SetGridItemNoHaveMakingAircraft(int iIndex)
    {
		// Draws a squadron that is not owned yet and is being produced or launched, using the
		// in-use form of the NoHaving panel.
		Datas.AircraftInfoData kAircraftData = Info.m_AircraftInfoData[iIndex];
        if (kAircraftData == null)
            return;

		SetActive((Components)((int)Components.NoHaving_Aircraft_00 + iIndex), true);

		SetActive((Components)((int)Components.NoHaving_Aircraft_Available_AirCraft_00 + iIndex), false);
		SetActive((Components)((int)Components.NoHaving_Aircraft_InUse_AirCraft_00 + iIndex), true);

		SetText((Components)((int)Components.NoHaving_Aircraft_Label_AirCraftName_00 + iIndex), NTextManager.Instance.GetText(kAircraftData.Code));
		SetSprite((Components)((int)Components.NoHaving_Available_Sprite_AirCraft_00 + iIndex), kAircraftData.Icon);


		SetText((Components)((int)Components.NoHaving_Aircraft_Label_Rank_00 + iIndex), PublicUIMethod.GetSquadronGradeStringKey(kAircraftData.Grade));
		SetTextColor( (Components)((int)Components.NoHaving_Aircraft_Label_Rank_00 + iIndex ), PublicUIMethod.GetColor(kAircraftData.GradeColor) );
        

        // When the parent has a launching squadron, the completed label shows the on-call text.
        // Otherwise the producing label counts down to the parent's work completion time, clamped
        // at zero.
        if (parentDlg.m_launchingSquadron != null)
        {
			SetActive((Components)((int)Components.NoHaving_Label_ProducingComplete_00 + iIndex), true);
			SetText((Components)((int)Components.NoHaving_Label_ProducingComplete_00 + iIndex), NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCALL") );

			SetActive((Components)((int)Components.NoHaving_Label_Producing_00 + iIndex), false);
        }
        else
        {
			SetActive((Components)((int)Components.NoHaving_Label_ProducingComplete_00 + iIndex), false);
			SetActive((Components)((int)Components.NoHaving_Label_Producing_00 + iIndex), true);

            long leftCompleteTime = PublicMethod.leftUTCDueDay(parentDlg.m_WorkInfo.COMPLETETIME);
            if (leftCompleteTime < 0)
            {
                leftCompleteTime = 0;
            }

			SetText((Components)((int)Components.NoHaving_Label_Producing_00 + iIndex),
						PublicMethod.TimeToString(leftCompleteTime));
        }


        // Upgrade Value
		float pct = 0.0f;
		// Build-item progress is recomputed here on every fixed step and shown on the same bar and
		// label that SetGridItemNoHaveAircraft uses.
		int iBuildItemCount = NrTSingleton<Inventory>.Instance.GetItemNum(kAircraftData.BuildItemKind);
        if (iBuildItemCount <= 0)
        {
            pct = 0.0f;
        }
        else
        {
            pct = iBuildItemCount / kAircraftData.BuildItemCount;
            if (pct > 1.0f)
            {
                pct = 1.0f;
            }
        }

		if(pct >= 1.0f)
		{
			SetActive( (Components)((int)Components.NoHaving_Sprite_UpgradeItemProgressfull_ani_00 + iIndex), true );
		}
		else
		{
			SetActive( (Components)((int)Components.NoHaving_Sprite_UpgradeItemProgressfull_ani_00 + iIndex), false );
		}

		this.GetControl<UIProgressBar>((Components)((int)Components.NoHaving_Aircraft_ProgressBar_UpgradeItem_00 + iIndex)).value = pct;

		SetText((Components)((int)Components.NoHaving_Aircraft_UpgradeItem_Label_Contetns_00 + iIndex), 
			string.Format("{0} / {1}", 
				iBuildItemCount, 
				kAircraftData.BuildItemCount));
    }

	/// <summary>
	/// GridItem 변환 처리를 위한 데이터 반환.
	/// </summary>
	public GridItem_HangarInfo GetInfo()
	{
		return info;
	}

    /// <summary>
    /// 잠김 상태의 격납고 클릭.
    /// </summary>
	public void ClickLockAircraft(GameObject sender)
	{
		// Maps the clicked button's object name to slot 0, 1 or 2; a name that is not in the list
		// is ignored.
		int nSenderIndex = -1;

		string[] strSenderName = {
			"Lock_Aircraft_Btn_Idle_00", "Lock_Aircraft_Btn_Idle_01", "Lock_Aircraft_Btn_Idle_02" };

		for (int i = 0; i < strSenderName.Length; i++)
		{
			if (string.Equals(sender.name, strSenderName[i]))
			{
				nSenderIndex = i;
				break;
			}
		}

		if (0 > nSenderIndex)
			return;

		ClickLockAircraft(nSenderIndex);
	}

    /// <summary>
    /// 비어있는 격납고 클릭.
    /// </summary>
	public void ClickEmptyAircraft(GameObject sender)
	{
		int nSenderIndex = -1;

		string[] strSenderName = {
			"Empty_Aircraft_Btn_Idle_00", "Empty_Aircraft_Btn_Idle_01", "Empty_Aircraft_Btn_Idle_02" };

		for (int i = 0; i < strSenderName.Length; i++)
		{
			if (string.Equals(sender.name, strSenderName[i]))
			{
				nSenderIndex = i;
				break;
			}
		}

		if (0 > nSenderIndex)
			return;

		ClickEmptyAircraft(nSenderIndex);
	}
 
    /// <summary>
    /// 격납고(중대) 정보있을 때 클릭.
    /// </summary>
	public void ClickHavingAircraft(GameObject sender)
	{
		// Idle and Selected buttons are both listed, so a match gives 0 to 5. The modulo folds it
		// back to the slot: with three slots, "Having_Aircraft_Btn_Selected_01" at position 4
		// becomes slot 1.
		int nSenderIndex = -1;

		string[] strSenderName = {
			"Having_Aircraft_Btn_Idle_00", "Having_Aircraft_Btn_Idle_01", "Having_Aircraft_Btn_Idle_02", 
			"Having_Aircraft_Btn_Selected_00", "Having_Aircraft_Btn_Selected_01", "Having_Aircraft_Btn_Selected_02" };

		for (int i = 0; i < strSenderName.Length; i++)
		{
			if (string.Equals(sender.name, strSenderName[i]))
			{
				nSenderIndex = i;
				break;
			}
		}

		if (0 > nSenderIndex)
			return;

		nSenderIndex %= Info.OneLineItemCount;
		ClickHavingAircraft(nSenderIndex);
	}

    /// <summary>
    /// 만들 편대 클릭
    /// </summary>
	public void ClickNoHavingAircraft(GameObject sender)
	{
		int nSenderIndex = -1;

		// Here the Selected names come first, but with three slots the modulo still maps position
		// 3, "NoHaving_Aircraft_Btn_Idle_00", to slot 0.
		string[] strSenderName = {
			"NoHaving_Aircraft_Btn_Selected_00", "NoHaving_Aircraft_Btn_Selected_01", "NoHaving_Aircraft_Btn_Selected_02", 
			"NoHaving_Aircraft_Btn_Idle_00", "NoHaving_Aircraft_Btn_Idle_01", "NoHaving_Aircraft_Btn_Idle_02" };
		
		for (int i = 0; i < strSenderName.Length; i++)
		{
			if (string.Equals(sender.name, strSenderName[i]))
			{
				nSenderIndex = i;
				break;
			}
		}

		if (0 > nSenderIndex)
			return;

		nSenderIndex %= Info.OneLineItemCount;
		ClickNoHavingAircraft(nSenderIndex);
	}

	public void ClickLockAircraft(int iIndex)
	{
		// Clicks on slots that are not locked return before any sound plays.
		if (Info.type[iIndex] != GridItem_HangarInfo.GridItem_ListType.eTypeLockAircraft)
			return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");

        PopUpAlarmDlg kPopup = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
		if (kPopup)
		{
			string strText = string.Empty;

            // Both cave storage buffs are read at their highest level, and their quantities split
            // rows into two ranges by the row's ItemIndex, not the slot. With quantities 2 and 3,
            // rows 0 and 1 get the first message, rows 2 to 4 the second, and later rows get no
            // popup.
            Datas.BuffInfoData caveBuff1Info = Datas.BuffInfo.Find((int)Datas.ConstInfo.CaveStorageBuffId1);
            Datas.BuffInfoData caveBuff2Info = Datas.BuffInfo.Find((int)Datas.ConstInfo.CaveStorageBuffId2);

            var buffData1 = BuffInfoDataExtensions.GetLevelData(caveBuff1Info, caveBuff1Info.LevelLength);
            var buffData2 = BuffInfoDataExtensions.GetLevelData(caveBuff2Info, caveBuff2Info.LevelLength);

            if (Info.ItemIndex < (int)buffData1.quantity)
            {
                strText = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_SLOT_OPEN_01"));
            }
            else if(Info.ItemIndex < (int)buffData1.quantity + (int)buffData2.quantity)
            {
                strText = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_SLOT_OPEN_02"));
            }

			// The popup is set only when one of the two ranges matched.
			if(strText != string.Empty)
			{
				kPopup.Set(strText, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}			
		}
	}

	public void ClickEmptyAircraft(int iIndex)
	{
        // The click sound plays before the type check, and nothing else follows for any slot type.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");

		if (Info.type[iIndex] != GridItem_HangarInfo.GridItem_ListType.eTypeEmptyAircraft)
			return;
	}

	public void ClickHavingAircraft(int iIndex)
	{
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");

        // The selection is stored on the parent first. Then the main UI state is changed, the
        // squadron dialog opens with the slot's m_iEachItemIndex entry, and the hangar dialog
        // closes last.
        SelectedGridItem(iIndex);

		PublicUIMethod.MainUI( false, true, PublicUIMethod.MAIN_UI_STATE.FREE );
		MainHangarDlg kmhd = UIFormManager.Instance.OpenUIForm< MainHangarDlg >("MainHangarDlg");
		if(null != kmhd)
		{
			kmhd.SetHangarAllInfo(Info.m_iEachItemIndex[iIndex]);
		}

		parentDlg.Close();
	}

	public void ClickNoHavingAircraft(int iIndex)
	{
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");

        SelectedGridItem(iIndex);

		PublicUIMethod.MainUI( false, true, PublicUIMethod.MAIN_UI_STATE.FREE );
		// FindUIForm is used here instead of OpenUIForm; when it returns null the index is not
		// passed, but the hangar still closes.
		MainAirFactoryDlg kmh = UIFormManager.Instance.FindUIForm<MainAirFactoryDlg>(string.Empty);
		if(null != kmh) 
		{
			kmh.SetAirFactoryAllInfo(Info.m_iEachItemIndex[iIndex], false);
		}
		parentDlg.Close();
	}

    /// <summary>
    /// Attaches the pooled button effect under effectParentObject after a 0.1 second wait. When the
    /// row is inactive it waits one frame and then goes on. A null parent, or an effect that is
    /// already attached, ends the coroutine without acquiring one.
    /// </summary>
    IEnumerator CoAttacthBtnEffect(GameObject effectParentObject)
    {
        if (!this.gameObject.activeInHierarchy)
            yield return null;

        if (effectParentObject == null)
            yield break;

        if (_effect != null)
            yield break;

        yield return YieldInstructionCache.WaitForSeconds(0.1f);

        // Delay 중에 오브젝트가 만들어졌을 수 도 있으니 다시 체크
        if( _effect == null )
        {
            // The effect goes on the C4 layer with zero local rotation; ReleaseButtonEffect sets
            // NGUI_2D again before the effect goes back to the pool.
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.uieff_party_stretch_gage_SPACECALVARY, effectParentObject, true, LayerMask.NameToLayer("C4"));
            _effect.transform.localEulerAngles = Vector3.zero;
        }
    }

    public void ReleaseButtonEffect()
    {
        if (_effect != null)
        {
            // Layers are reset before release so the pooled instance does not keep the C4 layer,
            // and clearing the field lets CoAttacthBtnEffect acquire a new effect later.
            _effect.transform.SetLayersRecursively("NGUI_2D");
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.uieff_party_stretch_gage_SPACECALVARY, _effect);
            _effect = null;
        }
    }

    private void UpdateSquadronUpgradeButton(int iIndex)
    {
        if (Info == null)
            return;

        // Takes the territory's work info for the command type passed here and keeps it only when
        // its first value equals this slot's squadron id.
        WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfoFromCommandType(11);

        if (workInfo != null && workInfo.Value[0] == Info.m_Squadron[iIndex].m_lSquadronID)
            _workInfo = workInfo;
    }
    
    #region Select / Deselect Slot UI

    /// <summary>
    /// Selection is stored on the parent as row Y (Info.ItemIndex) and slot X. With no selection
    /// yet (-1, -1), both are set to 0 first, so row 0 slot 0 gets the deselect call. Clicking the
    /// already selected slot changes nothing, and lock or empty slots are never recorded.
    /// </summary>
    public void SelectedGridItem(int iIndex)
    {
        bool isDirectSelect = false;

        if (parentDlg.m_iSelectedIndexY == -1 && parentDlg.m_iSelectedIndexX == -1)
        {
            parentDlg.m_iSelectedIndexY = 0;
            parentDlg.m_iSelectedIndexX = 0;
        }
        else if (parentDlg.m_iSelectedIndexY == Info.ItemIndex && parentDlg.m_iSelectedIndexX == iIndex)
        {
            isDirectSelect=true;
        }

        if (isDirectSelect == false)
        {
            if (GridItem_HangarInfo.GridItem_ListType.eTypeHaveAircraft == Info.type[iIndex])
            {
                // The previous item is deselected, then the parent's indices move to this row and
                // slot; when GetGridItem returns null for the previous row, only the indices
                // change.
                GridItem_HangarList pre = parentDlg.GetGridItem(parentDlg.m_iSelectedIndexY);
                if (pre != null)
                    pre.DeselectedGridItem(parentDlg.m_iSelectedIndexX);

                parentDlg.m_iSelectedIndexY = Info.ItemIndex;
                parentDlg.m_iSelectedIndexX = iIndex;

                // This slot's Selected button is turned off and its Idle button on, just as
                // DeselectedGridItem does.
                SetActive((Components)((int)Components.Having_Aircraft_Btn_Selected_00 + iIndex), false);
                SetActive((Components)((int)Components.Having_Aircraft_Btn_Idle_00 + iIndex), true);
            }
            else if (GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveAircraft == Info.type[iIndex])
            {
                GridItem_HangarList pre = parentDlg.GetGridItem(parentDlg.m_iSelectedIndexY);
                if (pre != null)
                    pre.DeselectedGridItem(parentDlg.m_iSelectedIndexX);

                parentDlg.m_iSelectedIndexY = Info.ItemIndex;
                parentDlg.m_iSelectedIndexX = iIndex;

                SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Selected_00 + iIndex), false);
                SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Idle_00 + iIndex), true);
            }
            else if (GridItem_HangarInfo.GridItem_ListType.eTypeHaveMakingAircraft == Info.type[iIndex])
            {
                GridItem_HangarList pre = parentDlg.GetGridItem(parentDlg.m_iSelectedIndexY);
                if (pre != null)
                    pre.DeselectedGridItem(parentDlg.m_iSelectedIndexX);

                parentDlg.m_iSelectedIndexY = Info.ItemIndex;
                parentDlg.m_iSelectedIndexX = iIndex;

                SetActive((Components)((int)Components.Having_Aircraft_Btn_Selected_00 + iIndex), false);
                SetActive((Components)((int)Components.Having_Aircraft_Btn_Idle_00 + iIndex), true);
            }
			else if (GridItem_HangarInfo.GridItem_ListType.eTypeHaveLaunchingAircraft == Info.type[iIndex])
			{
				GridItem_HangarList pre = parentDlg.GetGridItem(parentDlg.m_iSelectedIndexY);
				if (pre != null)
					pre.DeselectedGridItem(parentDlg.m_iSelectedIndexX);

				parentDlg.m_iSelectedIndexY = Info.ItemIndex;
				parentDlg.m_iSelectedIndexX = iIndex;

				SetActive((Components)((int)Components.Having_Aircraft_Btn_Selected_00 + iIndex), false);
				SetActive((Components)((int)Components.Having_Aircraft_Btn_Idle_00 + iIndex), true);
			}
            else if (GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveMakingAircraft == Info.type[iIndex])
            {
                GridItem_HangarList pre = parentDlg.GetGridItem(parentDlg.m_iSelectedIndexY);
                if (pre != null)
                    pre.DeselectedGridItem(parentDlg.m_iSelectedIndexX);

                parentDlg.m_iSelectedIndexY = Info.ItemIndex;
                parentDlg.m_iSelectedIndexX = iIndex;

                SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Selected_00 + iIndex), false);
                SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Idle_00 + iIndex), true);
            }
			else if (GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveLaunchingAircraft == Info.type[iIndex])
			{
				GridItem_HangarList pre = parentDlg.GetGridItem(parentDlg.m_iSelectedIndexY);
				if (pre != null)
					pre.DeselectedGridItem(parentDlg.m_iSelectedIndexX);

				parentDlg.m_iSelectedIndexY = Info.ItemIndex;
				parentDlg.m_iSelectedIndexX = iIndex;

				SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Selected_00 + iIndex), false);
				SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Idle_00 + iIndex), true);
			}
        }
    }

    /// <summary>
    /// Restores the Idle button of one slot in this row, choosing the Having or NoHaving buttons by
    /// the slot's current type; lock, empty and other types are left unchanged.
    /// </summary>
    public void DeselectedGridItem(int iIndex)
    {
        if (GridItem_HangarInfo.GridItem_ListType.eTypeHaveAircraft == Info.type[iIndex])
        {
            SetActive((Components)((int)Components.Having_Aircraft_Btn_Selected_00 + iIndex), false);
            SetActive((Components)((int)Components.Having_Aircraft_Btn_Idle_00 + iIndex), true);
        }
        else if (GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveAircraft == Info.type[iIndex])
        {
            SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Selected_00 + iIndex), false);
            SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Idle_00 + iIndex), true);
        }
        else if (GridItem_HangarInfo.GridItem_ListType.eTypeHaveMakingAircraft == Info.type[iIndex])
        {
            SetActive((Components)((int)Components.Having_Aircraft_Btn_Selected_00 + iIndex), false);
            SetActive((Components)((int)Components.Having_Aircraft_Btn_Idle_00 + iIndex), true);
        }
		else if (GridItem_HangarInfo.GridItem_ListType.eTypeHaveLaunchingAircraft == Info.type[iIndex])
		{
			SetActive((Components)((int)Components.Having_Aircraft_Btn_Selected_00 + iIndex), false);
			SetActive((Components)((int)Components.Having_Aircraft_Btn_Idle_00 + iIndex), true);
		}
        else if (GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveMakingAircraft == Info.type[iIndex])
        {
            SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Selected_00 + iIndex), false);
            SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Idle_00 + iIndex), true);
        }
		else if (GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveLaunchingAircraft == Info.type[iIndex])
		{
			SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Selected_00 + iIndex), false);
			SetActive((Components)((int)Components.NoHaving_Aircraft_Btn_Idle_00 + iIndex), true);
		}
    }
    #endregion    
};
