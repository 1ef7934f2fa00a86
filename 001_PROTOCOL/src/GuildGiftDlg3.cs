/*
 * Lists reward items as rows of item kind and count in a scrolling grid. When the list holds a
 * single entry flagged as a gift item, it shows that item's name and a countdown, and its button
 * sends an open request for it. Callers add entries through SetRewardItem, which merges entries of
 * the same kind; Open then builds the grid from RewardItemList through AddItems, and Clear and
 * ReFresh reset or rebuild it. Closing this dialog also closes GuildGiftDlg2 once that dialog has
 * no boxes left to display.
 */
using ValtaNix;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One reward row: idx is the guild present index, kind is the item looked up in ItemInfo and used
/// for merging, receivetime is the base of the one-day countdown, and isgiftitem marks an entry
/// that can itself be opened.
/// </summary>
public class RewardItemInfo
{
	public RewardItemInfo(long idx, int kind, int count, long receivetime, bool isgiftitem)
	{
		this.idx = idx;
		this.kind = kind;
		this.count = count;
		this.receivetime = receivetime;
		this.isgiftitem = isgiftitem;
	}
	public long idx;
    public int kind;
    public int count;
	public long receivetime;
	public bool isgiftitem;
}

public class GuildGiftDlg3 : UIForm
{
	public enum Components
	{
		Button_x,
		Label_Title2,
		Label_Detail1,
		Button_All,
		Label_Close,
		Grid_ResourcePackage,
	}
	private InfinityGrid _grid;
	private List<RewardItemInfo> RewardItemList = new List<RewardItemInfo>();

	//////////////////////////////////////////////////////////////////////
	// <Init part>
	public override void Init()
	{
		base.Init();

		// Prepares the grid's row template by giving it the row component and hiding it, then
		// starts the grid empty.
		_grid._serializeInfo.item.name = ("GridItem_ResourcePackage");
		_grid._serializeInfo.item.AddComponent<GridItem_ResourcePackage>();
		_grid._serializeInfo.item.SetActive(false);


		List<System.Object> packageItems = new List<System.Object>();
		_grid.Init(packageItems, _grid._serializeInfo.item, new Type[] { });
	}

	public void ReFresh()
	{
		// Removes every row, then rebuilds from RewardItemList, so changed counts show without
		// duplicate rows.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		AddItems();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_grid = GetControl<InfinityGrid>(Components.Grid_ResourcePackage);
	}


	public override void BindUIEvents()
	{
		base.BindUIEvents();

		// Register Event
		BindEvent<UIButton>(Components.Button_All, Click_Btn);
		BindEvent<UIButton>(Components.Button_x, Click_x);
	}

	public void Clear()
	{
		// Empties both the grid rows and the reward list.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		RewardItemList.Clear();
	}

	public override void Open()
	{
		base.Open();
		AddItems();

		// In single gift-item mode, the title shows the item name and the button label changes.
		// The detail label counts down to the receive time plus one day and goes blank once that
		// has passed.
		if (RewardItemList.Count == 1 && RewardItemList[0].isgiftitem)
		{
			Datas.ItemInfoData data = Datas.ItemInfo.Find(RewardItemList[0].kind);
			if (null == data)
			{
				NDream.WDebug.FLogError("null == ItemInfo");
				return;
			}

			SetText(Components.Label_Title2, NTextManager.Instance.GetText(data.Name));
			SetText(Components.Label_Close, NTextManager.Instance.GetText("UI_GUILD_TRADE_INFO_BUTTON_DOWNLOAD"));

			long leftday = PublicMethod.leftUTCDueDay(RewardItemList[0].receivetime + 86400);
			if (leftday < 0)
			{
				SetText(Components.Label_Detail1, string.Empty);
			}
			else
			{
				SetText(Components.Label_Detail1, string.Format("{0}", PublicMethod.TimeToString(leftday)));
			}
		}
		else
		{
			SetText(Components.Label_Title2, NTextManager.Instance.GetText("UI_GUILD_GIFT_LIST"));
			SetText(Components.Label_Close, NTextManager.Instance.GetText("UI_GUILD_GIFT_CLOSE"));
			SetText(Components.Label_Detail1, NTextManager.Instance.GetText("UI_GUILD_GIFT_NOTICE"));
		}
	}

	public override void Close()
	{
		base.Close();
		GuildGiftDlg2 giftDlg2 = UIFormManager.Instance.FindUIForm<GuildGiftDlg2>("GuildGiftDlg2");
		// GuildGiftDlg2 is reset and closed only when it has zero boxes left; its own Close still
		// returns early while its input lock is set.
		if (null != giftDlg2 && giftDlg2.DisplayGuildGiftBoxCnt == 0)
		{
			giftDlg2.ResetCamController();
			giftDlg2.Close();
		}
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		// Grid rows are dropped on close, but RewardItemList keeps its entries until Clear is
		// called.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }



	//////////////////////////////////////////////////////////////////////
	// <private Function part>

	public override void UIUpdate()
	{
		base.UIUpdate();

		if (RewardItemList.Count == 1 && RewardItemList[0].isgiftitem)
		{
			long leftday = PublicMethod.leftUTCDueDay(RewardItemList[0].receivetime + 86400);
			if (leftday < 0)
			{
				SetText(Components.Label_Detail1, string.Empty);
			}
			else
			{
				SetText(Components.Label_Detail1, string.Format("{0}", PublicMethod.TimeToString(leftday)));
			}
		}
	}

	void Click_x()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		Close();
	}

	void Click_Btn()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		if (RewardItemList.Count == 1 && RewardItemList[0].isgiftitem)
		{
			// reward 1개고,, giftitem이면 열기 한다.

			GuildPresentItem presentitem = NrTSingleton<GuildPresent>.Instance.GetItem(RewardItemList[0].idx);
			// The open request is sent only if the present still exists in GuildPresent, and this
			// dialog stays open after sending it.
			if (null != presentitem)
			{
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_02", AudioManager.ePlayType.FORCE);

				System.Func<object> body = delegate ()
				{
					object request = PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ.CreateGS_GUILD_PRESENT_OPEN_REQ(FlatBuffers.NFlatBufferBuilder.FBB, presentitem.Idx);

					return request;
				};

				FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, body);
			}
		}
		else
		{
			// In list mode the button just closes the dialog.
			Close();
		}
    }

	/// <summary>
	/// Merges by kind: a reward whose kind is already listed adds its count to that entry and keeps
	/// the first entry's idx, receivetime and flag. For example, kind 7 x2 then kind 7 x3 gives one
	/// entry with count 5. The grid is not updated here.
	/// </summary>
	public void SetRewardItem(RewardItemInfo rewarditem)
	{
		for (int i = 0; i < RewardItemList.Count; i++)
		{
			if (RewardItemList[i].kind == rewarditem.kind)
			{
				RewardItemList[i].count += rewarditem.count;
				return;
			}
		}

		RewardItemList.Add(rewarditem);
	}

	/// <summary>
	/// Turns each entry into a GridItem_ResourcePackageInfo of kind and count and inserts them all
	/// at the front of the grid; existing rows are not removed here, because ReFresh, Clear and
	/// CloseProcess do that.
	/// </summary>
	private void AddItems()
	{
		List<System.Object> InfinityInput = new List<System.Object>();
		InfinityInput.Clear();

		GridItem_ResourcePackageInfo goods = null;

		for (int i=0;i<RewardItemList.Count;i++)
		{
			goods = new GridItem_ResourcePackageInfo(RewardItemList[i].kind, RewardItemList[i].count);
			InfinityInput.Add(goods);
		}

		_grid.InsertRange(0, InfinityInput);
	}
}
