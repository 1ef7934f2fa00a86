/*
 * Popup for one owned item. It shows the item's grade, icon, name, owned count and description,
 * and a combine button. SetItemInfoData must run first: it looks up the item's data, stores the
 * owned count as MaxItemCount and resets the chosen count to 1. UpdateResourceData then limits the
 * chosen count to what the item's target can still absorb. SendUseItemPacket builds and sends a
 * use request. The combine button hands the item to ItemCombineDlg and closes the popup.
 */
using UnityEngine;
using GameLogic;
using Datas;
using System;
using ValtaNix;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class CraftItemPopupDlg : UIForm
{
	public enum Components
	{
		Button_x,
		Label_Title,
		Contents_01,
		Contents_02,
		Contents_03,
		Label_ItemVol_1,
		Label_ItemVol_2,
		Sprite_Item_1,
		Sprite_Item_2,
		Label_ItemNum_1,
		Label_ItemNum_2,
		Label_ItemName_1,
		Label_ItemName_2,
		Label_ItemInfo_1,
		Label_ItemInfo_2,
		Button_01,
		Button_02,
		Button_03,
		Label_Button_01,
		Input_UseNum_2,
		Slider_UseItem_2,
		Label_UseNum_2,
		Label_HaveResource_2,
		Back_Collider
	}

	/// <summary>
	/// Null until SetItemInfoData finds the kind; UpdateResourceData does nothing while it is null.
	/// </summary>
	private Datas.ItemInfoData itemInfo;

	private UILabel labelButton01;

	/// <summary>
	/// Upper limit for the chosen count after capping by remaining room; starts from MaxItemCount
	/// on every update.
	/// </summary>
	private int AvailableCount;

	private CombineMode_Material combineMaterial = new CombineMode_Material();

	/// <summary>
	/// Label color used while the combine button is disabled.
	/// </summary>
	private Color32 grayColor = new Color32(190, 190, 190, 255);

	private int CurItemCount = 1;

	private int MaxItemCount = 1;

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<CraftItemPopupDlg.Components>();
		this.labelButton01 = base.GetControl<UILabel>(CraftItemPopupDlg.Components.Label_Button_01);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(CraftItemPopupDlg.Components.Back_Collider, new EventDelegate.Callback(this.OnClick_Return), 0);
		base.BindEvent<UIButton>(CraftItemPopupDlg.Components.Button_x, new EventDelegate.Callback(this.OnClick_Return), 0);
		base.BindEvent<UIButton>(CraftItemPopupDlg.Components.Button_01, new EventDelegate.Callback(this.OnClick_Button_Ext), 0);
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
		this.Close();
	}

	private void UpdateResourceData()
	{
		if (this.itemInfo == null)
		{
			return;
		}
		// Value1 1 to 4 pick food, iron, oil or silver. Room is the warehouse's capacity at its
		// current level minus what the user holds.
		if (this.itemInfo.Value1 == 1 || this.itemInfo.Value1 == 2 || this.itemInfo.Value1 == 3 || this.itemInfo.Value1 == 4)
		{
			int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(BuildingKind.WAREHOUSE);
			DepotInfoData depotInfoData = DepotInfo.Find(buildLevelFromKind);
			long remain = 0L;
			this.AvailableCount = this.MaxItemCount;
			if (this.itemInfo.Value1 == 1)
			{
				remain = depotInfoData.MaxFood - NrTSingleton<User>.Instance.Food;
			}
			else if (this.itemInfo.Value1 == 2)
			{
				remain = depotInfoData.MaxIron - NrTSingleton<User>.Instance.Iron;
			}
			else if (this.itemInfo.Value1 == 3)
			{
				remain = depotInfoData.MaxOil - NrTSingleton<User>.Instance.Oil;
			}
			else if (this.itemInfo.Value1 == 4)
			{
				remain = depotInfoData.MaxSilver - NrTSingleton<User>.Instance.Silver;
			}
			// SliderLimitedCount receives the amount per item and the remaining room and may lower
			// AvailableCount through ref. CurItemCount is then capped to it, so a chosen 5 with 3
			// available becomes 3.
			PublicUIMethod.SliderLimitedCount(this.itemInfo.Value2, remain, ref this.AvailableCount, 1);
			this.CurItemCount = ((this.AvailableCount >= this.CurItemCount) ? this.CurItemCount : this.AvailableCount);
			base.SetActive(CraftItemPopupDlg.Components.Label_HaveResource_2, true);
			// The label shows the total the chosen items give, Value2 times CurItemCount.
			long value = this.itemInfo.Value2 * (long)this.CurItemCount;
			base.SetText(CraftItemPopupDlg.Components.Label_HaveResource_2, NrTSingleton<Territory>.Instance.ToResourceFormat(this.itemInfo, value));
		}
		else if (this.itemInfo.Value1 == 8)
		{
			long remain = 0L;
			this.AvailableCount = this.MaxItemCount;
			// Stamina items: room is maximum stamina minus current stamina.
			remain = NrTSingleton<User>.Instance.LORD.GetMaxStamina() - NrTSingleton<User>.Instance.LORD.GetStamina();
			PublicUIMethod.SliderLimitedCount((long)this.itemInfo.Value2, remain, ref this.AvailableCount, 1);
			this.CurItemCount = ((this.AvailableCount >= this.CurItemCount) ? this.CurItemCount : this.AvailableCount);
			int value = this.itemInfo.Value2 * this.CurItemCount;
			base.SetActive(CraftItemPopupDlg.Components.Label_HaveResource_2, true);
			base.SetText(CraftItemPopupDlg.Components.Label_HaveResource_2, PublicUIMethod.ToStaminaFormat(this.itemInfo, value));
		}
		else if (this.itemInfo.Value1 == 10 && this.itemInfo.Type == 4)
		{
			long remain = 0L;
			this.AvailableCount = this.MaxItemCount;
			GamblinghouseData gamblinghouseData = Gamblinghouse.Find(1);
			// Dice items count one play each; with MaxPlayCount 10, 4 played and 2 free, the room
			// is 4.
			remain = gamblinghouseData.MaxPlayCount - NrTSingleton<User>.Instance.GambleData.DicePlayCount - NrTSingleton<User>.Instance.GambleData.DiceFreeCount;
			PublicUIMethod.SliderLimitedCount(1L, remain, ref this.AvailableCount, 1);
			this.CurItemCount = ((this.AvailableCount >= this.CurItemCount) ? this.CurItemCount : this.AvailableCount);
			base.SetActive(CraftItemPopupDlg.Components.Label_HaveResource_2, true);
			base.SetText(CraftItemPopupDlg.Components.Label_HaveResource_2, PublicUIMethod.ToGambleFreeItemFormat(this.CurItemCount));
		}
		else if (this.itemInfo.Value1 == 20 && this.itemInfo.Type == 4)
		{
			this.AvailableCount = this.MaxItemCount;
			// Challenge gate items also count one each, capped by CharableCount.
			PublicUIMethod.SliderLimitedCount(1L, NrTSingleton<User>.Instance.ChallengeGateInfo.CharableCount(), ref this.AvailableCount, 1);
			this.CurItemCount = ((this.AvailableCount >= this.CurItemCount) ? this.CurItemCount : this.AvailableCount);
			base.SetActive(CraftItemPopupDlg.Components.Label_HaveResource_2, true);
			base.SetText(CraftItemPopupDlg.Components.Label_HaveResource_2, PublicUIMethod.ToChallengeGateFormat(this.CurItemCount));
		}
		else
		{
			// Other kinds have no capacity to check, so all owned items stay available and the
			// resource label is hidden.
			this.AvailableCount = this.MaxItemCount;
			base.SetActive(CraftItemPopupDlg.Components.Label_HaveResource_2, false);
		}
	}

	public void SetItemInfoData(Item item)
	{
		// An unknown kind leaves the previous counts and labels unchanged.
		this.itemInfo = ItemInfo.Find(item.kind);
		if (this.itemInfo == null)
		{
			return;
		}
		this.MaxItemCount = item.num;
		this.CurItemCount = 1;
		base.SetActive(CraftItemPopupDlg.Components.Contents_02, false);
		base.SetActive(CraftItemPopupDlg.Components.Contents_03, false);
		base.SetActive(CraftItemPopupDlg.Components.Contents_01, true);
		base.SetActive(CraftItemPopupDlg.Components.Label_ItemVol_1, true);
		string squadronGradeStringKey = PublicUIMethod.GetSquadronGradeStringKey(this.itemInfo.Grade);
		base.SetText(CraftItemPopupDlg.Components.Label_ItemVol_1, squadronGradeStringKey);
		base.SetTextColor(CraftItemPopupDlg.Components.Label_ItemVol_1, TierColorInfo.GetTextColor(this.itemInfo.Grade));
		base.SetSprite(CraftItemPopupDlg.Components.Sprite_Item_1, this.itemInfo.IconAtlas, this.itemInfo.Icon);
		base.SetText(CraftItemPopupDlg.Components.Label_ItemName_1, NTextManager.Instance.GetText(this.itemInfo.Name));
		base.SetText(CraftItemPopupDlg.Components.Label_ItemNum_1, item.num, false);
		base.SetText(CraftItemPopupDlg.Components.Label_ItemInfo_1, NTextManager.Instance.GetText(PublicUIMethod.GetDescKeyString(this.itemInfo)));
		base.SetText(CraftItemPopupDlg.Components.Label_Button_01, NTextManager.Instance.GetText("UI_ITEM_MIX_BUTTON"));
		// Enables or greys out the combine button depending on whether combineMaterial accepts
		// this kind.
		this.ShowCombineButton(this.combineMaterial.CanCombine(1, this.itemInfo.Kind));
	}

	private void SendUseItemPacket(int kind, int count, int curItemCount)
	{
		PublicSoundMethod.PlayItemGridItemUseing(kind);
		// The request is built inside a delegate, so USE_ITEM and its wrapping GS_ITEM_USE_REQ are
		// written to the shared NFlatBufferBuilder.FBB only when SendBytes invokes it.
		Func<object> func = delegate
		{
			Offset<USE_ITEM> value = USE_ITEM.CreateUSE_ITEM(NFlatBufferBuilder.FBB, kind, count, curItemCount);
			return GS_ITEM_USE_REQ.CreateGS_ITEM_USE_REQ(NFlatBufferBuilder.FBB, value, 0, 0L);
		};
		NFlatBufferBuilder.SendBytes<GS_ITEM_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, func, false);
	}

	private void OnClick_Button_Ext()
	{
		ItemCombineDlg combineDlg = UIFormManager.Instance.GetUIForm<ItemCombineDlg>("ItemCombineDlg", "UI Root");
		if (combineDlg != null)
		{
			// If ItemCombineDlg cannot be fetched, the popup still closes without opening it.
			combineDlg.OpenWithMaterial(this.itemInfo.Kind);
		}
		this.Close();
	}

	/// <summary>
	/// Toggles the button component and colors its label to match: white when enabled, grayColor
	/// when disabled.
	/// </summary>
	private void ShowCombineButton(bool enable)
	{
		base.GetControl<UIButton>(CraftItemPopupDlg.Components.Button_01).enabled = enable;
		if (enable)
		{
			this.labelButton01.color = Color.white;
		}
		else
		{
			this.labelButton01.color = this.grayColor;
		}
	}
}
