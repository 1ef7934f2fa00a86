/*
 * Draws one cell of a plundered-equipment list, keyed by an equipment id held in
 * BootyGridItemInfo. BindControls builds three tier barometers, one per TierInfo layout, and must
 * run before any data update because UpdateGrade writes to all three. SetGridData stores the info
 * from the second grid data element and calls UpdateData. UpdateData resets visibility and, for an
 * item already marked as extended, refills its extension window. Clicking the cell or calling
 * ExtendItem toggles that window; opening it looks up the plunder record by id, pushes its tier to
 * the barometers and picks the Obtain or Giveup button from the remaining time.
 */
using UnityEngine;
using System;
using PROTOCOL;

public class BootyGridItemInfo : InfinityGridItemInfo
{
	/// <summary>
	/// Values of zero or below mark an empty slot: the image is hidden and clicks on the cell are
	/// ignored.
	/// </summary>
	public long EquipId;
	public BootyGridItemInfo(long equipId)
	{
		EquipId = equipId;
	}
}

public class BootyGridItem : InfinityGridItem
{
	public enum Components
	{
		Button_Item_Booty,
		Sprite_ItemImage_Booty,
		Sprite_SelectFrame_Booty,
		
		Label_UserName,
		Label_Time,
		Slider_time,
		
		Label_ItemTitle,
		Label_MOption,
		Label_MOption_Explanation_1,
		Label_MOption_Explanation_2,
		
		Sprite_01_glow_0,
		Sprite_02_glow_0,
		Sprite_03_glow_0,
		Sprite_04_glow_0,
		Sprite_05_glow_0,
		Sprite_06_glow_0,

		Sprite_07_glow_0,
        Sprite_01_glow_1,
        Sprite_02_glow_1,
        Sprite_03_glow_1,
        Sprite_04_glow_1,
        Sprite_05_glow_1,
        Sprite_06_glow_1,

        Sprite_07_glow_1,
        Sprite_01_glow_2,
        Sprite_02_glow_2,
        Sprite_03_glow_2,
        Sprite_04_glow_2,
        Sprite_05_glow_2,
        Sprite_06_glow_2,
        Sprite_07_glow_2,
       
        Sprite_01_0,
        Sprite_02_0,
        Sprite_03_0,
        Sprite_04_0,
        Sprite_05_0,
        Sprite_06_0,

        Sprite_01_1,
        Sprite_02_1,
        Sprite_03_1,
        Sprite_04_1,
        Sprite_05_1,
        Sprite_06_1,

        Sprite_01_2,
        Sprite_02_2,
        Sprite_03_2,
        Sprite_04_2,
        Sprite_05_2,
        Sprite_06_2,

        Label_Tier01_0,
        Label_Tier02_0,
        Label_Tier03_0,
        Label_Tier04_0,
        Label_Tier05_0,
        Label_Tier06_0,

        Label_Tier01_1,
        Label_Tier02_1,
        Label_Tier03_1,
        Label_Tier04_1,
        Label_Tier05_1,
        Label_Tier06_1,

        Label_Tier01_2,
        Label_Tier02_2,
        Label_Tier03_2,
        Label_Tier04_2,
        Label_Tier05_2,
        Label_Tier06_2,

        TierInfo_0,
        TierInfo_1,
        TierInfo_2,

        Button_Obtain,
        Button_Giveup,
    }

    BootyGridItemInfo _info;
    GameObject _effect;
	TierBarometer _tierBarometer_noequip;
    TierBarometer _tierBarometer_equip;
	TierBarometer _tierBarometer_long;

    /// <summary>
    /// Each glow array is sized from EQUIP_TIER.MAX + 1. BindControls fills indexes 0 to 6 with the
    /// seven glow sprites of one layout suffix.
    /// </summary>
    GameObject[] _tierGlow = new GameObject[(int)DEFINE.EQUIP_TIER.MAX + 1];

    GameObject[] _tierGlow_1 = new GameObject[(int)DEFINE.EQUIP_TIER.MAX + 1];

    GameObject[] _tierGlow_2 = new GameObject[(int)DEFINE.EQUIP_TIER.MAX + 1];

    public override void BindControls()
	{
		base.BindControls();
		
		BindControl<Components>();

		_tierGlow[0] = GetGameObject (Components.Sprite_01_glow_0);
		_tierGlow[1] = GetGameObject (Components.Sprite_02_glow_0);
		_tierGlow[2] = GetGameObject (Components.Sprite_03_glow_0);
		_tierGlow[3] = GetGameObject (Components.Sprite_04_glow_0);
        _tierGlow[4] = GetGameObject(Components.Sprite_05_glow_0);
        _tierGlow[5] = GetGameObject(Components.Sprite_06_glow_0);
        _tierGlow[6] = GetGameObject(Components.Sprite_07_glow_0);

        _tierGlow_1[0] = GetGameObject(Components.Sprite_01_glow_1);
        _tierGlow_1[1] = GetGameObject(Components.Sprite_02_glow_1);
        _tierGlow_1[2] = GetGameObject(Components.Sprite_03_glow_1);
        _tierGlow_1[3] = GetGameObject(Components.Sprite_04_glow_1);
        _tierGlow_1[4] = GetGameObject(Components.Sprite_05_glow_1);
        _tierGlow_1[5] = GetGameObject(Components.Sprite_06_glow_1);
        _tierGlow_1[6] = GetGameObject(Components.Sprite_07_glow_1);

        _tierGlow_2[0] = GetGameObject(Components.Sprite_01_glow_2);
        _tierGlow_2[1] = GetGameObject(Components.Sprite_02_glow_2);
        _tierGlow_2[2] = GetGameObject(Components.Sprite_03_glow_2);
        _tierGlow_2[3] = GetGameObject(Components.Sprite_04_glow_2);
        _tierGlow_2[4] = GetGameObject(Components.Sprite_05_glow_2);
        _tierGlow_2[5] = GetGameObject(Components.Sprite_06_glow_2);
        _tierGlow_2[6] = GetGameObject(Components.Sprite_07_glow_2);

        // Equip만
        _tierBarometer_equip = new TierBarometer(GetGameObject(Components.TierInfo_0));
        // Each barometer takes six tier slots in order. Each slot gets its base sprite, a null
        // second argument, its glow sprite and its tier label. The _0, _1 and _2 suffixes tie the
        // controls to TierInfo_0, TierInfo_1 and TierInfo_2.
        _tierBarometer_equip.Add(GetControl<UISprite>(Components.Sprite_01_0), null, GetControl<UISprite>(Components.Sprite_01_glow_0), GetControl<UILabel>(Components.Label_Tier01_0));
        _tierBarometer_equip.Add(GetControl<UISprite>(Components.Sprite_02_0), null, GetControl<UISprite>(Components.Sprite_02_glow_0), GetControl<UILabel>(Components.Label_Tier02_0));
        _tierBarometer_equip.Add(GetControl<UISprite>(Components.Sprite_03_0), null, GetControl<UISprite>(Components.Sprite_03_glow_0), GetControl<UILabel>(Components.Label_Tier03_0));
        _tierBarometer_equip.Add(GetControl<UISprite>(Components.Sprite_04_0), null, GetControl<UISprite>(Components.Sprite_04_glow_0), GetControl<UILabel>(Components.Label_Tier04_0));
        _tierBarometer_equip.Add(GetControl<UISprite>(Components.Sprite_05_0), null, GetControl<UISprite>(Components.Sprite_05_glow_0), GetControl<UILabel>(Components.Label_Tier05_0));
        _tierBarometer_equip.Add(GetControl<UISprite>(Components.Sprite_06_0), null, GetControl<UISprite>(Components.Sprite_06_glow_0), GetControl<UILabel>(Components.Label_Tier06_0));

        // Equip (Item Text 없는 경우)
        _tierBarometer_noequip = new TierBarometer(GetGameObject(Components.TierInfo_1));
        _tierBarometer_noequip.Add(GetControl<UISprite>(Components.Sprite_01_1), null, GetControl<UISprite>(Components.Sprite_01_glow_1), GetControl<UILabel>(Components.Label_Tier01_1));
        _tierBarometer_noequip.Add(GetControl<UISprite>(Components.Sprite_02_1), null, GetControl<UISprite>(Components.Sprite_02_glow_1), GetControl<UILabel>(Components.Label_Tier02_1));
        _tierBarometer_noequip.Add(GetControl<UISprite>(Components.Sprite_03_1), null, GetControl<UISprite>(Components.Sprite_03_glow_1), GetControl<UILabel>(Components.Label_Tier03_1));
        _tierBarometer_noequip.Add(GetControl<UISprite>(Components.Sprite_04_1), null, GetControl<UISprite>(Components.Sprite_04_glow_1), GetControl<UILabel>(Components.Label_Tier04_1));
        _tierBarometer_noequip.Add(GetControl<UISprite>(Components.Sprite_05_1), null, GetControl<UISprite>(Components.Sprite_05_glow_1), GetControl<UILabel>(Components.Label_Tier05_1));
        _tierBarometer_noequip.Add(GetControl<UISprite>(Components.Sprite_06_1), null, GetControl<UISprite>(Components.Sprite_06_glow_1), GetControl<UILabel>(Components.Label_Tier06_1));

        // Item 이미지가 작은 경우
        _tierBarometer_long = new TierBarometer(GetGameObject(Components.TierInfo_2));
        _tierBarometer_long.Add(GetControl<UISprite>(Components.Sprite_01_2), null, GetControl<UISprite>(Components.Sprite_01_glow_2), GetControl<UILabel>(Components.Label_Tier01_2));
        _tierBarometer_long.Add(GetControl<UISprite>(Components.Sprite_02_2), null, GetControl<UISprite>(Components.Sprite_02_glow_2), GetControl<UILabel>(Components.Label_Tier02_2));
        _tierBarometer_long.Add(GetControl<UISprite>(Components.Sprite_03_2), null, GetControl<UISprite>(Components.Sprite_03_glow_2), GetControl<UILabel>(Components.Label_Tier03_2));
        _tierBarometer_long.Add(GetControl<UISprite>(Components.Sprite_04_2), null, GetControl<UISprite>(Components.Sprite_04_glow_2), GetControl<UILabel>(Components.Label_Tier04_2));
        _tierBarometer_long.Add(GetControl<UISprite>(Components.Sprite_05_2), null, GetControl<UISprite>(Components.Sprite_05_glow_2), GetControl<UILabel>(Components.Label_Tier05_2));
        _tierBarometer_long.Add(GetControl<UISprite>(Components.Sprite_06_2), null, GetControl<UISprite>(Components.Sprite_06_glow_2), GetControl<UILabel>(Components.Label_Tier06_2));

    }

	protected override void BindEvents()
	{
		base.BindEvents();
        
		BindEvent<UIButton>(	Components.Button_Item_Booty, OnClick_Booty	);
		BindEvent<UIButton>(	Components.Button_Obtain, OnClick_Obtain	);
		BindEvent<UIButton>(	Components.Button_Giveup, OnClick_Giveup	);
	}	
	
	public override void SetGridData (object[] obj)
	{
		base.SetGridData (obj);
		
		// A missing or mistyped element leaves _info null and skips UpdateData, so the controls
		// keep their previous state.
		_info = obj[1] as BootyGridItemInfo;
		if( _info == null )
		{
			return;
		}
		
		UpdateData();
	}

	public override void OnClear ()
	{
	}

	public BootyGridItemInfo GetInfo()
	{
		return _info;
	}
	
	public void UpdateData()
	{
		// Baseline on every refresh: the image is shown and the selection frame and user name are
		// hidden. The frame comes back only when the extension window data is filled.
		SetActive(Components.Sprite_ItemImage_Booty, true);
		SetActive(Components.Sprite_SelectFrame_Booty, false);
		SetActive(Components.Label_UserName, false);
		
		if( 0 >= _info.EquipId ) 
		{
			SetActive(Components.Sprite_ItemImage_Booty, false);
			SetActive(Components.Sprite_SelectFrame_Booty, false);
		}

		// IsExtension comes from the base item info. For an extended item, English, German,
		// Portuguese and French only refill the window data without changing whether it is open.
		// Every other language opens the window and takes the long-text path.
		if (GetInfinityGridItemInfo().IsExtension)
		{
			switch (Language.Instance.GetLanguageCode())
			{
				case (short)Language.eLanguageType.English:
				case (short)Language.eLanguageType.German:
				case (short)Language.eLanguageType.Portugues:
				case (short)Language.eLanguageType.French:
					Update_ExtensionWindowData();
					break;
				default:
					SetExtensionWindow(true);
					Update_ExtensionWindowData_ForLongTexts(true);
					break;
			}
		}
	}
	
	/// <summary>
	/// Public way to toggle the extension window, the same path a click on a non-empty slot takes.
	/// </summary>
	public void ExtendItem()
	{
		Update_ExtensionWindow();
	}

	void OnReleaseEffect()
	{
		if( _effect != null )
		{
			// The scale is reset to one before the effect goes back to the FX pool under
			// BUILDING_ICON_UPGRADE, so the next user of the pooled object starts at unit scale.
			_effect.transform.localScale = Vector3.one;
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.BUILDING_ICON_UPGRADE, _effect);
		}
	}

	void Update_ExtensionWindow()
	{
		short language = Language.Instance.GetLanguageCode();
		// Works as a toggle: an open window is closed, and a closed one is opened and filled with
		// the same language split as UpdateData.
		if (ExtensionWindow.gameObject.activeSelf == true)
		{
			SetExtensionWindow(false);
		}
		else
		{
			switch ((int)language)
			{
				case (int)Language.eLanguageType.English:
				case (int)Language.eLanguageType.German:
				case (int)Language.eLanguageType.Portugues:
				case (int)Language.eLanguageType.French:
					SetExtensionWindow(true);
					Update_ExtensionWindowData();
					break;
				default:
					SetExtensionWindow(true);
					Update_ExtensionWindowData_ForLongTexts(true);
					break;
			}
		}
	}

	void Update_ExtensionWindowData()
	{
		SetActive(Components.Sprite_SelectFrame_Booty, true);

		// The plunder record is looked up from Territory by equipment id each time the window is
		// filled, so the tier and completion time reflect this call.
		PROTOCOL.COMMON.PLUNDER_EQUIP_INFO equipInfo = Territory.Instance.GetWorkPlunderEquipInfo(_info.EquipId);
		UpdateGrade(equipInfo.Tier);
		
		// remainTime is COMPLETETIME minus what GetUTCDueDay(0) returns. Example: a completion of
		// 1000 and a result of 940 gives 60, so Obtain shows and Giveup hides. At 0 or below the
		// two buttons swap.
		Int64 remainTime = equipInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0);
		if( remainTime > 0 )
		{
			GetGameObject( Components.Button_Obtain).SetActive(true);
			GetGameObject( Components.Button_Giveup).SetActive(false);
		}
		else
		{
			GetGameObject( Components.Button_Giveup).SetActive(true);
			GetGameObject( Components.Button_Obtain).SetActive(false);
		}
	}
	
	void Update_ExtensionWindowData_ForLongTexts(bool bOne)
	{
	}

	#region Click Event Handlers
	void OnClick_Booty ()
	{
		// Empty slots never open the extension window.
		if( 0 >= _info.EquipId )
		{
			return;
		}
		
		Update_ExtensionWindow();
	}
	
	void OnClick_Obtain ()
	{
		return;
	}
	
	void OnClick_Giveup ()
	{
		return;
	}
	#endregion

	void UpdateGrade(int grade)
	{
        // The same tier goes to all three barometers, so whichever layout is visible matches the
        // record.
        _tierBarometer_noequip.UpdateTier(grade);
        _tierBarometer_equip.UpdateTier(grade);
        _tierBarometer_long.UpdateTier(grade);
    }
}
