/*
 * Popup that shows a selected equipment item and sends equip, unequip and reforge-data requests
 * for it. The item is shown either alone with an equip or remove button, or beside the currently
 * equipped item for comparison. SetEquipInfoData must run first, because it stores the selected
 * and equipped items in fields that the click handlers read later. UpdateBuffInfo fills a
 * description column and a value column from the item's option slots, reusing two StringBuilders
 * between calls. An item whose _state is 1 is treated as equipped: it gets the remove label,
 * enhancing it is refused, and OnClick_Use only unequips it.
 */
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;
using System.Text;
using UnityEngine;

public class EquipmentPopupDlg : UIForm
{
	public enum Components
	{
		Button_x_1,
		Button_x_3,
		Label_Title,
		Select_UnequippedItem,
		Select_EquippedItem,
		Label_ItemName_1,
		Label_ItemName_3,
		Label_equip_tier_1,
		Label_equip_tier_3,
		Label_equip_3,
		Label_ContentsName31,
		Label_ContentsName32,
		Label_ContentsName33,
		Label_ContentsName34,
		Label_ContentsName35,
		Label_ContentsName36,
		Label_ContentsNum31,
		Label_ContentsNum32,
		Label_ContentsNum33,
		Label_ContentsNum34,
		Label_ContentsNum35,
		Label_ContentsNum36,
		Label_ContentsName11,
		Label_ContentsNum11,
		Label_ContentsName21,
		Label_ContentsNum21,
		Sprite_Item_1,
		Sprite_Item_3,
		Button_Use_1,
		Button_Use_3,
		Label_Button_Use_1,
		Label_Button_Use_3,
		Button_Disassemble_1,
		Button_Disassemble_3,
		Button_Enhance_1,
		Button_Enhance_3,
		Back_Collider
	}

	/// <summary>
	/// Item the buttons act on. SetEquipInfoData sets it, and leaves it unchanged when both of its
	/// arguments are null.
	/// </summary>
	private PROTOCOL.COMMON.EQUIPMENT_INFO selectItem;

	private PROTOCOL.COMMON.EQUIPMENT_INFO equipItem;

	/// <summary>
	/// Shared buffers that are emptied at the start of each UpdateBuffInfo call, so each call
	/// writes only its own item's lines.
	/// </summary>
	private StringBuilder _sbDesc = new StringBuilder();

	private StringBuilder _sbValue = new StringBuilder();

	public EquipmentPopupDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		// The back collider and both close buttons share one handler. Each Use, Disassemble and
		// Enhance pair covers the two panel layouts, suffixes _1 and _3.
		BindEvent<UIButton>(Components.Back_Collider, OnClick_Return);
		BindEvent<UIButton>(Components.Button_x_3, OnClick_Return);
		BindEvent<UIButton>(Components.Button_x_1, OnClick_Return);
		BindEvent<UIButton>(Components.Button_Use_3, OnClick_Use);
		BindEvent<UIButton>(Components.Button_Use_1, OnClick_Use);
		BindEvent<UIButton>(Components.Button_Disassemble_1, OnClick_Disassemble);
		BindEvent<UIButton>(Components.Button_Disassemble_3, OnClick_Disassemble);
		BindEvent<UIButton>(Components.Button_Enhance_1, OnClick_Enhance);
		BindEvent<UIButton>(Components.Button_Enhance_3, OnClick_Enhance);
	}

	private void Send_Reforge_Data_Get(long equipid)
	{
		// Sends the equipment id and names the ACK packet id expected in reply.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_DATA_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_REFORGE_DATA_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_REFORGE_DATA_GET_ACK, () => PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_DATA_GET_REQ.CreateGS_EQUIPMENT_REFORGE_DATA_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, equipid), false);
	}

	private void OnClick_Enhance()
	{
		if (selectItem == null)
		{
			return;
		}
		PROTOCOL.COMMON.EQUIPMENT_INFO equipmentInfo = selectItem;
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Grade 6 and above cannot be enhanced: an alarm dialog is opened and no request is sent.
		if (equipmentInfo._grade >= 6)
		{
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (alarmDlg != null)
			{
				alarmDlg.Set(NTextManager.Instance.GetText("NOTIFY_ENCHANT_ERROR"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return;
		}
		if (equipmentInfo._state == 1)
		{
			// Equipped items are refused too; here the alarm form is fetched with GetUIForm
			// instead of being opened, and the message is set only if a form is returned.
			PopUpAlarmDlg alarmForm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			if (alarmForm != null)
			{
				alarmForm.Set(NTextManager.Instance.GetText("ERROR_WORKSHOP_FORBID_ENCHANT_USING_EQUIPMENT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
		}
		else
		{
			// Only unequipped items below grade 6 get this far; a loading spinner is shown while
			// the reply is awaited.
			Send_Reforge_Data_Get(equipmentInfo._id);
			PublicUIMethod.ShowLoadingSpin(true);
		}
	}

	private void OnClick_Disassemble()
	{
		if (selectItem == null)
		{
			return;
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	private void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	public void SetEquipInfoData(PROTOCOL.COMMON.EQUIPMENT_INFO select, PROTOCOL.COMMON.EQUIPMENT_INFO equip)
	{
		// Both panels are hidden first, so an earlier call never leaves the wrong layout visible.
		SetActive(Components.Select_UnequippedItem, false);
		SetActive(Components.Select_EquippedItem, false);
		if (select == null && equip == null)
		{
			return;
		}
		selectItem = select;
		equipItem = equip;
		// When select is null and equip is set, the fields are stored but no panel is shown.
		if (select != null)
		{
			if (equip != null)
			{
				// Comparison layout: the selected item's look, tier and buffs fill the _1
				// controls, and the equipped item's buffs go to the 21 labels.
				SetActive(Components.Select_UnequippedItem, true);
				PublicUIMethod.UpdateEquipAppearance(GetControl<UISprite>(Components.Sprite_Item_1), GetControl<UILabel>(Components.Label_ItemName_1), select);
				SetText(Components.Label_equip_tier_1, PublicUIMethod.GetEquipTierName(select._grade));
				SetTextColor(Components.Label_equip_tier_1, Datas.TierColorInfo.GetTextColor(select._grade));
				UpdateBuffInfo(select, Components.Label_ContentsName11, Components.Label_ContentsNum11);
				UpdateBuffInfo(equip, Components.Label_ContentsName21, Components.Label_ContentsNum21);
			}
			else
			{
				// Single-item layout: state 1 shows the equipped marker and a remove label on the
				// Use button; any other state shows the equip label.
				SetActive(Components.Select_EquippedItem, true);
				if (select._state == 1)
				{
					SetActive(Components.Label_equip_3, true);
					SetText(Components.Label_Button_Use_3, NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT_REMOVE"));
				}
				else
				{
					SetActive(Components.Label_equip_3, false);
					SetText(Components.Label_Button_Use_3, NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT_EQUIP"));
				}
				SetText(Components.Label_equip_tier_3, PublicUIMethod.GetEquipTierName(select._grade));
				SetTextColor(Components.Label_equip_tier_3, Datas.TierColorInfo.GetTextColor(select._grade));
				PublicUIMethod.UpdateEquipAppearance(GetControl<UISprite>(Components.Sprite_Item_3), GetControl<UILabel>(Components.Label_ItemName_3), select);
				UpdateBuffInfo(select, Components.Label_ContentsName31, Components.Label_ContentsNum31);
			}
		}
	}

	private void UpdateBuffInfo(PROTOCOL.COMMON.EQUIPMENT_INFO i_info, Components i_component0, Components i_component1)
	{
		_sbDesc.Length = 0;
		_sbValue.Length = 0;
		short buffCount = 0;
		// Counts the slots among the six whose material kind is above zero, and that count bounds
		// the next loop. Example: kinds 4, 9, 0, 0, 0, 0 give buffCount 2, so slots 0 and 1 are
		// described.
		for (int i = 0; i < 6; i++)
		{
			if (i_info._optMaterialKind[i] > 0)
			{
				buffCount++;
			}
		}
		for (int j = 0; j < buffCount; j++)
		{
			int materialKind = i_info._optMaterialKind[j];
			if (materialKind == 0)
			{
				continue;
			}
			CraftEquipmentMaterialInfoData craftEquipmentMaterialInfoData = CraftEquipmentMaterialInfo.Find(materialKind);
			// The buff info is chosen by how many buffs the item carries, not by the slot index.
			BuffInfoData buffInfo = craftEquipmentMaterialInfoData.GetBuffInfo(buffCount);
			StatDefineData statDefineData = StatDefine.Find(buffInfo.GetStatKind(0));
			double value = 0.0;
			string percentString;
			if (buffInfo.IsPercentage())
			{
				// Percentages are stored multiplied by 100: an _optPercentage of 1250 becomes 12.5
				// and gets the percent suffix. Flat options use _optValue unchanged.
				value = i_info._optPercentage[j] / 100f;
				percentString = PublicUIMethod.GetPercentString();
			}
			else
			{
				value = i_info._optValue[j];
				percentString = string.Empty;
			}
			// The raw value is converted for display using the stat definition of the buff's first
			// stat kind and the buff's target type.
			value = statDefineData.GetPrintedValue(value, buffInfo.TargetType);
			ItemInfoData itemInfo = ItemInfo.GetFromCraftMaterialKind(materialKind);
			if (itemInfo == null)
			{
				continue;
			}
			// The text comes from the material found through the item info's Value1, not directly
			// from the slot's kind. Slots without item info or material info add no line.
			CraftEquipmentMaterialInfoData buffMaterialInfo = CraftEquipmentMaterialInfo.Find(itemInfo.Value1);
			if (buffMaterialInfo != null)
			{
				_sbDesc.AppendLine(NTextManager.Instance.GetText(buffMaterialInfo.BuffDesc));
				_sbValue.AppendLine(PublicUIMethod.GetBuffString(value, percentString));
			}
		}
		SetText(i_component0, _sbDesc.ToString());
		SetText(i_component1, _sbValue.ToString());
		UILabel descLabel = GetControl<UILabel>(i_component0);
		UILabel valueLabel = GetControl<UILabel>(i_component1);
		// Anchors are refreshed after the text changes, so the layout follows the new label
		// contents.
		if (null != descLabel)
		{
			descLabel.UpdateAnchors();
		}
		if (null != valueLabel)
		{
			valueLabel.UpdateAnchors();
		}
	}

	private void OnClick_Use()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		long equip_id = 0L;
		long unequip_id = 0L;
		PROTOCOL.COMMON.EQUIPMENT_INFO item = selectItem;
		// State 0 means equip. The request also names the first inventory item of the same _type
		// in state 1, so it is swapped out in the same request; if none is found, unequip_id stays
		// 0.
		if (item._state == 0)
		{
			equip_id = item._id;
			PROTOCOL.COMMON.EQUIPMENT_INFO equipped = null;
			System.Collections.Generic.List<PROTOCOL.COMMON.EQUIPMENT_INFO> equipments = NrTSingleton<Inventory>.Instance.GetEquipments();
			for (int i = 0; i < equipments.Count; i++)
			{
				PROTOCOL.COMMON.EQUIPMENT_INFO equipment = equipments[i];
				if (equipment != null && equipment._type == item._type && equipment._state == 1)
				{
					equipped = equipment;
					break;
				}
			}
			if (equipped != null)
			{
				unequip_id = equipped._id;
			}
		}
		else
		{
			// Any other state sends only an unequip, with equip_id left at 0.
			unequip_id = item._id;
		}
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_SET_ACK, () => PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_SET_REQ.CreateGS_EQUIPMENT_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, equip_id, unequip_id), false);
		// The dialog closes right after sending, without waiting for the ACK.
		Close();
	}
}
