/*
 * Shows the repair cost for the ship chosen by selectShipID and sends the repair request. Open
 * first checks that the ship exists and is damaged. It then fills the cost slots from a local
 * estimate and asks the server for the real figures, and RefreshNeedResource overwrites the slots
 * with the server's numbers when its durability still matches. The need* fields, criticalDamage,
 * the enough* flags and RepairShipIDList are shared state: the calculation methods write them, and
 * ShipRepair reads them to decide whether to send GS_SHIP_REPAIR_REQ. Resource and forge change
 * events, subscribed while the form is enabled, rerun the local calculation so the slots track the
 * player's stock.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using DEFINE;
using FlatBuffers;

public class ShipRepairDlg : UIForm
{
	/// <summary>
	/// Control identifiers bound by BindControl. BindShipRepairController reaches slot controls by
	/// adding the slot index to the first member of each numbered run (Label_Need1 + i and so on),
	/// so each run of five must stay consecutive and in this order.
	/// </summary>
	public enum Components
	{
		Back_Collider,
		Sprite_Ship,
		Label_Explanation,
		Label_ShipName,
		Label_ShipEndurance,

		Label_Need1,
		Label_Need2,
		Label_Need3,
		Label_Need4,
		Label_Need5,

		Sprite_ResourceIcon1,
		Sprite_ResourceIcon2,
		Sprite_ResourceIcon3,
		Sprite_ResourceIcon4,
		Sprite_ResourceIcon5,
		Sprite_Check1,
		Sprite_Check2,
		Sprite_Check3,
		Sprite_Check4,
		Sprite_Check5,
		Button_Lack1,
		Button_Lack2,
		Button_Lack3,
		Button_Lack4,
		Button_Lack5,

		Mark_CanonInfo,
		Label_CanonName,
		Sprite_Tier,

		Button_Repair,
		Button_x,
		Button_Imm,
		Label_GoldNumber,
	}

	/// <summary>
	/// Number of cost slots. It sizes shipRepiarController and bounds every slot loop, and each
	/// numbered run in Components has this many members.
	/// </summary>
	const int					m_ciMaxRepairResourceKind = 5;

	/// <summary>
	/// Ship UID to repair. It must be set before Open, because CheckNeedRepair,
	/// CalcNeedResourceShipRepair and the fallback in Send_NeedResourceForShipRepair all look the
	/// ship up by it.
	/// </summary>
	public Int64 selectShipID;

	/// <summary>
	/// Ship record cached by the lookup methods. ShipRepair and RefreshNeedResource stop early
	/// while it is null.
	/// </summary>
	Ship						curShipInfo;

	/// <summary>
	/// Amounts shown in the slots and sent with the repair request. Each calculation resets and
	/// refills them, first from the local estimate and later from the server's ack.
	/// </summary>
	Int64						needFood;
	Int64						needOil;
	Int64						needIron;
	Int64						needSilver;

	/// <summary>
	/// True only when durability is zero. It is set only by CalcNeedResourceShipRepair but read by
	/// both calculations to double each amount, so RefreshNeedResource depends on the local
	/// calculation having run first.
	/// </summary>
	bool						criticalDamage;

	/// <summary>
	/// One controller per cost slot, created in BindUIControls. Slots are packed from index 0, so a
	/// slot maps to a resource only after a calculation assigns its resourceType.
	/// </summary>
	ShipRepairController[]		shipRepiarController = new ShipRepairController[m_ciMaxRepairResourceKind];

	/// <summary>
	/// Holds the ship UID to send. It is filled only at the end of a complete
	/// CalcNeedResourceShipRepair and cleared at the start of each lookup and in Close_End, and an
	/// empty list makes ShipRepair send nothing.
	/// </summary>
	List<Int64>					RepairShipIDList = new List<Int64>();

	/// <summary>
	/// A calculation sets this to false when any shown amount exceeds the player's stock, and
	/// ShipRepair then shows an alarm instead of sending.
	/// </summary>
	bool						enoughResources = true;
	bool						enoughItems = true;

	public bool                 bAllShipRepaire = false;

	#region override method
	/// <summary>
	/// Subscribes while enabled so resource or forge changes rerun the local cost calculation.
	/// OnDisable removes the same handlers so a disabled form stops reacting.
	/// </summary>
	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
		NrTSingleton<Inventory>.Instance.onChangeForge.Add(OnChangeForge);
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
		NrTSingleton<Inventory>.Instance.onChangeForge.Remove(OnChangeForge);
	}

	/// <summary>
	/// The controllers are created before base binding and BindControl, because
	/// BindShipRepairController writes into them and expects every slot to exist.
	/// </summary>
	public override void BindUIControls()
	{
		for (int i = 0; i < m_ciMaxRepairResourceKind; i++)
		{
			shipRepiarController[i] = new ShipRepairController();
		}

		base.BindUIControls();

		BindControl<Components>();

		this.BindShipRepairController();

	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Repair, ShipRepair);
		BindEvent<UIButton>(Components.Button_x, OnClick_Return);
		BindEvent<UIButton>(Components.Button_Lack1, OnClick_Lack1);
		BindEvent<UIButton>(Components.Button_Lack2, OnClick_Lack2);
		BindEvent<UIButton>(Components.Button_Lack3, OnClick_Lack3);
		BindEvent<UIButton>(Components.Button_Lack4, OnClick_Lack4);
		BindEvent<UIButton>(Components.Button_Lack5, OnClick_Lack5);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmtpySpace);
	}

	/// <summary>
	/// The order matters. CheckNeedRepair must pass before the form opens, and the local estimate
	/// sets curShipInfo and criticalDamage and fills the slots. Only then is the server asked, so
	/// the later ack finds that state ready.
	/// </summary>
	public override void Open()
	{
		if(!CheckNeedRepair())
			return;

		base.Open();

		CalcNeedResourceShipRepair();
        Send_NeedResourceForShipRepair();
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// Clearing the ID list here means a reopened form cannot send a previous ship until a new
	/// calculation adds one back.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();

		this.RepairShipIDList.Clear();

		bAllShipRepaire	= false;
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	#endregion
	
	/// <summary>
	/// Wires each slot to its label, icon, shortage button and check mark by offsetting from the
	/// first control of each run. For i = 2 this takes Label_Need3, Sprite_ResourceIcon3,
	/// Button_Lack3 and Sprite_Check3.
	/// </summary>
	void BindShipRepairController()
	{
		for(int i=0; i<m_ciMaxRepairResourceKind; i++)
		{
			shipRepiarController[i].LabelNeed = GetControl<UILabel>(Components.Label_Need1 + i);
			UISprite sprite = GetControl<UISprite>(Components.Sprite_ResourceIcon1 + i);
			shipRepiarController[i].SpriteResourceIcon = sprite;
			shipRepiarController[i].ButtonLack = GetControl<UIButton>(Components.Button_Lack1 + i);
			shipRepiarController[i].SpriteCheck = GetControl<UISprite>(Components.Sprite_Check1 + i);
			// Only the fifth slot gets the cannon mark, and only when that object is found.
			if(i == 4 && GetGameObject(Components.Mark_CanonInfo) != null)
			{
				shipRepiarController[i].MarkCannonInfo = GetGameObject(Components.Mark_CanonInfo);
			}
		}
	}

	/// <summary>
	/// With a negative index this toggles every slot; otherwise it toggles just the given slot. The
	/// cannon mark and the tier sprite follow whichever slot holds MarkCannonInfo.
	/// </summary>
	void ShowShipRepairController(bool bShow, int controllerdex = -1)
	{
		if(controllerdex < 0)
		{
			for(int i=0; i<m_ciMaxRepairResourceKind; i++)
			{
				if(shipRepiarController[i].LabelNeed != null)
					shipRepiarController[i].LabelNeed.gameObject.SetActive(bShow);

				if(shipRepiarController[i].SpriteResourceIcon != null)
					shipRepiarController[i].SpriteResourceIcon.gameObject.SetActive(bShow);

				if(shipRepiarController[i].ButtonLack != null)
					shipRepiarController[i].ButtonLack.gameObject.SetActive(bShow);

				if(shipRepiarController[i].SpriteCheck != null)
					shipRepiarController[i].SpriteCheck.gameObject.SetActive(bShow);

				// In the all-slots branch the mark and tier are toggled through the form's
				// Components lookup rather than through the stored reference.
				if(shipRepiarController[i].MarkCannonInfo != null)
				{
					SetActive(Components.Mark_CanonInfo, bShow);
					SetActive(Components.Sprite_Tier, bShow);				
				}
			}
		}
		else
		{
			// The single-slot branch null-checks only the icon and the cannon mark, so LabelNeed,
			// ButtonLack and SpriteCheck must already be bound for that slot.
			if(shipRepiarController[controllerdex] == null)
			{
				return;
			}
			shipRepiarController[controllerdex].LabelNeed.gameObject.SetActive(bShow);
			if(shipRepiarController[controllerdex].SpriteResourceIcon != null)
			shipRepiarController[controllerdex].SpriteResourceIcon.gameObject.SetActive(bShow);
			shipRepiarController[controllerdex].ButtonLack.gameObject.SetActive(bShow);
			shipRepiarController[controllerdex].SpriteCheck.gameObject.SetActive(bShow);

			if(shipRepiarController[controllerdex].MarkCannonInfo != null)
			{
				shipRepiarController[controllerdex].MarkCannonInfo.gameObject.SetActive(bShow);
				SetActive(Components.Sprite_Tier, bShow);
			}
		}
	}

	/// <summary>
	/// Gate used by Open. It returns false if the ship or its table row is missing, or if
	/// durability is already at maximum; in that last case it also shows an alarm and closes the
	/// form.
	/// </summary>
	public bool CheckNeedRepair()
	{
		this.RepairShipIDList.Clear();

		curShipInfo = NrTSingleton<User>.Instance.GetShipInfoAll(selectShipID);
		if (curShipInfo == null)
			return false;
		Datas.ShipInfoData shipData = null;
		shipData = Datas.ShipInfo.Find(curShipInfo.ShipKind);
		if (shipData == null)
			return false;
		
		if (curShipInfo.ShipDuability >= curShipInfo.m_maxDurability)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (dlg != null)
				dlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_REPAIR_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			Close();
			return false;
		}

		return true;
	}

	/// <summary>
	/// Local estimate of the repair cost. It updates the ship picture and condition texts and hides
	/// every slot. It then scales the ship's build cost by the missing durability and a fee rate,
	/// lets BuffAssistant adjust the result, and shows one slot for each resource the build cost
	/// uses.
	/// </summary>
	public void CalcNeedResourceShipRepair()
	{
		this.RepairShipIDList.Clear();

		curShipInfo = NrTSingleton<User>.Instance.GetShipInfoAll(selectShipID);
		if (curShipInfo == null)
			return;
		Datas.ShipInfoData shipData = null;
		shipData = Datas.ShipInfo.Find(curShipInfo.ShipKind);
		if (shipData == null)
			return;
		
		// The picture name pads the kind to two digits after a fixed 0, so kind 5 gives Ship_005
		// and kind 12 gives Ship_012.
		this.SetSprite(Components.Sprite_Ship, string.Format("Ship_0{0:D2}", curShipInfo.ShipKind));
		SetText(Components.Label_ShipName, curShipInfo.GetShipName(true));
		// Durability 0 and 1 get their own condition texts, and only 0 marks critical damage. Any
		// other value shows current over maximum, such as 40/100.
		if (curShipInfo.ShipDuability == 0)
		{
			SetText(Components.Label_ShipEndurance, string.Format(NTextManager.Instance.GetText("CONDITION_SHIP_PERFECT_BROKEN")));
			criticalDamage = true;
			SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("CONDITION_SHIP_PERPECT_BROKEN_DESC")));
		}
		else if(curShipInfo.ShipDuability == 1)
		{
			SetText(Components.Label_ShipEndurance, string.Format(NTextManager.Instance.GetText("CONDITION_SHIP_BROKEN")));
			criticalDamage = false;
			SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("CONDITION_SHIP_BROKEN_DESC")));
		}
		else
		{
			criticalDamage = false;
			SetText(Components.Label_ShipEndurance, string.Format("{0}/{1}", curShipInfo.ShipDuability, curShipInfo.m_maxDurability));
			SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("CONDITION_SHIP_DAMAGED_DESC")));
			
		}
		
		// This repeats the full-durability guard from CheckNeedRepair, because this method also
		// runs from resource and forge events after the form is open.
		if (curShipInfo.ShipDuability >= curShipInfo.m_maxDurability)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (dlg != null)
				dlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_REPAIR_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			Close();
			return;
		}

		// Hides all slots so that only resources with a positive build cost are shown again below.
		ShowShipRepairController(false);

		needFood = 0;
		needOil = 0;
		needIron = 0;
		needSilver = 0;

		enoughResources = true;
		enoughItems = true;

		Datas.ShipInfoData baseItemData = Datas.ShipInfo.Find(curShipInfo.ShipKind);
		if (baseItemData == null)
			return;

		// The cost fraction is (1 - current/max) times the fee rate in units of 0.0001. With
		// durability 30 of 100 and a rate of 5000 this gives 0.7 * 0.5 = 0.35, so a build cost of
		// 1000 food becomes 350 before buffs.
		double fDamageRate = curShipInfo.ShipDuability / (double)curShipInfo.m_maxDurability;
		// The ship's own fee rate replaces the global constant only when it is positive; zero or a
		// negative value falls back to the constant.
		long lBuildRepairingFeesRate = Datas.ConstInfo.RepairingFeesRate;
		if (0 < baseItemData.BuildRepairingFeesRate)
		{
			lBuildRepairingFeesRate = baseItemData.BuildRepairingFeesRate;
		}

		fDamageRate = 1.0 - fDamageRate;
		double fRepairingFeesRate = lBuildRepairingFeesRate * 0.0001;

		fDamageRate *= fRepairingFeesRate;
		
		BuffAssistant.RequireToProduce requireToProduce = new BuffAssistant.RequireToProduce(baseItemData.BuildFood * fDamageRate, baseItemData.BuildOil * fDamageRate
			, baseItemData.BuildIron * fDamageRate, baseItemData.BuildSilver * fDamageRate, 0d);
		// The buff step changes the struct in place through ref, and its fields become the need
		// amounts.
		NrTSingleton<BuffAssistant>.Instance.CalcToRepairShip(ref requireToProduce);
		needFood = requireToProduce.Food;
		needOil = requireToProduce.Oil;
		needIron = requireToProduce.Iron;
		needSilver = requireToProduce.Silver;
		
		// Slots are packed in the order food, iron, oil, silver, skipping resources the ship does
		// not use, so a ship without a food cost puts iron in slot 0.
		int ControllerIndex = 0;
		if (baseItemData.BuildFood > 0)
		{
			ShowShipRepairController(true, ControllerIndex);
			// Any used resource costs at least 1, and critical damage doubles it, so an estimate
			// of 0 becomes 2 on a fully broken ship.
			if(needFood < 1)
			{
				needFood = 1;
			}
			if(criticalDamage == true)
			{
				needFood*=2;
			}
			shipRepiarController[ControllerIndex].LabelNeed.text = PublicUIMethod.GetUnitizedString(needFood);
			shipRepiarController[ControllerIndex].resourceType = GameDefine.eRESOURCE_TYPE.FOOD;
			
			long UserFood = NrTSingleton<User>.Instance.Food;
			
			// A shortage shows the lack button instead of the check mark and blocks the repair
			// through enoughResources.
			if (needFood > UserFood)
			{
				shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(true);
				shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(false);
				
				enoughResources = false;
			}
			else
			{
				shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(false);
				shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(true);
			}
			
			ControllerIndex++;
		}
		
		// Iron, oil and silver follow the same clamp, doubling and shortage rules as food. Here
		// the slot is shown after the clamp, which does not change the result.
		if (baseItemData.BuildIron > 0)
		{
			if(needIron < 1)
			{
				needIron = 1;
			}
			if(criticalDamage == true)
			{
				needIron*=2;
			}
			
			ShowShipRepairController(true, ControllerIndex);
			shipRepiarController[ControllerIndex].LabelNeed.text = PublicUIMethod.GetUnitizedString(needIron);
			shipRepiarController[ControllerIndex].resourceType = GameDefine.eRESOURCE_TYPE.IRON;
			
			long UserIron = NrTSingleton<User>.Instance.Iron;
			if (needIron > UserIron)
			{
				shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(true);
				shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(false);
				
				enoughResources = false;
			}
			else
			{
				shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(false);
				shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(true);
			}
			
			ControllerIndex++;
		}
		
		if (baseItemData.BuildOil > 0)
		{
			if(needOil < 1)
			{
				needOil = 1;
			}
			if(criticalDamage == true)
			{
				needOil*=2;
			}
			
			ShowShipRepairController(true, ControllerIndex);
			shipRepiarController[ControllerIndex].LabelNeed.text = PublicUIMethod.GetUnitizedString(needOil);
			shipRepiarController[ControllerIndex].resourceType = GameDefine.eRESOURCE_TYPE.OIL;
			
			long UserOil = NrTSingleton<User>.Instance.Oil;
			if (needOil > UserOil)
			{
				shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(true);
				shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(false);
				
				enoughResources = false;
			}
			else
			{
				shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(false);
				shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(true);
			}
			
			ControllerIndex++;
		}
		
		if (baseItemData.BuildSilver > 0)
		{
			if(needSilver < 1)
			{
				needSilver = 1;
			}
			if(criticalDamage == true)
			{
				needSilver*=2;
			}
			ShowShipRepairController(true, ControllerIndex);
			shipRepiarController[ControllerIndex].LabelNeed.text = PublicUIMethod.GetUnitizedString(needSilver);
			shipRepiarController[ControllerIndex].resourceType = GameDefine.eRESOURCE_TYPE.SILVER;
			
			long UserSilver = NrTSingleton<User>.Instance.Silver;
			if (needSilver > UserSilver)
			{
				shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(true);
				shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(false);
				
				enoughResources = false;
			}
			else
			{
				shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(false);
				shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(true);
			}

			ControllerIndex++;
		}
		
		{
			long lGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(needFood, needIron, needOil, needSilver, 0L);

			// The instant-repair button is greyed, its collider is disabled and its gold label is
			// set to 0, so it cannot be pressed from this form.
			GetGameObject(Components.Button_Imm).gameObject.GetComponent<UISprite>().gray = true;
			GetGameObject(Components.Button_Imm).GetComponent<BoxCollider>().enabled = false;
			SetText(Components.Label_GoldNumber, "0");
		}

		// This line is reached only when every lookup passed and durability is below maximum, so
		// ShipRepair can send only after a complete calculation.
		RepairShipIDList.Add(curShipInfo.ShipUID);
	}

	void OnClick_Imm()
	{
	}

	/// <summary>
	/// Bound to Button_Repair. The checks run in order: missing ship, resource shortage, item
	/// shortage, then empty ID list, and each failure resets the current tutorial guide instead of
	/// sending. On success the request carries the ship IDs, the ship's maximum durability and the
	/// four amounts in the fields, which are the server's values if its ack has arrived.
	/// </summary>
	public void ShipRepair(GameObject sender)
	{
		if (curShipInfo == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}

		if (enoughResources == false)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		
		if (enoughItems == false)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_ENOUGH_MATERIAL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}

		if (this.RepairShipIDList.Count <= 0)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}

		// GS_SHIP_REPAIR_REQ
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ>(ePACKET_ID.GS_SHIP_REPAIR_REQ
			, ePACKET_ID.GS_SHIP_REPAIR_REQ
			, () => {

				// The ID vector is built inside the callback before the root table, because
				// FlatBuffers needs child offsets to exist before the table that refers to them.
				var shipIDsOffset = PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ.CreateShipIDVector(NFlatBufferBuilder.FBB, RepairShipIDList.ToArray());

				return PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ.CreateGS_SHIP_REPAIR_REQ(NFlatBufferBuilder.FBB, shipIDsOffset
					, curShipInfo.GetMaxDurability(), needFood, needIron, needOil, needSilver, false, false);
			}, false);

		// The tutorial step is cleared using this form's and the clicked button's object names.
		// The form then closes without waiting for a reply.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);
		Close();
	}

	void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// For a resource slot, the lack button opens the purchase dialog for that slot's resourceType.
	/// A MONEY slot falls through to the forge path in OnClick_Lack.
	/// </summary>
	void OnClick_Lack1()
	{
		if(shipRepiarController[0].resourceType != GameDefine.eRESOURCE_TYPE.MONEY)
		{
			PurchaseResourceDlg.OpenPurchaseDlg(shipRepiarController[0].resourceType, 0, true, null);
		}
		else
		{
			OnClick_Lack();
		}
	}
	
	void OnClick_Lack2()
	{
		if(shipRepiarController[1].resourceType != GameDefine.eRESOURCE_TYPE.MONEY)
		{
			PurchaseResourceDlg.OpenPurchaseDlg(shipRepiarController[1].resourceType, 0, true, null);
		}
		else
		{
			OnClick_Lack();
		}
	}

	void OnClick_Lack3()
	{
		if(shipRepiarController[2].resourceType != GameDefine.eRESOURCE_TYPE.MONEY)
		{
			PurchaseResourceDlg.OpenPurchaseDlg(shipRepiarController[2].resourceType, 0, true, null);
		}
		else
		{
			OnClick_Lack();
		}
	}
	
	void OnClick_Lack4()
	{
		if(shipRepiarController[3].resourceType != GameDefine.eRESOURCE_TYPE.MONEY)
		{
			PurchaseResourceDlg.OpenPurchaseDlg(shipRepiarController[3].resourceType, 0, true, null);
		}
		else
		{
			OnClick_Lack();
		}
	}
	
	/// <summary>
	/// The fifth slot, the one holding the cannon mark, always goes to the forge path.
	/// </summary>
	void OnClick_Lack5()
	{
		OnClick_Lack();
	}
	
	/// <summary>
	/// Sends the player to the building of kind 24 when items are short, and returns at once while
	/// enoughItems is true. A locked building shows a message box; otherwise one of three branches
	/// moves the camera to the building.
	/// </summary>
	void OnClick_Lack()
	{
		if(true == enoughItems)
			return;
		
		TerritoryBuildingController targetBuilding = TerritoryController.Instance.GetBuildingController_ByKind(24);
		if(null != targetBuilding)
		{
			if(targetBuilding.IsBuildingLock())
			{
				MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
				if(messageBoxDlg != null)
				{
					messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_FAIL"), NTextManager.Instance.GetText("ERROR_CANT_USE_IT_YET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
					messageBoxDlg.Open();
				}
				return;
			}
			
			// If forge output for ship equipment is waiting to be collected, the camera moves to
			// the building and this form closes without its tween.
			if(NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.FORGE_SHIP_EQUIP))
			{
				// Each branch frames the building with the same offset of -2.5 on x and z.
				GameCameraController.Instance.SetTargetPos(targetBuilding.transform.position + new Vector3(-2.5f,0,-2.5f), true, true);
				UIFormManager.Instance.GetUIForm<ShipRepairDlg>().IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
				UIFormManager.Instance.CloseUIForm<ShipRepairDlg>(string.Empty);
				return;
			}
			else if(targetBuilding.BuildingData.workInfo != null && targetBuilding.BuildingData.workInfo.COMMANDTYPE == 2 && targetBuilding.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING)
			{
				// When the building is upgrading with work command type 2, its detail dialog opens
				// instead of the forge.
				GameCameraController.Instance.SetTargetPos(targetBuilding.transform.position + new Vector3(-2.5f,0,-2.5f), true, true);
				targetBuilding.ShowDetailDlg(false);
				return;
			}
			else
			{
				// Otherwise the building becomes the current controller and the forge opens on its
				// cannon page. An open MainUpgradeDlg is closed without its tween so it does not
				// cover the forge.
				TerritoryBuildingController.CurBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(24);
				GameCameraController.Instance.SetTargetPos(targetBuilding.transform.position + new Vector3(-2.5f,0,-2.5f), true, true);

				MainForge2Dlg MainForge2dlg = UIFormManager.Instance.OpenUIForm<MainForge2Dlg>("MainForge2Dlg", "UI Root", true);
				MainForge2dlg.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
				MainForge2dlg.Setting_ForItem(MainForge2Dlg.ForgeType.Cannon);
				
				if(UIFormManager.Instance.FindUIForm<MainUpgradeDlg>("MainUpgradeDlg") != null)
				{
					UIFormManager.Instance.GetUIForm<MainUpgradeDlg>("MainUpgradeDlg", "UI Root").IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
					UIFormManager.Instance.CloseUIForm<MainUpgradeDlg>("MainUpgradeDlg");
				}
			}
		}
	}

	void OnClick_EmtpySpace()
	{
		Close();
	}

	/// <summary>
	/// Recomputes the local estimate on any resource change so the shortage markers follow the
	/// player's stock. The server is not asked again, so the amounts go back to the local formula.
	/// </summary>
	void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		CalcNeedResourceShipRepair();
	}

	void OnChangeForge(int kind, int count)
	{
		CalcNeedResourceShipRepair();
	}

    /// <summary>
    /// 수리 필요한 자원 요청(필요한 자원은 서버에서 판단함)
    /// </summary>
    void Send_NeedResourceForShipRepair()
    {
        // Takes the territory ship from the current object controller first and falls back to the
        // controller for selectShipID. If neither yields a ship, no request is sent.
        TerritoryShip territoryShip = null;
        if(TerritoryObjectController.CurTerritoryObjectController != null)
        {
            territoryShip = TerritoryObjectController.CurTerritoryObjectController.ObjectData;
        }

        if(territoryShip == null)
        {
            TerritoryObjectController origin = TerritoryController.Instance.GetShipController(selectShipID);
            if(origin != null)
            {
                territoryShip = origin.ObjectData;
            }
        }

        if(territoryShip == null)
            return;

        // This local variable hides the field of the same name. It is used only to confirm that
        // the ship and its table row exist before sending.
        Ship curShipInfo = NrTSingleton<User>.Instance.GetShipInfo(territoryShip.shipID);
        if(curShipInfo == null)
            return;

        Datas.ShipInfoData baseItemData = Datas.ShipInfo.Find(territoryShip.shipKind);
        if(baseItemData == null)
            return;

        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHECK_NEED_SHIP_RESOURCE_REQ>(ePACKET_ID.GS_CHECK_NEED_SHIP_RESOURCE_REQ
            , ePACKET_ID.GS_CHECK_NEED_SHIP_RESOURCE_REQ
            , () => {

                // Only the ship ID and 0 are sent. The matching reply type,
                // GS_CHECK_NEED_SHIP_RESOURCE_ACK, is what RefreshNeedResource takes.
                var offsetBase =
                    PROTOCOL.FLATBUFFERS.GS_CHECK_NEED_SHIP_RESOURCE_REQ.CreateGS_CHECK_NEED_SHIP_RESOURCE_REQ(NFlatBufferBuilder.FBB, territoryShip.shipID, 0);

                return offsetBase;
            }, false);
    }

	/// <summary>
	/// Applies the server's amounts. The ack is ignored unless its durability equals the cached
	/// ship's, which drops replies for a ship whose durability changed after the request. The same
	/// minimum-of-1 and critical-doubling rules as the local estimate are applied on top of the
	/// server values, using criticalDamage from that estimate.
	/// </summary>
	public void RefreshNeedResource(PROTOCOL.FLATBUFFERS.GS_CHECK_NEED_SHIP_RESOURCE_ACK ack)
	{
		if (curShipInfo == null)
			return;

        Datas.ShipInfoData baseItemData = Datas.ShipInfo.Find(curShipInfo.ShipKind);
		if (baseItemData == null)
			return;

        if (ack.CurDurablity != curShipInfo.ShipDuability)
            return;

		ShowShipRepairController(false);
		string strNeedItemName = string.Empty;

		// The flags are reset so that only this ack's shortages count.
		enoughResources = true;
		enoughItems = true;
                                                                         
        needFood = ack.NeedAsset.Food;
        needOil = ack.NeedAsset.Oil;
        needIron = ack.NeedAsset.Iron;
        needSilver = ack.NeedAsset.Silver;

        // Here the slots are packed as food, oil, iron, silver, while the local estimate uses
        // food, iron, oil, silver. The lack handlers read each slot's resourceType, so they follow
        // whichever order ran last.
        int ControllerIndex = 0;
        if(baseItemData.BuildFood > 0)
        {
            ShowShipRepairController(true, ControllerIndex);
            if(needFood < 1)
            {
                needFood = 1;
            }
            if(criticalDamage == true)
            {
                needFood*=2;
            }
            shipRepiarController[ControllerIndex].LabelNeed.text = PublicUIMethod.GetUnitizedString(needFood);
            shipRepiarController[ControllerIndex].resourceType = GameDefine.eRESOURCE_TYPE.FOOD;

            long UserFood = NrTSingleton<User>.Instance.Food;

            // The amount is compared against the player's stock at the time the ack is applied,
            // not at the time of the request.
            if (needFood > UserFood)
            {
                shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(true);
                shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(false);

                enoughResources = false;
            }
            else
            {
                shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(false);
                shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(true);
            }

            ControllerIndex++;
        }

        if(baseItemData.BuildOil > 0)
        {
            if(needOil < 1)
            {
                needOil = 1;
            }
            if(criticalDamage == true)
            {
                needOil*=2;
            }
            
            ShowShipRepairController(true, ControllerIndex);
            shipRepiarController[ControllerIndex].LabelNeed.text = PublicUIMethod.GetUnitizedString(needOil);
            shipRepiarController[ControllerIndex].resourceType = GameDefine.eRESOURCE_TYPE.OIL;
            
            long UserOil = NrTSingleton<User>.Instance.Oil;
            if (needOil > UserOil)
            {
                shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(true);
                shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(false);
                
                enoughResources = false;
            }
            else
            {
                shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(false);
                shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(true);
            }
            
            ControllerIndex++;
        }

        if(baseItemData.BuildIron > 0)
        {
            if(needIron < 1)
            {
                needIron = 1;
            }
            if(criticalDamage == true)
            {
                needIron*=2;
            }
            
            ShowShipRepairController(true, ControllerIndex);
            shipRepiarController[ControllerIndex].LabelNeed.text = PublicUIMethod.GetUnitizedString(needIron);
            shipRepiarController[ControllerIndex].resourceType = GameDefine.eRESOURCE_TYPE.IRON;
            
            long UserIron = NrTSingleton<User>.Instance.Iron;
            if (needIron > UserIron)
            {
                shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(true);
                shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(false);
                
                enoughResources = false;
            }
            else
            {
                shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(false);
                shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(true);
            }
            
            ControllerIndex++;
        }

        if(baseItemData.BuildSilver > 0)
        {
            if(needSilver < 1)
            {
                needSilver = 1;
            }
            if(criticalDamage == true)
            {
                needSilver*=2;
            }
            ShowShipRepairController(true, ControllerIndex);
            shipRepiarController[ControllerIndex].LabelNeed.text = PublicUIMethod.GetUnitizedString(needSilver);
            shipRepiarController[ControllerIndex].resourceType = GameDefine.eRESOURCE_TYPE.SILVER;
            
            long UserSilver = NrTSingleton<User>.Instance.Silver;
            if (needSilver > UserSilver)
            {
                shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(true);
                shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(false);
                
                enoughResources = false;
            }
            else
            {
                shipRepiarController[ControllerIndex].ButtonLack.gameObject.SetActive(false);
                shipRepiarController[ControllerIndex].SpriteCheck.gameObject.SetActive(true);
            }
            
            ControllerIndex++;
        }
    }
}
