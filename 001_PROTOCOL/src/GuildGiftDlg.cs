/*
 * Lists guild gifts in a scrolling grid and lets the player ask to open all of them. Open copies
 * each gift from the GuildPresent singleton into a new row object and inserts them all at row 0.
 * CloseProcess removes every row, and ReFresh does the same before adding them back.
 * UpdateGridItem patches one visible row in place when a single gift changes. The open-all button
 * sends a request only while at least one gift is still unopened.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using NDream;

public class GuildGiftDlg : UIForm
{

  public enum Components
  {
    Label_Title,
    Label_Detail,
    Label_VIP,

    Button_x,
    Button_All,
    Button_Close,

    Label_All,
    Label_Close,

    Grid_Resourcelist,
  }

  /// <summary>
  /// Bound in BindUIControls. Init, ReFresh, UpdateGridItem and CloseProcess dereference it, so it
  /// must be bound first.
  /// </summary>
  ScrollGrid.InfinityGrid _grid;

  public GuildGiftDlg()
  {
  }

  public override void Init()
  {
    base.Init();
    // Sets up the row template with GridItem_Resourcelist and deactivates it, so only cloned rows
    // are shown.
    _grid._serializeInfo.item.name = "GridItem_Resourcelist";
    _grid._serializeInfo.item.AddComponent<GridItem_Resourcelist>();
    _grid._serializeInfo.item.SetActive(false);

    // The grid starts empty; rows arrive through AddItems.
    List<object> emptyRows = new List<object>();
    _grid.Init(emptyRows, _grid._serializeInfo.item);
  }

  public void ReFresh()
  {
    _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    AddItems();
  }

  public override void BindUIControls()
  {
    base.BindUIControls();
    BindControl<Components>();

    _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Resourcelist);
  }

  public override void BindUIEvents()
  {
    base.BindUIEvents();
    BindEvent<UIButton>(Components.Button_All, () => Click_All());
    BindEvent<UIButton>(Components.Button_Close, () => Click_Close());
    BindEvent<UIButton>(Components.Button_x, () => Click_x());

    // Label_VIP is hidden here, in BindUIEvents rather than in Open.
    SetActive(Components.Label_VIP, false);
  }

  public void UpdateGridItem(GuildPresentItem presentitem)
  {
    // Only rolling objects are scanned, so a gift whose row is not among them is not updated.
    if (_grid._rollingObjManager.RollingObjList.Count == 0)
      return;

    GridItem_Resourcelist item = null;
    for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; i++)
    {
      if (_grid._rollingObjManager.RollingObjList[i] == null)
        continue;
      item = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Resourcelist>();
      // A row without the component ends the whole scan, not just this iteration.
      if (item == null)
        return;

      // Rows are matched by Idx. Every field is copied and UpdateUI is called, and the loop stops
      // at the first match.
      if (item._info.Idx != presentitem.Idx)
        continue;
      {
        item._info.Idx = presentitem.Idx;
        item._info.UserID = presentitem.UserID;
        item._info.SendUserID = presentitem.SendUserID;
        item._info.ItemKind = presentitem.ItemKind;
        item._info.ItemCount = presentitem.ItemCount;
        item._info.OpenStatus = presentitem.OpenStatus;
        item._info.ReceiveTime = presentitem.ReceiveTime;

        item._info.OpenItemKind1 = presentitem.OpenItemKind1;
        item._info.OpenItemCount1 = presentitem.OpenItemCount1;
        item._info.OpenItemKind2 = presentitem.OpenItemKind2;
        item._info.OpenItemCount2 = presentitem.OpenItemCount2;
        item._info.OpenItemKind3 = presentitem.OpenItemKind3;
        item._info.OpenItemCount3 = presentitem.OpenItemCount3;
        item.UpdateUI();
      }
      return;
    }
  }
  public override void Open()
  {
    base.Open();

    // Rows are inserted without clearing first; ReFresh and CloseProcess are the only places here
    // that remove rows.
    AddItems();

    SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_GUILD_GIFT_TITLE"));
    SetText(Components.Label_All, NTextManager.Instance.GetText("UI_GUILD_GIFT_ALL_OPEN"));
    SetText(Components.Label_Close, NTextManager.Instance.GetText("UI_GUILD_GIFT_ALL_CLOSE"));
    SetText(Components.Label_Detail, NTextManager.Instance.GetText("UI_GUILD_GIFT_NOTICE"));
  }

  public override void Close()
  {
    base.Close();
  }

  public override void CloseProcess()
  {
    base.CloseProcess();
    _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
  }

  public override void UIUpdate()
  {
    base.UIUpdate();
  }
  void Click_x()
  {
    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    Close();
  }
  void AddItems()
  {
    var giftItems = new List<object>();
    giftItems.Clear();

    GuildPresentItem gridItem = null;

    for (int i = 0; i < NrTSingleton<GuildPresent>.Instance.GetItemCount(); ++i)
    {
      GuildPresentItem item = NrTSingleton<GuildPresent>.Instance.GetItem(i);
      // Each grid row gets its own GuildPresentItem built from the stored one, instead of the
      // singleton's instance.
      gridItem = new GuildPresentItem(item);

      giftItems.Add(gridItem);
    }

    // All rows are inserted at index 0 in one batch, in the singleton's order.
    _grid.InsertRange(0, giftItems);
  }
  void Click_All()
  {
    // This sound plays even when there is nothing to open.
    AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_02", AudioManager.ePlayType.FORCE);

    // If no gift is in the NONE_OPENED state, the method returns without sending anything.
    if (NrTSingleton<GuildPresent>.Instance.GetStateItemCount(GUILDPRESENT_OPEN_STATE.NONE_OPENED) == 0)
    {
      return;
    }
    System.Func<object> f = () =>
    {
      // The request carries only the value 0; this method does not touch the grid, so rows change
      // only through ReFresh or UpdateGridItem.
      var body = PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ.CreateGS_GUILD_PRESENT_OPEN_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0);

      return body;
    };

    NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ>(ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, f, false);

  }
  void Click_Close()
  {
  }
}
