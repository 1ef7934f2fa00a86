/*
 * Renders one grid row whose layout depends on the row's info. SetGridData takes a
 * GridItem_CorpsStatusInfo from the second element of the row data and calls UpdateData.
 * UpdateData fills numbered count labels and tints their sprites white or grey. ExtWndIndex 0
 * draws unit or carrier freight counts into the soldier slots, and ExtWndIndex 1 draws missile
 * counts into the cannon slots. While enabled, the item listens to Territory and Inventory change
 * events and re-runs UpdateData for the matching section. Slot buttons open detail dialogs by slot
 * number, and link buttons close CorpsStatusDlg and move the camera.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.COMMON;

public class GridItem_CorpsStatus : InfinityGridItem
{
	/// <summary>
	/// Row data stored by SetGridData. It is null until then, or when obj[1] is not a
	/// GridItem_CorpsStatusInfo, and every refresh path checks it before use.
	/// </summary>
	private GridItem_CorpsStatusInfo _info;

	/// <summary>
	/// Bound by name through BindControl&lt;Components&gt;. UpdateData reaches slots by arithmetic
	/// such as Label_SoldierNum1 + i - 1, so each numbered run must stay contiguous and in
	/// ascending order. Inserting a member inside a run would shift every slot after it onto the
	/// wrong control. __COUNT__ stays last.
	/// </summary>
	public enum Components
	{
		Button_ArrowResearch,
		Sprite_Arrow_On,
		Sprite_Arrow_Off,
		Label_MiddleTitle,
		Castle_Soldier_1,
		Castle_Soldier_2,
		Castle_Soldier_3,
		Castle_Soldier_4,
		Castle_Soldier_5,
		Castle_Soldier_6,
		Castle_Soldier_7,
		Castle_Soldier_8,
		Castle_Soldier_9,
		Castle_Soldier_10,
		Castle_Soldier_11,
		Sprite_Soldier_1,
		Sprite_Soldier_2,
		Sprite_Soldier_3,
		Sprite_Soldier_4,
		Sprite_Soldier_5,
		Sprite_Soldier_6,
		Sprite_Soldier_7,
		Sprite_Soldier_8,
		Sprite_Soldier_9,
		Sprite_Soldier_10,
		Sprite_Soldier_11,
		Sprite_Soldier_Tier_1,
		Sprite_Soldier_Tier_2,
		Sprite_Soldier_Tier_3,
		Sprite_Soldier_Tier_4,
		Sprite_Soldier_Tier_5,
		Sprite_Soldier_Tier_6,
		Sprite_Soldier_Tier_7,
		Sprite_Soldier_Tier_8,
		Sprite_Soldier_Tier_9,
		Sprite_Soldier_Tier_10,
		Sprite_Soldier_Tier_11,
		Sprite_SoldierBack_1,
		Sprite_SoldierBack_2,
		Sprite_SoldierBack_3,
		Sprite_SoldierBack_4,
		Sprite_SoldierBack_5,
		Sprite_SoldierBack_6,
		Sprite_SoldierBack_7,
		Sprite_SoldierBack_8,
		Sprite_SoldierBack_9,
		Sprite_SoldierBack_10,
		Sprite_SoldierBack_11,
		Label_SoldierNum1,
		Label_SoldierNum2,
		Label_SoldierNum3,
		Label_SoldierNum4,
		Label_SoldierNum5,
		Label_SoldierNum6,
		Label_SoldierNum7,
		Label_SoldierNum8,
		Label_SoldierNum9,
		Label_SoldierNum10,
		Label_SoldierNum11,
		Weapon,
		Cannon,
		Castle_Weapon_1,
		Castle_Weapon_2,
		Castle_Weapon_3,
		Castle_Weapon_4,
		Castle_Weapon_5,
		Castle_Weapon_6,
		Castle_Weapon_7,
		Castle_Weapon_8,
		Castle_Weapon_9,
		Castle_Weapon_10,
		Sprite_Weapon1,
		Sprite_Weapon2,
		Sprite_Weapon3,
		Sprite_Weapon4,
		Sprite_Weapon5,
		Sprite_Weapon6,
		Sprite_Weapon7,
		Sprite_Weapon8,
		Sprite_Weapon9,
		Sprite_Weapon10,
		Sprite_Weapon_Tier1,
		Sprite_Weapon_Tier2,
		Sprite_Weapon_Tier3,
		Sprite_Weapon_Tier4,
		Sprite_Weapon_Tier5,
		Sprite_Weapon_Tier6,
		Sprite_Weapon_Tier7,
		Sprite_Weapon_Tier8,
		Sprite_Weapon_Tier9,
		Sprite_Weapon_Tier10,
		Sprite_WeaponBack1,
		Sprite_WeaponBack2,
		Sprite_WeaponBack3,
		Sprite_WeaponBack4,
		Sprite_WeaponBack5,
		Sprite_WeaponBack6,
		Sprite_WeaponBack7,
		Sprite_WeaponBack8,
		Sprite_WeaponBack9,
		Sprite_WeaponBack10,
		Label_WeaponNum1,
		Label_WeaponNum2,
		Label_WeaponNum3,
		Label_WeaponNum4,
		Label_WeaponNum5,
		Label_WeaponNum6,
		Label_WeaponNum7,
		Label_WeaponNum8,
		Label_WeaponNum9,
		Label_WeaponNum10,
		Castle_Cannon_1,
		Castle_Cannon_2,
		Castle_Cannon_3,
		Castle_Cannon_4,
		Castle_Cannon_5,
		Castle_Cannon_6,
		Castle_Cannon_7,
		Castle_Cannon_8,
		Castle_Cannon_9,
		Castle_Cannon_10,
		Castle_Cannon_11,
		Castle_Cannon_12,
		Sprite_Cannon1,
		Sprite_Cannon2,
		Sprite_Cannon3,
		Sprite_Cannon4,
		Sprite_Cannon5,
		Sprite_Cannon6,
		Sprite_Cannon7,
		Sprite_Cannon8,
		Sprite_Cannon9,
		Sprite_Cannon10,
		Sprite_Cannon11,
		Sprite_Cannon12,
		Sprite_Cannon_Tier1,
		Sprite_Cannon_Tier2,
		Sprite_Cannon_Tier3,
		Sprite_Cannon_Tier4,
		Sprite_Cannon_Tier5,
		Sprite_Cannon_Tier6,
		Sprite_Cannon_Tier7,
		Sprite_Cannon_Tier8,
		Sprite_Cannon_Tier9,
		Sprite_Cannon_Tier10,
		Sprite_Cannon_Tier11,
		Sprite_Cannon_Tier12,
		Sprite_CannonBack1,
		Sprite_CannonBack2,
		Sprite_CannonBack3,
		Sprite_CannonBack4,
		Sprite_CannonBack5,
		Sprite_CannonBack6,
		Sprite_CannonBack7,
		Sprite_CannonBack8,
		Sprite_CannonBack9,
		Sprite_CannonBack10,
		Sprite_CannonBack11,
		Sprite_CannonBack12,
		Label_CannonNum1,
		Label_CannonNum2,
		Label_CannonNum3,
		Label_CannonNum4,
		Label_CannonNum5,
		Label_CannonNum6,
		Label_CannonNum7,
		Label_CannonNum8,
		Label_CannonNum9,
		Label_CannonNum10,
		Label_CannonNum11,
		Label_CannonNum12,
		Button_LinkBarrack,
		Button_LinkWeapon,
		Button_LinkCannon,
		__COUNT__,
	}

	void OnEnable()
	{
		// These subscriptions are paired with the removals in OnDisable, so a disabled item stops
		// refreshing and each enable adds exactly one handler per event.
		Territory.onUpdateUnitInfo += Territory_onUpdateUnitInfo;
		Territory.onUpdateMissileInfo += Territory_onUpdateMissileInfo;
		NrTSingleton<Inventory>.Instance.onUpateItem += Inventory_onUpateItem;
	}

	void OnDisable()
	{
		Territory.onUpdateUnitInfo -= Territory_onUpdateUnitInfo;
		Territory.onUpdateMissileInfo -= Territory_onUpdateMissileInfo;
		NrTSingleton<Inventory>.Instance.onUpateItem -= Inventory_onUpateItem;
	}

	void Territory_onUpdateUnitInfo (UNIT_INFO unitInfo)
	{
		// Unit changes only concern the soldier section (ExtWndIndex 0). Missile changes are
		// filtered the same way for section 1 in the next handler.
		if(_info != null && _info.ExtWndIndex == 0 )
		{
			UpdateData ();
		}
	}

	void Territory_onUpdateMissileInfo (MISSILE_INFO missileInfo)
	{
		if(_info != null && _info.ExtWndIndex == 1 )
		{
			UpdateData ();
		}
	}

	void Inventory_onUpateItem (int itemKind, int itemCount)
	{
		// Refreshes whichever section is shown; the item kind and count are not inspected.
		if(_info != null )
		{
			UpdateData ();
		}
	}

	public override void BindControls()
	{
		// Base bindings run first, then every Components member is bound by its name.
		base.BindControls ();
		BindControl<Components>();
	}
	
	protected override void BindEvents()
	{
		base.BindEvents ();
		// Only the arrow, slot and link buttons get click handlers; labels and sprites change only
		// through UpdateData.
		BindEvent<UIButton>(Components.Button_ArrowResearch, OnClick_Button_ArrowResearch);
		BindEvent<UIButton>(Components.Castle_Soldier_1, OnClick_Castle_Soldier_1);
		BindEvent<UIButton>(Components.Castle_Soldier_2, OnClick_Castle_Soldier_2);
		BindEvent<UIButton>(Components.Castle_Soldier_3, OnClick_Castle_Soldier_3);
		BindEvent<UIButton>(Components.Castle_Soldier_4, OnClick_Castle_Soldier_4);
		BindEvent<UIButton>(Components.Castle_Soldier_5, OnClick_Castle_Soldier_5);
		BindEvent<UIButton>(Components.Castle_Soldier_6, OnClick_Castle_Soldier_6);
		BindEvent<UIButton>(Components.Castle_Soldier_7, OnClick_Castle_Soldier_7);
		BindEvent<UIButton>(Components.Castle_Soldier_8, OnClick_Castle_Soldier_8);
		BindEvent<UIButton>(Components.Castle_Soldier_9, OnClick_Castle_Soldier_9);
		BindEvent<UIButton>(Components.Castle_Soldier_10, OnClick_Castle_Soldier_10);
		BindEvent<UIButton>(Components.Castle_Soldier_11, OnClick_Castle_Soldier_11);
		BindEvent<UIButton> (Components.Castle_Weapon_1, OnClick_Castle_Weapon_1);
		BindEvent<UIButton> (Components.Castle_Weapon_2, OnClick_Castle_Weapon_2);
		BindEvent<UIButton> (Components.Castle_Weapon_3, OnClick_Castle_Weapon_3);
		BindEvent<UIButton> (Components.Castle_Weapon_4, OnClick_Castle_Weapon_4);
		BindEvent<UIButton> (Components.Castle_Weapon_5, OnClick_Castle_Weapon_5);
		BindEvent<UIButton> (Components.Castle_Weapon_6, OnClick_Castle_Weapon_6);
		BindEvent<UIButton> (Components.Castle_Weapon_7, OnClick_Castle_Weapon_7);
		BindEvent<UIButton> (Components.Castle_Weapon_8, OnClick_Castle_Weapon_8);
		BindEvent<UIButton> (Components.Castle_Weapon_9, OnClick_Castle_Weapon_9);
		BindEvent<UIButton> (Components.Castle_Weapon_10, OnClick_Castle_Weapon_10);
		BindEvent<UIButton> (Components.Castle_Cannon_1, OnClick_Castle_Cannon_1);
		BindEvent<UIButton> (Components.Castle_Cannon_2, OnClick_Castle_Cannon_2);
		BindEvent<UIButton> (Components.Castle_Cannon_3, OnClick_Castle_Cannon_3);
		BindEvent<UIButton> (Components.Castle_Cannon_4, OnClick_Castle_Cannon_4);
		BindEvent<UIButton> (Components.Castle_Cannon_5, OnClick_Castle_Cannon_5);
		BindEvent<UIButton> (Components.Castle_Cannon_6, OnClick_Castle_Cannon_6);
		BindEvent<UIButton> (Components.Castle_Cannon_7, OnClick_Castle_Cannon_7);
		BindEvent<UIButton> (Components.Castle_Cannon_8, OnClick_Castle_Cannon_8);
		BindEvent<UIButton> (Components.Castle_Cannon_9, OnClick_Castle_Cannon_9);
		BindEvent<UIButton> (Components.Castle_Cannon_10, OnClick_Castle_Cannon_10);
		BindEvent<UIButton> (Components.Castle_Cannon_11, OnClick_Castle_Cannon_11);
		BindEvent<UIButton> (Components.Castle_Cannon_12, OnClick_Castle_Cannon_12);
		BindEvent<UIButton>(Components.Button_LinkBarrack,OnClick_Button_LinkBarrack);
		BindEvent<UIButton>(Components.Button_LinkWeapon,OnClick_Button_LinkWeapon);
		BindEvent<UIButton>(Components.Button_LinkCannon,OnClick_Button_LinkCannon);
	}
	
	public override void SetGridData(object[] obj) 
	{
		base.SetGridData (obj);
		// The 'as' cast yields null for any other type, which turns UpdateData into a no-op. The
		// array must hold at least two elements.
		_info = obj[1] as GridItem_CorpsStatusInfo;

		// Draws at once, so a reused row shows its new data without waiting for a change event.
		UpdateData ();
	}

	private void UpdateData()
	{
		if(_info == null)
		{
			return;
		}

		// The title is set for every section before the section-specific drawing.
		SetText (Components.Label_MiddleTitle, _info.ItemTitle);

		// Opens the extension panel for this row's section when bmg exists and its IsExtension is
		// false; otherwise the panel's visibility is left unchanged.
		if( bmg != null && bmg.IsExtension == false )
		{
			SetExtensionWindow (true,_info.ExtWndIndex);
		}

		// Grey tint for empty slots; any slot with a count above zero is drawn white instead.
		Color color = new Color(0.28169015f,0.28169015f,0.28169015f);

		//병영
		if (_info.ExtWndIndex == 0) 
		{
			// Each filled case writes soldier slots 1 to 11. Aircraft writes nothing, so those
			// slots keep whatever was last drawn.
			switch(_info.ItemType)
			{
				case GridItem_CorpsStatusInfo.GridSettingItemType.TerritoryUnit:
				{
					GetGameObject(Components.Button_LinkBarrack).SetActive(true);
					// Slot i reads unit id i, and a missing unit or a count of zero or less shows
					// "0" in grey. For example, i = 3 targets Label_SoldierNum3, Sprite_Soldier_3,
					// Sprite_Soldier_Tier_3 and Sprite_SoldierBack_3.
					for(int i=1; i<= 11; i++)
					{
						UNIT_INFO unit = NrTSingleton<Territory>.Instance.GetUnitData(i);
						string countText = string.Empty;
						Color numColor = Color.white;

						if(unit != null && unit.i32Cnt > 0)
						{
							countText = PublicUIMethod.ThousandSeparateString(unit.i32Cnt);
							numColor = Color.white;
						}
						else
						{
							countText = "0";
							numColor = color;
						}

						//설치된 개체 수
						SetText((Components.Label_SoldierNum1 + i-1), countText);
						SetSpriteColor ((Components.Sprite_Soldier_1 + i-1), numColor);
						SetSpriteColor ((Components.Sprite_Soldier_Tier_1+ i-1), numColor);
						SetSpriteColor ((Components.Sprite_SoldierBack_1 + i-1), numColor);
					}
				}
				break;

				case GridItem_CorpsStatusInfo.GridSettingItemType.ForgeNCannon:
				{
					GetGameObject(Components.Button_LinkBarrack).SetActive(false);
					// Re-keys the carrier's freight entries by freightKind so that slot i shows
					// kind i. Dictionary.Add throws if two entries share a freightKind.
					Dictionary<int,CARRIER_FREIGHT_INFO> carrier_freightDic = new Dictionary<int, CARRIER_FREIGHT_INFO>();
					// The carrier is looked up by this row's ItemUID, not by the user's current
					// carrier.
					Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(_info.ItemUID);
					var enumer = carrier.freightInfoDic.GetEnumerator();
					if(carrier.freightInfoDic.Count > 0)
					{
						while(enumer.MoveNext())
						{
							carrier_freightDic.Add (enumer.Current.Value.freightKind , enumer.Current.Value);
						}
					}

					// A freight kind the carrier does not hold counts as 0 and is drawn grey.
					for(int i=1; i<= 11; i++)
					{
						int curLodage = 0;
						if(carrier_freightDic.ContainsKey(i))
						{
							//Cur Lodage Vlaue
							curLodage = carrier_freightDic[i].curLodage;
						}

						string countText = string.Empty;
						Color numColor = Color.white;
						if(curLodage > 0)
						{
							countText = PublicUIMethod.ThousandSeparateString(curLodage);
							numColor = Color.white;
						}
						else
						{
							countText = "0";
							numColor = color;
						}

						SetText((Components.Label_SoldierNum1 + i-1), countText);
						SetSpriteColor ((Components.Sprite_Soldier_1 + i-1), numColor);
						SetSpriteColor ((Components.Sprite_Soldier_Tier_1+ i-1), numColor);
						SetSpriteColor ((Components.Sprite_SoldierBack_1 + i-1), numColor);
					}
				}
				break;

				case GridItem_CorpsStatusInfo.GridSettingItemType.Aircraft:

				break;

				case GridItem_CorpsStatusInfo.GridSettingItemType.CarrierUnit:
				{
					GetGameObject(Components.Button_LinkBarrack).SetActive(false);
					// Uses the user's current CARRIERID rather than _info.ItemUID. When no carrier
					// is found, the whole UpdateData returns and the slots keep their previous
					// text.
					Carrier _buildingInfo = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
					if(_buildingInfo == null) return;

					for(int i=1; i<=11; i++)
					{
						// TryGetValue replaces this new instance and sets it to null when key i is
						// missing. The null check below then draws that slot as "0" in grey. This
						// lookup uses the dictionary key directly, unlike the freightKind
						// re-keying in the ForgeNCannon case.
						CARRIER_FREIGHT_INFO _curFreightInfo = new CARRIER_FREIGHT_INFO();
						_buildingInfo.freightInfoDic.TryGetValue(i, out _curFreightInfo);

						string countText = string.Empty;
						Color numColor = Color.white;

						if (_curFreightInfo != null && _curFreightInfo.curLodage > 0) {
							countText = PublicUIMethod.ThousandSeparateString (_curFreightInfo.curLodage);
							numColor = Color.white;
						} else {
							countText = "0";
							numColor = color;
						}

						SetText((Components.Label_SoldierNum1 + i-1), countText);
						SetSpriteColor ((Components.Sprite_Soldier_1 + i-1), numColor);
						SetSpriteColor ((Components.Sprite_Soldier_Tier_1+ i-1), numColor);
						SetSpriteColor ((Components.Sprite_SoldierBack_1 + i-1), numColor);
					}
				}
				break;
			}
		}
		//무기 미사일
		else if (_info.ExtWndIndex == 1)
		{
			// For missiles, the Cannon block is moved to the Weapon block's local position and the
			// Weapon block is hidden, so the missile row takes the first place. This is skipped if
			// either node is missing.
			var headNode = GetGameObject(Components.Weapon);
			var tailNode = GetGameObject(Components.Cannon);
			
			if(headNode != null && tailNode != null)
			{
				tailNode.transform.localPosition = headNode.transform.localPosition;
				headNode.SetActive(false);
			}

			// Missiles are drawn for slots 1 to 11.
			for(int i=1; i<=11; i++)
			{
				// Missile slot i fills Label_CannonNum i and its three sprites. It shows "0" in
				// grey when the data is absent or the count is not positive, e.g. i = 5 targets
				// Label_CannonNum5.
				MISSILE_INFO mi = NrTSingleton<Territory>.Instance.GetMissileData(i);
				string countText = string.Empty;
				Color numColor = Color.white;
				
				if(mi != null && mi.i32Cnt > 0)
				{
					countText = PublicUIMethod.ThousandSeparateString(mi.i32Cnt);
					numColor = Color.white;
				}
				else
				{
					countText = "0";
					numColor = color;
				}

				//설치된 미사일 수
				SetText((Components.Label_CannonNum1 + i-1), countText);
				SetSpriteColor ((Components.Sprite_Cannon1 + i-1), numColor);
				SetSpriteColor ((Components.Sprite_Cannon_Tier1+ i-1), numColor);
				SetSpriteColor ((Components.Sprite_CannonBack1 + i-1), numColor);
			}
			
			// Only 11 missile slots are filled, so the twelfth cannon slot is hidden.
			GetGameObject(Components.Castle_Cannon_12).SetActive(false);
		}
	}

	/// <summary>
	/// Toggles the extension panel based on its current visibility and swaps the arrow sprites to
	/// match. It reads _info.ExtWndIndex, so SetGridData must have run first.
	/// </summary>
	public virtual void OnClick_Button_ArrowResearch()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		// An open panel is closed with the "off" arrow shown; a closed one is opened with the "on"
		// arrow.
		if(ExtensionWindow.gameObject.activeSelf == true)
		{
			SetActive(Components.Sprite_Arrow_Off,true);
			SetActive(Components.Sprite_Arrow_On,false);
			
			SetExtensionWindow(false,_info.ExtWndIndex);
		}
		else
		{
			SetActive(Components.Sprite_Arrow_Off,false);
			SetActive(Components.Sprite_Arrow_On,true);

			SetExtensionWindow(true,_info.ExtWndIndex);
		}
	}



	private void OnClick_Castle_Soldier_1()
	{
		// Each soldier slot button passes its own slot number, 1 to 11, the same index UpdateData
		// uses for that slot.
		BarrackDetailDlg.OpenBarrackDetailDlg (1);
	}
	private void OnClick_Castle_Soldier_2()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (2);
	}
	private void OnClick_Castle_Soldier_3()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (3);
	}
	private void OnClick_Castle_Soldier_4()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (4);
	}
	private void OnClick_Castle_Soldier_5()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (5);
	}
	private void OnClick_Castle_Soldier_6()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (6);
	}
	private void OnClick_Castle_Soldier_7()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (7);
	}
	private void OnClick_Castle_Soldier_8()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (8);
	}
	private void OnClick_Castle_Soldier_9()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (9);
	}
	private void OnClick_Castle_Soldier_10()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (10);
	}
	private void OnClick_Castle_Soldier_11()
	{
		BarrackDetailDlg.OpenBarrackDetailDlg (11);
	}
	private void OnClick_Castle_Weapon_1()
	{
		// Weapon slot buttons open the forge detail dialog in Weapon mode with their slot number,
		// 1 to 10.
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 1);
	}
	private void OnClick_Castle_Weapon_2()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 2);
	}
	private void OnClick_Castle_Weapon_3()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 3);
	}
	private void OnClick_Castle_Weapon_4()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 4);
	}
	private void OnClick_Castle_Weapon_5()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 5);
	}
	private void OnClick_Castle_Weapon_6()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 6);
	}
	private void OnClick_Castle_Weapon_7()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 7);
	}
	private void OnClick_Castle_Weapon_8()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 8);
	}
	private void OnClick_Castle_Weapon_9()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 9);
	}
	private void OnClick_Castle_Weapon_10()
	{
		ForgeDetailDlg.OpenForgeDetailDlg (ForgeDetailDlg.ForgeType.Weapon, 10);
	}
	private void OnClick_Castle_Cannon_1()
	{
		// Cannon slot buttons 1 to 11 open the missile factory detail for the same slot number
		// that UpdateData fills with missile counts.
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (1);
	}
	private void OnClick_Castle_Cannon_2()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (2);
	}
	private void OnClick_Castle_Cannon_3()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (3);
	}
	private void OnClick_Castle_Cannon_4()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (4);
	}
	private void OnClick_Castle_Cannon_5()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (5);
	}
	private void OnClick_Castle_Cannon_6()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (6);
	}
	private void OnClick_Castle_Cannon_7()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (7);
	}
	private void OnClick_Castle_Cannon_8()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (8);
	}
	private void OnClick_Castle_Cannon_9()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (9);
	}
	private void OnClick_Castle_Cannon_10()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (10);
	}
	private void OnClick_Castle_Cannon_11()
	{
		MissileFactoryDetailDlg.OpenMissileFactoryDetailDlg (11);
	}
	private void OnClick_Castle_Cannon_12()
	{
	}

	private void OnClick_Button_LinkBarrack()
	{
		// Closes the status dialog, when a form manager exists, before the click sound and camera
		// move. Each link button passes its own camera target number to SetTargetCameraPos.
		if (UIFormManager.Instance != null)
		{
			UIFormManager.Instance.CloseUIForm<CorpsStatusDlg>(typeof(CorpsStatusDlg).Name);
		}
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		PublicMethod.SetTargetCameraPos(6, 0, true);
	}

	private void OnClick_Button_LinkWeapon()
	{
		// Same close, sound and camera sequence as the barrack link, with this button's target
		// number.
		if (UIFormManager.Instance != null)
		{
			UIFormManager.Instance.CloseUIForm<CorpsStatusDlg>(typeof(CorpsStatusDlg).Name);
		}
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		PublicMethod.SetTargetCameraPos(22, 0, true);
	}

	private void OnClick_Button_LinkCannon()
	{
		// Same sequence again, with the cannon link's own target number.
		if (UIFormManager.Instance != null)
		{
			UIFormManager.Instance.CloseUIForm<CorpsStatusDlg>(typeof(CorpsStatusDlg).Name);
		}
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		PublicMethod.SetTargetCameraPos(24, 0, true);
	}
}
