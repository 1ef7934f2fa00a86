/*
 * Drives the equipment disassembly workshop screen. The player picks an equipment whose up to six
 * material slots are drawn as chained plates, chooses which material to keep, and sends either a
 * one-shot or a step disassembly request through NFlatBufferBuilder. The EState machine decides
 * the guide and alarm texts, and it changes only through ChangeState. The public entry points
 * DisassembleStepPlay and RemoveAllMaterialChain start coroutines that animate the chain cuts,
 * update reward counts, open the result dialog registered with SetResultDlg and reset the screen
 * to Empty. A one-second click lock, advanced every frame from UIUpdate, stops repeated requests.
 */
using Datas;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.BASE;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class ItemDisassembleDlg : UIForm
{
	/// <summary>
	/// Carries the slot being removed and the result dialog for the next chain animation.
	/// SetState_Empty calls Init, which drops the dialog reference, so SetResultDlg must be called
	/// again before each animation that should end with a result popup.
	/// </summary>
	public class RemoveSlotInfo
	{
		public int _removeItemKind;

		public byte _slotIndex;

		public int _remainHammerCount;

		public MainItemPopupDlg _dlgResult;

		public RemoveSlotInfo()
		{
		}

		public void Init()
		{
			this._remainHammerCount = 0;
			this._removeItemKind = 0;
			this._slotIndex = 0;
			this._dlgResult = null;
		}
	}

	/// <summary>
	/// BindControl maps these names to child controls. PlayChainSparkEffect finds a chain by adding
	/// the slot index to BreakChain01, so BreakChain01 to BreakChain06 must stay consecutive and in
	/// this order.
	/// </summary>
	public enum Components
	{
		Button_Return,
		Button_DisassembleItem,
		Button_Production,
		Label_Explane,
		Label_Explane2,
		Label_Alarm,
		Label_Production,
		Sprite_DisassembleItem,
		Sprite_Plus,
		PopUpWindow,
		Label_ItemName,
		Label_ItemBuff,
		Label_Percentage,
		Button_Rename,
		Button_ResourceBread,
		Button_ResourceWood,
		Button_ResourceIron,
		Button_ResourceSilver,
		BreakChain01,
		BreakChain02,
		BreakChain03,
		BreakChain04,
		BreakChain05,
		BreakChain06
	}

	/// <summary>
	/// Drives the texts shown by ExplainCheck and AlarmCheck, and a new value takes effect only
	/// through ChangeState.
	/// </summary>
	public enum EState
	{
		Empty,
		EquipSelected,
		MaterialSelected,
		ItemDisassembling
	}

	/// <summary>
	/// Indexed by slot 0 to 5, matching the six entries of the equipment's material and option
	/// arrays. Open fills it from children named Slot01 to Slot06 and leaves an entry null where no
	/// such child exists.
	/// </summary>
	private UICom_CraftSlot_Result[] _comMaterialSlot = new UICom_CraftSlot_Result[6];

	private PROTOCOL.COMMON.EQUIPMENT_INFO _equipmentInfo;

	/// <summary>
	/// Holds the material kind the player will keep. Refresh_MaterialInfo presets it to the
	/// equipment's disassemble kind, and Select_MaterialSlot or SetSelectMaterialKindAndCount
	/// replace it. A value of zero or less blocks a one-shot request.
	/// </summary>
	private int _selectItemKind;

	/// <summary>
	/// Reward count that CoRemoveAllMaterialChain shows on the kept material's slot.
	/// </summary>
	private int _selectItemCount;

	/// <summary>
	/// Holds one Animator per plate, found in Open from ItemDisassemblePlate01 to
	/// ItemDisassemblePlate06 beside each slot.
	/// </summary>
	private Animator[] _chainAni = new Animator[6];

	/// <summary>
	/// Reused buffer for building animator state names such as Plate03_Idle.
	/// </summary>
	private StringBuilder _strTemp = new StringBuilder();

	private WorkShopTooltip _tooltip;

	private ItemDisassembleDlg.RemoveSlotInfo _removeSlotInfo = new ItemDisassembleDlg.RemoveSlotInfo();

	private ItemDisassembleDlg.EState _disassembleState;

	private GameObject _fireEffect;

	private GameObject _chainEffect;

	private TweenPosition _tween;

	/// <summary>
	/// Set for one click. CheckLock clears it after more than one second, and it is also cleared
	/// when an animation coroutine finishes.
	/// </summary>
	private bool _lockDisassembleButton;

	private float _lockTime;

	/// <summary>
	/// Only stores the values. DisassembleStepPlay with arguments stores them and also starts the
	/// animation.
	/// </summary>
	public void SetRemoveSlotInfo(int removeItemKind, byte slotIndex)
	{
		this._removeSlotInfo._removeItemKind = removeItemKind;
		this._removeSlotInfo._slotIndex = slotIndex;
	}

	public void SetResultDlg(MainItemPopupDlg dlg)
	{
		this._removeSlotInfo._dlgResult = dlg;
	}

	/// <summary>
	/// The tooltip is built from the popup window and its three labels, so BindUIControls must
	/// already have bound these components.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this._tooltip = new WorkShopTooltip(base.GetGameObject(ItemDisassembleDlg.Components.PopUpWindow), base.GetControl<UILabel>(ItemDisassembleDlg.Components.Label_ItemName), base.GetControl<UILabel>(ItemDisassembleDlg.Components.Label_ItemBuff), base.GetControl<UILabel>(ItemDisassembleDlg.Components.Label_Percentage));
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<ItemDisassembleDlg.Components>();
		// The TweenPosition is optional here, and FlutterEquip replaces it with the tween it
		// starts.
		GameObject itemSpriteObject = base.GetGameObject(ItemDisassembleDlg.Components.Sprite_DisassembleItem);
		if (itemSpriteObject != null)
		{
			this._tween = itemSpriteObject.GetComponent<TweenPosition>();
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(ItemDisassembleDlg.Components.Button_Return, new EventDelegate.Callback(this.Click_Exit));
		base.BindEvent<UIButton>(ItemDisassembleDlg.Components.Button_Production, new EventDelegate.Callback(this.Click_Disassemble));
		base.BindEvent<UIButton>(ItemDisassembleDlg.Components.Button_DisassembleItem, new EventDelegate.Callback(this.Click_EquipItemSelect));
		base.BindEvent<UIButton>(ItemDisassembleDlg.Components.Button_Rename, new EventDelegate.Callback(this.Click_Inventory));
		base.BindEvent<UIButton>(ItemDisassembleDlg.Components.Button_ResourceBread, new EventDelegate.Callback(this.OnClick_ResourceFood));
		base.BindEvent<UIButton>(ItemDisassembleDlg.Components.Button_ResourceWood, new EventDelegate.Callback(this.OnClick_ResourceIron));
		base.BindEvent<UIButton>(ItemDisassembleDlg.Components.Button_ResourceIron, new EventDelegate.Callback(this.OnClick_ResourceOil));
		base.BindEvent<UIButton>(ItemDisassembleDlg.Components.Button_ResourceSilver, new EventDelegate.Callback(this.OnClick_ResourceSilver));
	}

	/// <summary>
	/// When nothing can be disassembled, HasItemToDisassemble shows an alarm and the method returns
	/// before base.Open, so the dialog does not open.
	/// </summary>
	public override void Open()
	{
		if (!this.HasItemToDisassemble())
		{
			base.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
			return;
		}
		if (UIFormManager.IsPrevUIFormOpen(this))
		{
			base.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
		}
		// The item list dialog is hidden while this one is open and shown again in Close.
		MainItemDlg mainItemDlg = UIFormManager.Instance.FindUIForm<MainItemDlg>(string.Empty);
		if (null != mainItemDlg)
		{
			mainItemDlg.Hide();
		}
		base.Open();
		string slotName = string.Empty;
		string plateName = string.Empty;
		// Builds names with two-digit padding, so i = 0 gives Slot01 and ItemDisassemblePlate01. A
		// plate is looked up only when its slot exists.
		for (int i = 0; i < 6; i++)
		{
			slotName = "Slot" + (i + 1).ToString("d2");
			Transform child = base.transform.FindChildRecursive(slotName);
			if (!(child == null))
			{
				this._comMaterialSlot[i] = child.GetComponent<UICom_CraftSlot_Result>();
				this._comMaterialSlot[i].SlotIndex = i;
				this._comMaterialSlot[i].Select(false);
				plateName = "ItemDisassemblePlate" + (i + 1).ToString("d2");
				child = base.transform.FindChildRecursive(plateName);
				if (!(child == null))
				{
					this._chainAni[i] = child.GetComponent<Animator>();
				}
			}
		}
		// An equipment already being disassembled is restored straight into the ItemDisassembling
		// state.
		if (NrTSingleton<Inventory>.Instance.DisassemblingEquipment != null)
		{
			this.SetState_ItemDisassembling(NrTSingleton<Inventory>.Instance.DisassemblingEquipment);
		}
		IndustryDlg_new industryDlg_new = UIFormManager.Instance.FindUIForm<IndustryDlg_new>("IndustryDlg_new");
		if (null != industryDlg_new)
		{
			industryDlg_new.Close();
		}
		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		PublicSoundMethod.PlayAMB_InsideBuilding(23);
		this.InitEffect();
		// Resets the equipment sprite in case a FlutterEquip tween left it raised.
		base.GetGameObject(ItemDisassembleDlg.Components.Sprite_DisassembleItem).transform.localPosition = Vector3.zero;
		this.BounceTopText();
		NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);
		// Clears the lock timer but leaves the lock flag as it was.
		this._lockTime = 0f;
	}

	/// <summary>
	/// Restores the ground cliff sound turned off in Open and shows the item dialog again before
	/// the base close.
	/// </summary>
	public override void Close()
	{
		NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(true);
		if (UIFormManager.IsPrevUIFormOpen(this))
		{
			base.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
		}
		MainItemDlg mainItemDlg = UIFormManager.Instance.FindUIForm<MainItemDlg>(string.Empty);
		if (null != mainItemDlg)
		{
			mainItemDlg.Show();
		}
		base.Close();
	}

	/// <summary>
	/// Runs after closing. It restores the main UI, unparents the last chain spark effect so it is
	/// not left under this dialog, stops the workshop ambience started in Open and returns the fire
	/// effect to FXManager.
	/// </summary>
	public override void Close_End()
	{
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		if (this._chainEffect != null)
		{
			this._chainEffect.transform.parent = null;
		}
		PublicSoundMethod.StopAMB_InsideBuilding(23);
		this.ReleaseEffect();
		base.Close_End();
	}

	/// <summary>
	/// Records which material kind and slot are being removed, then animates that single chain cut.
	/// </summary>
	public void DisassembleStepPlay(int removeItemKind, byte slotIndex)
	{
		this._removeSlotInfo._removeItemKind = removeItemKind;
		this._removeSlotInfo._slotIndex = slotIndex;
		base.StartCoroutine(this.DisassembleStepPlay());
	}

	/// <summary>
	/// Returns true when an equipment is mid-disassembly or any equipment has a _state other than
	/// 1. On false it also shows an alarm popup. HasDisassemableItem makes the same check without
	/// the popup.
	/// </summary>
	public bool HasItemToDisassemble()
	{
		bool result = false;
		if (NrTSingleton<Inventory>.Instance.DisassemblingEquipment != null)
		{
			result = true;
		}
		else
		{
			System.Collections.Generic.List<PROTOCOL.COMMON.EQUIPMENT_INFO> equipments = NrTSingleton<Inventory>.Instance.GetEquipments();
			for (int i = 0; i < equipments.Count; i++)
			{
				if (equipments[i]._state != 1)
				{
					result = true;
				}
			}
		}
		if (!result)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_WORKSHOP_DO_NOT_HAVE_DISASSEMBLE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		return result;
	}

	/// <summary>
	/// Makes the same test as HasItemToDisassemble but stays silent. The coroutines use it to
	/// decide whether closing the result popup also closes this dialog.
	/// </summary>
	public bool HasDisassemableItem()
	{
		bool result = false;
		if (NrTSingleton<Inventory>.Instance.DisassemblingEquipment != null)
		{
			result = true;
		}
		else
		{
			System.Collections.Generic.List<PROTOCOL.COMMON.EQUIPMENT_INFO> equipments = NrTSingleton<Inventory>.Instance.GetEquipments();
			for (int i = 0; i < equipments.Count; i++)
			{
				if (equipments[i]._state != 1)
				{
					result = true;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The sequence runs as follows: the production button is hidden, then 0.6 s pass, the break
	/// sound plays, 0.1 s pass, the spark and the equipment hop play, and then 0.01 s and a further
	/// 1.7 s of chain animation pass before the result popup.
	/// </summary>
	private IEnumerator DisassembleStepPlay()
	{
		base.GetControl<UIButton>(ItemDisassembleDlg.Components.Button_Production).gameObject.SetActive(false);
		yield return YieldInstructionCache.WaitForSeconds(0.6f);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_workshop_chain_break", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		yield return YieldInstructionCache.WaitForSeconds(0.1f);
		this.PlayChainSparkEffect((int)this._removeSlotInfo._slotIndex);
		this.FlutterEquip();
		// When the removed material is not the one being kept, the kept material's slot shows the
		// equipment's current _disassembleItemCount and its count text bounces.
		if (this._removeSlotInfo._removeItemKind != this._equipmentInfo._disassembleItemKind)
		{
			for (int i = 0; i < this._comMaterialSlot.Length; i++)
			{
				if (this._comMaterialSlot[i].SlotInfo._materialKind == this._equipmentInfo._disassembleItemKind)
				{
					this._comMaterialSlot[i].SlotInfo._rewardCount = this._equipmentInfo._disassembleItemCount;
					this._comMaterialSlot[i].RefreshInfo();
					this._comMaterialSlot[i].BounceCountText();
					break;
				}
			}
		}
		this.AlarmCheck();
		// Slots whose option value is -1 are treated as already cut and keep their current
		// animation.
		for (int j = 0; j < 6; j++)
		{
			if (this._equipmentInfo._optValue[j] != -1f)
			{
				this.SetChainAni_Idle(j);
			}
		}
		// The short wait lets the Idle states start, because SetChainAni_Pop picks its clip from
		// the current animator state.
		yield return YieldInstructionCache.WaitForSeconds(0.01f);
		// The removed slot plays Cut, already cut slots play CutPop and the rest play Pop, so
		// every plate animates with the break.
		for (int k = 0; k < 6; k++)
		{
			if (k == (int)this._removeSlotInfo._slotIndex)
			{
				this.SetChainAni_Cut(k);
			}
			else if (this._equipmentInfo._optValue[k] == -1f)
			{
				this.SetChainAni_CutPop(k);
			}
			else
			{
				this.SetChainAni_Pop(k);
			}
		}
		yield return YieldInstructionCache.WaitForSeconds(1f);
		yield return YieldInstructionCache.WaitForSeconds(0.7f);
		// Without a registered result dialog the screen stays on the same equipment, and only the
		// button and the alarm text are refreshed.
		if (this._removeSlotInfo._dlgResult != null)
		{
			// If nothing else can be disassembled, closing the result popup also closes this
			// dialog, and this dialog skips its close tween.
			if (!this.HasDisassemableItem())
			{
				base.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
				this._removeSlotInfo._dlgResult._onClose = new MainItemPopupDlg.VoidDelegate(this.Close);
			}
			this._removeSlotInfo._dlgResult.Open();
			this.SetState_Empty();
			this.SetEquipInfo(null);
		}
		base.GetControl<UIButton>(ItemDisassembleDlg.Components.Button_Production).gameObject.SetActive(true);
		// Called again because ChangeState does nothing when the state is unchanged, so the hammer
		// count would otherwise stay stale.
		this.AlarmCheck();
		this.UnlockDisassembleButton();
		yield break;
	}

	/// <summary>
	/// A null argument only clears the field, and the slots keep showing until SetState_Empty hides
	/// them.
	/// </summary>
	public void SetEquipInfo(PROTOCOL.COMMON.EQUIPMENT_INFO equipmentInfo)
	{
		this._equipmentInfo = equipmentInfo;
		if (this._equipmentInfo != null)
		{
			this.Refresh_MaterialInfo();
		}
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
	}

	/// <summary>
	/// Advances the click lock timer once per UI update.
	/// </summary>
	public override void UIUpdate()
	{
		base.UIUpdate();
		this.CheckLock();
	}

	/// <summary>
	/// Goes through the same lock as the production button.
	/// </summary>
	public void DisassembleStep()
	{
		this.Click_Disassemble();
	}

	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	private void Click_EquipItemSelect()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		// Equipment in _state 3 cannot be reselected, and a warning box is shown instead.
		// Otherwise the click only plays its sound.
		if (this._equipmentInfo != null && this._equipmentInfo._state == 3)
		{
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_WORKSHOP_FORBID_DISASSEMBLE_WHEN_HAMMERING"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
			return;
		}
	}

	/// <summary>
	/// Locks even when Disassemble returned early with a warning, so any click starts the
	/// one-second wait.
	/// </summary>
	private void Click_Disassemble()
	{
		if (this._lockDisassembleButton)
		{
			return;
		}
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Disassemble();
		this.LockDisassembleButton();
	}

	public void Disassemble()
	{
		if (this._equipmentInfo == null)
		{
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_SELECTED_ITEM"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
			return;
		}
		// For equipment in _state 3 a step request is sent instead. stepNum counts the material
		// slots already cut (option value -1), so four materials with one cut give stepNum 1.
		if (this._equipmentInfo._state == 3)
		{
			int stepNum = 0;
			int materialCount = 0;
			for (int i = 0; i < 6; i++)
			{
				if (this._equipmentInfo._optMaterialKind[i] > 0)
				{
					materialCount++;
					if (this._equipmentInfo._optValue[i] == -1f)
					{
						stepNum++;
					}
				}
			}
			// The lambda is handed to SendBytes and builds the flatbuffer on the shared
			// NFlatBufferBuilder.FBB. It reads _equipmentInfo when it runs, not when it is
			// created.
			Func<object> body = () => GS_EQUIPMENT_DISASSEMBLE_STEP_REQ.CreateGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(NFlatBufferBuilder.FBB, this._equipmentInfo._id, stepNum, 0);
			NFlatBufferBuilder.SendBytes<GS_EQUIPMENT_DISASSEMBLE_STEP_REQ>(ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_STEP_REQ, ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_STEP_ACK, body, false);
			return;
		}
		// Otherwise a one-shot request needs a kept material kind above zero.
		if (this._selectItemKind <= 0)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_SELECT_MATERIAL_POPUP"));
			return;
		}
		this.DisassembleStartFunc();
	}

	private void Click_Inventory()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg", "UI Root", true);
	}

	private void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood(0L, true, null);
	}

	private void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron(0L, true, null);
	}

	private void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil(0L, true, null);
	}

	private void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver(0L, true, null);
	}

	/// <summary>
	/// Sends the equipment id and the kept material kind in one request, passing both the request
	/// and the expected reply packet ids.
	/// </summary>
	private void DisassembleStartFunc()
	{
		Func<object> body = () => GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ.CreateGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(NFlatBufferBuilder.FBB, this._equipmentInfo._id, this._selectItemKind);
		NFlatBufferBuilder.SendBytes<GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ>(ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ, ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK, body, false);
	}

	/// <summary>
	/// Rebuilds the six slots from _equipmentInfo. A slot with a material and an option value other
	/// than -1 is shown with its buff and count. A slot with a material but value -1 shows a cut
	/// chain with the slot hidden. A slot without a material hides both.
	/// </summary>
	private void Refresh_MaterialInfo()
	{
		base.GetControl<UISprite>(ItemDisassembleDlg.Components.Sprite_Plus).gameObject.SetActive(false);
		base.GetControl<UISprite>(ItemDisassembleDlg.Components.Sprite_DisassembleItem).gameObject.SetActive(true);
		PublicUIMethod.UpdateEquipAppearance(base.GetControl<UISprite>(ItemDisassembleDlg.Components.Sprite_DisassembleItem), null, this._equipmentInfo);
		// materialCount counts all slots holding a material. The same total is used as the buff index for
		// every slot, not a per-slot position.
		int materialCount = 0;
		for (int i = 0; i < 6; i++)
		{
			if (this._equipmentInfo._optMaterialKind[i] > 0)
			{
				materialCount++;
			}
		}
		// Looked up once for the equipment and used for every slot's required count.
		var workshopInfoData = WorkshopInfo.Find(this._equipmentInfo);
		for (int i = 0; i < 6; i++)
		{
			if (this._equipmentInfo._optMaterialKind[i] > 0 && this._equipmentInfo._optValue[i] != -1f)
			{
				Datas.CraftEquipmentMaterialInfoData craftEquipmentMaterialInfoData = Datas.CraftEquipmentMaterialInfo.Find(this._equipmentInfo._optMaterialKind[i]);
				int requiredCount = 0;
				// The kept material shows the larger of the workshop requirement and the
				// equipment's disassemble count. A requirement of 3 with a count of 5 shows 5, and
				// a requirement of 3 with a count of 2 shows 3.
				if (this._equipmentInfo._disassembleItemKind == craftEquipmentMaterialInfoData.Kind)
				{
					requiredCount = Math.Max(workshopInfoData.RequireMaterialCount, (int)this._equipmentInfo._disassembleItemCount);
				}
				else
				{
					requiredCount = workshopInfoData.RequireMaterialCount;
				}
				this._comMaterialSlot[i].gameObject.SetActive(true);
				this.Chain_Active(i, true);
				this.SetChainAni_Idle(i);
				// With no buff found, the slot stays visible but gets neither slot info nor the
				// Crafted state.
				BuffInfoData buffInfo = craftEquipmentMaterialInfoData.GetBuffInfo(materialCount);
				if (buffInfo != null)
				{
					StatDefineData statDefineData = Datas.StatDefine.Find(buffInfo.GetStatKind(0));
					double printedValue = statDefineData.GetPrintedValue(buffInfo.MakeQuantity(1, false), buffInfo.TargetType);
					// A percentage buff fills the percentage argument and leaves the flat one at
					// 0.0, and a flat buff does the reverse.
					this._comMaterialSlot[i].SetSlotInfo(new UICom_CraftSlot_Result.ClickFunc(this.Select_MaterialSlot), materialCount, craftEquipmentMaterialInfoData.Kind, buffInfo.IsPercentage() ? printedValue : 0.0, (!buffInfo.IsPercentage()) ? printedValue : 0.0, requiredCount);
					this._comMaterialSlot[i].SetState(UICom_CraftSlot_Result.State.Crafted);
				}
			}
			else if (this._equipmentInfo._optMaterialKind[i] > 0)
			{
				this.Chain_Active(i, true);
				this.SetChainAni_CutIdle(i);
				this._comMaterialSlot[i].gameObject.SetActive(false);
				this._comMaterialSlot[i].SetState(UICom_CraftSlot_Result.State.Closed);
			}
			else
			{
				this.Chain_Active(i, false);
				this._comMaterialSlot[i].gameObject.SetActive(false);
				this._comMaterialSlot[i].SetState(UICom_CraftSlot_Result.State.Closed);
			}
		}
		// Presets the kept material to the equipment's disassemble kind, so a one-shot request can
		// be sent without clicking a slot.
		this._selectItemKind = this._equipmentInfo._disassembleItemKind;
	}

	/// <summary>
	/// Assumes Open filled all six slots and plates. It hides them, drops the stored removal info
	/// and result dialog, and shows the plus sprite in place of the equipment.
	/// </summary>
	public void SetState_Empty()
	{
		for (int i = 0; i < 6; i++)
		{
			this._comMaterialSlot[i].gameObject.SetActive(false);
			this.Chain_Active(i, false);
		}
		this._removeSlotInfo.Init();
		base.GetControl<UISprite>(ItemDisassembleDlg.Components.PopUpWindow).gameObject.SetActive(false);
		base.GetControl<UILabel>(ItemDisassembleDlg.Components.Label_Production).text = NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_SHORT");
		base.GetControl<UISprite>(ItemDisassembleDlg.Components.Sprite_Plus).gameObject.SetActive(true);
		base.GetControl<UISprite>(ItemDisassembleDlg.Components.Sprite_DisassembleItem).gameObject.SetActive(false);
		this.ChangeState(ItemDisassembleDlg.EState.Empty);
	}

	/// <summary>
	/// Shows the equipment's slots and hides the material tooltip window.
	/// </summary>
	public void SetState_ItemSelected(PROTOCOL.COMMON.EQUIPMENT_INFO equipInfo)
	{
		this.SetEquipInfo(equipInfo);
		this.ShowBlackSmith(true);
		this.ShowPopupWindow(false);
		this.ChangeState(ItemDisassembleDlg.EState.EquipSelected);
	}

	/// <summary>
	/// Selects the slot whose material matches the disassemble kind, stopping at the first match.
	/// </summary>
	public void SetState_ItemDisassembling(PROTOCOL.COMMON.EQUIPMENT_INFO equipInfo)
	{
		this.SetEquipInfo(equipInfo);
		this.ShowBlackSmith(true);
		for (int i = 0; i < 6; i++)
		{
			if (this._comMaterialSlot[i].SlotInfo._materialKind == equipInfo._disassembleItemKind)
			{
				this._comMaterialSlot[i].Select(true);
				break;
			}
		}
		base.GetControl<UISprite>(ItemDisassembleDlg.Components.PopUpWindow).gameObject.SetActive(false);
		this.ChangeState(ItemDisassembleDlg.EState.ItemDisassembling);
	}

	/// <summary>
	/// Ignored for equipment in _state 3. An index outside 0 to 5 or a missing slot only clears the
	/// selection and leaves the state unchanged.
	/// </summary>
	public void Select_MaterialSlot(int index)
	{
		if (this._equipmentInfo._state == 3)
		{
			return;
		}
		this.DeselectAllMaterialSlot();
		if (index >= 0 && index < this._comMaterialSlot.Length && this._comMaterialSlot[index] != null)
		{
			this._comMaterialSlot[index].Select(true);
			this._selectItemKind = this._comMaterialSlot[index].SlotInfo._materialKind;
			this.ChangeState(ItemDisassembleDlg.EState.MaterialSelected);
			this._tooltip.Show(true);
			this._tooltip.SetMaterial(this._comMaterialSlot[index].SlotInfo, true);
		}
	}

	public void DeselectAllMaterialSlot()
	{
		for (int i = 0; i < this._comMaterialSlot.Length; i++)
		{
			if (this._comMaterialSlot[i] != null)
			{
				this._comMaterialSlot[i].Select(false);
			}
		}
	}

	/// <summary>
	/// Starts CoRemoveAllMaterialChain, which shows the kind and count stored by
	/// SetSelectMaterialKindAndCount.
	/// </summary>
	public void RemoveAllMaterialChain()
	{
		base.StartCoroutine(this.CoRemoveAllMaterialChain());
	}

	/// <summary>
	/// The kept kind is the item info's Value1 for the given item kind. An unknown kind leaves the
	/// previous kind in place but still stores the count.
	/// </summary>
	public void SetSelectMaterialKindAndCount(int itemKind, int count)
	{
		Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(itemKind);
		if (itemInfoData != null)
		{
			this._selectItemKind = itemInfoData.Value1;
		}
		this._selectItemCount = count;
	}

	/// <summary>
	/// Uses the same timing and ending as the single-step animation, but the spark plays once for
	/// each cut chain.
	/// </summary>
	public IEnumerator CoRemoveAllMaterialChain()
	{
		base.GetControl<UIButton>(ItemDisassembleDlg.Components.Button_Production).gameObject.SetActive(false);
		yield return YieldInstructionCache.WaitForSeconds(0.6f);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_workshop_chain_break", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		yield return YieldInstructionCache.WaitForSeconds(0.1f);
		this.FlutterEquip();
		for (int i = 0; i < this._comMaterialSlot.Length; i++)
		{
			if (this._comMaterialSlot[i].SlotInfo._materialKind == this._selectItemKind)
			{
				this._comMaterialSlot[i].SlotInfo._rewardCount = this._selectItemCount;
				this._comMaterialSlot[i].RefreshInfo();
				this._comMaterialSlot[i].BounceCountText();
				break;
			}
		}
		this.AlarmCheck();
		for (int j = 0; j < 6; j++)
		{
			if (this._equipmentInfo._optValue[j] != -1f)
			{
				this.SetChainAni_Idle(j);
			}
		}
		yield return YieldInstructionCache.WaitForSeconds(0.01f);
		// SetSlotCount refreshes _slotCount before it is read below.
		this._equipmentInfo.SetSlotCount();
		for (int k = 0; k < 6; k++)
		{
			if (this._equipmentInfo._optMaterialKind[k] > 0)
			{
				// Every material chain is cut except the kept kind, which only pops. If the
				// equipment has a single slot, that one is cut too.
				if (this._equipmentInfo._optMaterialKind[k] != this._selectItemKind || this._equipmentInfo._slotCount == 1)
				{
					this.PlayChainSparkEffect(k);
					this.SetChainAni_Cut(k);
				}
				else
				{
					this.SetChainAni_Pop(k);
				}
			}
		}
		yield return YieldInstructionCache.WaitForSeconds(1f);
		yield return YieldInstructionCache.WaitForSeconds(0.7f);
		if (this._removeSlotInfo._dlgResult != null)
		{
			if (!this.HasDisassemableItem())
			{
				base.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
				this._removeSlotInfo._dlgResult._onClose = new MainItemPopupDlg.VoidDelegate(this.Close);
			}
			this._removeSlotInfo._dlgResult.Open();
			this.SetState_Empty();
			this.SetEquipInfo(null);
		}
		base.GetControl<UIButton>(ItemDisassembleDlg.Components.Button_Production).gameObject.SetActive(true);
		this.AlarmCheck();
		this.UnlockDisassembleButton();
		yield break;
	}

	/// <summary>
	/// Refreshes all state-dependent display and runs only through OnChangeState, that is, on a
	/// real state change.
	/// </summary>
	private void DisassembleLevelCheck()
	{
		this.ExplainCheck();
		this.AlarmCheck();
		this.SelectSpriteCheck();
		this.DisassembleButtonCheck();
	}

	private void ExplainCheck()
	{
		switch (this._disassembleState)
		{
		case ItemDisassembleDlg.EState.Empty:
			this.SetText(ItemDisassembleDlg.Components.Label_Explane2, NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_SELECT_EQUIPMENT"));
			break;
		case ItemDisassembleDlg.EState.EquipSelected:
			this.SetText(ItemDisassembleDlg.Components.Label_Explane2, NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_SELECT_MATERIAL"));
			break;
		case ItemDisassembleDlg.EState.MaterialSelected:
			this.SetText(ItemDisassembleDlg.Components.Label_Explane2, NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_DESC_2"));
			break;
		case ItemDisassembleDlg.EState.ItemDisassembling:
			this.SetText(ItemDisassembleDlg.Components.Label_Explane2, string.Empty);
			break;
		}
	}

	/// <summary>
	/// In the disassembling state the label shows the remaining hammer turns as max(1, materials
	/// minus cut slots minus 1). Four materials with one cut give 2, and two with one cut give 0,
	/// which is shown as 1. The number is wrapped in an NGUI colour tag.
	/// </summary>
	private void AlarmCheck()
	{
		switch (this._disassembleState)
		{
		case ItemDisassembleDlg.EState.Empty:
			this.SetText(ItemDisassembleDlg.Components.Label_Alarm, NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_DESC"));
			break;
		case ItemDisassembleDlg.EState.EquipSelected:
			this.SetText(ItemDisassembleDlg.Components.Label_Alarm, NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_DESC_1"));
			break;
		case ItemDisassembleDlg.EState.MaterialSelected:
			this.SetText(ItemDisassembleDlg.Components.Label_Alarm, NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_DESC_2"));
			break;
		case ItemDisassembleDlg.EState.ItemDisassembling:
		{
			int cutCount = 0;
			int materialCount = 0;
			// cutCount counts every slot with value -1, whether or not it holds a material.
			for (int i = 0; i < 6; i++)
			{
				if (this._equipmentInfo._optMaterialKind[i] > 0)
				{
					materialCount++;
				}
				if (this._equipmentInfo._optValue[i] == -1f)
				{
					cutCount++;
				}
			}
			int turnsLeft = Math.Max(1, materialCount - cutCount - 1);
			this.SetText(ItemDisassembleDlg.Components.Label_Alarm, string.Format(NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_HAMMERING_COUNT"), string.Format("[ff9800]{0}[-]", turnsLeft)));
			break;
		}
		}
	}

	private void DisassembleButtonCheck()
	{
	}

	/// <summary>
	/// Acts only while disassembling. The slot of the disassemble kind is selected, and the others
	/// lose their selection guide effect.
	/// </summary>
	private void SelectSpriteCheck()
	{
		if (this._disassembleState == ItemDisassembleDlg.EState.ItemDisassembling)
		{
			for (int i = 0; i < 6; i++)
			{
				if (!(this._comMaterialSlot[i] == null))
				{
					if (this._comMaterialSlot[i].SlotInfo._materialKind == this._equipmentInfo._disassembleItemKind)
					{
						this._comMaterialSlot[i].Select(true);
					}
					else
					{
						this._comMaterialSlot[i].SetSelectGuideEffect(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Setting the current state again does nothing, so callers that need refreshed text call
	/// AlarmCheck directly.
	/// </summary>
	private void ChangeState(ItemDisassembleDlg.EState state)
	{
		if (this._disassembleState == state)
		{
			return;
		}
		this._disassembleState = state;
		this.OnChangeState();
	}

	private void OnChangeState()
	{
		this.DisassembleLevelCheck();
	}

	/// <summary>
	/// Acquired once and kept until ReleaseEffect runs in Close_End.
	/// </summary>
	private void InitEffect()
	{
		if (this._fireEffect == null)
		{
			this._fireEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_WORKSHOP_HAMMERING, base.gameObject, false, -1);
		}
	}

	private void ReleaseEffect()
	{
		if (this._fireEffect != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_WORKSHOP_HAMMERING, this._fireEffect);
			this._fireEffect = null;
		}
	}

	/// <summary>
	/// Only the latest spark instance is kept in _chainEffect, and earlier ones are no longer
	/// referenced here.
	/// </summary>
	private void PlayChainSparkEffect(int slotindex)
	{
		this._chainEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_WORKSHOP_CHAIN_DELETE, base.GetGameObject(ItemDisassembleDlg.Components.BreakChain01 + slotindex), default(Vector3), null, null, 0, true, 0f, -1, true);
	}

	/// <summary>
	/// Raises the equipment sprite 50 units over 0.2 s, then a second tween returns it to the
	/// origin over 0.2 s.
	/// </summary>
	private void FlutterEquip()
	{
		this._tween = TweenPosition.Begin(base.GetGameObject(ItemDisassembleDlg.Components.Sprite_DisassembleItem), 0.2f, new Vector3(0f, 50f, 0f));
		this._tween.SetOnFinished(delegate
		{
			TweenPosition.Begin(base.GetGameObject(ItemDisassembleDlg.Components.Sprite_DisassembleItem), 0.2f, Vector3.zero);
		});
	}

	private void ShowBlackSmith(bool enable)
	{
	}

	private void ShowPopupWindow(bool enable)
	{
		base.GetControl<UISprite>(ItemDisassembleDlg.Components.PopUpWindow).gameObject.SetActive(enable);
	}

	private void SetChainAni_Idle(int index)
	{
		this._strTemp.Length = 0;
		this._strTemp.Append("Plate" + (index + 1).ToString("d2"));
		this._strTemp.Append("_Idle");
		this._chainAni[index].Play(this._strTemp.ToString());
	}

	/// <summary>
	/// Picks a Pop clip different from the current one so Play starts a new state. From Idle it
	/// picks Pop1 or Pop2 at random, from Pop1 it goes to Pop2, and otherwise it plays Pop1. For
	/// index 2 the names are Plate03_Pop1 and Plate03_Pop2.
	/// </summary>
	private void SetChainAni_Pop(int index)
	{
		this._strTemp.Length = 0;
		this._strTemp.Append("Plate" + (index + 1).ToString("d2"));
		if (this._chainAni[index].GetCurrentAnimatorStateInfo(0).IsName(this._strTemp.ToString() + "_Idle"))
		{
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				this._chainAni[index].Play(this._strTemp.ToString() + "_Pop1");
			}
			else
			{
				this._chainAni[index].Play(this._strTemp.ToString() + "_Pop2");
			}
		}
		else if (this._chainAni[index].GetCurrentAnimatorStateInfo(0).IsName(this._strTemp.ToString() + "_Pop1"))
		{
			this._chainAni[index].Play(this._strTemp.ToString() + "_Pop2");
		}
		else
		{
			this._chainAni[index].Play(this._strTemp.ToString() + "_Pop1");
		}
	}

	private void SetChainAni_Cut(int index)
	{
		this._strTemp.Length = 0;
		this._strTemp.Append("Plate" + (index + 1).ToString("d2"));
		this._strTemp.Append("_Cut");
		this._chainAni[index].Play(this._strTemp.ToString());
	}

	private void SetChainAni_CutIdle(int index)
	{
		this._strTemp.Length = 0;
		this._strTemp.Append("Plate" + (index + 1).ToString("d2"));
		this._strTemp.Append("_CutIdle");
		this._chainAni[index].Play(this._strTemp.ToString());
	}

	/// <summary>
	/// Uses the same alternation as SetChainAni_Pop, with the CutIdle, CutPop1 and CutPop2 clips of
	/// a cut plate.
	/// </summary>
	private void SetChainAni_CutPop(int index)
	{
		this._strTemp.Length = 0;
		this._strTemp.Append("Plate" + (index + 1).ToString("d2"));
		if (this._chainAni[index].GetCurrentAnimatorStateInfo(0).IsName(this._strTemp.ToString() + "_CutIdle"))
		{
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				this._chainAni[index].Play(this._strTemp.ToString() + "_CutPop1");
			}
			else
			{
				this._chainAni[index].Play(this._strTemp.ToString() + "_CutPop2");
			}
		}
		else if (this._chainAni[index].GetCurrentAnimatorStateInfo(0).IsName(this._strTemp.ToString() + "_CutPop1"))
		{
			this._chainAni[index].Play(this._strTemp.ToString() + "_CutPop2");
		}
		else
		{
			this._chainAni[index].Play(this._strTemp.ToString() + "_CutPop1");
		}
	}

	private void Chain_Active(int index, bool bActive)
	{
		this._chainAni[index].gameObject.SetActive(bActive);
	}

	private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
	}

	/// <summary>
	/// The PingPong style makes the guide label grow to 1.2 times its size and back repeatedly.
	/// </summary>
	private void BounceTopText()
	{
		TweenScale tweenScale = TweenScale.Begin(base.GetGameObject(ItemDisassembleDlg.Components.Label_Explane2), 0.3f, new Vector3(1.2f, 1.2f, 1.2f));
		tweenScale.style = UITweener.Style.PingPong;
	}

	/// <summary>
	/// At 60 frames per second the lock lifts after about 61 frames, when the accumulated time
	/// first passes one second.
	/// </summary>
	private void CheckLock()
	{
		if (this._lockDisassembleButton)
		{
			this._lockTime += Time.deltaTime;
			if (this._lockTime > 1f)
			{
				this._lockTime = 0f;
				this._lockDisassembleButton = false;
			}
		}
	}

	/// <summary>
	/// Restarts the timer so each click gets a full second.
	/// </summary>
	private void LockDisassembleButton()
	{
		this._lockDisassembleButton = true;
		this._lockTime = 0f;
	}

	private void UnlockDisassembleButton()
	{
		this._lockDisassembleButton = false;
		this._lockTime = 0f;
	}
}
